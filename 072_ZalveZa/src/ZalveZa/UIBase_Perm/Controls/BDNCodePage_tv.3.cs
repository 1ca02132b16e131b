/*
 * Reacts to mouse, selection and expand events on the tree list, and can select a node from code.
 * Each node's Tag holds its source DataRow, and the handlers read it for leaf flag, show type,
 * class and level. Expanding a root node or a child of a root node fills its subtree once from a
 * copy of nodeView. Each built node is recorded in dicTreeNode, and the expanded item's ID goes
 * into PendingItemIds so later expands skip the rebuild. SelectNodeByItemID looks up nodes only in
 * dicTreeNode, so it finds just the nodes that expansion has already built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ZalveZa.UIBase_Perm.Controls
{
    public partial class BDNCodePage_tv : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                #region 变量定义
                System.Windows.Forms.TreeNode node;
                System.Data.DataRow row = null;

                int Level = 0;
                int ShowType = 0;
                bool bolTVNCodeIsLeaf = true;
                string strText;
                int TVNCodeClassID = 0;
                int TVItemID = 0;
                #endregion
                // If Tag is not a DataRow, row is null and every value keeps its default, so the
                // node is treated as a leaf with show type, item, class and level all 0.
                node = e.Node;
                strText = node.Text;
                row = node.Tag as DataRow;

                if (row != null && row.Table.Columns.Contains("fTVNCodeIsLeaf"))
                    bolTVNCodeIsLeaf = Convert.ToBoolean(row["fTVNCodeIsLeaf"]);
                if (row != null && row.Table.Columns.Contains("ShowType"))
                    ShowType = Convert.ToInt32(row["ShowType"]);
                if (row != null && row.Table.Columns.Contains("fTVItemID"))
                    TVItemID = Convert.ToInt32(row["fTVItemID"]);
                if (row != null && row.Table.Columns.Contains("fTVNCodeClassID"))
                    TVNCodeClassID = Convert.ToInt32(row["fTVNCodeClassID"]);
                if (row != null && row.Table.Columns.Contains("NCodeLevel"))
                    Level = Convert.ToInt32(row["NCodeLevel"]);

                // 右键菜单
                if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
                {
                    // When TreeType is 3 and the clicked node's class is 2082, no menu is built or
                    // shown.
                    if (TreeType == 3 && TVNCodeClassID == 2082)
                        return;

                    // A new strip is built on each right click, but the same button items are
                    // placed on it each time.
                    contextMenu = new ContextMenuStrip();
                    // The leaf check comes first, so a leaf node never reaches the ShowType
                    // branches.
                    if (bolTVNCodeIsLeaf)
                    {
                        if (DisplayMode == 1 || DisplayMode == 2 || DisplayMode == 5)
                            contextMenu.Items.AddRange(new ToolStripItem[] { btnRename, btnRemove, btnAddChild, btnUnForbidden });
                        else
                            contextMenu.Items.AddRange(new ToolStripItem[] { btnShowAllNode, btnShowThisAll, btnAddChild, btnNodeMove, btnNodeBatchMove, btnRename, btnRemove, btnNCodeForbidden });
                    }
                    else if (ShowType == 90)
                    {
                        contextMenu.Items.AddRange(new ToolStripItem[] { btnRename, btnRemove, btnAddChild });
                        // Only a top-level node of show type 90 also gets btnForbidden.
                        if (Level == 0)
                            contextMenu.Items.Add(btnForbidden);
                    }
                    else if (ShowType == 91)
                    {
                        contextMenu.Items.AddRange(new ToolStripItem[] { btnRename, btnRemove, btnAddChild });
                    }
                    else
                    {
                        contextMenu.Items.AddRange(new ToolStripItem[] { btnShowAllNode, btnShowThisAll, btnNodeBatchMove, btnAddChild });
                    }

                    btnShowAllNode.Text = "";
                    btnShowAllNode.Width = 50;
                    btnShowThisAll.Text = "";
                    btnShowThisAll.Width = 50;
                    // The add-child caption includes the clicked node's text.
                    btnAddChild.Text = "" + strText;
                    btnAddChild.Width = 50;
                    btnNodeMove.Text = "";
                    btnNodeMove.Width = 50;
                    btnNodeBatchMove.Text = "";
                    btnNodeBatchMove.Width = 50;
                    btnRename.Text = "";
                    btnRename.Width = 50;
                    btnRemove.Text = "";
                    btnRemove.Width = 50;

                    // This reads the control's own TVNCodeClassID field, not the local value taken
                    // from the clicked node's row. For these three classes batch move is enabled,
                    // and the forbid item is taken off the menu if the leaf branch added it.
                    // Nothing here turns Enabled back off for other classes.
                    if (this.TVNCodeClassID == 2068 || this.TVNCodeClassID == 2067 || this.TVNCodeClassID == 2061)
                    {
                        btnNodeBatchMove.Enabled = true;
                        if (contextMenu.Items.Contains(btnNCodeForbidden))
                            contextMenu.Items.Remove(btnNCodeForbidden);
                    }

                    // The clicked node is made the selected node and stored in mSelectedTreeNode
                    // before the menu opens.
                    tvList.SelectedNode = e.Node;
                    mSelectedTreeNode = e.Node;
                    node.ContextMenuStrip = contextMenu;
                    contextMenu.Show();
                }
            }
            catch (Exception ex)
            {
                EX(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTreeNodeSelected(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Passes the node and the event args on to OnTreeViewAfterSelect.
                OnTreeViewAfterSelect((TreeNode)e.Node, e);
            }
            catch (Exception ex)
            {
                EX(ex);
            }
        }

        /// <summary>
        /// 刷新树节点列表项，树加载
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTreeNodeBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode childNode, TreeNode;
            DataView view;
            Dictionary<long, TreeNode> dicTreeViewNode;
            DataRow ROW;
            int C, Count;
            DataRowView rowView;
            long lngParentID;
            string strItemName;
            long lItemID;
            string strText;
            bool IsLeaf;
            string Num;

            try
            {
                long lngTopItemID = 0;
                TreeNode = e.Node;
                // Only a root node or a direct child of a root node gets past these checks. Any
                // deeper node keeps the children it already has.
                if (TreeNode.Parent != null)
                {
                    if (TreeNode.Parent.Level != 0)
                        return;
                    if (TreeNode.Parent.Parent != null)
                        return;
                }
                if (TreeNode.Tag != null)
                {
                    // This is a direct cast, so a non-DataRow Tag or a missing column throws and
                    // goes to the catch block.
                    ROW = (DataRow)TreeNode.Tag;
                    lngTopItemID = Convert.ToInt64(ROW["fTVItemID"]);
                    int nodeClassID = Convert.ToInt32(ROW["fTVNCodeClassID"]);
                    if (ROW.Table.Columns.Contains("IsTopNode"))
                    {
                        bool isTopNode = Convert.ToBoolean(ROW["IsTopNode"]);
                    }
                }
                // A node with no Tag, or with item ID 0, is not filled.
                if (lngTopItemID == 0)
                    return;
                // An ID already in PendingItemIds means this subtree was built before, so it is
                // not cleared and built again.
                if (PendingItemIds.Contains(lngTopItemID))
                    return;

                // The sort is applied to a copied table, so nodeView's own sort and filter are
                // left as they are.
                view = nodeView.ToTable().Copy().DefaultView;
                tvList.BeginUpdate();
                // Any children the node had before are removed before the subtree is rebuilt.
                TreeNode.Nodes.Clear();
                view.Sort = "NCodeNameFull,fTVNCodeIsLeaf,fTVParentItemID,fTVItemText";

                // This local map starts with only the expanded node. A row is attached only when
                // its parent is already in the map, so a child must come after its parent in the
                // sort order. For example, with top 10, row 11 (parent 10) is added and then row
                // 12 (parent 11) is added. If row 12 sorts before row 11, row 12 is skipped.
                dicTreeViewNode = new Dictionary<long, TreeNode>(1000);
                dicTreeViewNode.Add(lngTopItemID, TreeNode);
                for (C = 0, Count = view.Count; C < Count; C++)
                {
                    rowView = (DataRowView)view[C];
                    lngParentID = Convert.ToInt64(rowView["fTVParentItemID"]);
                    if (!dicTreeViewNode.ContainsKey(lngParentID))
                        continue;

                    string strItemText = rowView["fTVItemText"].ToString().TrimEnd();
                    strItemName = rowView["fTVItemName"].ToString().TrimEnd();
                    lItemID = Convert.ToInt64(rowView["fTVItemID"]);
                    strText = "";
                    IsLeaf = Convert.ToBoolean(rowView["fTVNCodeIsLeaf"]);
                    int itemClassID = Convert.ToInt32(rowView["fTVNCodeClassID"]);
                    Num = "";
                    if (view.ToTable().Columns.Contains("RelateCount"))
                        Num = rowView["RelateCount"].ToString().TrimEnd();

                    // For display modes 0 to 5 the item name is shown. For any other mode the node
                    // text stays empty.
                    if (DisplayMode == 0 || DisplayMode == 1 || DisplayMode == 2 ||
                        DisplayMode == 3 || DisplayMode == 4 || DisplayMode == 5)
                        strText = strItemName;

                    // Modes 0 and 3 add the relation count, with an empty count shown as 0. Name A
                    // with count "" gives "A(0)", and with count "5" gives "A(5)".
                    if (view.ToTable().Columns.Contains("RelateCount") && (DisplayMode == 0 || DisplayMode == 3))
                        strText = strText + "(" + (Num == "" ? "0" : Num) + ")";

                    childNode = new TreeNode(strText);
                    childNode.Tag = rowView.Row;

                    // Modes 0, 3 and 4 pick the icon from the leaf flag: 3 for a leaf, 2
                    // otherwise.
                    if (DisplayMode == 0 || DisplayMode == 3 || DisplayMode == 4)
                    {
                        if (IsLeaf)
                        {
                            childNode.ImageIndex = 3;
                            childNode.SelectedImageIndex = 3;
                        }
                        else
                        {
                            childNode.ImageIndex = 2;
                            childNode.SelectedImageIndex = 2;
                        }
                    }
                    else if (DisplayMode == 1 || DisplayMode == 2 || DisplayMode == 5)
                    {
                        // Modes 1, 2 and 5 switch the icon away from the parent's icon, 2 to 3 and
                        // 3 to 2. A parent with any other icon leaves the child with the default.
                        if (dicTreeViewNode[lngParentID].ImageIndex == 2)
                        {
                            childNode.ImageIndex = 3;
                            childNode.SelectedImageIndex = 3;
                        }
                        else if (dicTreeViewNode[lngParentID].ImageIndex == 3)
                        {
                            childNode.ImageIndex = 2;
                            childNode.SelectedImageIndex = 2;
                        }
                    }

                    dicTreeViewNode[lngParentID].Nodes.Add(childNode);
                    // dicTreeNode keeps the last node built for each ID. The local map keeps the
                    // first one, so a duplicate ID hangs later children under its first node.
                    dicTreeNode[lngParentID] = dicTreeViewNode[lngParentID];
                    dicTreeNode[lItemID] = childNode;
                    if (!dicTreeViewNode.ContainsKey(lItemID))
                        dicTreeViewNode.Add(lItemID, childNode);
                }
                tvList.EndUpdate();
                // The ID is marked only after the whole subtree has been built without an
                // exception.
                PendingItemIds.Add(lngTopItemID);
            }
            catch (Exception ex)
            {
                EX(ex);
            }
        }

        /// <summary>
        /// Unlike the handlers, this method has no try block, so exceptions reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectNodeByItemID(long lItemID)
        {
            long lngCurItemID = 0;
            DataTable dtPath = new DataTable();
            dtPath.Columns.Add("ID", typeof(int));
            dtPath.Columns.Add("ItemID", typeof(long));
            dtPath.Columns.Add("ParentItemID", typeof(long));

            lngCurItemID = lItemID;
            // Climbs parent links in nodeView at most 10 times, starting with the requested item.
            // It stops when an ID has no row or when the parent is 0. Ancestors beyond ten levels
            // are never recorded.
            for (int depth = 0; depth < 10; depth++)
            {
                DataView view = nodeView.ToTable().Copy().DefaultView;
                long lngParentID = 0;
                // Only the first matching row's parent is used.
                view.RowFilter = "fTVItemID=" + lngCurItemID.ToString();
                if (view.ToTable().Rows.Count <= 0)
                    break;
                lngParentID = Convert.ToInt64(view.ToTable().Rows[0]["fTVParentItemID"]);

                DataRow pathRow = dtPath.NewRow();
                pathRow["ID"] = depth;
                pathRow["ItemID"] = lngCurItemID;
                pathRow["ParentItemID"] = lngParentID;
                dtPath.Rows.Add(pathRow);

                lngCurItemID = lngParentID;
                if (lngParentID == 0)
                    break;
            }

            DataView pathView = dtPath.DefaultView;
            // Sorting by depth, highest first, puts the top ancestor first and the requested item
            // last. For 12→11→10→0 the depths are 0, 1 and 2, and the walk goes 10, 11, 12.
            pathView.Sort = "ID DESC";
            dtPath = pathView.ToTable();

            for (int i = 0, count = dtPath.Rows.Count; i < count; i++)
            {
                long lngNodeItemID = Convert.ToInt64(dtPath.Rows[i]["ItemID"]);
                // Steps not in dicTreeNode are skipped. If the requested item itself has not been
                // built, nothing is selected.
                if (!dicTreeNode.ContainsKey(lngNodeItemID))
                    continue;

                // The last row is the requested item. It is expanded only if it has children, then
                // it is selected.
                if (i == count - 1)
                {
                    if (dicTreeNode[lngNodeItemID].Nodes.Count > 0)
                        dicTreeNode[lngNodeItemID].Expand();
                    tvList.SelectedNode = dicTreeNode[lngNodeItemID];
                }
                else if (dicTreeNode[lngNodeItemID].Nodes.Count > 0)
                {
                    // Each ancestor that has children is expanded, so the path down to the item is
                    // opened.
                    dicTreeNode[lngNodeItemID].Expand();
                }
            }
        }
    }
}
