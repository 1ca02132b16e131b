/*
 * Shows material configuration rows for the categories checked in the tree view, adds the
 * not-yet-configured leaf materials of those categories to the grid, and submits the checked
 * category IDs. Each tree node carries its source DataRow in Tag. DrpInTVNodeCheckedNode walks the
 * tree and appends each checked node's NCodeItemID to the shared field fChooseID, so every caller
 * resets that field first. OnGridSetDataSource and SubmitData4PutMeterialConfig both build on that
 * list. The AfterCheck handler spreads a check change through the tree and reruns the query.
 * OnReadMultiInput splits edited rows into insert and update tables by whether they already have a
 * PutMeterialConfigID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.InfoPath;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using CYSAREX.Data.Contants;
using ZalveZa.UIControl;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 物料辅料配置结果列表：按树形菜单中勾选的物料分类显示并提交配置
    /// </summary>
    public partial class SBConfigMeterial_Result : AdapterResultGrid
    {
        /// <summary>
        /// 读取多表户面弹出的配置数据，并进行表的相关操作
        /// </summary>
        /// <param name="args"></param>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base handler runs before the insert and update tables are rearranged.
            base.OnReadMultiInput(args);

            string strInsertTableName = args.InsertTableName;
            string strUpdateTableName = args.UpdateTableName;

            //读取配置的数据集：未配置的行作为新增，已配置的行作为修改
            if (args.DSMultiInput.Tables.Contains(strInsertTableName))
            {
                // ToTable gives a copy that is independent of the DataSet, so its rows survive
                // when the original table is removed below.
                DataTable dtInsert = args.DSMultiInput.Tables[strInsertTableName].DefaultView.ToTable();
                dtInsert.DefaultView.RowFilter = "PutMeterialConfigID is null";

                // A DataSet cannot hold two tables with the same name, and the filtered copy keeps
                // the insert table's name, so the original must be removed first.
                args.DSMultiInput.Tables.Remove(strInsertTableName);

                args.DSMultiInput.Tables.Add(dtInsert.DefaultView.ToTable());

                // The same copy is reused with the opposite filter and renamed, so its second
                // ToTable result holds only already-configured rows under the update table's name.
                dtInsert.DefaultView.RowFilter = "PutMeterialConfigID is not null";
                dtInsert.TableName = strUpdateTableName;

                // Any existing update table is dropped to avoid a name clash on Add.
                if (args.DSMultiInput.Tables.Contains(strUpdateTableName))
                {
                    args.DSMultiInput.Tables.Remove(strUpdateTableName);
                }

                args.DSMultiInput.Tables.Add(dtInsert.DefaultView.ToTable());
            }

            IgnoreInputChanged = true;
        }

        /// <summary>
        /// 批量设置选中单元格的值
        /// </summary>
        public void BatchRetSetCellsValue(string strBatchUpdateLength, string strRange, string strBatchUpdateLeave)
        {
            // Only selected cells change. A selected non-string cell in MeterialHeadLenght gets
            // the length value, and any other selected non-string cell gets the leave value. Among
            // string cells, only MeterialLenRange gets the range value. Each value is trimmed at
            // the end only, so " 5 " is stored as " 5", and a value that is blank after trimming
            // becomes DBNull.
            foreach (DataGridViewRow row in grdMain.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.ValueType != typeof(string) && cell.Selected)
                    {
                        if (grdMain.Columns[cell.ColumnIndex].DataPropertyName == "MeterialHeadLenght")
                        {
                            if (strBatchUpdateLength.TrimEnd() == "")
                                cell.Value = DBNull.Value;
                            else
                                cell.Value = strBatchUpdateLength.TrimEnd();
                        }
                        else
                        {
                            if (strBatchUpdateLeave.TrimEnd() == "")
                                cell.Value = DBNull.Value;
                            else
                                cell.Value = strBatchUpdateLeave.TrimEnd();
                        }
                    }
                    else if (cell.ValueType == typeof(string)
                        && grdMain.Columns[cell.ColumnIndex].DataPropertyName == "MeterialLenRange"
                        && cell.Selected)
                    {
                        if (strRange.TrimEnd() == "")
                            cell.Value = DBNull.Value;
                        else
                            cell.Value = strRange.TrimEnd();
                    }
                }
            }
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            StringBuilder sbFilter = new StringBuilder();
            // The leaf clause is always present, so the later checks for a non-empty filter always
            // add " and ".
            sbFilter.Append("NCodeIsLeaf = 1");
            StringBuilder sbExistItemID = new StringBuilder();
            DataTable dtImport;

            //已配置的物料不再显示
            foreach (DataRowView drv in dvResult)
            {
                // Collects the material IDs already configured in the result. For example, IDs 12
                // and 15 give the clause "NCodeItemID not in (12,15)", so those materials are not
                // offered again.
                if (drv.Row["ItemNCodeID"] != (object)DBNull.Value)
                {
                    if (sbExistItemID.ToString() != "")
                    {
                        sbExistItemID.Append(",");
                    }
                    sbExistItemID.Append(drv.Row["ItemNCodeID"].ToString().TrimEnd());
                }
            }

            if (sbExistItemID.ToString() != "")
            {
                if (sbFilter.ToString() != "")
                {
                    sbFilter.Append(" and ");
                }
                sbFilter.Append("NCodeItemID not in (" + sbExistItemID.ToString() + ")");
            }

            //按照当前选择的物料分类过滤
            fChooseID = "";
            // The list is reset and rebuilt from the checked nodes under the root.
            DrpInTVNodeCheckedNode(tvOwnNCode.Nodes[0]);
            if (fChooseID != "")
            {
                if (sbFilter.ToString() != "")
                {
                    sbFilter.Append(" and ");
                }
                sbFilter.Append("fTVParentItemID in (" + fChooseID + ")");
            }

            // When no category is checked, both filters match nothing, so the grid is empty and no
            // candidate rows are added.
            if (fChooseID == "")
            {
                sbFilter.Append(" and 1=0");
                dvResult.RowFilter = "0=1";
            }
            else
            {
                // Existing configuration rows are limited to the checked categories.
                dvResult.RowFilter = "ParentNCodeItemID in (" + fChooseID + ")";
            }

            // The rows returned are leaf materials under the checked categories that are not yet
            // configured.
            DataView dvNCode = GetDataView(30800, sbFilter.ToString());

            // The base class receives a copy of the filtered rows, not dvResult itself.
            base.OnGridSetDataSource(dvResult.ToTable().DefaultView, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // Clone copies only the schema. Each candidate material is mapped onto the
            // configuration columns, and PutMeterialConfigID is left empty, so OnReadMultiInput
            // later treats the row as an insert.
            dtImport = dvResult.Table.Clone();
            foreach (DataRowView drv in dvNCode)
            {
                DataRow drNew = dtImport.NewRow();
                drNew["ItemNCodeID"] = drv.Row["NCodeItemID"];
                drNew["ItemNCode"] = drv.Row["NCode"];
                drNew["ItemNCodeName"] = drv.Row["NCodeName"];
                drNew["ParentNCodeItemID"] = drv.Row["fTVParentItemID"];
                drNew["NCodeIsLeaf"] = drv.Row["NCodeIsLeaf"];
                dtImport.Rows.Add(drNew);
            }
            // AcceptChanges puts the added rows in the Unchanged state before they are imported.
            dtImport.AcceptChanges();

            ((TSDataGridView)grdMain).ImportData(dtImport);
        }

        public void SubmitData4PutMeterialConfig()
        {
            //初始化为空
            fChooseID = "";
            // Unlike GetTreeNodeCheckedNodeValue, this leaves the list empty when nothing is
            // checked, and it does not fall back to "0".
            DrpInTVNodeCheckedNode(this.tvOwnNCode.Nodes[0]);

            // The checked IDs are sent as a single comma-joined string in a one-row table named
            // IN.
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("ItemNCodeIDStr", typeof(string));
            DataRow drNew;
            drNew = dt.NewRow();

            drNew["ItemNCodeIDStr"] = fChooseID;

            dt.Rows.Add(drNew);
            dt.AcceptChanges();

            int iRowsEffected = 0;
            enDataProxyError enError = enDataProxyError.None;
            string strError = "";
            int iReturnValue = 0;
            DataView dvResult = null;
            DataSet dsResult = null;
            WSSynCaller.Execute_ByUIBase(0, 0, "ItemNCodeID", false, 245400, dt, 0L, "", ref dvResult, ref dsResult, ref iRowsEffected, ref enError, ref strError, ref iReturnValue);
            //执行不成功提示错误
            WinFunction.ParseDBReturn(iRowsEffected, enError, strError);

            // The configuration state is 1 when at least one category is checked, and 0 otherwise.
            if (fChooseID != "")
            {
                mConfigQuery.SetConfigState(1);
            }
            else
            {
                mConfigQuery.SetConfigState(0);
            }
        }



        /// <summary>
        /// Keys are ItemNCodeID values as strings, and the value is always true. A duplicate ID
        /// from the service is skipped, so Add cannot throw.
        /// </summary>
        Dictionary<string, bool> GetArrayWantedItemByWebSvce()
        {
            //封装成方法GetArrayWantedItemByWebSvce查询员工已经设置的物料辅料，并通过字典映射获取员工
            //已存在的值

            Dictionary<string, bool> dictWantedItem = new Dictionary<string, bool>();


            int iRowsAffected = 0;
            enDataProxyError enError = enDataProxyError.None;
            string strError = "";

            DataView dvResult = WSSynCaller.GetOnePage(false, 245400, "", ref iRowsAffected, ref enError, ref strError);
            WinFunction.ParseDBReturn(iRowsAffected, enError, strError);

            //将已选择指定为员工配置的服装物料NCodeID枚举至映射表，用于员工界面显示已经指定的服性辅料
            foreach (DataRow dr in dvResult.Table.Rows)
            {
                if (!dictWantedItem.ContainsKey(dr["ItemNCodeID"].ToString()))
                    dictWantedItem.Add(dr["ItemNCodeID"].ToString(), true);
            }

            return dictWantedItem;
        }



        void InitialTreeView()
        {
            string strNCode;
            string strNCodeName;
            Int64 iNCodeItemID;
            Int64 iTreeViewParentItemID;
            TreeNode tnNewAdd;

            this.tvOwnNCode.Nodes.Clear();
            // Painting is suspended until EndUpdate, after all nodes are added and checked.
            this.tvOwnNCode.BeginUpdate();

            //只加载非叶节点
            DataView dvAll = GetDataView(30800, "NCodeIsLeaf = 0").Table.DefaultView;

            // A row is attached only if its parent node was already created, so rows are processed
            // in NCode order. A row whose parent is not in mdictNodes at that point is skipped
            // without notice.
            dvAll.Sort = "NCode,NCodeItemID";

            TreeNode root = new TreeNode("所有物料");
            root.ImageIndex = 0;
            root.SelectedImageIndex = 0;

            this.tvOwnNCode.Nodes.Add(root);//将物料树形菜单加载到控件

            mdictNodes.Clear();
            // Top-level categories attach to the root only if their fTVParentItemID equals this
            // key.
            mdictNodes.Add(3, root);//初始字典中键值为3的为“所有物料”结点

            DataRowView drv;
            for (int I = 0; I < dvAll.Count; I++)
            {

                drv = dvAll[I];

                iTreeViewParentItemID = Convert.ToInt64(drv["fTVParentItemID"]); //物料父节点主键

                if (mdictNodes.ContainsKey(iTreeViewParentItemID))
                {
                    strNCode = drv["NCode"].ToString().TrimEnd(); //物料编码
                    strNCodeName = drv["NCodeName"].ToString().TrimEnd(); //物料名称
                    iNCodeItemID = Convert.ToInt64(drv["NCodeItemID"]); //物料主键

                    // The node text is the code followed by the name in parentheses, such as
                    // "A01(Cotton)". When the name is blank, the text is just "A01".
                    tnNewAdd = new TreeNode(strNCode + (strNCodeName == "" ? "" : "(") + strNCodeName + (strNCodeName == "" ? "" : ")"));

                    if (mdictWantedItem.ContainsKey(iNCodeItemID.ToString()))//如果配置表中存在该物料，则勾选
                    {
                        tnNewAdd.Checked = true;
                    }

                    // DrpInTVNodeCheckedNode later reads NCodeItemID from this row.
                    tnNewAdd.Tag = drv.Row;
                    tnNewAdd.ImageIndex = 1;
                    tnNewAdd.SelectedImageIndex = 1;

                    mdictNodes[iTreeViewParentItemID].Nodes.Add(tnNewAdd);

                    // Dictionary.Add throws if the same NCodeItemID appears twice.
                    mdictNodes.Add(iNCodeItemID, tnNewAdd);//映射下层子物料节点
                }
            } //for end

            //展开已勾选物料所在的分类
            foreach (TreeNode tn in this.tvOwnNCode.Nodes[0].Nodes)
            {
                foreach (TreeNode tnChild in tn.Nodes)
                {
                    if (tnChild.Checked)
                    {
                        tnChild.Parent.Expand();
                    }
                }
            }

            this.tvOwnNCode.EndUpdate();

            root.Expand();//树形菜单默认显示第一级目录展开

            // The first category is expanded and selected when the root has any children.
            if (root.Nodes.Count > 0)
            {
                root.Nodes[0].Expand();
                this.tvOwnNCode.SelectedNode = root.Nodes[0];
            }

        }

        void InitialTreeViewByDataView(DataView dvSource)
        {
            // Builds a flat tree with every row directly under a checked root, so all nodes start
            // checked. Existing nodes in the control are not cleared, and this root is appended.
            TreeNode root = new TreeNode("所有物料");
            root.SelectedImageIndex = 0;
            root.ImageIndex = 0;
            root.Checked = true;

            Dictionary<string, string> dictAdded = new Dictionary<string, string>();

            // Renaming changes the caller's table itself, so the NCodeItemID lookups here and in
            // DrpInTVNodeCheckedNode work. The source must still have ItemNCodeID and ItemNCode
            // columns when this runs.
            dvSource.Table.Columns["ItemNCodeID"].ColumnName = "NCodeItemID";
            dvSource.Table.Columns["ItemNCode"].ColumnName = "NCode";

            for (int I = 0; I < dvSource.Count; I++)
            {
                // Duplicate IDs are skipped, so each material appears once.
                if (dictAdded.ContainsKey(dvSource[I]["NCodeItemID"].ToString()))
                {
                    continue;
                }

                DataRow drTemp = dvSource[I].Row;
                TreeNode tnNewAdd = new TreeNode(drTemp["ItemNCodeName"].ToString().TrimEnd());
                tnNewAdd.Tag = drTemp;
                tnNewAdd.Checked = root.Checked;
                tnNewAdd.SelectedImageIndex = 1;
                tnNewAdd.ImageIndex = 1;
                root.Nodes.Add(tnNewAdd);

                dictAdded.Add(dvSource[I]["NCodeItemID"].ToString(), dvSource[I]["ItemNCodeName"].ToString());
            }

            this.tvOwnNCode.Nodes.Add(root);
        }

        static DataView GetDataView(int iFunctionID, string strFilter)
        {
            int iRowsAffected = 0;
            enDataProxyError enError = enDataProxyError.None;
            string strError = "";

            // The filter is passed to the service call.
            DataView dvResult = WSSynCaller.GetOnePage(false, iFunctionID, strFilter, ref iRowsAffected, ref enError, ref strError);
            WinFunction.ParseDBReturn(iRowsAffected, enError, strError);

            // The returned view is a fresh DataView over the whole result table, with no row
            // filter or sort of its own.
            return new DataView(dvResult.Table);
        }


        /// <summary>
        /// 设置节点的复选状态：isParentNodeChanged为真时向下设置所有子节点，否则向上设置所有父节点
        /// </summary>
        void SetNodeCheckedByParentChanged(TreeNode node, bool blnChecked, bool isParentNodeChanged)
        {
            // Going down sets the node and all its descendants. Going up sets the node and every
            // ancestor to the same value.
            if (isParentNodeChanged)//设置子节点
            {
                node.Checked = blnChecked;
                foreach (TreeNode n in node.Nodes)
                {
                    if (n.Nodes != null)
                    {
                        SetNodeCheckedByParentChanged(n, blnChecked, isParentNodeChanged);
                    }
                }
            }
            else//设置父节点
            {
                node.Checked = blnChecked;
                if (node.Parent != null)
                {
                    SetNodeCheckedByParentChanged(node.Parent, blnChecked, false);
                }
            }
        }

        private void tvOwnNCode_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The handler is removed while it sets child and parent checks itself, so those
                // changes do not fire it again. It is added back in the finally block, even when an
                // exception is thrown.
                tvOwnNCode.AfterCheck -= new TreeViewEventHandler(tvOwnNCode_AfterCheck);

                // The clicked node's new state is applied to all its descendants.
                bool blnChecked = e.Node.Checked;

                foreach (TreeNode tn in e.Node.Nodes)
                {
                    SetNodeCheckedByParentChanged(tn, blnChecked, true);
                }

                // Only unchecking goes upward. Unchecking a leaf also unchecks its category and
                // the root, while checking a leaf leaves its parents as they are.
                if (!blnChecked)
                {
                    SetNodeCheckedByParentChanged(e.Node, blnChecked, false);
                }

                //按照当前选择的物料服饰，再次过滤出改物料服装配饰下的所有物料辅料
                GetTreeNodeCheckedNodeValue();

                Presentation.PerformQuery();
            }
            catch (Exception err)
            {
                // Errors are reported here and not rethrown, so the handler is still added back.
                WinFunction.DealWithError(err);
            }
            finally
            {
                tvOwnNCode.AfterCheck += new TreeViewEventHandler(tvOwnNCode_AfterCheck);
            }
        }

        /// <summary>
        /// This is a comma-joined list of checked NCodeItemIDs shared by the methods above.
        /// DrpInTVNodeCheckedNode only appends to it, so each caller must reset it.
        /// </summary>
        string fChooseID = "";
        /// <summary>
        /// 获取树形菜单复选中的节点，没有选中时为"0"
        /// </summary>
        void GetTreeNodeCheckedNodeValue()
        {
            // When nothing is checked, the list becomes "0", which keeps an IN clause built from
            // it valid.
            fChooseID = "";
            DrpInTVNodeCheckedNode(this.tvOwnNCode.Nodes[0]);

            if (fChooseID == "")
            {
                fChooseID = "0";
            }
        }
        /// <summary>
        /// 获取复选中的节点的值
        /// </summary>
        /// <param name="node">复选框 节点</param>
        void DrpInTVNodeCheckedNode(TreeNode node)
        {
            // This is a depth-first walk over the given node's children, and the given node itself
            // is skipped. The walk also goes into unchecked nodes, so a checked grandchild under
            // an unchecked parent still counts. Checked children with IDs 5 and 8 give "5,8".
            // Nodes without a Tag, such as a root, are never added.
            string tempNCodeItemID = "";
            foreach (TreeNode tn in node.Nodes)
            {
                if (tn.Tag != null && tn.Checked == true)//选中有值
                {
                    DataRow drTemp = tn.Tag as DataRow;
                    tempNCodeItemID = drTemp["NCodeItemID"].ToString();

                    fChooseID = fChooseID + (fChooseID != "" ? "," : "") + tempNCodeItemID;
                }

                DrpInTVNodeCheckedNode(tn);
            }
        }


    }
}
