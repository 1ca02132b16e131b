/*
 * Fills and navigates a WinForms tree of item rows taken from UpdateDataSource, where each row
 * links to its parent through fTVParentItemID. tvList_BeforeExpand builds a node's branch once on
 * first expand, records each created node by item ID in dicTreeNode and marks the ID as loaded in
 * mAry. SelectNodeByItemID and SetNodeFocusByItemID climb parent links in the data, then expand
 * the path top-down through dicTreeNode, so they only reach nodes dicTreeNode already holds.
 * ReBuldTreeView hands a copy of the data to BuildTreeViewTop2.
 */
using System;

using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using System.Data;
using ZalveZa.WP;
using System.Collections.Generic;
using CYSAREX.DWPUB.Contants;
using ZalveZa.SLDBAction;
using System.Linq;
using ZalveZa.PERef;

namespace ZalveZa.CM.Controls
{
    public partial class CMNCodePage_tv : UserControl
    {
        #region "树状编辑操作"
        /// <summary>
        /// 载入节点操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvList_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {

            TreeNode tnSelect;
            DataView dvBase;
            Dictionary<long, TreeNode> dicTempTreeNode;
            DataRow dr;

            // 加载子树
            int i;
            DataRowView drv;
            long fTVParentItemIDdv;
            long lfTVItemID;
            string strName;
            string strText;
            bool isLeaf;
            string ChildCount;
            TreeNode tn;

            long selectedID = 0;
            try
            {

                tnSelect = (TreeNode)e.Node;

                // Only root nodes and direct children of a root get past these checks, so
                // expanding a node two or more levels deep loads nothing here.
                if (tnSelect.Parent != null)
                {
                    if (tnSelect.Parent.Level != 0)
                    {
                        return;
                    }
                    if (tnSelect.Parent.Parent != null)
                    {
                        return;
                    }
                }

                if (tnSelect.Tag != null)
                {
                    dr = (DataRow)tnSelect.Tag;
                    selectedID = Convert.ToInt64(dr["fTVItemID"]);
                }

                // A node with no Tag, or whose row has fTVItemID 0, has nothing to load under.
                if (selectedID == 0)
                {
                    return;
                }

                // mAry holds IDs whose children are already loaded, so a second expand does not
                // clear and rebuild the branch. An ID is added only after a full pass, so a pass
                // that throws is retried on the next expand.
                if (mAry.Contains(selectedID))
                {
                    return;
                }

                // The sort is applied to a copy, so UpdateDataSource's own view order is left alone.
                dvBase = UpdateDataSource.ToTable().Copy().DefaultView;

                // BeginUpdate holds repainting while the branch is cleared and refilled; the Clear
                // drops whatever children the node had, so the branch comes only from the data
                // pass below.
                tvList.BeginUpdate();
                tnSelect.Nodes.Clear();

                // Rows are visited in this order, and a row whose parent node has not been created
                // earlier in the same pass is skipped, so the sort decides which descendants get
                // attached.
                dvBase.Sort = "NCodeNameFull,fTVNCodeIsLeaf,fTVParentItemID,fTVItemText";

                // Maps item ID to the node created for it in this pass, seeded with the expanded
                // node so rows whose parent is 0 can find it.
                dicTempTreeNode = new Dictionary<long, TreeNode>(1000);
                dicTempTreeNode.Add(selectedID, tnSelect);

                for (i = 0; i < dvBase.Count; i++)
                {
                    drv = (DataRowView)dvBase[i];
                    //获取父ID
                    if (Convert.ToInt64(drv["fTVParentItemID"]) != 0)
                    {
                        fTVParentItemIDdv = Convert.ToInt64(drv["fTVParentItemID"]);
                    }
                    else
                    {
                        fTVParentItemIDdv = selectedID;
                    }

                    // Rows flagged IsTopNode are never added as children.
                    if (Convert.ToInt64(drv["IsTopNode"]) == 1)
                    {
                        continue;
                    }

                    if (!dicTempTreeNode.ContainsKey(fTVParentItemIDdv))
                    {
                        continue;
                    }

                    //获取本身名称
                    strName = drv["fTVItemName"].ToString().Trim();

                    //获取本身ID
                    lfTVItemID = Convert.ToInt64(drv["fTVItemID"]);

                    strText = "";
                    isLeaf = Convert.ToBoolean(drv["fTVNCodeIsLeaf"]);

                    ChildCount = "";
                    // RelateCount is optional; without that column no count is shown.
                    if (dvBase.ToTable().Columns.Contains("RelateCount"))
                    {
                        ChildCount = drv["RelateCount"].ToString().Trim();
                    }

                    // Both branches set the plain name, so for any TreeTypeNO outside 0 to 5 the
                    // node text stays empty.
                    if (TreeTypeNO == 0 || TreeTypeNO == 3 || TreeTypeNO == 4)
                    {
                        strText = strName;
                    }
                    else if (TreeTypeNO == 1 || TreeTypeNO == 2 || TreeTypeNO == 5)
                    {
                        strText = strName;
                    }

                    if (dvBase.ToTable().Columns.Contains("RelateCount"))
                    {
                        // Only types 0 and 3 show the count, with a blank value shown as 0.
                        // Example: name "Steel" with RelateCount "" becomes "Steel(0)", and with
                        // "12" it becomes "Steel(12)".
                        if (TreeTypeNO == 0 || TreeTypeNO == 3)
                        {
                            strText = strText + "(" + ((ChildCount == "") ? "0" : ChildCount) + ")";
                        }
                    }

                    tn = new TreeNode(strText);
                    tn.Tag = drv.Row;

                    // Types 0, 3 and 4 pick the icon from the leaf flag (3 for a leaf, 2
                    // otherwise); types 1, 2 and 5 flip the parent's icon, so depths alternate 2,
                    // 3, 2; if the parent has any other icon, the child keeps the default.
                    if (TreeTypeNO == 0 || TreeTypeNO == 3 || TreeTypeNO == 4)
                    {
                        if (isLeaf)
                        {
                            tn.ImageIndex = 3;
                            tn.SelectedImageIndex = 3;
                        }
                        else
                        {
                            tn.ImageIndex = 2;
                            tn.SelectedImageIndex = 2;
                        }
                    }
                    else if (TreeTypeNO == 1 || TreeTypeNO == 2 || TreeTypeNO == 5)
                    {
                        if (dicTempTreeNode[fTVParentItemIDdv].ImageIndex == 2)
                        {
                            tn.ImageIndex = 3;
                            tn.SelectedImageIndex = 3;
                        }
                        else if (dicTempTreeNode[fTVParentItemIDdv].ImageIndex == 3)
                        {
                            tn.ImageIndex = 2;
                            tn.SelectedImageIndex = 2;
                        }
                    }

                    dicTempTreeNode[fTVParentItemIDdv].Nodes.Add(tn);

                    // dicTreeNode keeps the latest node seen for each ID, both for the parent and
                    // for the new node, and this is what the select methods look up later.
                    if (dicTreeNode.ContainsKey(fTVParentItemIDdv))
                    {
                        dicTreeNode[fTVParentItemIDdv] = dicTempTreeNode[fTVParentItemIDdv];
                    }
                    else
                    {
                        dicTreeNode.Add(fTVParentItemIDdv, dicTempTreeNode[fTVParentItemIDdv]);
                    }

                    if (dicTreeNode.ContainsKey(lfTVItemID))
                    {
                        dicTreeNode[lfTVItemID] = tn;
                    }
                    else
                    {
                        dicTreeNode.Add(lfTVItemID, tn);
                    }

                    // If an ID occurs twice, the first node keeps the ID in dicTempTreeNode, so
                    // children of that ID hang under the first copy only.
                    if (!dicTempTreeNode.ContainsKey(lfTVItemID))
                    {
                        dicTempTreeNode.Add(lfTVItemID, tn);
                    }
                }//for

                tvList.EndUpdate();
                mAry.Add(selectedID);
            }
            catch(Exception ex)
            {
                // Errors are only written to the console and swallowed; the branch may be left
                // partly filled and the ID is not marked loaded.
                tvList.EndUpdate();
                Console.WriteLine(ex);
            }

        }//BeforeExpand

