/*
 * Drives a result grid of color code items for an outer order split. When data arrives, it fetches
 * parameter rows from the server, records their IDs and marks matching result rows Visible = 1
 * before the base class displays them. The marked IDs accumulate in dictChgColor, which callers
 * supply and read through the accessor pairs, and which SetOldColor reapplies to the grid rows. A
 * tree of color series, built by Init from server rows, filters the cached result view when a node
 * is selected, so a data load must have run before selection filters anything. A read-only page
 * parameter blocks editing of the Visible column and hides the Save button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using CYSAREX.Data.Contants;

using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Styles;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.PT.Presentation;

namespace ZalveZa.PT.Adapter
{
    public partial class PTOuterOrderSplitColorConfig_Result : AdapterResultGrid
    {
        #region 内部变量
        // 忽略模式下由服务器传递需要变色的颜色值，i代表NCodeItemID,不放点在解决次数过大问题
        private Dictionary<Int64, String> dictChgColor = null;
        // 忽略模式下参数代码描述
        private Dictionary<Int64, String> dictParameterValue = null;

        // 非忽略模式下window窗口可用参数代码描述
        private Dictionary<Int64, String> cdataDictParameterValue = null;
        // 树形节点字典
        private Dictionary<Int64, TreeNode> mdictNodes = new Dictionary<Int64, TreeNode>();
        //是否只读状态，只读状态下无DataGridView的按色隐藏修复功能
        private bool IsReadOnly = true;
        //缓存参数数据集
        private System.Data.DataView cdvResult = null;
        // 色系树
        private TreeView tvwParameter = null;

        /// <summary>
        /// Resolved once from Presentation on the first data load and kept after that.
        /// </summary>
        private PTOuterOrderSplitColorConfig_Query mcurrentQuery = null;
        #endregion

        /// <summary>
        /// Returns the live dictionary, not a copy, so IDs added by OnGridSetDataSource are seen by
        /// the caller; the setter must supply a non-null dictionary before any load whose parameter
        /// query returns rows, because those loads add to it.
        /// </summary>
        internal Dictionary<Int64, String> GetAllColorNames()
        {
            return this.dictChgColor;
        }

        internal void SetAllColorNames(Dictionary<Int64, String> value)
        {
            this.dictChgColor = value;
        }

        internal Dictionary<Int64, String> GetColorNames()
        {
            return this.dictParameterValue;
        }

        internal void SetColorNames(Dictionary<Int64, String> value)
        {
            this.dictParameterValue = value;
        }

        internal Dictionary<Int64, String> GetLeafColorNames()
        {
            return this.cdataDictParameterValue;
        }

        internal void SetLeafColorNames(Dictionary<Int64, String> value)
        {
            this.cdataDictParameterValue = value;
        }

        private void tsedvResult_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //绑定数据列，控制必须选中的单元的外观、可输入状态
            try
            {
                DataRowView currentRow = null;
                // An out-of-range row index throws, and returning here leaves the edit
                // uncancelled, as it does for rows not bound to a DataRowView.
                try
                {
                    currentRow =
                        this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                }
                catch
                {
                    return;
                }

                if (currentRow == null)
                {
                    return;
                }
                String columnName =
                    this.grdMain.Columns[e.ColumnIndex].DataPropertyName as String;

                // Only the Visible column is locked, and only while read-only; other bool columns
                // stay editable.
                if (this.IsReadOnly && columnName == "Visible")
                {
                    e.Cancel = true;
                }


            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount,
            List<DataColumn> lstAggregateAddColumns)
        {

            if (this.mcurrentQuery == null)
            {
                this.mcurrentQuery = this.Presentation as PTOuterOrderSplitColorConfig_Query;
            }

            // IsReadOnly starts true and is only ever switched off here, by the exact value "0"
            // after trailing spaces are trimmed; a later load with another value does not switch
            // it back on.
            if (this.PageParms.ContainsKey("IsReadOnly") && this.PageParms["IsReadOnly"].ToString().TrimEnd() == "0")
            {
                this.IsReadOnly = false;
            }

            string Description = "";
            #region //忽略相关参数代码
            // With header number H the server filter becomes "OuterOrderHeaderNo=H and Visible =
            // 1"; an absent or blank value sends an empty filter.
            if (this.PageParms.ContainsKey("OuterOrderHeaderNo"))
            {
                string value = this.PageParms["OuterOrderHeaderNo"].ToString().TrimEnd();
                if (value != "")
                {
                    Description = "OuterOrderHeaderNo=" + value+" and Visible = 1";
                }
            }

            using (DataView dvParameter = GetDV(2003302, Description))
            {
                if (dvParameter != null && dvParameter.Count > 0)
                {
                    // Rebuilt on each load that returns rows, while dictChgColor is only added to,
                    // so IDs from earlier loads stay marked.
                    this.dictParameterValue = new Dictionary<Int64, string>();
                    for (int i = 0, ic = dvParameter.Count; i < ic; i++)
                    {
                        DataRowView row = dvParameter[i];
                        Int64 nCodeItemID = Convert.ToInt64(row["NCodeItemID"]);
                        String cCodeItemName = row["NCodeName"].ToString().TrimEnd();
                        // Duplicate IDs in the parameter rows are skipped in both dictionaries,
                        // keeping the first name seen.
                        if (!this.dictChgColor.ContainsKey(nCodeItemID))
                        {
                            this.dictChgColor.Add(nCodeItemID, cCodeItemName);

                        }
                        if (dictParameterValue.ContainsKey(nCodeItemID))
                        {
                            continue;
                        }
                        this.dictParameterValue.Add(nCodeItemID, cCodeItemName);
                    }

                    //服务器中颜色返回内容中是否包含忽略模式所需参数，如果包含则 Visible列值为1
                    for (int i = 0, ic = dvResult.Count; i < ic; i++)
                    {
                        // Marking happens before the base call so the grid shows the flags; if the
                        // parameter query returns no rows, nothing is marked, even for IDs already
                        // in dictChgColor.
                        DataRowView row = dvResult[i];
                        Int64 nCodeItemID = Convert.ToInt64(row["NCodeItemID"]);
                        if (this.dictChgColor.ContainsKey(nCodeItemID))
                        {
                            row["Visible"] = 1;
                        }
                    }
                }
            }

            #endregion

            //基类处理展示
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
           

            // Cached after display so the tree selection handler can change its RowFilter.
            this.cdvResult = dvResult;

            //只读状态下强制【保存】按钮不可见
            IERPButton btnHidden = this.Presentation.AdapterButton.GetButtonInAll("btnSave");

            // Save stays visible when the page is editable or when no such button is found.
            if (btnHidden != null && this.IsReadOnly)
            {
                 btnHidden.Visible = false;
            }
            
        }


        /// <summary>
        /// Sets the Visible cell directly on grid rows whose ID is in dictChgColor; rows with a
        /// null ID are skipped, and existing marks are never cleared.
        /// </summary>
        public void SetOldColor()
        {
            Int64 nCodeItemID;
            foreach (DataGridViewRow row in this.grdMain.Rows)
            {
                if (row.Cells["NCodeItemID"].Value == DBNull.Value)
                {
                    continue;
                }
                nCodeItemID = Convert.ToInt64(row.Cells["NCodeItemID"].Value);

                if (!this.dictChgColor.ContainsKey(nCodeItemID))
                {
                    continue;
                }
                row.Cells["Visible"].Value = 1;
            }
        }

        private void tvwParameter_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // 只选择leaf
            string id = "";
            try
            {
                // Nothing is filtered until a data load has cached the view.
                if (cdvResult != null)
                {
                    if (this.cdvResult.RowFilter != "")
                    {
                        this.cdvResult.RowFilter = "";
                    }

                    // The root node shows every enabled leaf; a series node whose NCodeItemID is
                    // 17 narrows the view to "NCodeIsLeaf = 1 and NCodeForbidden = 0 and
                    // fTVParentItemID = 17".
                    if (e.Node.Level == 0)
                    {
                        this.cdvResult.RowFilter = "NCodeIsLeaf = 1 and NCodeForbidden = 0 ";
                    }
                    else
                    {
                        // Relies on Tag holding the DataRow that Init attached; a node without one
                        // throws, and the error is shown as a message.
                        id = (e.Node.Tag as DataRow)["NCodeItemID"].ToString();

                        this.cdvResult.RowFilter = "NCodeIsLeaf = 1 and NCodeForbidden = 0 and  fTVParentItemID = " + id;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.Message);
            }
        }

        #region 加载树
        private void Init()
        {
            //服务器读取色系
            DataView dvColor = null;
            TreeNode rootColor = null;
            #region //获得色系

            // Only non-leaf rows, the color series, are loaded into the tree; leaves appear only
            // through the grid filter.
            DataView dvSource = GetDV(2004300, "NCodeIsLeaf = 0");
            this.tvwParameter.Nodes.Clear();
            this.tvwParameter.BeginUpdate();
            dvColor = dvSource.Table.DefaultView;
            // Sorting by NCode then NCodeItemID fixes the order of the series nodes.
            dvColor.Sort = "NCode,NCodeItemID";

            // 读取色系
            rootColor = new TreeNode("所有颜色");
            rootColor.ImageIndex = 0;
            rootColor.SelectedImageIndex = 0;
            this.tvwParameter.Nodes.Add(rootColor);
            this.mdictNodes.Clear();
            // The root is keyed 1008 in mdictNodes, so a series row with that ID, or any duplicate
            // ID, makes Add throw.
            this.mdictNodes.Add(1008L, rootColor);

            Int32 rows_colorCount = dvColor.Count;

            for (int i = 0; i < rows_colorCount; i++)
            {
                DataRowView colorRow = (DataRowView)dvColor[i];

                String code_color = colorRow["NCode"].ToString().TrimEnd();
                String codeDesc_color = colorRow["NCodeName"].ToString().TrimEnd();
                Int64 nColor = Convert.ToInt64(colorRow["NCodeItemID"]);
                // Code A with name B gives "A(B)"; an empty name gives just "A".
                TreeNode node_valueCode = new TreeNode(code_color + (codeDesc_color == "" ? "" : "(") + codeDesc_color + (codeDesc_color == "" ? "" : ")"));
                node_valueCode.Tag = colorRow.Row;
                node_valueCode.ImageIndex = 1;
                node_valueCode.SelectedImageIndex = 1;

                this.mdictNodes.Add(nColor, node_valueCode);
                rootColor.Nodes.Add(node_valueCode);
            }

            // Walks down every node that has children; series nodes have none here, so the walk
            // stops at the root's children.
            this.LoadNodes(this.tvwParameter.Nodes[0]);
            this.tvwParameter.EndUpdate();
            //展开所有
            rootColor.Expand();
            // Selecting the root raises AfterSelect for any attached handler, such as
            // tvwParameter_AfterSelect, which applies the all-leaves filter once the result view
            // is cached.
            this.tvwParameter.SelectedNode = rootColor;

            #endregion
        }

        /// <summary>
        /// 遍历子节点
        /// </summary>
        private void LoadNodes(TreeNode root)
        {
            foreach (TreeNode node in root.Nodes) // 树的每一个顶层节点
            {
                if (node.Nodes.Count == 0)
                {
                    continue;
                }
                this.LoadNodes(node);
            }
        }
        #endregion


        #region 服务器数据相关函数
        /// <summary>
        /// Fetches one page for a server query command with a filter string; oColumnValue must be a
        /// string or null because it is cast, and the page count, error code and message are passed
        /// to ParseDBReturn before the view is returned.
        /// </summary>
        private static DataView GetDV(Int32 query_command_id, Object oColumnValue)
        {
            Int32 iPageCount;
            enDataProxyError edpe_return;
            string cMsg;

            iPageCount = 0;
            edpe_return = enDataProxyError.None;
            cMsg = "";

            DataView forReturn = WSSynCaller.GetOnePage(false, query_command_id, (String)oColumnValue, ref iPageCount,
                ref edpe_return, ref cMsg);

            WinFunction.ParseDBReturn(iPageCount, edpe_return, cMsg);

            return forReturn;
        }
        #endregion
    }
}
