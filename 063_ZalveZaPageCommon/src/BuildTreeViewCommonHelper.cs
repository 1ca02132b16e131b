/// <summary>
/// 
/// 生成树形下拉对象的数据
/// 
/// </summary>
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Helper;

namespace ZalveZa.PageCommon
{
    public class BuildTreeViewCommonHelper
    {
        /// <summary>
        /// BuildWPTreeView
        /// </summary>
        public static void BuildWPTreeView(
            TreeView tvList,
            DataView dvDoorStructSeries,
            DataView dvFactorySeriesLevel,
            DataView dvFactorySeries)
        {
            // Returns before touching the control when no TreeView is given; any other null view
            // below still leaves the tree cleared and its image list replaced.
            if (tvList == null) return;

            // 清理对象
            tvList.Nodes.Clear();

            // The image list order sets the indexes used below: 0 is the root icon, 1 marks
            // door-series and level nodes, and 2 marks factory-series nodes. Index 3 is loaded but
            // never assigned in this method.
            tvList.HideSelection = false;
            tvList.ImageList = new ImageList();
            tvList.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            tvList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeWarehouse);
            tvList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);
            tvList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
            tvList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);

            // Both views are required; without them the method exits with an empty tree that has
            // the new image list.
            if (dvDoorStructSeries == null) return;

            if (dvFactorySeriesLevel == null) return;

            // Maps DoorStructSeriesID to its node. Add throws ArgumentException if the view holds
            // the same ID twice.
            Dictionary<long, TreeNode> htDSS = new Dictionary<long, TreeNode>();

            // htFSL maps FactorySeriesLevelID to its level node, and htFSParentLevel maps the same
            // level ID to its owning DoorStructSeriesID. Both are filled by AddSeriesLevelNode and
            // by the leftover loop, then read when placing factory series.
            Dictionary<long, TreeNode> htFSL = new Dictionary<long, TreeNode>(0);

            Dictionary<long, long> htFSParentLevel = new Dictionary<long, long>(0);

            TreeNode RootNode = new TreeNode("型材系列");
            RootNode.SelectedImageIndex = 0;
            RootNode.ImageIndex = 0;

            foreach (DataRowView drv in dvDoorStructSeries)
            {
                long DoorStructSeriesID = Convert.ToInt64(drv["DoorStructSeriesID"]);

                // TrimEnd with an empty char array strips trailing white space only.
                string strDoorStructSeriesName = drv["DoorStructSeriesName"].ToString().TrimEnd(new char[] { });
                strDoorStructSeriesName = strDoorStructSeriesName + "系列";

                TreeNode DoorStructSeriesNode = new TreeNode();
                DoorStructSeriesNode.Text = strDoorStructSeriesName;

                DoorStructSeriesNode.Tag = drv.Row;
                DoorStructSeriesNode.ImageIndex = 1;
                DoorStructSeriesNode.SelectedImageIndex = 1;

                RootNode.Nodes.Add(DoorStructSeriesNode);

                htDSS.Add(DoorStructSeriesID, DoorStructSeriesNode);
            }

            // Works on the view's underlying table, not the view, so the level lookups below see
            // every row and ignore any RowFilter on dvFactorySeriesLevel.
            DataTable dt = dvFactorySeriesLevel.Table;
            // The IsAdded column is added to the caller's table and stays there after the method
            // returns. The guard prevents a duplicate-column exception when the same table is
            // passed in again.
            if (!dt.Columns.Contains("IsAdded"))
            {
                dt.Columns.Add("IsAdded", typeof(bool));
            }

            // For each series, the recursion starts with ParentLevelID 0, which means the
            // top-level levels whose ParentLevelID is null or 0.
            foreach (long key in htDSS.Keys)
            {
                AddSeriesLevelNode(htDSS[key], key, 0,
                    ref dt,
                    ref htFSL, ref htFSParentLevel);
            }

            // Picks up levels the recursion never reached, then hangs each one flat under its
            // series. Example: level 7 has ParentLevelID 99, and no level 99 exists in series 3.
            // Level 7 is never selected as a child, so IsAdded stays null, and it lands here
            // directly under series 3. Any children of level 7 are also unreached, so they are
            // flattened beside it.
            foreach (DataRow dr in dt.Select("IsAdded is null"))
            {
                long FactorySeriesLevelID = Convert.ToInt64(dr["FactorySeriesLevelID"]);
                long DoorStructSeriesID = Convert.ToInt64(dr["DoorStructSeriesID"]);
                string strFactorySeriesLevelName = dr["FactorySeriesLevelName"].ToString();

                // A level whose series is not in dvDoorStructSeries gets no node and no dictionary
                // entries.
                if (!htDSS.ContainsKey(DoorStructSeriesID)) continue;

                TreeNode LevelNode = new TreeNode();
                LevelNode.Text = strFactorySeriesLevelName;
                LevelNode.Tag = dr;
                LevelNode.ImageIndex = 1;
                LevelNode.SelectedImageIndex = 1;

                htDSS[DoorStructSeriesID].Nodes.Add(LevelNode);

                htFSL.Add(FactorySeriesLevelID, LevelNode);
                htFSParentLevel.Add(FactorySeriesLevelID, DoorStructSeriesID);
            }

            if(dvFactorySeries != null)
            {
                foreach (DataRowView drv in dvFactorySeries)
                {
                    long FactorySeriesID = Convert.ToInt64(drv["FactorySeriesID"]);

                    long FactorySeriesLevelID = 0;
                    // A null level is stored as 0, which forces the series-node branch below.
                    if (drv["FactorySeriesLevelID"] == System.DBNull.Value)
                        FactorySeriesLevelID = 0;
                    else
                        FactorySeriesLevelID = Convert.ToInt64(drv["FactorySeriesLevelID"]);

                    long DoorStructSeriesID = Convert.ToInt64(drv["DoorStructSeriesID"]);

                    string strFactorySeriesName = drv["FactorySeriesName"].ToString().TrimEnd(new char[] { });

                    // PostInUse takes precedence over ApproveStatus. A row with PostInUse 1 and
                    // ApproveStatus 2 gets only the "(使用)" suffix.
                    if ((drv["PostInUse"].ToString() == "1"))
                        strFactorySeriesName = strFactorySeriesName + string.Format("({0})", "使用");
                    else if ((drv["ApproveStatus"].ToString() == "2"))
                        strFactorySeriesName = strFactorySeriesName + string.Format("({0})", "审核");

                    TreeNode ChildNode = new TreeNode();
                    ChildNode.Text = strFactorySeriesName;
                    ChildNode.Tag = drv.Row;
                    ChildNode.ImageIndex = 2;
                    ChildNode.SelectedImageIndex = 2;

                    // The level is used only if it is registered and belongs to the same door
                    // series as the factory series. Example: factory series in series 3 with level
                    // 5, where level 5 belongs to series 4. It falls through and goes directly
                    // under series 3.
                    if (FactorySeriesLevelID != 0
                        && htFSL.ContainsKey(FactorySeriesLevelID)
                        && htFSParentLevel[FactorySeriesLevelID] == DoorStructSeriesID)
                    {
                        htFSL[FactorySeriesLevelID].Nodes.Add(ChildNode);
                    }
                    else
                    {
                        // A factory series whose DoorStructSeriesID has no node is silently
                        // dropped.
                        if (!htDSS.ContainsKey(DoorStructSeriesID)) continue;
                        htDSS[DoorStructSeriesID].Nodes.Add(ChildNode);
                    }
                }
            }
            // The root is attached only after the whole hierarchy is built, then scrolled to the
            // top and expanded one level so the series show.
            tvList.Nodes.Add(RootNode);
            tvList.TopNode = RootNode;
            tvList.TopNode.Expand();
        }

        /// <summary>
        /// 添加系列节点
        /// </summary>
        /// <param name="SeriesParentNode"></param>
        /// <param name="DoorStructSeriesID"></param>
        /// <param name="ParentLevelID"></param>
        /// <param name="dt"></param>
        /// <param name="htFSL"></param>
        /// <param name="htFSP"></param>
        private static void AddSeriesLevelNode(TreeNode SeriesParentNode, long DoorStructSeriesID, long ParentLevelID,
            ref DataTable dt, ref Dictionary<long, TreeNode> htFSL, ref Dictionary<long, long> htFSP)
        {
            // Builds a depth-first chain of level nodes under SeriesParentNode. Each level is
            // registered in htFSL and htFSP and flagged IsAdded so BuildWPTreeView can find the
            // levels it missed.
            string filter = "";

            // At the top level, isnull(ParentLevelID, 0) = 0 matches both null and 0 parents.
            // Deeper calls match exact parents only within the same DoorStructSeriesID, so a
            // parent in another series never links.
            filter = string.Format("DoorStructSeriesID = {0} and isnull(ParentLevelID, 0) = 0", DoorStructSeriesID);
            
            if (ParentLevelID != 0)
                filter = string.Format("DoorStructSeriesID = {0} and ParentLevelID = {1}", DoorStructSeriesID, ParentLevelID);

            DataRow[] drs = dt.Select(filter);

            for (int i = 0; i < drs.Length; i++)
            {
                DataRow dr = drs[i];

                long FactorySeriesLevelID = Convert.ToInt64(dr["FactorySeriesLevelID"]);
                string strFactorySeriesLevelName = dr["FactorySeriesLevelName"].ToString();

                TreeNode ChildNode = new TreeNode();
                ChildNode.Text = strFactorySeriesLevelName;
                ChildNode.Tag = dr;
                ChildNode.ImageIndex = 1;
                ChildNode.SelectedImageIndex = 1;

                SeriesParentNode.Nodes.Add(ChildNode);

                // Add throws ArgumentException if a FactorySeriesLevelID is reached twice, for
                // example when the table holds duplicate level IDs.
                htFSL.Add(FactorySeriesLevelID, ChildNode);

                htFSP.Add(FactorySeriesLevelID, DoorStructSeriesID);

                dr["IsAdded"] = true;

                // The recursion comes after the row is marked and registered, so the child's own
                // children nest beneath it.
                AddSeriesLevelNode(ChildNode, DoorStructSeriesID, FactorySeriesLevelID, ref dt, ref htFSL, ref htFSP);
            }
            // Runs on every recursive call and commits all pending changes in the whole table,
            // including the caller's own edits, leaving each row's RowState as Unchanged.
            dt.AcceptChanges();
        }

        /// <summary>
        /// BuildBOMTreeView
        /// </summary>
        public static void BuildBOMTreeView(
            TreeView tvList,
            DataView dvBDNCodeClass,
            DataView dvBDNCodeParent,
            DataView dvBDNCode)
        {
            // BOM-door mode is on whenever BOM rows are supplied. It controls which leaf nodes are
            // registered in htItem to receive BOM children.
            bool IsBOMDoor = (dvBDNCode != null);

            // Overwrites the caller's RowFilter on dvBDNCodeClass, and the new filter stays in
            // place after return.
            dvBDNCodeClass.RowFilter = "NCodeClassID = 1009 or NCodeClassID = 2082";

            DataTable dtClass = dvBDNCodeClass.ToTable().Copy();

            // Selects the top-level codes of class 1009 that are not forbidden and have a leaf
            // flag of 0 or 1.
            dvBDNCodeParent.RowFilter = "NCodeForbidden = 0\tand ( NCodeIsLeaf = 0 or NCodeIsLeaf = 1 )   and\r\n" +
                "                NCodeClassID = 1009 and ParentNCodeItemID is null";

            // Sorting by NCodeIsLeaf first lists branch codes (0) before leaf codes (1), each
            // group ordered by NCode.
            dvBDNCodeParent.Sort = "NCodeIsLeaf,NCode";

            // The top-level rows are snapshotted into a separate table because
            // SearchBuildBOMTreeViewItem reassigns dvBDNCodeParent.RowFilter. Iterating the view
            // itself would change under the loop, and after the first recursion the view no longer
            // holds the top-level filter.
            DataTable dt = dvBDNCodeParent.ToTable().Copy();

            Dictionary<long, TreeNode> htItem = new Dictionary<long, TreeNode>();

            // 清理对象
            tvList.Nodes.Clear();

            tvList.HideSelection = false;
            tvList.ImageList = new ImageList();
            tvList.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            // Indexes 2 and 3 both hold TVCodeChild, so switching a node between them does not
            // change its icon.
            tvList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);
            tvList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
            tvList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);
            tvList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);

            TreeNode TVRootNode = new TreeNode("物料类别");

            TVRootNode.ImageIndex = 0;
            TVRootNode.SelectedImageIndex = 0;

            // Each class row becomes a labelled node under the root, "无类别" for 1009 and "补料"
            // otherwise. These nodes receive no children; code nodes are added beside them.
            foreach (DataRow dr in dtClass.Rows)
            {
                TreeNode DR_ChildNode;
                if (dr["NCodeClassID"].ToString().Trim() == "1009")
                {
                    DR_ChildNode = new TreeNode("无类别");
                }
                else
                {
                    DR_ChildNode = new TreeNode("补料");
                }
                DR_ChildNode.Tag = dr;
                DR_ChildNode.ImageIndex = 1;
                DR_ChildNode.SelectedImageIndex = 1;

                TVRootNode.Nodes.Add(DR_ChildNode);
            }

            foreach (DataRow dr in dt.Rows)
            {
                string BDNCodeName = dr["NCodeName"].ToString().Trim();

                // Convert.ToInt32 throws OverflowException for IDs outside the Int32 range before
                // the value is widened to long.
                long NCodeItemID = Convert.ToInt32(dr["NCodeItemID"]);

                TreeNode ChildNode = new TreeNode(BDNCodeName);

                ChildNode.Tag = dr;

                // Only NCodeIsLeaf decides the top-level shape. A branch with no children keeps
                // image 1 and is never registered.
                if (Convert.ToInt16(dr["NCodeIsLeaf"]) == 0)
                {
                    SearchBuildBOMTreeViewItem(ChildNode.Nodes, NCodeItemID, dvBDNCodeParent, ref htItem, IsBOMDoor);
                    ChildNode.ImageIndex = 1;
                    ChildNode.SelectedImageIndex = 1;
                }
                else
                {
                    ChildNode.ImageIndex = 2;
                    ChildNode.SelectedImageIndex = 2;

                    // Add throws ArgumentException on a duplicate NCodeItemID among the registered
                    // nodes.
                    if (IsBOMDoor)
                        htItem.Add(NCodeItemID, ChildNode);
                }

                TVRootNode.Nodes.Add(ChildNode);
            }

            if (dvBDNCode != null)
            {
                // Each registered leaf gets one child, using image 3, per BOM row whose
                // ItemPropertyNCodeID01 equals its ID. The last key's filter remains on the
                // caller's dvBDNCode.
                foreach (long key in htItem.Keys)
                {
                    TreeNode ItemNode = htItem[key];

                    dvBDNCode.RowFilter = "ItemPropertyNCodeID01 = " + key;

                    foreach (DataRow drNCode in dvBDNCode.ToTable().Rows)
                    {
                        string NCode = drNCode["NCodeName"].ToString();

                        long BOMDoorHeaderID = Convert.ToInt64(drNCode["BOMDoorHeaderID"]);

                        TreeNode ChildNode = new TreeNode(NCode);

                        ChildNode.Tag = drNCode;
                        ChildNode.ImageIndex = 3;
                        ChildNode.SelectedImageIndex = 3;

                        ItemNode.Nodes.Add(ChildNode);
                    }
                }
            }

            tvList.Nodes.Add(TVRootNode);

            tvList.TopNode = TVRootNode;
            tvList.TopNode.Expand();
        }

        /// <summary>
        /// 递归绑定下级节点
        /// </summary>
        /// <param name="PNodes"></param>
        /// <param name="ParentNCodeItemID"></param>
        /// <param name="dv"></param>
        private static void SearchBuildBOMTreeViewItem(
            TreeNodeCollection PNodes,
            long ParentNCodeItemID,
            DataView dv,
            ref Dictionary<long, TreeNode> ht,
            bool IsBOMDoor)
        {
            DataTable dt;

            // The child filter replaces the whole RowFilter, so descendants are matched by
            // ParentNCodeItemID alone; the forbidden and class conditions from BuildBOMTreeView no
            // longer apply.
            dv.RowFilter = "ParentNCodeItemID = " + ParentNCodeItemID;

            if (dv.Count <= 0) return;

            // Copied before the loop because the recursive call reassigns dv.RowFilter.
            dt = dv.ToTable().Copy();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string NCodeName = dt.Rows[i]["NCodeName"].ToString();

                long NCodeItemID = Convert.ToInt64(dt.Rows[i]["NCodeItemID"]);

                TreeNode ChildNode = new TreeNode(NCodeName);

                ChildNode.Tag = dt.Rows[i];
                ChildNode.ImageIndex = 2;
                ChildNode.SelectedImageIndex = 2;

                SearchBuildBOMTreeViewItem(ChildNode.Nodes, NCodeItemID, dv, ref ht, IsBOMDoor);

                // Childless status is known only after recursion. Outside BOM-door mode, a
                // childless node moves to index 3. In BOM-door mode it stays at 2 and is
                // registered, so every childless descendant is registered regardless of its
                // NCodeIsLeaf value.
                if (ChildNode.Nodes.Count == 0)
                {
                    ChildNode.ImageIndex = 3;
                    ChildNode.SelectedImageIndex = 3;

                    if (IsBOMDoor)
                    {
                        ChildNode.ImageIndex = 2;
                        ChildNode.SelectedImageIndex = 2;

                        ht.Add(NCodeItemID, ChildNode);
                    }
                }

                PNodes.Add(ChildNode);
            }
        }

        /// <summary>
        /// 获取型材系列表
        /// </summary>
        /// <returns></returns>
        public static DataView WPFactorySeries_GetAll()
        {
            int intReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError enDPError = 0;
            string strErrorInfo = "";
            int intTotalCount = 0;

            // The left joins keep factory series that have no item or BOM header, with null
            // ItemNCodeID and BOMDoorHeaderID. A series with several items or headers yields
            // several rows, and BuildWPTreeView adds one node per row.
            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(
                @"
select  fs.FactorySeriesID, fs.FactorySeriesName, fs.DoorStructSeriesID, fs.FactorySeriesImage,
        i.NCodeItemID as ItemNCodeID,bdh.BOMDoorHeaderID, fs.FactorySeriesLevelID,
        fs.ApproveStatus, fs.PostInUse, fs.UpdateTime
from    dbo.WPFactorySeries fs
    left join MMItemBase i on
        fs.FactorySeriesID = i.WPFactorySeriesID
    left join MMBOMDoorHeader bdh on
        i.NCodeItemID = bdh.ItemNCodeID
", "", ref intReturn, ref enDPError, ref strErrorInfo, ref intTotalCount);

            // The status outputs filled by DirectQuery are handed to ParseDBReturn before the view
            // is returned.
            ZalveZa.Helper.WinFunction.ParseDBReturn(intReturn, enDPError, strErrorInfo);

            return dv;
        }

        /// <summary>
        /// 获取门窗系列表
        /// </summary>
        /// <returns></returns>
        public static DataView WPDoorStructSeries_GetAll()
        {
            int intReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError enDPError = 0;
            string strErrorInfo = "";
            int intTotalCount = 0;

            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(
                @"
select  DoorStructSeriesID, DoorStructSeriesName, SeriesImage
from    dbo.WPDoorStructSeries
", "", ref intReturn, ref enDPError, ref strErrorInfo, ref intTotalCount);

            ZalveZa.Helper.WinFunction.ParseDBReturn(intReturn, enDPError, strErrorInfo);

            return dv;
        }

        /// <summary>
        /// 获取型材系列子级表
        /// </summary>
        /// <returns></returns>
        public static DataView WPFactorySeriesLevel_GetAll()
        {
            int intReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError enDPError = 0;
            string strErrorInfo = "";
            int intTotalCount = 0;

            // Supplies the FactorySeriesLevelID, DoorStructSeriesID and ParentLevelID values that
            // AddSeriesLevelNode filters on.
            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(
                @"
select  FactorySeriesLevelID, DoorStructSeriesID, FactorySeriesLevelName, ParentLevelID
from    dbo.WPFactorySeriesLevel",
                "", ref intReturn, ref enDPError, ref strErrorInfo, ref intTotalCount);

            ZalveZa.Helper.WinFunction.ParseDBReturn(intReturn, enDPError, strErrorInfo);

            return dv;
        }

        /// <summary>
        /// 获取BOM门树
        /// </summary>
        /// <param name="dvBDNCodeClass"></param>
        /// <param name="dvBDNCodeParent"></param>
        /// <param name="dvBDNCode"></param>
        public static void getBOMDoorTree(
            out DataView dvBDNCodeClass, out DataView dvBDNCodeParent, out DataView dvBDNCode)
        {
            // These placeholders are replaced by each query result. The same status variables are
            // reused for all three queries, so each is checked right after its own query.
            dvBDNCodeClass = new DataView();
            dvBDNCodeParent = new DataView();
            dvBDNCode = new DataView();

            int intReturn = 0;
            CYSAREX.Data.Contants.enDataProxyError enDPError = 0;
            string strErrorInfo = "";
            int intTotalCount = 0;

            string strSQL = "select * from BDNCodeClass where NCodeClassID=1009 or NCodeClassID=2082";
            dvBDNCodeClass = ZalveZa.Data.WSSynCaller.DirectQuery(
                    strSQL, "", ref intReturn, ref enDPError, ref strErrorInfo, ref intTotalCount);
            WinFunction.ParseDBReturn(intReturn, enDPError, strErrorInfo);

            // Returns every code of class 1009, both top-level and nested, because
            // BuildBOMTreeView separates levels through RowFilter.
            strSQL = "select * from BDNCode where NCodeClassID=1009";
            dvBDNCodeParent = ZalveZa.Data.WSSynCaller.DirectQuery(
                    strSQL, "", ref intReturn, ref enDPError, ref strErrorInfo, ref intTotalCount);
            WinFunction.ParseDBReturn(intReturn, enDPError, strErrorInfo);

            // BOM
            strSQL = @"
select * from MMBOMDoorHeader h 
inner join MMitemBase ib on
    ib.NCodeItemID=h.ItemNCodeID
inner join BDNCode nc on
    nc.NCodeItemID=ib.NCodeItemID
where ib.WPFactorySeriesID is null";
            dvBDNCode = ZalveZa.Data.WSSynCaller.DirectQuery(
                    strSQL, "", ref intReturn, ref enDPError, ref strErrorInfo, ref intTotalCount);
            WinFunction.ParseDBReturn(intReturn, enDPError, strErrorInfo);
        }
    }
}
