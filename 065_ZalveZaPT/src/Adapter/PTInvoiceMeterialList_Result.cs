/*
 * Builds a checkable filter tree from the grid's first result and reruns the query whenever a box
 * changes. On the first data load, the result rows' BOMDoorStructID values are turned into a
 * quoted IN list, module 30300 is queried for class 1025 code items in that list, and each
 * returned row becomes a child under one root node. Checking or unchecking the root cascades to
 * every child, and unchecking a child clears the root. GetCheckedItemIds turns the tree state into
 * either the select-all marker or a comma-separated list of NCodeItemID values. mbTreeBuilt keeps
 * the tree from being rebuilt on later loads.
 */
using System;
using System.Data;
using ZalveZa.Adapter;
using System.Windows.Forms;
using ZalveZa.Styles;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.Data;


namespace ZalveZa.PT.Adapter
{
    public partial class PTInvoiceMeterialList_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Set once the tree has been built from the first grid load, so later pages and requeries
        /// keep the user's checkbox state.
        /// </summary>
        private bool mbTreeBuilt = false;

        /// <summary>
        /// The handler detaches itself while it changes other nodes, so those changes do not
        /// re-enter it or trigger extra queries, and it reattaches before the query runs.
        /// </summary>
        private void treeview_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                //以下为需要执行的代码
                treeview.AfterCheck -= new TreeViewEventHandler(treeview_AfterCheck);
                bool NodeChecked = e.Node.Checked;
                //如果当前节点的级次为0（顶级节点）  
                if (e.Node.Level == 0)
                {
                    //遍历该节点的每个子节点，  
                    foreach (TreeNode tmpNode in e.Node.Nodes)
                    {
                        //使每个子节点与当前节点的选中状态一致  
                        tmpNode.Checked = NodeChecked;
                    }
                }
                // Clearing the root makes GetCheckedItemIds return the individual child IDs
                // instead of the select-all marker. Checking every child again does not re-check
                // the root.
                if (e.Node.Level == 1 && NodeChecked == false)
                {
                    treeview.Nodes[0].Checked = NodeChecked;
                }
                treeview.AfterCheck += new TreeViewEventHandler(treeview_AfterCheck);
                // Runs once per user check change, after the tree is consistent, so the query sees
                // the final state.
                Presentation.PerformQuery();
            }
            catch (Exception ecp)
            {
                WinFunction.DealWithError(ecp);
            }
        }
        /// <summary>
        /// Example: rows with "A", "O'B" and "" give 'A','O''B'. Blank values are skipped and
        /// quotes are doubled.
        /// </summary>
        public void BuildTree(DataTable dtResult)
        {
            DataView dv = null;
            string strNCodeItemIDIn = "";
            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                string strNodeString = dtResult.Rows[i]["BOMDoorStructID"].ToString().TrimEnd();
                if (strNodeString != "")
                {
                    if (strNCodeItemIDIn != "")
                    {
                        strNCodeItemIDIn = strNCodeItemIDIn + ",";
                    }
                    strNCodeItemIDIn = strNCodeItemIDIn + "'" + strNodeString.Replace("'", "''") + "'";
                }
            }

            treeview.Nodes.Clear();
            string strWhere = "";
            // If no row has a value, only the class filter is applied, so every class 1025 item is
            // listed.
            if (strNCodeItemIDIn != "")
            {
                strWhere = "NCodeClassID = 1025 and NCodeItemID in (" + strNCodeItemIDIn + ")";
            }
            else
            {
                strWhere = "NCodeClassID = 1025";
            }


            dv = GetOnePage(30300, strWhere);
            AddNodeFind(dv);

            treeview.ExpandAll();
        }
        /// <summary>
        /// 根据数据视图构造树节点，每一行作为根节点下的一个子节点
        /// </summary>
        /// <param name="dvTree"></param>
        private void AddNodeFind(DataView dvTree)
        {
            //这里的TreeNode是树形菜单
            TreeNode rootnode = new TreeNode("所有结构描述");
            rootnode.SelectedImageIndex = 0;
            rootnode.ImageIndex = 0;
            rootnode.Checked = true;
            for (int i = 0; i < dvTree.Count; i++)
            {
                DataRow dr = null;
                dr = (DataRow)dvTree[i].Row;
                TreeNode children = new TreeNode(dr["NCodeName"].ToString().TrimEnd());
                //把数据行赋值给节点的TAG，用来取得节点的ID
                children.Tag = dr;
                // Children start with the root's checked state, which is set to true just above,
                // so a new tree means "all selected".
                children.Checked = rootnode.Checked;
                children.SelectedImageIndex = 1;
                children.ImageIndex = 1;
                rootnode.Nodes.Add(children);
            }
            treeview.Nodes.Add(rootnode);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        private static DataView GetOnePage(int AModuleID, object objWhere)
        {
            int iToPageIndex = 0;
            enDataProxyError enError = enDataProxyError.None;
            string strText = "";

            // The ref arguments receive the page index, error code and message, which
            // ParseDBReturn then handles. The result is a new view of dv1's table, so any filter
            // or sort on dv1 is not kept.
            DataView dv1 = WSSynCaller.GetOnePage(false, AModuleID, (string)objWhere, ref iToPageIndex, ref enError, ref strText);
            WinFunction.ParseDBReturn(iToPageIndex, enError, strText);
            return new DataView(dv1.Table);
        }

        public void RefurbishTreeView()
        {
            treeview.Refresh();
        }

        /// <summary>
        /// 返回选中节点的ID，根节点选中时返回全选
        /// </summary>
        /// <param name="strID"></param>
        internal void GetCheckedItemIds(out string strID)
        {
            strID = "";

            TreeNode tn = treeview.Nodes[0];
            if (tn.Checked)
            {
                // When the root is checked, this marker is returned in place of listing every
                // child ID.
                strID = "全选";
                return;
            }

            foreach (TreeNode tns in tn.Nodes)
            {
                if (tns.Checked)
                {
                    if (tns.Tag != null)
                    {
                        DataRow drtn = tns.Tag as DataRow;

                        if (drtn != null)
                        {
                            strID = strID + drtn["NCodeItemID"].ToString().ToString() + ",";
                        }
                    }
                }
            }

            if (strID != "")
            {
                // Drops the trailing comma, so "12,15," becomes "12,15". If no children are
                // checked, the result stays empty.
                strID = strID.Substring(0, strID.Length - 1);
            }

        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount,
                                                    System.Collections.Generic.List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            if (!mbTreeBuilt)
            {
                // Only the first result passed in supplies the BOMDoorStructID values. Pages
                // loaded later never change the tree.
                BuildTree(dvResult.ToTable());
                mbTreeBuilt = true;
            }
        }
    }
}