        /// <summary>
        /// 根据NodeID找到相对应的树节点并且选中节点
        /// </summary>
        /// <param name="lItemID">树节点所对应的id</param>
        public void SelectNodeByItemID(long lItemID)
        {
            long lCurItemID = 0;
            DataTable dt = new System.Data.DataTable();
            DataView dv = null;
            long lParentItemID = 0;
            DataRow dr;
            int iTemp = 0,iNode,iCount;
            long lFindTreeNodeKey;

            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("ItemID", typeof(long));
            dt.Columns.Add("ParentItemID", typeof(long));

            lCurItemID = lItemID;

            // Climbs at most 10 levels. The loop stops when the current ID has no row, or right
            // after recording a row whose parent is 0.
            for (iTemp = 0; iTemp < 10; iTemp++)
            {
                dv = UpdateDataSource.ToTable().Copy().DefaultView;
                lParentItemID = 0;
                // The ID is a long, so the filter needs no quoting.
                dv.RowFilter = "fTVItemID=" + lCurItemID.ToString();

                if (dv.ToTable().Rows.Count <= 0)
                {
                    break;
                }

                lParentItemID = Convert.ToInt64(dv.ToTable().Rows[0]["fTVParentItemID"]);

                dr = dt.NewRow();
                dr["ID"] = iTemp;
                dr["ItemID"] = lCurItemID;
                dr["ParentItemID"] = lParentItemID;
                dt.Rows.Add(dr);

                lCurItemID = lParentItemID;
                if (lParentItemID == 0)
                {
                    break;
                }
            }

            // Reversing the order puts the topmost ancestor first. Example: item 30 with parent
            // 20, and 20 with parent 0, gives rows ID0=30 and ID1=20; sorted descending, node 20
            // is expanded first and node 30 is then selected.
            dv = dt.DefaultView;
            dv.Sort = "ID DESC";
            dt = dv.ToTable();

            iCount = dt.Rows.Count;
            for (iNode = 0; iNode < iCount; iNode++)
            {
                lFindTreeNodeKey = Convert.ToInt64(dt.Rows[iNode]["ItemID"]);

                // IDs with no registered node are skipped; if the requested item itself is
                // missing, nothing is selected.
                if (!dicTreeNode.ContainsKey(lFindTreeNodeKey))
                {
                    continue;
                }

                // The last row is the requested item: it is expanded if it has children and then
                // made the selected node, while every earlier row is only expanded.
                if (iNode == iCount - 1)
                {
                    if (dicTreeNode[lFindTreeNodeKey].Nodes.Count > 0)
                    {
                        dicTreeNode[lFindTreeNodeKey].Expand();
                    }
                    tvList.SelectedNode = dicTreeNode[lFindTreeNodeKey];
                }
                else if (dicTreeNode[lFindTreeNodeKey].Nodes.Count > 0)
                {
                    dicTreeNode[lFindTreeNodeKey].Expand();
                }
            }
        }

