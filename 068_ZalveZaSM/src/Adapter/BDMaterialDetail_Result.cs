/*
 * Runs a material list page: a tree of series nodes (mcapNTVNCodeList) on the left and a material
 * grid (grdMain) on the right. Selecting a node collects that node's ID and the IDs of every node
 * under it, and passes them to the BDMaterialDetail_Query presentation, which runs the grid query.
 * Adding or deleting a node reloads the tree and then selects a node in it. Grid edits need a
 * selected leaf node and the add or modify right, and edits to certain columns send the row
 * through a worker thread back to the grid's thread, where it is saved by a stored procedure and
 * given its generated code. The field mioldRow holds the last row whose item-company info was
 * shown; it is reset to -1 whenever the rows change, so that info is refreshed only on a real row
 * change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZalveZa.Controls;
using System.Windows.Forms;
using System.Data;
using ZalveZa.SM.Presentation;
using System.Threading;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;


namespace ZalveZa.SM.Adapter
{
    public partial class BDMaterialDetail_Result : ZalveZa.PageCommon.Adapter.ItemAttribQueryPage_Result
    {
        public BDMaterialDetail_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// DataGridView单元格输入框创建事件处理
        /// e为创建的Biz对象，可在事件处理中进行设置。
        /// 通过CellPromptBizObjCreatedArgs的ColumnIndex和RowIndex可以获知相关单元格信息
        /// </summary>
        private void grdMain_CellPromptBizObjCreated(object e, CellPromptBizObjCreatedArgs o)
        {
            try
            {
                //获取单元格信息
                string strColName = (string)grdMain.Columns[o.ColumnIndex].DataPropertyName;

                // Only the two item-code columns are narrowed; ItemType=1 is the same item type
                // this adapter writes into the rows it adds, so the prompt lists only that kind of
                // item.
                if (strColName.Equals("MBItemNCode") ||
                    strColName.Equals("MSItemNCode")
                    )
                {
                    o.CriteriaCustomer = "ItemType=1";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region DataGridView事件处理
        /// <summary>
        /// 当开始编辑时
        /// </summary>
        private void grdMain_CellBeginEdit(object e, DataGridViewCellCancelEventArgs o)
        {
            try
            {
                // A selected node with a DataRow tag is required, because the leaf flag below is
                // read from that row.
                TreeNode node = mcapNTVNCodeList.mSelectedTreeNode;
                //判断NCodeTreeView是否有被选择节点
                if (node == null || node.Tag == null)
                {
                    o.Cancel = true;
                    return;
                }

                // 判断是否为末级
                bool blIsLeaf = Convert.ToBoolean((node.Tag as DataRow)["fTVNCodeIsLeaf"]);
                long lngNCodeItemID = 0;
                // A row with a DBNull ID keeps 0 and is treated as a new material; an ID above 0
                // is treated as an existing one.
                if (grdMain.Rows[o.RowIndex].Cells["NCodeItemID"].Value != DBNull.Value)
                {
                    lngNCodeItemID = Convert.ToInt64(grdMain.Rows[o.RowIndex].Cells["NCodeItemID"].Value);
                }

                // 非末级节点下不允许编辑
                if (!blIsLeaf)
                {
                    o.Cancel = true;
                }

                // Each check can only set Cancel and never clears it, so a non-leaf node cancels
                // the edit even when the right is held. Example: leaf node, ID 0, no add right:
                // cancelled. Leaf node, ID 42, with the modify right: the edit goes ahead. A
                // negative ID matches neither branch, so no right is checked for it.
                if (lngNCodeItemID > 0)
                {
                    // 已存在的物料需要修改权限
                    if (!mblnModifyRight)
                    {
                        o.Cancel = true;
                    }
                }
                else if (lngNCodeItemID == 0)
                {
                    // 新增的物料需要新增权限
                    if (!mblnAddRight)
                    {
                        o.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        private void NCodeTreeView_DeleteNCodeEventHandler(object e, TreeViewEventArgs o)
        {
            try
            {
                DataRow rowNode = o.Node.Tag as DataRow;
                if (rowNode != null)
                {
                    // The ID is parsed from trimmed text, so an empty or non-numeric fTVItemID
                    // throws, and the outer catch passes that to DealWithError.
                    long lngNCodeItemID = long.Parse(rowNode["fTVItemID"].ToString().TrimEnd());
                    // 当前节点的名称
                    string strTVItemName = (string)rowNode["fTVItemName"].ToString().TrimEnd();
                    // 型材系列系统分类
                    int intNCodeClassID = mcapNTVNCodeList.TVNCodeClassID;
                    // 判断该目录下是否存在关联的其他内容
                    bool blnHasData = false;
                    // The linked-material check runs only for tree type 0; for other tree types
                    // blnHasData stays false and cannot block the delete.
                    if (mcapNTVNCodeList.TreeType == 0)
                    {
                        // 判断是否存在物料关联
                        blnHasData = mcapNTVNCodeList.IsExistsItem(intNCodeClassID, lngNCodeItemID, 1000304);
                    }
                    // 判断是否为末级
                    bool blIsLeaf = Convert.ToBoolean(rowNode["fTVNCodeIsLeaf"]);
                    // 判断是否为根节点
                    if (rowNode.Table.Columns.Contains("IsTopNode"))
                    {
                        bool IsTopNode = Convert.ToBoolean(rowNode["IsTopNode"]);
                    }
                    // 是否被关联
                    bool blCanDelete = true;

                    // 如果目录内容已经被引用
                    if (blnHasData)
                    {
                        WinFunction.ShowNormalMessage(("型材系列[" + strTVItemName + "]存在关联的物料，无法删除！"));
                        return;
                    }
                    // 存在下级内容时不能删除
                    if ((!blIsLeaf && mcapNTVNCodeList.TreeType == 0))
                    {
                        WinFunction.ShowErrorMessage("存在下级内容，必须先删除下级的相关信息");
                        return;
                    }

                    if (blCanDelete)	//直接删除
                    {
                        try
                        {
                            // Nothing is removed unless the user answers Yes; 1000303 is the
                            // business code passed with the removal.
                            if (WinFunction.ShowConfirmMessage("是否确定删除?") == DialogResult.Yes)
                            {
                                int intBizCode = 1000303;
                                // 删除节点，包括下级节点
                                mcapNTVNCodeList.RemoveNCode(lngNCodeItemID, intNCodeClassID, intBizCode);
                                // The parent is read from the tree's current selection. When that
                                // node has no parent, the reload and reselection below are
                                // skipped.
                                TreeNode NodePerant = (TreeNode)mcapNTVNCodeList.mSelectedTreeNode.Parent;
                                if (NodePerant != null)
                                {
                                    DataRow rowParent = NodePerant.Tag as DataRow;
                                    string strParentItemID;
                                    // A parent whose ID is DBNull or blank maps to 0, so 0 is then
                                    // passed to SelectNodeByItemID.
                                    if (rowParent["fTVItemID"] == DBNull.Value || rowParent["fTVItemID"].ToString().TrimEnd() == "")
                                    {
                                        strParentItemID = "0";
                                    }
                                    else
                                    {
                                        strParentItemID = rowParent["fTVItemID"].ToString().TrimEnd();
                                    }
                                    long iiteID = Convert.ToInt64(strParentItemID);

                                    // The selection is cleared before the rebuild. The tree is
                                    // then reloaded from query 1006601 for the same class,
                                    // narrowed to that class by RowFilter, rebuilt, and the parent
                                    // node is selected, so the deleted node no longer shows.
                                    mcapNTVNCodeList.mSelectedTreeNode = null;
                                    DataView dvChange = (DataView)mcapNTVNCodeList.GetNCodeTVDataByView(1006601, "NCodeClassID=" + intNCodeClassID);
                                    dvChange.RowFilter = "fTVNCodeClassID = " + intNCodeClassID.ToString();
                                    mcapNTVNCodeList.TreeViewDataSource = dvChange;
                                    mcapNTVNCodeList.ReBuldTreeView();
                                    mcapNTVNCodeList.SelectNodeByItemID(iiteID);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            WinFunction.DealWithError(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 新增子节点
        /// </summary>
        private void NCodeTreeView_AddChildNCodeEventHandler(object e, TreeViewEventArgs o)
        {
            try
            {
                // A null node, or a node without a tag, does nothing.
                if (o.Node != null)
                {
                    if (o.Node.Tag == null)
                    {
                        return;
                    }

                    DataRow r = (DataRow)o.Node.Tag;
                    long lngNCodeItemID = long.Parse(r["fTVItemID"].ToString().TrimEnd());
                    string strSelectedItem = (string)r["fTVItemName"].ToString().TrimEnd();
                    // 没有上级的节点视为根节点
                    bool blIsTopNode = o.Node.Parent == null;
                    // When the row has an IsTopNode column, that value replaces the no-parent
                    // test.
                    if ((r.Table.Columns.Contains("IsTopNode")))
                    {
                        blIsTopNode = Convert.ToBoolean(r["IsTopNode"]);
                    }

                    long lngParentItemID;
                    if (r["fTVItemID"] == DBNull.Value)
                    {
                        lngParentItemID = 0;
                    }
                    else
                    {
                        lngParentItemID = Convert.ToInt64(r["fTVItemID"].ToString().TrimEnd());
                    }
                    // The new child's parent is this node's ID, except under a top node, where 0
                    // is passed instead.
                    if (blIsTopNode)
                    {
                        lngParentItemID = 0;
                    }

                    // 判断目录是否被引用
                    bool f = true;
                    // When materials are linked to this node, the user must confirm; answering
                    // anything but Yes returns before the form opens.
                    if (mcapNTVNCodeList.IsExistsItem(mcapNTVNCodeList.TVNCodeClassID, lngNCodeItemID, 1000304))
                    {
                        if (WinFunction.ShowConfirmMessage("型材系列[" + strSelectedItem + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的型材系列，确定新增吗？") != DialogResult.Yes)
                        {
                            f = false;    // 不能新增子节点
                        }
                    }

                    if (!f)
                    {
                        return;
                    }

                    // The form gets the class ID, the parent ID and 0. Once ShowDialogPage
                    // returns, the tree is reloaded the same way as after a delete, and the node
                    // whose ID is the form's NCodeItemID is selected.
                    BDAddNewNCode frmaddncode = new BDAddNewNCode(mcapNTVNCodeList.TVNCodeClassID, lngParentItemID, 0);
                    frmaddncode.Show();
                    RequestPage.ShowDialogPage(frmaddncode);

                    //添加后刷新
                    DataView dv = (DataView)mcapNTVNCodeList.GetNCodeTVDataByView(1006601, "NCodeClassID=" + mcapNTVNCodeList.TVNCodeClassID);
                    dv.RowFilter = "fTVNCodeClassID = " + mcapNTVNCodeList.TVNCodeClassID;
                    mcapNTVNCodeList.TreeViewDataSource = dv;
                    mcapNTVNCodeList.ReBuldTreeView();
                    mcapNTVNCodeList.SelectNodeByItemID(frmaddncode.NCodeItemID);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 选中左边节点 右边查询对应型材系列的物料
        /// </summary>
        private void mcapNTVNCodeList_AfterSelect(object e, TreeViewEventArgs args)
        {
            StringBuilder sb = new StringBuilder();
            string strItemID = string.Empty;
            // The presentation is looked up once from this.Presentation and kept in mMaterialQuery
            // for later selections.
            if (mMaterialQuery == null)
            {
                mMaterialQuery = this.Presentation as BDMaterialDetail_Query;
            }

            try
            {
                // A node without a DataRow tag takes the else branch and queries with series ID 0.
                DataRow drv = args.Node.Tag as DataRow;
                DataView dvGroupColumn = drv == null ? null : drv.Table.DefaultView;
                // Clearing mioldRow makes the next current-cell change refresh the item-company
                // info even when its row index is unchanged.
                mioldRow = -1;
                if (drv != null)
                {
                    // A DBNull ID is written as "0" so that the RowFilter and the ID list stay
                    // valid expressions.
                    strItemID = drv["fTVItemID"] == DBNull.Value ? "0" : drv["fTVItemID"].ToString();
                    // 获得下一级节点的ItemID
                    dvGroupColumn.RowFilter = "fTVParentItemID = " + strItemID;
                    sb.Append(strItemID + ",");

                    // 递归查询下级NCode的ItemID
                    StringBuilder strngbd = new StringBuilder();
                    // Walks the tree one level at a time through the table's DefaultView. Example:
                    // node 5 has children 7 and 8, and 9 sits under 7. The list grows "5," then
                    // "5,7,8," after filter parent=5, then "5,7,8,9," after filter parent in
                    // (7,8); filter parent in (9) finds nothing, so the loop stops. The view keeps
                    // that last filter.
                    while (dvGroupColumn.Count > 0)
                    {
                        foreach (DataRowView drvView in dvGroupColumn)
                        {
                            strItemID = drvView["fTVItemID"] == DBNull.Value ? "0" : drvView["fTVItemID"].ToString();
                            sb.Append(strItemID + ",");
                            strngbd.Append(strItemID + ",");
                        }
                        // The IDs collected for one level become the IN list for the next level,
                        // and strngbd is cleared so that each level holds only its own IDs.
                        dvGroupColumn.RowFilter = string.Format("fTVParentItemID in ({0})", strngbd.ToString().TrimEnd(new char[] { ',' }));
                        strngbd.Clear();
                    }

                    if (string.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        // 增加0作为值（否则默认是null）
                        sb.Append("0");
                    }
                    // The trailing comma is trimmed, so the query gets e.g. "5,7,8,9".
                    mMaterialQuery.mstrMeterialSeriesNCodeID = (string)sb.ToString().TrimEnd(new char[] { ',' });
                    mMaterialQuery.PerformQuery();
                }
                else
                {
                    // With no node row, series ID 0 is set and the query still runs.
                    mMaterialQuery.MeterialSeriesNCodeID = 0;
                    mMaterialQuery.PerformQuery();
                }

                mioldRow = -1;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 当前单元格变化时，显示对应行物料的供应商信息
        /// </summary>
        private void grdMain_CurrentCellChanged(object e, EventArgs o)
        {
            try
            {
                // In prompt mode ("_PromptMode" = "1") the item-company info is never refreshed.
                if (((Dictionary<string, string>)PageParms).ContainsKey("_PromptMode")
                    && ((Dictionary<string, string>)PageParms)["_PromptMode"] == "1")
                {
                    return;
                }

                // With no current cell, the info is refreshed with a null row, and the next row
                // counts as new.
                if (grdMain.CurrentCell == null)
                {
                    mItemCompanyQuery.RefreshItemCompany(null, 1);
                    mioldRow = -1;
                    return;
                }

                int iRowIndex = grdMain.CurrentCell.RowIndex;
                // The info is reloaded only when the row index differs from mioldRow, so moving
                // between cells of the same row causes no query.
                if (mioldRow != iRowIndex)
                {
                    mItemCompanyQuery.RefreshItemCompany(grdMain.Rows[iRowIndex], 1);
                    mioldRow = iRowIndex;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 单元格值变化时，在后台线程中补充物料编码
        /// </summary>
        private void grdMain_CellValueChanged(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                // Header cells (index -1) are ignored.
                if (o.RowIndex < 0 || o.ColumnIndex < 0)
                {
                    return;
                }

                string strColName = (string)grdMain.Columns[o.ColumnIndex].DataPropertyName;
                // Only these columns lead to a save.
                if (strColName.Equals("NCode") ||
                    strColName.Equals("NCodeName") ||
                    strColName.Equals("ItemSndUOMRate") ||
                    strColName.Equals("WallThickness") ||
                    strColName.Equals("Description") ||
                    strColName.Equals("IsCutoffMeterial") ||
                    strColName.Equals("MSItemNCode") ||
                    strColName.Equals("MBItemNCode") ||
                    strColName.Equals("ChargeAmount"))
                {
                    // The save starts only once both the name and the second-unit rate are filled
                    // in.
                    if (grdMain["NCodeName", o.RowIndex].Value.ToString() != ""
                        && grdMain["ItemSndUOMRate", o.RowIndex].Value.ToString() != "")
                    {
                        // Each qualifying change starts a new thread, and mThreadDealData keeps
                        // only the latest one; the thread gets the grid row, not a copy of its
                        // values.
                        mThreadDealData = new Thread(new ParameterizedThreadStart(ts_Thread_DealDataThreadProc));
                        mThreadDealData.Start(grdMain.Rows[o.RowIndex]);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region DataGridView事件处理
        /// <summary>
        /// 行选择变化
        /// </summary>
        protected override void OnCurrentRowIndexChanged(EventArgs e)
        {
            base.OnCurrentRowIndexChanged(e);
        }

        /// <summary>
        /// 当DataGridView对应的数据集发生数据变更时
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // The list's rows are new after each load (刷新, 禁用, a series chosen or added, 移动, 删除), and the grid
            // raises no current-cell change for them: the settings pane takes the current row, or none, in place of
            // the row it had, which is no longer in the grid.
            mioldRow = -1;
            // mioldRow has to be reset first: otherwise a new current row at the old index would
            // be taken as unchanged, and its info would not be refreshed.
            grdMain_CurrentCellChanged(grdMain, EventArgs.Empty);
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 刷新树形列表与数据列表
        /// </summary>
        public void ListViewBind()
        {
            return;
        }
        #endregion

        #region 重写基类方法

        //需要重写次方法以支持从“菜单主体物料”下推过来的信息(添加与修改)
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
            string strTableName = (string)args.InsertTableName;
            // If the input set has no table of that name, or no tree node is selected, the
            // incoming rows are left untouched.
            if (!args.DSMultiInput.Tables.Contains(strTableName))
            {
                return;
            }

            TreeNode node = mcapNTVNCodeList.mSelectedTreeNode;
            if (node == null || node.Tag == null)
            {
                return;
            }

            DataRow dRow = node.Tag as DataRow;
            DataTable dtMeterial = (DataTable)args.DSMultiInput.Tables[strTableName];
            int iCount = dtMeterial.Rows.Count;
            // Removing a row shifts the rows after it, so i and iCount are both lowered. Example:
            // IDs [0, 12, 0]: index 0 is kept, index 1 is removed, and the third row moves to
            // index 1 and is handled next.
            for (int i = 0; i < iCount; i++)
            {
                long lngNCodeItemID = 0;
                if (dtMeterial.Rows[i]["NCodeItemID"] != DBNull.Value)
                {
                    lngNCodeItemID = Convert.ToInt64(dtMeterial.Rows[i]["NCodeItemID"]);
                }

                // 已存在的物料不再新增
                if (lngNCodeItemID > 0)
                {
                    dtMeterial.Rows.RemoveAt(i);
                    i--;
                    iCount--;
                    continue;
                }

                // Each remaining row gets the fixed item type and unit defaults that
                // PromptMaterialCompany also uses, plus the selected node's ID as its series.
                DataRow rowAdd = dtMeterial.Rows[i];
                rowAdd["ItemType"] = 1;
                rowAdd["MeterialSeriesNCodeID"] = dRow["fTVItemID"];
                rowAdd["UOMGroupID"] = 2;
                rowAdd["PurchaseUOMID"] = 3;
                rowAdd["StockBillUOMID"] = 3;
                rowAdd["SalesUOMID"] = 3;
                rowAdd["ComputeUOMID"] = 3;
                rowAdd["ItemIsLockRate"] = 3;
                rowAdd["SndUOMID"] = 4;
                rowAdd["ItemIsLockRate"] = 1;
            }
        }

        /// <summary>
        /// grdMain生成后，根据权限设置价格列的显示和能否修改
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (!grdMain.Columns.Contains("ChargeAmount"))
            {
                return;
            }

            // ReadOnly is set only when the purchase-price right is missing. The column shows if
            // either price right is held, e.g. cost right only gives a visible read-only column.
            if (!mblnPurchasePriceRight)
            {
                grdMain.Columns["ChargeAmount"].ReadOnly = !mblnPurchasePriceRight;
            }
            grdMain.Columns["ChargeAmount"].Visible = mblnPurchasePriceRight || mblnCostPriceRight;

            // For the Superior client flag the column is hidden, whatever the rights.
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.Superior)
            {
                grdMain.Columns["ChargeAmount"].Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// 保存行内容并补充物料编码信息
        /// </summary>
        private void PromptMaterialCompany(object objRow)
        {
            try
            {
                // The series ID comes from mTVNCodeList's selected node, not from
                // mcapNTVNCodeList.
                DataRow _dr = mTVNCodeList.SelectedNode.Tag as DataRow;
                DataGridViewRow dgvr = objRow as DataGridViewRow;
                DataRowView dv = dgvr.DataBoundItem as DataRowView;
                // A copy of the row goes into a cloned, empty table, so the defaults below change
                // only what is sent to the procedure and not the grid row.
                DataTable Companytable = (DataTable)dv.DataView.Table.Clone();
                DataRow r = Companytable.NewRow();
                r.ItemArray = dv.Row.ItemArray;
                r["ItemType"] = 1;
                r["MeterialSeriesNCodeID"] = _dr["fTVItemID"];
                r["UOMGroupID"] = 2;
                r["PurchaseUOMID"] = 3;
                r["StockBillUOMID"] = 3;
                r["SalesUOMID"] = 3;
                r["ComputeUOMID"] = 3;
                r["ItemIsLockRate"] = 3;
                r["SndUOMID"] = 4;
                r["ItemIsLockRate"] = 1;
                Companytable.Rows.Add(r);
                DataView dvResult = null;
                DataSet ds = null;
                // Procedure 1001905 is used when the row has no NCodeItemID (a new material), and
                // 1001906 when it already has one.
                int iSQLId = 1001905;
                if (dv["NCodeItemID"] != DBNull.Value && dv["NCodeItemID"].ToString() != "")
                {
                    iSQLId = 1001906;
                }
                PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(iSQLId, Companytable, ref dvResult, ref ds);
                //执行编码补充
                if (iSQLId == 1001905 && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Only the insert procedure fills in the code; it returns the new item's ID
                    // and code in the first row of its first result table.
                    if (ds.Tables[0].Rows[0]["@NCodeItemID"] != DBNull.Value)
                    {
                        Convert.ToInt64(ds.Tables[0].Rows[0]["@NCodeItemID"]);
                    }
                    // Query 30800 loads the stored record for the new ID, and each column whose
                    // name also exists in the grid row's table is copied into that row.
                    DataView dvNCodeBarCodeInfo = (DataView)PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID = " + ds.Tables[0].Rows[0]["@NCodeItemID"]);
                    // 将NCodeBarCode表的信息赋值到对应的属性中
                    DataRow currentRow = (DataRow)(dgvr.DataBoundItem as DataRowView).Row;
                    if (dvNCodeBarCodeInfo.Count > 0 && currentRow != null)
                    {
                        DataTable tableColumns = currentRow.Table;
                        // The table's monitor is held while the row's columns are overwritten.
                        lock (tableColumns)
                        {
                            foreach (DataColumn dataColumn in currentRow.Table.Columns)
                            {
                                string strColumnName = dataColumn.ColumnName;
                                if (!dvNCodeBarCodeInfo.Table.Columns.Contains(strColumnName))
                                {
                                    continue;
                                }
                                currentRow[strColumnName] = dvNCodeBarCodeInfo[0][strColumnName];
                            }

                            currentRow["NCodeItemID"] = ((DataRow)(ds.Tables[0].Rows[0]))["@NCodeItemID"];
                            currentRow["NCode"] = ((DataRow)(ds.Tables[0].Rows[0]))["@NCode"];
                            // SetModified is accepted only on an Unchanged row, so AcceptChanges
                            // must come first; the row then stays marked Modified rather than
                            // Added.
                            currentRow.AcceptChanges();
                            currentRow.SetModified();
                        }
                    }
                }
                // 提示框清空
                dgvr.ErrorText = "";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 后台线程处理行数据，在界面线程中执行
        /// </summary>
        /// <param name="e"></param>
        private void ts_Thread_DealDataThreadProc(object e)
        {
            // The worker thread only marshals: the whole save runs inside this delegate on the
            // grid's thread.
            MethodInvoker method = delegate
            {
                PromptMaterialCompany(e);
            };

            // Called from the worker, InvokeRequired is true, so Invoke runs the delegate on the
            // grid's thread and blocks the worker until the save ends.
            if (grdMain.InvokeRequired)
            {
                grdMain.Invoke(method);
            }
            else
            {
                method();
            }
        }
    }
}
