/*
 * Builds the TreeView tvList from a DataView whose rows are linked through fTVItemID and
 * fTVParentItemID. BuildTreeViewTop takes the rows with parent ID 0, adds a root node and one node
 * per row, and chooses text, icons and placement by TreeTypeNO. It calls BuildChildNode on a
 * separate copied view to put a placeholder under each row that has children. BuildTreeViewTop2
 * puts the rows flagged IsTopNode under a single root and loads their children through
 * LoadNCodeChildNode. Both methods clear the tree, rebuild dicTreeNode (item ID to node) and
 * change the RowFilter and Sort of the view they are given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Base;
using ZalveZa.Controls;
using CYSAREX.PubLib;
using ZalveZa.WP;
using ZalveZa.TSMessage;
using CYSAREX.PubLib.Log;

namespace ZalveZa.CM.Controls{
    public partial class CMNCodePage_tv : UserControl
    {
        /// <summary>
        /// 数据视图中获取数据，加载第一层分类
        /// </summary>
        /// <param name="dvResult"></param>
        public void BuildTreeViewTop(DataView dvResult)
        {
            DataView dvData;
            DataView dvNone;
            DataRowView drvNone;
            DataRowView drvItem;
            TreeNode tnParentNode;
            TreeNode tnNoneNode;
            TreeNode tnChildNode;
            int index;
            int iRowCount;
            DataRow dataRow;
            int iRelateCount;
            int iTotalCount;
            string cRelateCount;
            string cNoneText;
            string cNoneCount;
            string cItemText;
            string cItemName;
            string cText;
            long ItemID;
            Boolean lIsLeaf;

            toolStripControl.Visible = mbShowToolStrip;
            // The lookup is rebuilt on every call. In BuildTreeViewTop, key 0 is the root node,
            // key -1 is the optional NCode entry node and every other key is the row's fTVItemID.
            dicTreeNode = new Dictionary<long, TreeNode>();
            // Snapshot of the rows visible at this moment, taken before the filters below narrow
            // dvResult. BuildChildNode filters this copy, so it never changes the view that the
            // main loop is walking.
            dvData = new DataView(dvResult.ToTable());

            tvList.BeginUpdate();
            dvResult.RowFilter = "fTVParentItemID=0";
            dvResult.Sort = "ShowSeq";

            // Capacity 50 is only a starting size; the list grows past it as needed.
            mAry = new List<long>(50);//先初始化50个内存

            tvList.Nodes.Clear();

            if (TreeTypeNO == 0 || TreeTypeNO == 3)
            {
                dvResult.RowFilter = "fTVParentItemID = 0 and fTVNCodeClassID = " + miTVNCodeClassID;
                iTotalCount = 0;
                index = 0;
                iRowCount = dvResult.Count;
                // Adds up RelateCount over the top rows of this class. Rows with an empty
                // NCodeNameFull are skipped, and a null or blank count counts as 0. For counts 3,
                // null and 5 the root text becomes "name(8)".
                while (index < iRowCount)
                {
                    dataRow = dvResult[index].Row;
                    if (!dataRow["NCodeNameFull"].ToString().Equals(""))
                    {
                        if (dataRow["RelateCount"] == DBNull.Value || dataRow["RelateCount"].ToString().Trim().Equals(""))
                            cRelateCount = "0";
                        else
                            cRelateCount = dataRow["RelateCount"].ToString().Trim();
                        iRelateCount = System.Convert.ToInt32(cRelateCount);
                        iTotalCount += iRelateCount;
                    }
                    index++;
                }
                // mRootName is itself updated, so a second call on the same control appends a
                // second count.
                mRootName = mRootName + "(" + iTotalCount.ToString() + ")";
            }
            else if (TreeTypeNO == 4)
            {
                dvResult.RowFilter = "fTVParentItemID = 0 and fTVNCodeClassID = " + miTVNCodeClassID;
                if (mRootName != "")
                    mRootName = mRootName + "";
            }
            else if (TreeTypeNO == 1 || TreeTypeNO == 2 || TreeTypeNO == 5)
            {
                dvResult.RowFilter = "fTVParentItemID = 0 ";
            }

            // If there are no top-level rows, a message is shown and the method returns before any
            // node is added.
            if (dvResult.Count == 0)
            {
                MessageBox.Show("该系统还没有" + mRootName + "信息！");
                return;
            }

            tnParentNode = new TreeNode(mRootName);
            tnParentNode.ImageIndex = 0;
            tnParentNode.SelectedImageIndex = 0;

            if (TreeTypeNO == 0 || TreeTypeNO == 3)
            {
                // The root's Tag is the first filtered row in ShowSeq order.
                tnParentNode.Tag = dvResult[0].Row;
                tvList.Nodes.Add(tnParentNode);
                dicTreeNode[0] = tnParentNode;

                dvNone = dvResult.ToTable().Copy().DefaultView;
                // Looks for the top row of this class whose NCode ends with the literal suffix. It
                // is searched in a copied view so that dvResult's filter stays as it is.
                dvNone.RowFilter = "fTVParentItemID = 0 and NCode like '%_无' and fTVNCodeClassID = " + miTVNCodeClassID;
                if (dvNone.Count > 0)
                {
                    drvNone = dvNone[0];
                    cNoneText = drvNone["fTVItemText"].ToString().Trim();
                    cNoneCount = "";
                    if (dvResult.ToTable().Columns.Contains("RelateCount"))
                        cNoneCount = drvNone["RelateCount"].ToString().Trim();
                    // A missing RelateCount column or an empty value shows as "(0)".
                    cNoneText = cNoneText + "(" + (cNoneCount.Equals("") ? "0" : cNoneCount) + ")";

                    tnNoneNode = new TreeNode(cNoneText);
                    tnNoneNode.Tag = drvNone.Row;
                    tnNoneNode.ImageIndex = 0;
                    tnNoneNode.SelectedImageIndex = 0;
                    tvList.Nodes.Add(tnNoneNode);
                    dicTreeNode[-1] = tnNoneNode;
                }
            }

            // Resorting changes the loop order. Boolean false sorts first, so non-leaf rows come
            // before leaf rows, then by parent ID and text.
            dvResult.Sort = "fTVNCodeIsLeaf,fTVParentItemID,fTVItemText";
            index = 0;
            iRowCount = dvResult.Count;

            while (index < iRowCount)
            {
                drvItem = dvResult[index];

                // When an IsTopNode column exists, rows flagged true are left out. Without the
                // column, every row becomes a node.
                if (!dvResult.ToTable().Columns.Contains("IsTopNode") || !System.Convert.ToBoolean(drvItem["IsTopNode"]))
                {
                    cItemText = drvItem["fTVItemText"].ToString().Trim();
                    cItemName = drvItem["fTVItemName"].ToString().Trim();
                    cRelateCount = "";
                    if (dvResult.ToTable().Columns.Contains("RelateCount"))
                        cRelateCount = drvItem["RelateCount"].ToString().Trim();

                    ItemID = System.Convert.ToInt64(drvItem["fTVItemID"]);
                    lIsLeaf = System.Convert.ToBoolean(drvItem["fTVNCodeIsLeaf"]);

                    cText = "";
                    if (TreeTypeNO == 0 || TreeTypeNO == 1 || TreeTypeNO == 2 || TreeTypeNO == 3 || TreeTypeNO == 5)
                        cText = cItemName;
                    else if (TreeTypeNO == 4)
                        cText = cItemText;

                    // Only types 0 and 3 show counts on child nodes, and only when the RelateCount
                    // column exists.
                    if (dvResult.ToTable().Columns.Contains("RelateCount") && (TreeTypeNO == 0 || TreeTypeNO == 3))
                        cText = cText + "(" + (cRelateCount.Equals("") ? "0" : cRelateCount) + ")";

                    tnChildNode = new TreeNode(cText);
                    tnChildNode.Tag = drvItem.Row;
                    tnChildNode.ForeColor = MC_clrClassFontColor;

                    if (TreeTypeNO == 0 || TreeTypeNO == 3 || TreeTypeNO == 4)
                    {
                        // Image 2 marks a node that can hold children and image 3 marks a leaf;
                        // types 1, 2 and 5 always use 2.
                        tnChildNode.ImageIndex = lIsLeaf ? 3 : 2;
                        tnChildNode.SelectedImageIndex = lIsLeaf ? 3 : 2;
                    }
                    else if (TreeTypeNO == 1 || TreeTypeNO == 2 || TreeTypeNO == 5)
                    {
                        tnChildNode.ImageIndex = 2;
                        tnChildNode.SelectedImageIndex = 2;
                    }

                    // Types 0, 2, 3 and 4 add rows as top-level siblings. Types 1 and 5 nest them
                    // under the root, and that root is added to the tree only after the loop.
                    if (TreeTypeNO == 0 || TreeTypeNO == 2 || TreeTypeNO == 3 || TreeTypeNO == 4)
                        tvList.Nodes.Add(tnChildNode);
                    else if (TreeTypeNO == 1 || TreeTypeNO == 5)
                        tnParentNode.Nodes.Add(tnChildNode);

                    dicTreeNode[ItemID] = tnChildNode;
                    // Passes dvData, not dvResult, because BuildChildNode rewrites the filter of
                    // the view it receives.
                    BuildChildNode(tnChildNode.Nodes, ItemID, dvData);
                }

                index++;

            }

            if (TreeTypeNO == 1 || TreeTypeNO == 5)
                tvList.Nodes.Add(tnParentNode);
            tvList.EndUpdate();
            tnParentNode.Expand();

            // Expands the first top-level node, which is the root when the type-0 branch added it.
            if ((TreeTypeNO == 0 || TreeTypeNO == 4) && tvList.Nodes.Count > 0)
                tvList.Nodes[0].Expand();

            // Clears the filter so the caller's view shows every row again; the sort set above
            // stays in place.
            dvResult.RowFilter = "";
        }


        public void BuildTreeViewTop2(DataView dvResult)
        {
            TreeNode tnParentNode;
            TreeNode tnChildNode;
            int index;
            int iRowCount;
            DataRow dataRow;
            long ItemID;
            string cText;
            string cNCode;
            string cNCodeClassID;

            toolStripControl.Visible = mbShowToolStrip;
            dicTreeNode = new Dictionary<long, TreeNode>();

            // Independent copy of the rows visible when the method is entered.
            DataTable dt = new DataView(dvResult.ToTable()).ToTable();

            tvList.BeginUpdate();
            dvResult.RowFilter = "fTVParentItemID=0";
            dvResult.Sort = "ShowSeq";

            mAry = new List<long>(50);//先初始化50个内存

            tvList.Nodes.Clear();

            if (TreeTypeNO == 3)
            {
                // For type 3 only: when no row has this item name and ShowWindow is set, a fixed
                // top row flagged IsTopNode is added to the caller's own table.
                dvResult.RowFilter = "fTVItemName = '窗产品'";
                if (dvResult.Count == 0 && ShowWindow)
                {
                    dataRow = dvResult.Table.NewRow();
                    dataRow["fTVItemID"] = System.Convert.ToInt64(1009);
                    dataRow["fTVParentItemID"] = System.Convert.ToInt64(0);
                    dataRow["fTVItemText"] = "窗系列";
                    dataRow["fTVItemName"] = "窗系列";
                    dataRow["fTVClassSelectTarget"] = "BD_v_NCode_tv";
                    dataRow["fTVNCodeClassID"] = 1009;
                    dataRow["fTVNCodeIsLeaf"] = 0;
                    dataRow["ShowSeq"] = 8;
                    dataRow["ShowType"] = 2;
                    dataRow["NCode"] = "窗系列";
                    dataRow["NCodeClassID"] = 1009;
                    dataRow["IsTopNode"] = true;
                    dvResult.Table.Rows.Add(dataRow);
                    // AcceptChanges marks the inserted row, and any other pending edits in that
                    // table, as unchanged.
                    dvResult.Table.AcceptChanges();
                }
            }

            // Types 1 and 5 take top rows of every class; the other types take only rows of
            // miTVNCodeClassID.
            if (TreeTypeNO == 1 || TreeTypeNO == 5)
                dvResult.RowFilter = "fTVParentItemID = 0 and IsTopNode=1";
            else
                dvResult.RowFilter = "fTVParentItemID = 0 and fTVNCodeClassID = " + miTVNCodeClassID + " and IsTopNode=1";

            tnParentNode = new TreeNode(mRootName);
            tnParentNode.ImageIndex = 0;
            tnParentNode.SelectedImageIndex = 0;

            index = 0;
            // The row count is read once; each row is then read again by index.
            iRowCount = dvResult.Count;

            while (index < iRowCount)
            {
                cNCode = "";
                if (dvResult.Table.Columns.Contains("NCode"))
                {
                    cNCode = dvResult[index]["NCode"].ToString();
                }

                cText = dvResult[index]["fTVItemName"].ToString();
                cNCodeClassID = dvResult[index]["fTVNCodeClassID"].ToString();
                ItemID = System.Convert.ToInt64(dvResult[index]["fTVItemID"]);

                tnChildNode = new TreeNode(cText);
                tnChildNode.Tag = dvResult[index].Row;
                tnChildNode.ImageIndex = 1;
                tnChildNode.SelectedImageIndex = 1;

                // dt's TableName holds the row's class ID only while its children are loaded, and
                // it is cleared after each row.
                dt.TableName = "" + cNCodeClassID;
                // Children are loaded only when the snapshot has rows and the row has a non-empty
                // NCode.
                if (dt.Rows.Count > 0 && !cNCode.Equals(""))
                {
                    LoadNCodeChildNode(tnChildNode.Nodes, System.Convert.ToInt32(cNCodeClassID), dvResult);
                }

                dicTreeNode[ItemID] = tnChildNode;
                tnParentNode.Nodes.Add(tnChildNode);
                dt.TableName = "";

                index++;

            }

            tvList.Nodes.Add(tnParentNode);
            tvList.EndUpdate();
            tnParentNode.Expand();
        }

        /// <summary>
        /// 有子节点时加载临时节点
        /// </summary>
        /// <param name="tnc"></param>
        /// <param name="pParID"></param>
        /// <param name="dvResult"></param>
        private void BuildChildNode(TreeNodeCollection tnc, long pParID, DataView dvResult)
        {
            dvResult.RowFilter = "fTVParentItemID = " + pParID.ToString();
            if (dvResult.Count > 0)
            {
                // A single "Temp" child is added so that the node shows an expand marker; the real
                // child rows are not added here.
                TreeNode tnTmp = new TreeNode("Temp");
                tnc.Add(tnTmp);
            }
            // The view is left filtered to class top rows flagged IsTopNode rather than restored.
            // Each call sets its own filter first, so the next call is not affected.
            dvResult.RowFilter = "fTVParentItemID = 0 and fTVNCodeClassID = " + miTVNCodeClassID + " and IsTopNode=1";
        }

    }
}
