/*
 * Builds and drives a tree of code items in a WinForms user control, from rows of tree data held
 * in DataViews. BuildTree fills TreeNodes recursively by re-filtering one shared DataView and tags
 * each node with its DataRow. OnTreeNodeSelected reads that row back to highlight the node's root,
 * set miTVNCodeClassID, edit and treeNodeLevel, and show the ancestor path. For items that are not
 * top nodes it calls getNcodefromTV, which walks UpdateDataSource and collects item ids into the
 * comma-separated mNCodeIDStr field. Two rename methods send a one-row "IN" table through
 * WSSynCaller.Execute and pass the outcome to FormHelper.checkDLLProcessResult.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using CYSAREX.Manager.Interface;
using ZalveZa.Base;
using ZalveZa.Base.FormLogic;
using ZalveZa.Data;
using ZalveZa.LookUp;
using ZalveZa.UIBase;

namespace ZalveZa.CM.Controls
{
    public partial class CMNCodePage_tv : UserControl
    {
        /// <summary>
        /// 填充树节点
        /// </summary>
        /// <param name="treeNodes"></param>
        /// <param name="tlongParentTreeItemID"></param>
        /// <param name="tdataview"></param>
        private void BuildTree(TreeNodeCollection treeNodes, long tlongParentTreeItemID, DataView tdataview)
        {

            TreeNode worktn;
            DataTable dt;
            long tlongTreeItemID;
            int itemHaveSubItems;
            int childCnt;

            // First look up the parent's own row. When an NCode column exists, a parent whose code
            // ends in "_无" is filtered out, so the count below is 0 and it gets no children.
            if (tdataview.Table.Columns.Contains("NCode"))
            {
                tdataview.RowFilter = "NCode not like '%_无' and fTVItemID =  " + tlongParentTreeItemID;
            }
            else
            {
                tdataview.RowFilter = " fTVItemID =  " + tlongParentTreeItemID;
            }

            // No parent row means nothing is added, which is also what ends the recursion.
            if (tdataview.Count > 0)
            {
                // Only the first matching row decides the branch. A top node finds its children by
                // class: non-top rows at parent 0 whose fTVNCodeClassID equals the passed id. Any
                // other item finds them through fTVParentItemID.
                if (System.Convert.ToBoolean(tdataview[0]["IsTopNode"]))
                {
                    tdataview.RowFilter = "fTVParentItemID = 0 and fTVNCodeClassID = " + tlongParentTreeItemID +
                        " and IsTopNode=0 ";
                }
                else
                {
                    tdataview.RowFilter = "fTVParentItemID = " + tlongParentTreeItemID;
                }

                // The children are copied out because the recursive call below overwrites the
                // shared view's RowFilter. Looping over the view itself would see a different row
                // set after the first child.
                dt = tdataview.ToTable();
                childCnt = dt.Rows.Count;

                for (itemHaveSubItems = 0; itemHaveSubItems < childCnt; itemHaveSubItems++)
                {
                    // 名称 项目ID
                    string name;

                    name = dt.Rows[itemHaveSubItems]["fTVItemName"].ToString();
                    tlongTreeItemID = System.Convert.ToInt64(dt.Rows[itemHaveSubItems]["fTVItemID"]);


                    worktn = new TreeNode(name);
                    // The tagged row belongs to the table made by ToTable, not to the view's
                    // source table. OnTreeNodeSelected reads its columns back from here.
                    worktn.Tag = dt.Rows[itemHaveSubItems];
                    // Image 2 marks a node without children; it is switched to 3 once the
                    // recursion has added any.
                    worktn.ImageIndex = 2;
                    worktn.SelectedImageIndex = 2;

                    // Depth-first: the whole subtree of this child is built before the next
                    // sibling.
                    BuildTree(worktn.Nodes, tlongTreeItemID, tdataview);

                    if (worktn.Nodes.Count != 0)
                    {
                        worktn.ImageIndex = 3;
                        worktn.SelectedImageIndex = 3;
                    }

                    treeNodes.Add(worktn);
                }
            }

            // Every call, including each recursive one, ends by resetting the filter to top-level
            // rows. With TreeTypeNO equal to 1 that is all top nodes, otherwise only those of class miTVNCodeClassID.
            // Code that reads the view after BuildTree therefore sees top nodes, not the last
            // child filter.
            if (TreeTypeNO == 1)
            {
                tdataview.RowFilter = "fTVParentItemID = 0 and IsTopNode=1";
            }
            else
            {
                tdataview.RowFilter = "fTVParentItemID = 0 and fTVNCodeClassID = " + miTVNCodeClassID +
                    " and IsTopNode=1";
            }

        }



        private void initToolButtons()
        {
            // Creates the eight tool-strip buttons, each with a Chinese caption, and binds each
            // one's Click to its handler.
            this.btnShowAllNode = new System.Windows.Forms.ToolStripButton("展开全部");
            this.btnShowAllNode.Click += new System.EventHandler(this.btnShowAllNode_Click);

            this.btnShowThisAll = new System.Windows.Forms.ToolStripButton("展开下级全部");
            this.btnShowThisAll.Click += new System.EventHandler(this.btnShowThisAll_Click);

            this.btnAddChild = new System.Windows.Forms.ToolStripButton("增加下级");
            this.btnAddChild.Click += new System.EventHandler(this.btnAddChild_Click);

            this.btnRename = new System.Windows.Forms.ToolStripButton("重命名");
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);

            this.btnNodeMove = new System.Windows.Forms.ToolStripButton("移动节点");
            this.btnNodeMove.Click += new System.EventHandler(this.btnNodeMove_Click);

            this.btnForbidden = new System.Windows.Forms.ToolStripButton("禁用项目");
            this.btnForbidden.Click += new System.EventHandler(this.btnForbidden_Click);

            this.btnUnForbidden = new System.Windows.Forms.ToolStripButton("取消禁用项目");
            this.btnUnForbidden.Click += new System.EventHandler(this.btnUnForbidden_Click);


            this.btnRemove = new System.Windows.Forms.ToolStripButton("删除");
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);

        }


        /// <summary>
        ///  选中树节点后的处理
        /// </summary>
        /// <param name="node"></param>
        /// <param name="e"></param>
        private void OnTreeNodeSelected(TreeNode node, TreeViewEventArgs e)
        {

            TreeNode w;
            string nodeText;
            DataRow dr;
            int i;

            // Un-highlight the previous root before painting the new one, so only one root stays
            // marked with mcolLower.
            if (mCurrentTreeNode != null)
            {
                mCurrentTreeNode.BackColor = tvList.BackColor;
            }
            mCurrentTreeNode = GetRootNode(node);
            mCurrentTreeNode.BackColor = mcolLower;

            if (mSelectedTreeNode != null)
            {
                // The previously selected node's text color is set to its own back color before
                // the new node gets MC_clrItemFontColor.
                mSelectedTreeNode.ForeColor = mSelectedTreeNode.BackColor;
            }
            treeNodeLevel = 0;
            mSelectedTreeNode = node;
            mSelectedTreeNode.ForeColor = MC_clrItemFontColor;

            if (mCurrentTreeNode.Tag != null)
            {
                // ArrowIsLeft holds the root's fTVItemID as trimmed text.
                ArrowIsLeft = ((DataRow)mCurrentTreeNode.Tag)["fTVItemID"].ToString().Trim();
            }

            // An untagged node clears the label and returns early. mNCodeIDStr, edit and
            // miTVNCodeClassID keep the values from the previous selection.
            if (node.Tag == null)
            {
                if (mSelectedItemName != null)
                {
                    mSelectedItemName.Text = "";
                }
                dr = (DataRow)node.Tag;
                mbTreeViewBuilt = false;
                return;
            }

            dr = (DataRow)node.Tag;

            if (TreeTypeNO == 1 || TreeTypeNO == 2 || TreeTypeNO == 5)
            {
                // Null or blank becomes 0, and " 1005 " becomes 1005. Any other non-numeric text
                // makes int.Parse throw.
                miTVNCodeClassID = int.Parse(dr["fTVNCodeClassID"] == DBNull.Value || dr["fTVNCodeClassID"].ToString().Trim() == ""
                    ? "0"
                    : dr["fTVNCodeClassID"].ToString().Trim());
            }

            // mNCodeIDStr must be emptied here because getNcodefromTV only appends to it.
            mNCodeIDStr = "";

            // edit must be set before getNcodefromTV runs further down, because that method reads
            // it.
            if (System.Convert.ToBoolean(dr["fTVNCodeIsLeaf"]))
            {
                edit = false;
            }
            else
            {
                edit = true;
            }

            // treeNodeLevel ends as 1 for a top node, 9 for a leaf item and 0 for any other item.
            // A top node whose code ends in "_无" also sets mNCodeIDStr to "无".
            if (dr.Table.Columns.Contains("IsTopNode"))
            {
                if (System.Convert.ToBoolean(dr["IsTopNode"]))
                {
                    if (dr.Table.Columns.Contains("NCode"))
                    {
                        if (dr["NCode"].ToString().Trim().EndsWith("_无"))
                        {
                            mNCodeIDStr = "无";
                            treeNodeLevel = 1;
                        }
                        else
                        {
                            mNCodeIDStr = "";
                            treeNodeLevel = 1;
                        }
                    }
                }
                else
                {
                    treeNodeLevel = 0;
                    // Only non-top items collect codes. getNcodefromTV appends to mNCodeIDStr,
                    // which was emptied above.
                    getNcodefromTV(dr);
                    if (dr["fTVNCodeIsLeaf"].ToString().Trim() == "1")
                    {
                        treeNodeLevel = 9;
                    }
                }
            }

            // A blank fTVItemName falls back to the node's displayed text.
            nodeText = dr["fTVItemName"].ToString().Trim();
            if (nodeText == "")
            {
                nodeText = node.Text;
            }

            // Build the path by prepending ancestor names, for example "A->B->C". It stops below
            // the root, a node titled "编码项目", or a node titled mRootName, and is capped at 100
            // ancestors.
            w = node;
            for (i = 0; i < 100; i++)
            {
                if (w.Parent == null || w.Parent.Text == "编码项目" || w.Parent.Text == mRootName)
                {
                    break;
                }
                nodeText = w.Parent.Text + "->" + nodeText;
                w = w.Parent;
            }

            if (mSelectedItemName != null)
            {
                mSelectedItemName.Text = mSelectedItemTitle + nodeText;
            }

            dr = (DataRow)node.Tag;
            mbTreeViewBuilt = false;
        }



        /// <summary>
        /// 收集下级叶子节点的项目ID，组成编码
        /// </summary>
        /// <param name="dr"></param>
        private void getNcodefromTV(DataRow dr)
        {
            // Called first with the selected row, then recursively with descendant rows. Every
            // call appends to the shared mNCodeIDStr.
            if (dr == null)
            {
                return;
            }

            long lngItemID = System.Convert.ToInt64(dr["fTVItemID"]);

            int i;
            long tvParentID;
            int tmpNCodeID;
            int tmpNCodeIsLeaf;
            // Descendants are found by scanning every row of UpdateDataSource for a matching parent id, not by
            // walking the tree nodes, so each level costs a full pass.
            DataView dvTreeNodes = UpdateDataSource;

            // Each call scans all rows of UpdateDataSource and keeps those whose fTVParentItemID
            // equals this item's id.
            for (i = 0; i < dvTreeNodes.Count; i++)
            {
                tvParentID = System.Convert.ToInt64(dvTreeNodes[i]["fTVParentItemID"]);
                tmpNCodeID = System.Convert.ToInt32(dvTreeNodes[i]["fTVNCodeClassID"]);
                tmpNCodeIsLeaf = System.Convert.ToInt32(dvTreeNodes[i]["fTVNCodeIsLeaf"]);

                if (lngItemID != tvParentID)
                {
                    continue;
                }

                // A child that is not a leaf adds nothing itself; its own children are searched.
                if (tmpNCodeIsLeaf != 1)
                {
                    getNcodefromTV(dvTreeNodes[i].Row);
                    continue;
                }

                // A leaf child adds its fTVItemID only if its class id is one of those listed, and
                // is then searched for children too. Leaves of other classes are skipped.
                switch (tmpNCodeID)
                {
                    case 1:
                    case 1005:
                    case 1009:
                    case 2012:
                    case 2020:
                    case 2024:
                    case 2061:
                    case 2067:
                    case 2068:
                    case 2070:
                    case 2071:
                        if (mNCodeIDStr != "")
                        {
                            mNCodeIDStr = mNCodeIDStr + ",";
                        }
                        mNCodeIDStr = mNCodeIDStr + System.Convert.ToInt64(dvTreeNodes[i]["fTVItemID"]).ToString();
                        getNcodefromTV(dvTreeNodes[i].Row);
                        break;
                }
            }

            // edit is the field set by OnTreeNodeSelected, so every recursive call sees the same
            // value. Example for a selected non-leaf item 10 with leaf children 11 (class 1005)
            // and 12 (class 3): the result is "11". With no matching leaf it is "0". Because an
            // inner call can also write "0" while the string is still empty, later ids follow it,
            // as in "0,15".
            if (edit)
            {
                if (mNCodeIDStr == "")
                {
                    mNCodeIDStr = "0";
                }
                return;
            }

            // For a selected leaf (edit false), the item's own id is appended when its class is
            // listed. For example, leaf 11 of class 1005 gives "11".
            long lngNCodeClassID = System.Convert.ToInt64(dr["fTVNCodeClassID"]);

            switch (lngNCodeClassID)
            {
                case 1:
                case 1005:
                case 1009:
                case 2012:
                case 2020:
                case 2024:
                case 2061:
                case 2067:
                case 2068:
                case 2070:
                case 2071:
                    if (mNCodeIDStr != "")
                    {
                        mNCodeIDStr = mNCodeIDStr + ",";
                    }
                    mNCodeIDStr = mNCodeIDStr + System.Convert.ToInt64(dr["fTVItemID"]).ToString();
                    return;
            }
        }


        /// <summary>
        /// 重命名节点名称
        /// </summary>
        /// <param name="lngNCodeItemID"></param>
        /// <param name="strNCodeName"></param>
        /// <param name="iNCodeClassID"></param>
        public void RenameNCode(long lngNCodeItemID, string strNCodeName, int iNCodeClassID)
        {
            DataRow dr;
            DataView dv = null;
            DataSet ds = null;

            int tResult;
            enDataProxyError errNo;
            string errMsg;


            int iReloadAllDataInDataTables;

            //--------重命名节点-------            
            DataTable dtIN = new DataTable("IN");
            // These five columns form the request table "IN" passed to operation 1000302.
            dtIN.Columns.Add("SessionID", typeof(long));
            dtIN.Columns.Add("LoginName", typeof(string));
            dtIN.Columns.Add("NCodeItemID", typeof(long));
            dtIN.Columns.Add("NCodeName", typeof(string));
            dtIN.Columns.Add("NCodeClassID", typeof(int));



            dr = dtIN.NewRow();

            // Only the item id, new name and class id are filled. SessionID and LoginName stay
            // DBNull in this row.
            dr["NCodeItemID"] = (long)lngNCodeItemID;
            dr["NCodeName"] = strNCodeName;
            dr["NCodeClassID"] = iNCodeClassID;

            dtIN.Rows.Add(dr);
            // AcceptChanges marks the added row Unchanged before it is sent.
            dtIN.AcceptChanges();

            tResult = 0;
            errNo = default(enDataProxyError);
            errMsg = "";
            iReloadAllDataInDataTables = 0;

            // Runs operation 1000302 synchronously. dv, ds and the reload flag are returned by
            // reference but are not used afterwards.
            ZalveZa.Data.WSSynCaller.Execute(1000302, dtIN, "",
                ref dv, ref ds, ref tResult, ref errNo, ref errMsg, ref iReloadAllDataInDataTables);

            // Result code, error number and message from the call are handed to
            // checkDLLProcessResult.
            FormHelper.checkDLLProcessResult(tResult, errNo, errMsg);
        }


        /// <summary>
        /// 重命名编码类别名称
        /// </summary>
        /// <param name="iNCodeClassID"></param>
        /// <param name="strNCodeClassName"></param>
        public void RenameNCodeClass(int iNCodeClassID, string strNCodeClassName)
        {
            DataRow dr;
            DataView dv = null;
            DataSet ds = null;

            int tResult;
            enDataProxyError errNo;
            string errMsg;

            int iReloadAllDataInDataTables;

            // Request table for operation 1001709; only the class id and new class name are filled
            // in.
            DataTable dtIN = new DataTable("IN");
            dtIN.Columns.Add("SessionID", typeof(long));
            dtIN.Columns.Add("NCodeClassID", typeof(int));
            dtIN.Columns.Add("NCodeClassName", typeof(string));

            dr = dtIN.NewRow();

            dr["NCodeClassID"] = iNCodeClassID;
            dr["NCodeClassName"] = strNCodeClassName;

            dtIN.Rows.Add(dr);
            dtIN.AcceptChanges();

            tResult = 0;
            errNo = default(enDataProxyError);
            errMsg = "";
            iReloadAllDataInDataTables = 0;

            // Same synchronous call pattern as RenameNCode; only the result, error number and
            // message are used afterwards.
            ZalveZa.Data.WSSynCaller.Execute(1001709, dtIN, "",
                ref dv, ref ds, ref tResult, ref errNo, ref errMsg, ref iReloadAllDataInDataTables);

            FormHelper.checkDLLProcessResult(tResult, errNo, errMsg);
        }
    }
}