        /// <summary>
        /// 根据NodeID找到相对应的树节点并且设置焦点
        /// </summary>
        /// <param name="lItemID">树节点所对应的id</param>
        /// <param name="iType">编码类型</param>
        public void SetNodeFocusByItemID(long lItemID, int iType)
        {
            long lCurItemID = 0;
            DataTable dt = new DataTable();
            DataView dv = null;
            long lParentItemID = 0;
            DataRow dr;
            int iLevel, iNode, iCount;
            long lFindTreeNodeKey;

            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("ItemID", typeof(long));
            dt.Columns.Add("ParentItemID", typeof(long));

            lCurItemID = lItemID;

            for (iLevel = 0; iLevel < 10; iLevel++)
            {
                dv = UpdateDataSource.ToTable().Copy().DefaultView;
                lParentItemID = 0;

                // Type 2 only follows rows whose NCode ends with "_无", type 1 only rows that do
                // not, and any other type takes any row; if the first lookup fails, dt stays empty
                // and nothing changes.
                if (iType == 2)
                {
                    dv.RowFilter = "NCode like '%_无' and fTVItemID = " + lCurItemID.ToString();
                }
                else if (iType == 1)
                {
                    dv.RowFilter = "NCode not like '%_无' and fTVItemID = " + lCurItemID.ToString();
                }
                else
                {
                    dv.RowFilter = "fTVItemID = " + lCurItemID.ToString();
                }

                if (dv.ToTable().Rows.Count <= 0)
                {
                    break;
                }

                lParentItemID = Convert.ToInt64(dv.ToTable().Rows[0]["fTVParentItemID"]);

                dr = dt.NewRow();
                dr["ID"] = iLevel;
                dr["ItemID"] = lCurItemID;
                dr["ParentItemID"] = lParentItemID;
                dt.Rows.Add(dr);

                lCurItemID = lParentItemID;
                if (lParentItemID == 0)
                {
                    break;
                }
            }

            dv = dt.DefaultView;
            dv.Sort = "ID DESC";
            dt = dv.ToTable();

            iCount = dt.Rows.Count;
            for (iNode = 0; iNode < iCount; iNode++)
            {
                lFindTreeNodeKey = Convert.ToInt64(dt.Rows[iNode]["ItemID"]);

                // For types 1 and 2 the key is replaced by a fixed 0 or -1, so the climbed path
                // only sets how many passes run, and the same node is expanded on each pass and
                // selected on the last. Example: a three-row path with type 1 expands node 0 on
                // the first two passes and selects it on the third.
                if (iType == 2)
                {
                    lFindTreeNodeKey = -1;
                }
                else if (iType == 1)
                {
                    lFindTreeNodeKey = 0;
                }

                if (!dicTreeNode.ContainsKey(lFindTreeNodeKey))
                {
                    continue;
                }

                if (iNode == iCount - 1)
                {
                    if (dicTreeNode[lFindTreeNodeKey].Nodes.Count > 0)
                    {
                        dicTreeNode[lFindTreeNodeKey].Expand();
                    }
                    // The AfterSelect handler is detached while the selection is set, so focusing
                    // the node does not run tvList_AfterSelect, and it is attached again right
                    // after.
                    tvList.AfterSelect -= new TreeViewEventHandler(tvList_AfterSelect);
                    tvList.SelectedNode = dicTreeNode[lFindTreeNodeKey];
                    tvList.AfterSelect += new TreeViewEventHandler(tvList_AfterSelect);
                }
                else if (dicTreeNode[lFindTreeNodeKey].Nodes.Count > 0)
                {
                    dicTreeNode[lFindTreeNodeKey].Expand();
                }
            }
        }

        /// <summary>
        /// 重新生成树
        /// </summary>
        public void ReBuldTreeView()
        {
            // Rebuilds from a copy of UpdateDataSource, so the build cannot change UpdateDataSource's view.
            BuildTreeViewTop2(UpdateDataSource.ToTable().Copy().DefaultView);
        }
        #endregion
    }
}
