/*
 * Builds and navigates a WinForms tree of code items held in nodeView, whose rows link to their
 * parents through fTVItemID and fTVParentItemID. BuildTreeViewTop clears the tree and filters the
 * top-level rows by DisplayMode and ClassId. It creates one node per top-level row and records
 * each node in dicTreeNode by item ID, with keys 0 and -1 reserved for the class root and the "无"
 * entry. Child items are not built here; LoadChildNodes only adds a placeholder under items that
 * have children. SetNodeFocusByItemID looks nodes up in the dicTreeNode filled by the last build,
 * so a build has to run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.UIBase_Perm.Controls
{
    public partial class BDNCodePage_tv : UserControl
    {
        /// <summary>
        /// 根据当前行选择不同的节点
        /// </summary>
        /// <param name="lItemID"></param>
        public void SetNodeFocusByItemID(long lItemID, int iType)
        {
            long lCurrItemID = 0;
            // dataTemp gets one row per visited level: ID is the level (0 is the requested item),
            // ItemID is the item at that level and ParentItemID is its parent.
            DataTable dataTemp = new DataTable();
            dataTemp.Columns.Add("ID", typeof(int));
            dataTemp.Columns.Add("ItemID", typeof(long));
            dataTemp.Columns.Add("ParentItemID", typeof(long));

            lCurrItemID = lItemID;

            //获取最顶端的上级ID
            for (int iLevel = 0; iLevel < 10; iLevel++)
            {
                // Each pass climbs one level, for at most 10 levels, and filters a fresh copy of
                // nodeView so nodeView's own filter is not touched.
                DataView dvTemp = nodeView.ToTable().Copy().DefaultView;
                long lParentID = 0;

                // With iType 2 only codes ending in "_无" match, with iType 1 only other codes
                // match, and any other iType matches on the ID alone.
                if (iType == 2)
                {
                    dvTemp.RowFilter = "NCode like '%_无' and fTVItemID = " + lCurrItemID.ToString();
                }
                else if (iType == 1)
                {
                    dvTemp.RowFilter = "NCode not like '%_无' and fTVItemID = " + lCurrItemID.ToString();
                }
                else
                {
                    dvTemp.RowFilter = "fTVItemID = " + lCurrItemID.ToString();
                }

                DataTable dtFound = dvTemp.ToTable();
                // A missing item ends the climb, so an unknown lItemID leaves dataTemp empty and
                // nothing is selected.
                if (dtFound.Rows.Count <= 0)
                {
                    break;
                }

                lParentID = Convert.ToInt64(dtFound.Rows[0]["fTVParentItemID"]);

                DataRow dr = dataTemp.NewRow();
                dr["ID"] = iLevel;
                dr["ItemID"] = lCurrItemID;
                dr["ParentItemID"] = lParentID;
                dataTemp.Rows.Add(dr);

                lCurrItemID = lParentID;
                // A parent of 0 marks a top-level item and ends the climb.
                if (lParentID == 0)
                {
                    break;
                }
            }

            DataView dv = dataTemp.DefaultView;
            // Sorting by level in descending order puts the topmost ancestor first. Example: item
            // 30 under 20 under 10 under 0 gives levels 0, 1 and 2; after sorting the order is 10,
            // 20, 30, so 10 and 20 are expanded and 30 is selected.
            dv.Sort = "ID DESC";
            dataTemp = dv.ToTable();

            int iCount = dataTemp.Rows.Count;
            for (int i = 0; i < iCount; i++)
            {
                long lClassID = Convert.ToInt64(dataTemp.Rows[i]["ItemID"]);
                // For iType 2 and 1 the key becomes the fixed -1 or 0 that BuildTreeViewTop gives
                // the "无" node and the class root, so every level resolves to that one node.
                if (iType == 2)
                {
                    lClassID = -1;
                }
                else if (iType == 1)
                {
                    lClassID = 0;
                }

                // Levels without a node are skipped; if the last level has none, no node is
                // selected.
                if (!dicTreeNode.ContainsKey(lClassID))
                {
                    continue;
                }

                TreeNode node = dicTreeNode[lClassID];

                // Every level except the last, which is the requested item, is only expanded.
                if (i != iCount - 1)
                {
                    if (node.Nodes.Count > 0)
                    {
                        node.Expand();
                    }
                    continue;
                }

                if (node.Nodes.Count > 0)
                {
                    node.Expand();
                }

                // The handler is detached while SelectedNode is set, so this selection does not
                // run OnTreeNodeSelected; it is attached again right after.
                tvList.AfterSelect -= new TreeViewEventHandler(OnTreeNodeSelected);
                tvList.SelectedNode = node;
                tvList.AfterSelect += new TreeViewEventHandler(OnTreeNodeSelected);
            }
        }

        /// <summary>
        /// 重新构建TreeView节点
        /// </summary>
        public void ReBuldTreeView()
        {
            // A copy is passed because BuildTreeViewTop changes the RowFilter and Sort of the view
            // it receives, which would otherwise alter nodeView.
            BuildTreeViewTop(nodeView.ToTable().Copy().DefaultView);
        }

        /// <summary>
        /// Rebuilds the whole tree from dvResult and refills dicTreeNode; at the end the RowFilter
        /// of dvResult is cleared, but its Sort keeps the value set here.
        /// </summary>
        public void BuildTreeViewTop(DataView dvResult)
        {
            toolStrip.Visible = mbShowToolStrip;
            dicTreeNode = new Dictionary<long, TreeNode>();

            // dvChild is a separate view over a copy of the rows, so LoadChildNodes can refilter
            // it for each item without disturbing the dvResult view being iterated.
            DataView dvChild = new DataView(dvResult.ToTable());

            // BeginUpdate is matched by EndUpdate both on the early return for an empty result and
            // at the normal end.
            tvList.BeginUpdate();

            dvResult.RowFilter = "fTVParentItemID=0";
            dvResult.Sort = "ShowSeq";
            PendingItemIds = new List<long>(50);
            tvList.Nodes.Clear();

            //构建TreeView的第0层
            if (DisplayMode == 0 || DisplayMode == 3)
            {
                // ClassId 2082 is treated as 1009, and class 1009 also takes rows of class 2082.
                // Example: ClassId 2082 gives "fTVNCodeClassID = 1009 or (1009=1009 and
                // fTVNCodeClassID = 2082)", which matches both classes; ClassId 500 makes the
                // second clause "500=1009", which is false, so only class 500 rows match.
                dvResult.RowFilter = "fTVParentItemID = 0 and (fTVNCodeClassID = " + (ClassId == 2082 ? 1009 : ClassId)
                    + " or (" + (ClassId == 2082 ? 1009 : ClassId) + "=1009 and fTVNCodeClassID = 2082))";

                // 取得相关联的数目
                int iTotal = 0;
                int iCount = dvResult.Count;
                for (int i = 0; i < iCount; i++)
                {
                    DataRow drTemp = dvResult[i].Row;
                    // Only rows with an empty NCodeNameFull add to the total, and a null or blank
                    // RelateCount counts as 0. Example: counts "5", blank and "3" turn a ClassName
                    // of "X" into "X(8)".
                    if (drTemp["NCodeNameFull"].ToString() != "")
                    {
                        continue;
                    }

                    string strRelateCount = "0";
                    if (drTemp["RelateCount"] != DBNull.Value && drTemp["RelateCount"].ToString().TrimEnd() != "")
                    {
                        strRelateCount = drTemp["RelateCount"].ToString().TrimEnd();
                    }

                    iTotal += Convert.ToInt32(strRelateCount);
                }

                ClassName = ClassName + "(" + iTotal.ToString() + ")";
            }
            else if (DisplayMode == 4)
            {
                dvResult.RowFilter = "fTVParentItemID = 0 and (fTVNCodeClassID = " + (ClassId == 2082 ? 1009 : ClassId)
                    + " or (" + (ClassId == 2082 ? 1009 : ClassId) + "=1009 and fTVNCodeClassID = 2082))";

                if (ClassName != "")
                {
                    ClassName = ClassName + "";
                }
            }
            else if (DisplayMode == 1 || DisplayMode == 2 || DisplayMode == 5)
            {
                // Modes 1, 2 and 5 take every top-level row with no class filter; any other mode
                // keeps the plain fTVParentItemID=0 filter set above.
                dvResult.RowFilter = "fTVParentItemID = 0 ";
            }

            // With no rows, the tree stays empty and so does dicTreeNode.
            if (dvResult.Count == 0)
            {
                tvList.EndUpdate();
                MessageBox.Show("该系统还没有" + ClassName + "信息！");
                return;
            }

            // nodeParent, the class root, joins the tree only in modes 0 and 3, where it comes
            // first, and in modes 1 and 5, where it comes last and holds the item nodes; modes 2
            // and 4 never add it.
            TreeNode nodeParent = new TreeNode(ClassName);
            nodeParent.ImageIndex = 0;
            nodeParent.SelectedImageIndex = 0;

            if (DisplayMode == 0 || DisplayMode == 3)
            {
                nodeParent.Tag = dvResult[0].Row;
                tvList.Nodes.Add(nodeParent);

                // Key 0 is what SetNodeFocusByItemID looks up for iType 1.
                if (dicTreeNode.ContainsKey(0))
                {
                    dicTreeNode[0] = nodeParent;
                }
                else
                {
                    dicTreeNode.Add(0, nodeParent);
                }

                // dvTemp copies only rows that pass the current class filter. Unlike that filter,
                // it uses ClassId unmapped, so for ClassId 2082 its second clause is false and
                // only class 2082 rows pass.
                DataView dvTemp = dvResult.ToTable().Copy().DefaultView;
                dvTemp.RowFilter = "fTVParentItemID = 0 and (NCode like '%_无' or NCode ='补料') and (fTVNCodeClassID = " + ClassId
                    + " or (" + ClassId + "=1009 and fTVNCodeClassID = 2082))";

                foreach (DataRowView rowView in dvTemp)
                {
                    string name = rowView["fTVItemText"].ToString().TrimEnd();

                    string strRelateCount = "";
                    if (dvResult.Table.Columns.Contains("RelateCount"))
                    {
                        strRelateCount = rowView["RelateCount"].ToString().TrimEnd();
                    }

                    name = name + "(" + (strRelateCount == "" ? "0" : strRelateCount) + ")";

                    TreeNode nodeNone = new TreeNode(name);
                    nodeNone.Tag = rowView.Row;
                    nodeNone.ImageIndex = 0;
                    nodeNone.SelectedImageIndex = 0;
                    tvList.Nodes.Add(nodeNone);

                    // Each matching row becomes its own top-level node, but key -1 keeps only the
                    // last one.
                    if (dicTreeNode.ContainsKey(-1))
                    {
                        dicTreeNode[-1] = nodeNone;
                    }
                    else
                    {
                        dicTreeNode.Add(-1, nodeNone);
                    }
                }
            }

            if (TreeType == 3)
            {
                // TreeType 3 orders the items by leaf flag, then parent, then text, in place of
                // ShowSeq.
                dvResult.Sort = "fTVNCodeIsLeaf,fTVParentItemID,fTVItemText";
            }

            int iRowCount = dvResult.Count;
            for (int i = 0; i < iRowCount; i++)
            {
                DataRowView rowView = dvResult[i];

                // When the IsTopNode column exists, top nodes of class 1025 are left out.
                if (dvResult.Table.Columns.Contains("IsTopNode")
                    && Convert.ToBoolean(rowView["IsTopNode"])
                    && rowView["fTVNCodeClassID"].ToString().Trim() == "1025")
                {
                    continue;
                }

                string strItemText = rowView["fTVItemText"].ToString().TrimEnd();
                string strItemName = rowView["fTVItemName"].ToString().TrimEnd();

                string strRelateCount = "";
                if (dvResult.Table.Columns.Contains("RelateCount"))
                {
                    strRelateCount = rowView["RelateCount"].ToString().TrimEnd();
                }

                long lItemID = Convert.ToInt64(rowView["fTVItemID"]);
                bool isLeaf = Convert.ToBoolean(rowView["fTVNCodeIsLeaf"]);

                string strNodeText = "";
                // Mode 4 shows fTVItemText and modes 0 to 3 and 5 show fTVItemName; any other mode
                // leaves the text empty.
                switch (DisplayMode)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 5:
                        strNodeText = strItemName;
                        break;
                    case 4:
                        strNodeText = strItemText;
                        break;
                }

                if (dvResult.Table.Columns.Contains("RelateCount") && (DisplayMode == 0 || DisplayMode == 3))
                {
                    strNodeText = strNodeText + "(" + (strRelateCount == "" ? "0" : strRelateCount) + ")";
                }

                TreeNode node = new TreeNode(strNodeText);
                node.Tag = rowView.Row;
                node.ForeColor = MC_clrClassFontColor;

                // Image 3 marks leaves and image 2 marks other items, but only in modes 0, 3 and
                // 4.
                if (DisplayMode == 0 || DisplayMode == 3 || DisplayMode == 4)
                {
                    node.ImageIndex = isLeaf ? 3 : 2;
                    node.SelectedImageIndex = isLeaf ? 3 : 2;
                }
                else if (DisplayMode == 1 || DisplayMode == 2 || DisplayMode == 5)
                {
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                }

                if (DisplayMode == 1 || DisplayMode == 5)
                {
                    nodeParent.Nodes.Add(node);
                }
                else if (DisplayMode == 0 || DisplayMode == 2 || DisplayMode == 3 || DisplayMode == 4)
                {
                    tvList.Nodes.Add(node);
                }

                // An item ID that appears twice keeps only its latest node.
                if (dicTreeNode.ContainsKey(lItemID))
                {
                    dicTreeNode[lItemID] = node;
                }
                else
                {
                    dicTreeNode.Add(lItemID, node);
                }

                LoadChildNodes(node.Nodes, lItemID, dvChild);
            }

            if (DisplayMode == 1 || DisplayMode == 5)
            {
                tvList.Nodes.Add(nodeParent);
            }

            tvList.EndUpdate();
            nodeParent.Expand();

            if (DisplayMode == 4 && tvList.Nodes.Count > 0)
            {
                tvList.Nodes[0].Expand();
            }

            // Clearing the filter makes dvResult show all rows again, though the Sort set above
            // stays.
            dvResult.RowFilter = "";
        }

        private void LoadChildNodes(TreeNodeCollection nc, long lBaseItemID, DataView dv)
        {
            // The filter stays on dv after the call, and each call replaces it.
            dv.RowFilter = "fTVParentItemID = " + lBaseItemID.ToString();

            if (dv.Count > 0)
            {
                // One "Temp" placeholder is added when the item has any children, so the node
                // shows an expand glyph; no real child nodes are created here.
                TreeNode temp = new TreeNode("Temp");
                nc.Add(temp);
            }
        }
    }
}
