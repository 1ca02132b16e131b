/*
 * Builds WinForms tree views of door structure series, series levels and material codes from
 * DataTables, and reads series, BOM door and material data either through a remote query caller or
 * from a local SQLite file. The tree builders take views or tables filled by the query methods,
 * nest rows by their parent IDs, and tag each node with its row or ID. The local readers go
 * through SQLite_DirectQuery, whose two-argument form opens the file named by the shared static
 * mstrSQLiteDBName, so that field must be set before they are called. The multi-table readers run
 * their queries in a set sequence, in which IDs gathered from earlier results become the IN lists
 * of later queries. Filters are built by pasting the caller's strings straight into the SQL text,
 * so arguments must already be valid SQL fragments such as comma-separated numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Web.Services.Description;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using System.Linq;
using System.Data.SQLite;

namespace ZalveZa.BD.BDFormula
{
    /// <summary>
    /// Every member other than the constructor is static, so the class is used without creating an
    /// instance.
    /// </summary>
    public class BDFormulaCommonHelper
    {
        public BDFormulaCommonHelper()
        {
        }

        /// <summary>
        /// Fills tv with one root node, a child for each door structure series row of
        /// dvDoorStructSeries, and under each series the levels of dtFactorySeriesLevel nested by
        /// ParentLevelID. The tree is cleared before the data arguments are checked, so a null view
        /// or table leaves an empty tree rather than the old nodes. A repeated series ID or level
        /// ID makes Dictionary.Add throw partway through, which leaves tv cleared because the root
        /// is only attached at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void BuildWPTreeView(TreeView tv, DataView dvDoorStructSeries, DataTable dtFactorySeriesLevel)
        {
            if (tv == null)
            {
                return;
            }
            tv.Nodes.Clear();
            if (dvDoorStructSeries == null)
            {
                return;
            }
            if (dtFactorySeriesLevel == null)
            {
                return;
            }

            // Maps each series ID to its node, so both passes below can find the node a level row
            // belongs under; the two level dictionaries likewise refuse a level ID that was
            // already added.
            Dictionary<long, TreeNode> dicDoorStructSeriesItems = new Dictionary<long, TreeNode>();
            Dictionary<long, TreeNode> dicFactorySeriesLevelItems = new Dictionary<long, TreeNode>(0);
            Dictionary<long, long> dicFactorySeriesLevelateParent = new Dictionary<long, long>(0);

            // Image index 0 is used for the root and 1 for every series and level node.
            TreeNode tnWPRoot = new TreeNode("型材系列");
            tnWPRoot.SelectedImageIndex = 0;
            tnWPRoot.ImageIndex = 0;
            foreach (DataRowView dvr in dvDoorStructSeries)
            {
                // Series are keyed by ID so that level rows can find them. The name has trailing
                // spaces trimmed and the series suffix appended, and the node's Tag holds the
                // underlying DataRow.
                long DoorStructSeriesID = Convert.ToInt64(dvr["DoorStructSeriesID"]);
                string DoorStructSeriesName = dvr["DoorStructSeriesName"].ToString().TrimEnd() + "系列";
                TreeNode nodeDoorStructSeriesItem = new TreeNode();
                nodeDoorStructSeriesItem.Text = DoorStructSeriesName;
                nodeDoorStructSeriesItem.Tag = dvr.Row;
                nodeDoorStructSeriesItem.SelectedImageIndex = 1;
                nodeDoorStructSeriesItem.ImageIndex = 1;
                tnWPRoot.Nodes.Add(nodeDoorStructSeriesItem);
                dicDoorStructSeriesItems.Add(DoorStructSeriesID, nodeDoorStructSeriesItem);
            }

            // IsAdded is a marker column written into the caller's own table: levels placed by the
            // recursive pass get true and the others stay DBNull. The column is never reset, so
            // flags set by an earlier call on the same table stay set.
            if (!dtFactorySeriesLevel.Columns.Contains("IsAdded"))
            {
                dtFactorySeriesLevel.Columns.Add("IsAdded", typeof(bool));
            }

            #region 所有层次按级归类
            // First pass: for each series, starts from the levels whose ParentLevelID is null or 0
            // and descends through their children, so every level reachable from a top level ends
            // up under its parent's node.
            foreach (long iNCodeItemID in dicDoorStructSeriesItems.Keys)
            {
                BuildFactorySeriesLevelItemsInTreeView(dicDoorStructSeriesItems[iNCodeItemID], iNCodeItemID, 0, ref dtFactorySeriesLevel, ref dicFactorySeriesLevelItems, ref dicFactorySeriesLevelateParent);
            }
            #endregion
            #region 未挂靠上级层次的层次直接挂在系列下
            // Second pass: rows whose IsAdded is still DBNull could not be reached from a top
            // level, for example a level whose ParentLevelID names a level missing from the table,
            // or levels whose parents point at each other. Each such row is hung directly under
            // its series node, flat, even when its parent is another of these leftover rows.
            DataRow[] dtModifyRows = dtFactorySeriesLevel.Select("IsAdded is null");
            int iSerialNumber = 0;
            while (iSerialNumber < dtModifyRows.Length)
            {
                DataRow dr = dtModifyRows[iSerialNumber];
                iSerialNumber += 1;

                long lLevelID = Convert.ToInt64(dr["FactorySeriesLevelID"]);
                long lDoorStructSeriesID = Convert.ToInt64(dr["DoorStructSeriesID"]);
                string FactorySeriesLevelName = dr["FactorySeriesLevelName"].ToString();
                // Levels of a series that is not in dvDoorStructSeries have no node to hang under
                // and are dropped.
                if (!dicDoorStructSeriesItems.ContainsKey(lDoorStructSeriesID))
                {
                    continue;
                }

                TreeNode nodeLevelItem;
                nodeLevelItem = new TreeNode();
                nodeLevelItem.Text = FactorySeriesLevelName;
                nodeLevelItem.Tag = dr;
                nodeLevelItem.SelectedImageIndex = 1;
                nodeLevelItem.ImageIndex = 1;
                dicDoorStructSeriesItems[lDoorStructSeriesID].Nodes.Add(nodeLevelItem);
                dicFactorySeriesLevelItems.Add(lLevelID, nodeLevelItem);
                dicFactorySeriesLevelateParent.Add(lLevelID, lDoorStructSeriesID);
            }
            #endregion
            // The root is added last, so right after the clear it is the TopNode, and Expand opens
            // it to show the series; the deeper nodes stay collapsed.
            tv.Nodes.Add(tnWPRoot);
            tv.TopNode.Expand();
        }


        /// <summary>
        /// Recursive worker for BuildWPTreeView. It selects the levels of one series whose parent
        /// is FactorySeriresLevelID, adds each one under FactorySeriresNode (cast to TreeNode),
        /// records it in both dictionaries, flags it as added, and then recurses with that level as
        /// the new parent. The depth of the recursion follows the parent chain in the data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void BuildFactorySeriesLevelItemsInTreeView(object FactorySeriresNode, long DoorStructSeriesID, long FactorySeriresLevelID, ref DataTable dtLeverl, ref Dictionary<long, TreeNode> dicFactorySeriesLevelItems, ref Dictionary<long, long> FactorySeriesLevelateParent)
        {
            string strfilter;
            DataRow[] selectRows;
            // A parent ID of 0 selects the top levels. The isnull(ParentLevelID, 0) = 0 test
            // treats a null parent and an explicit 0 alike. Example: series 2 and level 15 give
            // "DoorStructSeriesID = 2 and ParentLevelID = 15".
            if (FactorySeriresLevelID != 0)
            {
                strfilter = "DoorStructSeriesID = " + DoorStructSeriesID + " and ParentLevelID = " + FactorySeriresLevelID;
            }
            else
            {
                strfilter = "DoorStructSeriesID = " + DoorStructSeriesID + " and isnull(ParentLevelID, 0) = 0";
            }
            selectRows = dtLeverl.Select(strfilter);
            for (int i = 0; i < selectRows.Length; i++)
            {
                DataRow dr = selectRows[i];
                long lCurTreeViewNodeLevelID = Convert.ToInt64(dr["FactorySeriesLevelID"]);
                string CurTreeViewNodeLevelName = dr["FactorySeriesLevelName"].ToString();
                TreeNode CurTreeViewNodeLevel = new TreeNode();
                CurTreeViewNodeLevel.Text = CurTreeViewNodeLevelName;
                CurTreeViewNodeLevel.Tag = dr;
                CurTreeViewNodeLevel.SelectedImageIndex = 1;
                CurTreeViewNodeLevel.ImageIndex = 1;
                ((TreeNode)FactorySeriresNode).Nodes.Add(CurTreeViewNodeLevel);
                dicFactorySeriesLevelItems.Add(lCurTreeViewNodeLevelID, CurTreeViewNodeLevel);
                FactorySeriesLevelateParent.Add(lCurTreeViewNodeLevelID, DoorStructSeriesID);
                // Marks the row so the leftover pass in BuildWPTreeView skips it. Writing this
                // value needs the IsAdded column, which the caller adds before the first call.
                dr["IsAdded"] = true;
                BuildFactorySeriesLevelItemsInTreeView(CurTreeViewNodeLevel, DoorStructSeriesID, lCurTreeViewNodeLevelID, ref dtLeverl, ref dicFactorySeriesLevelItems, ref FactorySeriesLevelateParent);
            }
            // Commits the IsAdded edits across the whole table, so the rows end up in the
            // Unchanged state. It runs once for each recursion level. Select reads current values
            // either way, so the flags are visible whether or not the edits are committed yet.
            dtLeverl.AcceptChanges();
        }

        /// <summary>
        /// Fills tvList with a root node, a node for each material class row, and the top-level
        /// material codes with their descendants. It sets RowFilter and Sort on both views passed
        /// in and leaves them set, so the caller sees the views filtered after the call. Code nodes
        /// carry NCodeItemID as a long in Tag, while class nodes carry the class ID as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildBOMTreeView(TreeView tvList, DataView dvBDNCodeClass, DataView dvBDNCode)
        {
            dvBDNCodeClass.RowFilter = "NCodeClassID = 1009 ";
            // ToTable takes a snapshot of the filtered rows, so later RowFilter changes on the
            // view cannot alter the rows being looped over.
            DataTable dtNCodeClass = dvBDNCodeClass.ToTable().Copy();
            // Takes only enabled, top-level (no parent) codes of class 1009. The tab and line
            // break inside the filter string count as whitespace to the expression parser.
            dvBDNCode.RowFilter = "NCodeForbidden = 0\tand ( NCodeIsLeaf = 0 or NCodeIsLeaf = 1 )   and\r\n                NCodeClassID = 1009 and ParentNCodeItemID is null";
            // Sorting by NCodeIsLeaf first puts non-leaf codes (0) ahead of leaves (1), each group
            // ordered by NCode. The Sort stays on the view, so it also orders the child rows that
            // BuildBOMChildNodes reads.
            dvBDNCode.Sort = "NCodeIsLeaf,NCode";
            DataTable dtNCode = dvBDNCode.ToTable().Copy();

            tvList.Nodes.Clear();
            TreeNode tnRoot = new TreeNode("物料类别");
            tnRoot.ImageIndex = 0;
            tnRoot.SelectedImageIndex = 0;
            foreach (DataRow drNCodeClass in dtNCodeClass.Rows)
            {
                string strNCodeClassID = drNCodeClass["NCodeClassID"].ToString().Trim();
                // The class filter above lets through only rows with ID 1009, so those rows get
                // the first label.
                string strNCodeClassText = strNCodeClassID == "1009" ? "无类别" : "补料";
                TreeNode nodeNCodeClass = new TreeNode(strNCodeClassText);
                nodeNCodeClass.Tag = strNCodeClassID;
                nodeNCodeClass.ImageIndex = 1;
                nodeNCodeClass.SelectedImageIndex = 1;
                tnRoot.Nodes.Add(nodeNCodeClass);
            }
            // Code nodes are added to the root next to the class nodes, not beneath them.
            foreach (DataRow drNCode in dtNCode.Rows)
            {
                string strNCodeName = drNCode["NCodeName"].ToString().Trim();
                // The ID goes through a 32-bit conversion before it is widened to long, so a value
                // outside the Int32 range throws OverflowException.
                long lNCodeItemID = Convert.ToInt32(drNCode["NCodeItemID"]);
                TreeNode nodeNCode = new TreeNode(strNCodeName);
                nodeNCode.Tag = lNCodeItemID;
                // A non-leaf code gets image 1 and its subtree of children; a leaf gets image 2
                // and no children.
                if (Convert.ToInt16(drNCode["NCodeIsLeaf"]) == 0)
                {
                    BuildBOMChildNodes(nodeNCode.Nodes, lNCodeItemID, dvBDNCode);
                    nodeNCode.ImageIndex = 1;
                    nodeNCode.SelectedImageIndex = 1;
                }
                else
                {
                    nodeNCode.ImageIndex = 2;
                    nodeNCode.SelectedImageIndex = 2;
                }
                tnRoot.Nodes.Add(nodeNCode);
            }
            tvList.Nodes.Add(tnRoot);
            tvList.TopNode.Expand();
        }

        /// <summary>
        /// Adds under nodes one node for each enabled class-1009 code whose ParentNCodeItemID
        /// equals lParentNCodeItemID, and recurses for each one to build its subtree. A child
        /// starts with image 2 and switches to image 3 when it turns out to have no children, so
        /// image 3 marks the ends of branches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void BuildBOMChildNodes(TreeNodeCollection nodes, long lParentNCodeItemID, DataView dvBDNCode)
        {
            // The view is shared with the caller and with every recursion level, so its filter is
            // saved and put back as soon as the child rows are copied; without this the caller's
            // view would keep the last child filter. The copy is taken first, which lets deeper
            // calls change the filter while this level is still looping.
            string strOldRowFilter = dvBDNCode.RowFilter;
            dvBDNCode.RowFilter = "NCodeForbidden = 0 and NCodeClassID = 1009 and ParentNCodeItemID = " + lParentNCodeItemID;
            DataTable dtChild = dvBDNCode.ToTable().Copy();
            dvBDNCode.RowFilter = strOldRowFilter;
            // When there are no children, nodes is left untouched, and the caller then gives the
            // node the end-of-branch image.
            if (dtChild.Rows.Count <= 0)
            {
                return;
            }
            int iRowCount = dtChild.Rows.Count;
            for (int iRowIndex = 0; iRowIndex < iRowCount; iRowIndex++)
            {
                string strNCodeName = dtChild.Rows[iRowIndex]["NCodeName"].ToString();
                long lNCodeItemID = Convert.ToInt64(dtChild.Rows[iRowIndex]["NCodeItemID"]);
                TreeNode nodeChild = new TreeNode(strNCodeName);
                nodeChild.Tag = lNCodeItemID;
                nodeChild.ImageIndex = 2;
                nodeChild.SelectedImageIndex = 2;
                BuildBOMChildNodes(nodeChild.Nodes, lNCodeItemID, dvBDNCode);
                if (nodeChild.Nodes.Count == 0)
                {
                    nodeChild.ImageIndex = 3;
                    nodeChild.SelectedImageIndex = 3;
                }
                nodes.Add(nodeChild);
            }
        }


        #region .控件方法
        /// <summary>
        /// 查询将要显示的门类定义。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataView WPDoorStructSeries_GetAll()
        {
            int iOutRecordCount;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
            string strMessage;
            int iReturnValue;
            string strSql, strWhere;

            // The ref outputs are set to neutral values before the call fills them.
            iOutRecordCount = 0;
            enDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            strMessage = "";
            iReturnValue = 0;
            // In the two client modes tested here the IN list is built up to all of 1 through 7;
            // in any other mode ID 3 is left out. The single | evaluates both comparisons but
            // gives the same result as ||.
            if ((ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.DuoDuan
                | ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.RALSATIADuoDuan))
            {
                strWhere = "1,2,5,6,7";
                strWhere += ",3";
                strWhere += ",4";
                strSql = @"
select DoorStructSeriesID, DoorStructSeriesName, SeriesImage
from dbo.WPDoorStructSeries
where DoorStructSeriesID in (" + strWhere + ")";
            }
            else
            {
                strSql = @"
select DoorStructSeriesID, DoorStructSeriesName, SeriesImage
from dbo.WPDoorStructSeries
where DoorStructSeriesID in (1,2,4,5,6,7)";
            }
            // The query runs through the remote caller with the four ref variables set above; the
            // count, error kind and message are then passed to WinFunction.ParseDBReturn before
            // the view is returned.
            DataView dvResultSet = ZalveZa.Data.WSSynCaller.DirectQuery(strSql, "", ref iOutRecordCount, ref enDataProxyError, ref strMessage, ref iReturnValue);
            WinFunction.ParseDBReturn(iOutRecordCount, enDataProxyError, strMessage);
            return dvResultSet;
        }
        /// <summary>
        /// 查询系列。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataView WPFactorySeries_GetAll(string mstrStructSeries, string mstrFactorySeriseLevel)
        {
            string strWhere, strSeriseLevel;
            // A null or empty argument becomes an "is null" test; anything else is spliced in
            // after "= ". Example: ("3", "") gives "where fs.DoorStructSeriesID = 3 and
            // fs.FactorySeriesLevelID is null". With both arguments empty, only series that have
            // neither value set are returned.
            if (mstrStructSeries == null || mstrStructSeries == "")
            {
                strWhere = " is null ";
            }
            else
            {
                strWhere = " = " + mstrStructSeries;
            }
            if (mstrFactorySeriseLevel == null || mstrFactorySeriseLevel == "")
            {
                strSeriseLevel = " is null ";
            }
            else
            {
                strSeriseLevel = " = " + mstrFactorySeriseLevel;
            }
            string strSql;
            // The left joins keep series that have no item or BOM header, with a null ItemNCodeID
            // or BOMDoorHeaderID. A series linked to several items or headers comes back once for
            // each match.
            strSql = @"
select  fs.FactorySeriesID, fs.FactorySeriesName, fs.DoorStructSeriesID, fs.FactorySeriesImage,
        i.NCodeItemID as ItemNCodeID,bdh.BOMDoorHeaderID, fs.FactorySeriesLevelID,
        fs.ApproveStatus, fs.PostInUse, fs.UpdateTime
from    dbo.WPFactorySeries fs
    left join MMItemBase i on
        fs.FactorySeriesID = i.WPFactorySeriesID
    left join MMBOMDoorHeader bdh on
        i.NCodeItemID = bdh.ItemNCodeID
" + " where fs.DoorStructSeriesID " + strWhere
+ " and fs.FactorySeriesLevelID " + strSeriseLevel;


            int iOutRecordCount;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
            string strMessage;
            int iReturnValue;

            iOutRecordCount = 0;
            enDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            strMessage = "";
            iReturnValue = 0;
            DataView dvResultSet = ZalveZa.Data.WSSynCaller.DirectQuery(strSql, "", ref iOutRecordCount, ref enDataProxyError, ref strMessage, ref iReturnValue);
            WinFunction.ParseDBReturn(iOutRecordCount, enDataProxyError, strMessage);
            return dvResultSet;
        }

        /// <summary>
        /// 查询系列。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataView WPFactorySeries_GetAll(string strFactorySeriseNames)
        {
            string strWhere;

            // strFactorySeriseNames is placed as it stands inside IN (...), so it must already be
            // a quoted, comma-separated list such as "'A','B'".
            strWhere = " where fs.FactorySeriesName in ({0}) ";

            // An empty list becomes '' so the SQL stays valid; it then matches only series whose
            // name is an empty string.
            strFactorySeriseNames = strFactorySeriseNames == "" ? " ''" : strFactorySeriseNames;


            strWhere = string.Format(strWhere, strFactorySeriseNames);


            string strSql;
            strSql = @"
select  fs.FactorySeriesID, fs.FactorySeriesName, fs.DoorStructSeriesID, fs.FactorySeriesImage,
        i.NCodeItemID as ItemNCodeID,bdh.BOMDoorHeaderID, fs.FactorySeriesLevelID,
        fs.ApproveStatus, fs.PostInUse, fs.UpdateTime
from    dbo.WPFactorySeries fs
    left join MMItemBase i on
        fs.FactorySeriesID = i.WPFactorySeriesID
    left join MMBOMDoorHeader bdh on
        i.NCodeItemID = bdh.ItemNCodeID
" + strWhere;

            int iOutRecordCount;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
            string strMessage;
            int iReturnValue;

            iOutRecordCount = 0;
            enDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            strMessage = "";
            iReturnValue = 0;
            // Uses the same remote call and result handling as the other overload.
            DataView dvResultSet = ZalveZa.Data.WSSynCaller.DirectQuery(strSql, "", ref iOutRecordCount, ref enDataProxyError, ref strMessage, ref iReturnValue);
            WinFunction.ParseDBReturn(iOutRecordCount, enDataProxyError, strMessage);
            return dvResultSet;
        }
        #endregion
        /// <summary>
        /// Path of the SQLite file used by the two-argument SQLite_DirectQuery, and through it by
        /// every reader below that calls that overload. While it is empty, those readers show a
        /// prompt and get back empty tables.
        /// </summary>
        public static string mstrSQLiteDBName = "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable SQLite_DirectQuery(string SQL, string TableName)
        {
            // Forwards the call together with the shared file path.
            return SQLite_DirectQuery(SQL, TableName, mstrSQLiteDBName);
        }
        /// <summary>
        /// SQLite数据访问，与SQL Server的方法不兼容
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable SQLite_DirectQuery(string SQL, string TableName, string strSQLiteDBName)
        {
            DataSet ds = new DataSet();
            // An empty path shows a prompt asking the user to choose a data file and returns an
            // empty table named TableName, so callers get a table rather than an exception.
            if (strSQLiteDBName == "")
            {
                WinFunction.ShowNormalMessage("请选择数据文件.");
                return new DataTable(TableName);
            }

            // A connection is opened for each query and disposed at the end of the using block; no
            // connection is kept between calls.
            using (SQLiteConnection conn = new SQLiteConnection(@"Data Source =" + strSQLiteDBName))
            {
                conn.Open();
                // Fill creates the result table under TableName inside ds, which starts out empty,
                // so Tables[0] is that table. The returned table still belongs to ds, which is why
                // callers Copy it before adding it to another DataSet, since a table that belongs
                // to one DataSet cannot be added to another.
                new SQLiteDataAdapter(SQL, conn).Fill(ds, TableName);
                conn.Close();
            }

            return ds.Tables[0];
        }

        /// <summary>
        /// 获取门类
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getDoorStructSeries()
        {
            // Takes IDs 1 through 7 with no client-mode split, unlike WPDoorStructSeries_GetAll.
            // The variable holds the whole statement, not just a where clause.
            string strWhere = "\r\nselect DoorStructSeriesID, DoorStructSeriesName, SeriesImage\r\nfrom WPDoorStructSeries\r\nwhere DoorStructSeriesID in (1,2,3,4,5,6,7)";
            return SQLite_DirectQuery(strWhere, "WPDoorStructSeries");
        }
        /// <summary>
        /// 获取系列层级
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getFactorySeriseLevel()
        {
            // Returns the whole level table with no filter.
            return SQLite_DirectQuery("select * from WPFactorySeriesLevel", "WPFactorySeriesLevel");
        }
        /// <summary>
        /// 获取系列
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getFactorySeriseList(string mstrDoorStructSeriesID, string mstrFactorySeriseLevel)
        {
            string strWhere, strSeriseLevel;
            // Uses the same null-or-empty mapping as WPFactorySeries_GetAll.
            if (mstrDoorStructSeriesID == "" || mstrDoorStructSeriesID == null)
            {
                strWhere = " is null ";

            }
            else
            {
                strWhere = " = " + mstrDoorStructSeriesID;
            }
            if (mstrFactorySeriseLevel == "" || mstrFactorySeriseLevel == null)
            {
                strSeriseLevel = " is null ";
            }
            else
            {
                strSeriseLevel = " = " + mstrFactorySeriseLevel;
            }
            string strFilter = " where fs.DoorStructSeriesID " + strWhere
+ " and fs.FactorySeriesLevelID " + strSeriseLevel;
            // When both arguments are exactly empty strings the WHERE clause is dropped and every
            // series comes back; two nulls still produce the two "is null" tests.
            if (mstrDoorStructSeriesID == "" && mstrFactorySeriseLevel == "")
            {
                strFilter = "";
            }
            string strSql;
            // Unlike the remote query, this one uses an inner join to MMItemBase, so series
            // without an item row are left out, and the item ID column keeps the name NCodeItemID
            // instead of ItemNCodeID.
            strSql = @"
select  fs.FactorySeriesID, fs.FactorySeriesName, fs.DoorStructSeriesID, fs.FactorySeriesImage,
        i.NCodeItemID ,bdh.BOMDoorHeaderID, fs.FactorySeriesLevelID,
        fs.ApproveStatus, fs.PostInUse, fs.UpdateTime
from    WPFactorySeries fs
    inner join MMItemBase i on
        fs.FactorySeriesID = i.WPFactorySeriesID
    left join MMBOMDoorHeader bdh on
        i.NCodeItemID = bdh.ItemNCodeID
" + strFilter;

            return SQLite_DirectQuery(strSql, "WPFactorySeriesList");
        }


        #region 公共函数
        /// <summary>
        /// 获取已发布门
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getALLBOMDoor()
        {
            // Returns one row for each BOM door header that has an item row; FactorySeriesID is
            // null when the item names no series. The line starting with -- is a SQL comment, so
            // the header type is not filtered.
            string strSql = @"
select ItemNCodeID,fs.FactorySeriesID
from MMBOMDoorHeader h
inner join MMItemBase ib on 
	ib.NCodeItemID=h.ItemNCodeID
left outer join WPFactorySeries fs on 
	ib.WPFactorySeriesID=fs.FactorySeriesID
--where h.BOMDoorHeaderType=0 or h.BOMDoorHeaderType is null
";
            return SQLite_DirectQuery(strSql, "ALLBOMDoor");
        }
        /// <summary>
        /// Loads the rows tied to the given series IDs from sixteen tables into one DataSet, each
        /// table named after its source table. FactorySeriesStr is a comma-separated ID list such
        /// as "4, 9". Tables that are not keyed by series ID are reached through IDs gathered from
        /// earlier results in the same loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet getFactorySeriseMoreInfo(string FactorySeriesStr)
        {
            //系列ID,多个用“,”分开
            DataSet dsAll = new DataSet();
            Dictionary<string, string> talbeinfo = new Dictionary<string, string>();
            talbeinfo.Add("WPFactorySeries", "WPFactorySeries");
            talbeinfo.Add("WPFactorySeriesBindDetail", "WPFactorySeriesBindDetail");
            talbeinfo.Add("WPFactorySeriesFitting", "WPFactorySeriesFitting");
            talbeinfo.Add("WPFactorySeriesParmValue", "WPFactorySeriesParmValue");
            talbeinfo.Add("WPFactorySeriesMaterial", "WPFactorySeriesMaterial");

            talbeinfo.Add("WPFactorySeriesStruct", "WPFactorySeriesStruct");
            talbeinfo.Add("WPFactorySeriesStructDetail", "WPFactorySeriesStructDetail");
            talbeinfo.Add("WPFactorySeriesDefaultStruct", "WPFactorySeriesDefaultStruct");
            talbeinfo.Add("WPFactoryMaterialParmValue", "WPFactoryMaterialParmValue");
            talbeinfo.Add("WPFactorySeriesUnitConfig", "WPFactorySeriesUnitConfig");

            talbeinfo.Add("WPFactorySeriesForbidUnit", "WPFactorySeriesForbidUnit");
            talbeinfo.Add("WPFactorySeriesForbidCustomUnit", "WPFactorySeriesForbidCustomUnit");
            talbeinfo.Add("WPFactorySeriesSpecialUnit", "WPFactorySeriesSpecialUnit");
            talbeinfo.Add("WPFactorySeriesGemelFitting", "WPFactorySeriesGemelFitting");
            talbeinfo.Add("WPFactorySeriesHingeFitting", "WPFactorySeriesHingeFitting");
            talbeinfo.Add("WPFactoryGlassFormula", "WPFactoryGlassFormula");

            string FactorySeriesMaterialIDs = "", FactorySeriesStructIDs = "", sTableName = "", sSql = "";
            foreach (KeyValuePair<string, string> keyItem in talbeinfo)
            {
                sTableName = keyItem.Key;
                // The default query filters on FactorySeriesID; the branches below replace it for
                // tables keyed some other way. The order in which tables come out of the loop
                // matters: WPFactorySeriesMaterial must come before WPFactorySeriesStruct and
                // WPFactoryMaterialParmValue, and WPFactorySeriesStruct before
                // WPFactorySeriesStructDetail, because each of these uses an ID list built from an
                // earlier result.
                sSql = string.Format(@"select *
from {0} where FactorySeriesID in( {1})", sTableName, FactorySeriesStr);
                if (sTableName == "WPFactorySeriesStruct")
                {
                    sSql = string.Format(@"select *
from {0} where FactorySeriesMaterialID in ({1})", sTableName, FactorySeriesMaterialIDs);
                }
                else if (sTableName == "WPFactorySeriesStructDetail")
                {
                    sSql = string.Format(@"select *
from {0} where FactorySeriesStructID in ({1})", sTableName, FactorySeriesStructIDs);
                }
                else if (sTableName == "WPFactoryMaterialParmValue")
                {
                    sSql = string.Format(@"select *
from {0} where FactorySeriesMaterialID in ({1})", sTableName, FactorySeriesMaterialIDs);
                }
                else if (sTableName == "WPFactoryGlassFormula" || sTableName == "WPFactorySeries")
                {
                    // This branch produces the same text as the default query.
                    sSql = string.Format(@"select *
from {0} where FactorySeriesID in ({1})", sTableName, FactorySeriesStr);
                }

                // Copy detaches the result from the DataSet created inside SQLite_DirectQuery, so
                // it can be added to dsAll.
                DataTable ds = SQLite_DirectQuery(sSql, sTableName).Copy();
                if (sTableName == "WPFactorySeriesMaterial")
                {
                    // Gathers the material IDs, for example rows 11 and 12 give "11, 12". With no
                    // rows the list becomes "0", which keeps the later IN clauses valid and makes
                    // them match only ID 0.
                    for (int iRowIndex = 0; iRowIndex < ds.Rows.Count; iRowIndex++)
                    {
                        if (FactorySeriesMaterialIDs != "")
                            FactorySeriesMaterialIDs += ", ";
                        FactorySeriesMaterialIDs += ds.Rows[iRowIndex]["FactorySeriesMaterialID"].ToString();
                    }
                    FactorySeriesMaterialIDs = FactorySeriesMaterialIDs == "" ? "0" : FactorySeriesMaterialIDs;
                }
                else if (sTableName == "WPFactorySeriesStruct")
                {
                    // Gathers structure IDs in the same way, for the WPFactorySeriesStructDetail
                    // query.
                    for (int iRowIndex = 0; iRowIndex < ds.Rows.Count; iRowIndex++)
                    {
                        if (FactorySeriesStructIDs != "")
                            FactorySeriesStructIDs += ", ";
                        FactorySeriesStructIDs += ds.Rows[iRowIndex]["FactorySeriesStructID"].ToString();
                    }
                    FactorySeriesStructIDs = FactorySeriesStructIDs == "" ? "0" : FactorySeriesStructIDs;
                }
                dsAll.Tables.Add(ds);
            }
            return dsAll;
        }
        /// <summary>
        /// 获取所有已发布门
        /// </summary>
        /// <param name="dvBDNCodeClass"></param>
        /// <param name="dvBDNCode"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getBOMDoorTree(out DataView dvBDNCodeClass, out DataView dvBDNCode)
        {
            DataTable dt;
            dvBDNCodeClass = new DataView();
            dvBDNCode = new DataView();

            // Fills two new views over copies of local data, ready to pass to BuildBOMTreeView:
            // the class 1009 row and the class-1009 codes.
            dt = SQLite_DirectQuery(String.Format("select * from BDNCodeClass where NCodeClassID=1009"), "BDNCodeClass");
            dvBDNCodeClass.Table = dt.Copy();

            // The left join with ifnull keeps codes that have no category row or a null status,
            // treating them as status 0.
            dt = SQLite_DirectQuery(String.Format(@"
select * 
from BDNCode nc 
left join MMItemCategory ic on  
    ic.NCodeItemID = nc.NCodeItemID 
where NCodeClassID=1009 and ifnull(ic.ItemCategoryStatus,0) = 0"), "BDNCodeClass");
            dvBDNCode.Table = dt.Copy();

            return;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getBOMDoorList(string mItemPropertyNCodeID01)
        {
            // The optional filter is appended inside the WHERE parentheses: "5,6" gives "and
            // i.ItemPropertyNCodeID01 in(5,6)". An empty string leaves only the ItemType = 0 and
            // enabled-code tests.
            string mItemPropertyNCodeID01Where = mItemPropertyNCodeID01 == "" ? "" : string.Format("and i.ItemPropertyNCodeID01 in({0})", mItemPropertyNCodeID01);
            string strSql = string.Format(@"
select h.BOMDoorHeaderID, h.BOMDoorName, i.ItemType, i.ItemPropertyNCodeID01,
n.NCode as ItemNCode, n.NCodeName as ItemNCodeName, n.NCodeClassID, n.NCodeIsLeaf, n.NCodeForbidden, n.NCodeItemID,
	n.NCode,n.NCodeName,h.UpdateTime
from MMBOMDoorHeader h
	inner join BDNCode n on
		h.ItemNCodeID = n.NCodeItemID
	inner join MMItemBase i on
		h.ItemNCodeID = i.NCodeItemID
where  ItemType=0 AND 
    ((n.NCodeForbidden = 0) {0} )
", (mItemPropertyNCodeID01Where));
            return SQLite_DirectQuery(strSql, "MM_v_BOMDoorHeader");
        }
        /// <summary>
        /// Loads all the data for one door item (ItemNCodeID, which may also be a comma-separated
        /// list) into a DataSet: item and code rows, BOM headers, details, formulas, parameters,
        /// pictures, routes, work procedures and units. Several ID lists are built from earlier
        /// results and spliced into later IN clauses, so the chain depends on the order in which
        /// entries are visited; for example MMBOMDoorHeader must come before the detail, parameter
        /// and formula tables. Each result table is named by the dictionary value, so the BDNCode
        /// rows arrive as ItemBDNCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet getSingleBOMDoorInfo(string ItemNCodeID, string FactorySeriesIDs)
        {
            //FactorySeriesIDs 为系列ID,多个用“,”分开
            DataSet dsAll = new DataSet();
            Dictionary<string, string> talbeinfo = new Dictionary<string, string>();

            talbeinfo.Add("MMItemBase", "MMItemBase");//物料基本信息
            talbeinfo.Add("BDNCode", "ItemBDNCode");//物料类别
            talbeinfo.Add("MMBOMDoorHeader", "MMBOMDoorHeader");//所有已发布门BOM表头
            talbeinfo.Add("MMBOMDoorDetail", "MMBOMDoorDetail");//所有已发布门BOM表体
            talbeinfo.Add("MMBOMDoorDetailFormu", "MMBOMDoorDetailFormu");//所有已发布门BOM表体行的公式
            talbeinfo.Add("MMBOMDoorHeaderParm", "MMBOMDoorHeaderParm");//所有已发布门BOM表头的参数
            talbeinfo.Add("MMBOMDoorWPPicture", "MMBOMDoorWPPicture");//由型材自动生成出样图
            talbeinfo.Add("MMBOMDoorWPPictureParm", "MMBOMDoorWPPictureParm");//由型材自动生成出样图参数
            talbeinfo.Add("MMBOMDoorWPPictureDetail", "MMBOMDoorWPPictureDetail");//由型材自动生成出样图部件


            talbeinfo.Add("WPFactorySeriesBindDetail", "WPFactorySeriesBindDetail");//系列配件
            talbeinfo.Add("WPFactoryGlassFormula", "WPFactoryGlassFormula");

            talbeinfo.Add("WPFactorySeriesStructDetail", "WPFactorySeriesStructDetail");
            talbeinfo.Add("WPFormula", "WPFormula");//系列公式表
            talbeinfo.Add("WPFormulaSingleCondition", "WPFormulaSingleCondition");//系列公式单变量条件
            talbeinfo.Add("WPFormulaMoreCondition", "WPFormulaMoreCondition");//系列公式多变量条件
            talbeinfo.Add("WPFormulaMoreVariableHeader", "WPFormulaMoreVariableHeader");//系列公式多变量
            talbeinfo.Add("WPFormulaMoreVariableDetail", "WPFormulaMoreVariableDetail");//系列公式多变量
            talbeinfo.Add("WPFormulaParmConditon", "WPFormulaParmConditon");//系列公式参数条件

            talbeinfo.Add("MMBOMDoorParm", "MMBOMDoorParm");//门类配件参数表
            talbeinfo.Add("MMBOMDoorSNFormula", "MMBOMDoorSNFormula");//门SN公式
            talbeinfo.Add("MMBOMDoorParmValueLimit", "MMBOMDoorParmValueLimit");//门类参数上下限

            talbeinfo.Add("PTRouteDetail", "PTRouteDetail");
            talbeinfo.Add("PTWorkProcedure", "PTWorkProcedure");
            talbeinfo.Add("MMUOM", "MMUOM");
            talbeinfo.Add("MMUOMGroup", "MMUOMGroup");
            // Accumulators for that chain. BOMDoorIDS and RouteNCodeIDs come from MMBOMDoorHeader,
            // FactorySeriesStructID holds FormulaID values from WPFormula,
            // FormulaMoreVariableHeaderIDs comes from WPFormulaMoreVariableHeader,
            // WorkProcedureNCodeIDs from PTRouteDetail, and BOMDoorParmIDs from several tables.
            string BOMDoorIDS = "";
            string FactorySeriesStructID = "";
            string FormulaMoreVariableHeaderIDs = "";
            string BOMDoorParmIDs = "";
            string RouteNCodeIDs = "";
            string WorkProcedureNCodeIDs = "";

            foreach (KeyValuePair<string, string> item in talbeinfo)
            {
                string sSql = string.Format(@"select *
from {0} where NCodeItemID in( {1})", item.Key, ItemNCodeID);
                // These tables are keyed by header ID, so they depend on BOMDoorIDS having been
                // filled from MMBOMDoorHeader. An empty list yields "in( )", and that query fails
                // into the catch below.
                if (item.Key.Equals("MMBOMDoorDetail") || item.Key.Equals("MMBOMDoorHeaderParm")
                    || item.Key.Equals("MMBOMDoorSNFormula") || item.Key.Equals("MMBOMDoorParmValueLimit"))
                {
                    sSql = string.Format(@"select *
from {0} where BOMDoorheaderID in( {1})", item.Key, BOMDoorIDS);
                }
                else if (item.Key.Equals("MMBOMDoorHeader"))
                {
                    sSql = string.Format(@"select *
from {0} where ItemNCodeID in( {1})", item.Key, ItemNCodeID);
                }
                else if (item.Key.Equals("WPFormula") || item.Key.Equals("WPFormulaMoreVariableHeader"))
                {
                    // Header 0 is always included so that rows stored under header 0 come along
                    // with the door's own. An empty list becomes "0", giving "in(0, 0)".
                    BOMDoorIDS = BOMDoorIDS.Equals("") ? "0" : BOMDoorIDS;
                    sSql = string.Format(@"select *
from {0} where BOMDoorheaderID in(0, {1})", item.Key, BOMDoorIDS);//当前门类BOMDoorHeader的门 + 0门（组公式用）
                }
                else if (item.Key.Equals("WPFormulaSingleCondition") || item.Key.Equals("WPFormulaMoreCondition") || item.Key.Equals("WPFormulaParmConditon"))
                {
                    // Conditions are matched on the FormulaID values gathered from WPFormula, with
                    // 0 when there were none.
                    FactorySeriesStructID = FactorySeriesStructID.Equals("") ? "0" : FactorySeriesStructID;
                    sSql = string.Format(@"select *
from {0} where FormulaID in({1})", item.Key, FactorySeriesStructID);
                }
                else if (item.Key.Equals("WPFormulaMoreVariableDetail"))
                {
                    FormulaMoreVariableHeaderIDs = FormulaMoreVariableHeaderIDs.Equals("") ? "0" : FormulaMoreVariableHeaderIDs;
                    sSql = string.Format(@"select *
from {0} where FormulaMoreVariableHeaderID in({1})", item.Key, FormulaMoreVariableHeaderIDs);
                }
                else if (item.Key.Equals("MMBOMDoorDetailFormu"))
                {
                    // Detail formulas are reached through a subquery on the detail rows of the
                    // collected headers.
                    sSql = string.Format(@"select *
from {0} where BomDetailID in( select BomDetailID from MMBOMDoorDetail where BOMDoorHeaderID in({1}) )"
                        , item.Key, BOMDoorIDS);
                }
                else if (item.Key.Equals("MMBOMDoorParm"))
                {
                    FactorySeriesStructID = FactorySeriesStructID.Equals("") ? "0" : FactorySeriesStructID;
                    // By this point BOMDoorParmIDs holds parameter IDs from MMBOMDoorHeaderParm,
                    // MMBOMDoorWPPictureParm, the ChildItemFormulaType values of the series
                    // tables, and WPFormula. Duplicates across these sources do no harm inside IN.
                    sSql = string.Format(@"select *
from {0} where BOMDoorParmID in({1})", item.Key, BOMDoorParmIDs);
                }
                else if (item.Key.Equals("PTRouteDetail"))
                {
                    FactorySeriesStructID = FactorySeriesStructID.Equals("") ? "0" : FactorySeriesStructID;
                    // RouteNCodeIDs holds only the headers whose RouteNCodeID is non-blank.
                    sSql = string.Format(@"select *
from {0} where RouteNCodeID in({1})", item.Key, RouteNCodeIDs);
                }
                else if (item.Key.Equals("PTWorkProcedure"))
                {
                    FactorySeriesStructID = FactorySeriesStructID.Equals("") ? "0" : FactorySeriesStructID;
                    sSql = string.Format(@"select *
from {0} where WorkProcedureNCodeID in({1})", item.Key, WorkProcedureNCodeIDs);
                }
                else if (item.Key.Equals("MMUOM") || item.Key.Equals("MMUOMGroup") || item.Key.Equals("MMBOMDoorWPPicture")
                    || item.Key.Equals("MMBOMDoorWPPictureParm") || item.Key.Equals("MMBOMDoorWPPictureDetail"))
                {
                    FactorySeriesStructID = FactorySeriesStructID.Equals("") ? "0" : FactorySeriesStructID;
                    // The unit tables and the three picture tables are read whole, with no filter.
                    sSql = string.Format(@"select * from {0} ", item.Key);
                }
                else if (item.Key.Equals("WPFactorySeriesBindDetail") || item.Key.Equals("WPFactoryGlassFormula"))
                {
                    // Without series IDs these three tables are skipped entirely and add nothing
                    // to BOMDoorParmIDs.
                    if (FactorySeriesIDs == "")
                    {
                        continue;
                    }
                    FactorySeriesStructID = FactorySeriesStructID.Equals("") ? "0" : FactorySeriesStructID;
                    // Only ChildItemFormulaType is read. The values feed BOMDoorParmIDs, and the
                    // table itself is not returned.
                    sSql = string.Format(@"select ChildItemFormulaType from {0} where FactorySeriesID in ({1})", item.Key, FactorySeriesIDs);
                }
                else if (item.Key.Equals("WPFactorySeriesStructDetail"))
                {
                    if (FactorySeriesIDs == "")
                    {
                        //如果没有查询到有子件公式的行
                        continue;
                    }
                    FactorySeriesStructID = FactorySeriesStructID.Equals("") ? "0" : FactorySeriesStructID;
                    // Structure details are reached through the structure and material rows of the
                    // given series.
                    sSql = string.Format(@"
select ChildItemFormulaType From WPFactorySeriesStructDetail ssd
inner join WPFactorySeriesStruct ss on
	ss.FactorySeriesStructID=ssd.FactorySeriesStructID
inner join WPFactorySeriesMaterial sm on
	sm.FactorySeriesMaterialID= ss.FactorySeriesMaterialID
where sm.FactorySeriesID in ( {0} )", FactorySeriesIDs
                        );
                }
                // Starts as an empty table with the target name, so a failed query still leaves a
                // named table.
                DataTable ds = new DataTable(item.Value);
                try
                {
                    ds = SQLite_DirectQuery(sSql, item.Value).Copy();
                }
                catch (Exception ex)
                {
                    // A failure on WPFormulaParmConditon is skipped quietly and that table is left
                    // out. Any other failure goes to WinFunction.DealWithError, and unless that
                    // call throws, the empty table above is added.
                    if (!item.Value.Equals("WPFormulaParmConditon"))
                    {
                        WinFunction.DealWithError(ex);
                    }
                    else
                    {
                        continue;
                    }
                }
                if (item.Key.Equals("MMBOMDoorHeader"))
                {
                    // Gathers header IDs and route IDs. Example: headers 31 and 32, with route 8
                    // on the first, give BOMDoorIDS "31, 32" and RouteNCodeIDs "8".
                    for (int iRowIndex = 0; iRowIndex < ds.Rows.Count; iRowIndex++)
                    {
                        if (BOMDoorIDS != "")
                            BOMDoorIDS += ", ";

                        BOMDoorIDS += ds.Rows[iRowIndex]["BOMDoorHeaderID"].ToString();
                        if (ds.Rows[iRowIndex]["RouteNCodeID"] != System.DBNull.Value && !ds.Rows[iRowIndex]["RouteNCodeID"].ToString().Trim().Equals(""))
                        {
                            if (!RouteNCodeIDs.Equals(""))
                                RouteNCodeIDs += ", ";
                            RouteNCodeIDs += ds.Rows[iRowIndex]["RouteNCodeID"].ToString();
                        }

                    }
                }
                else if (item.Key.Equals("WPFormula"))
                {
                    // Gathers the FormulaID of each formula and any non-null BOMDoorParmID it
                    // carries.
                    for (int iRowIndex = 0; iRowIndex < ds.Rows.Count; iRowIndex++)
                    {
                        if (FactorySeriesStructID != "")
                            FactorySeriesStructID += ", ";

                        FactorySeriesStructID += ds.Rows[iRowIndex]["FormulaID"].ToString();
                        if (ds.Rows[iRowIndex]["BOMDoorParmID"] != System.DBNull.Value)
                        {
                            string BOMDoorParmID = ds.Rows[iRowIndex]["BOMDoorParmID"].ToString().Trim();
                            if (!BOMDoorParmIDs.Equals(""))
                            {
                                BOMDoorParmIDs += ", ";
                            }
                            BOMDoorParmIDs += BOMDoorParmID;
                        }
                    }
                }
                else if (item.Key.Equals("WPFormulaMoreVariableHeader"))
                {
                    for (int iRowIndex = 0; iRowIndex < ds.Rows.Count; iRowIndex++)
                    {
                        if (!FormulaMoreVariableHeaderIDs.Equals(""))
                            FormulaMoreVariableHeaderIDs += ", ";

                        FormulaMoreVariableHeaderIDs += ds.Rows[iRowIndex]["FormulaMoreVariableHeaderID"].ToString();
                    }
                }
                else if (item.Key.Equals("MMBOMDoorHeaderParm") || item.Key.Equals("MMBOMDoorWPPictureParm"))
                {
                    // IDs are made distinct within this one table only; an ID already in
                    // BOMDoorParmIDs from another table can be appended again.
                    System.Collections.Generic.List<long> BOMDoorParmIDsList = new System.Collections.Generic.List<long>();
                    for (int iRowIndex = 0; iRowIndex < ds.Rows.Count; iRowIndex++)
                    {
                        long iBOMDoorParmID = Convert.ToInt64(ds.Rows[iRowIndex]["BOMDoorParmID"]);
                        if (!BOMDoorParmIDsList.Contains(iBOMDoorParmID))
                        {
                            BOMDoorParmIDsList.Add(iBOMDoorParmID);
                        }

                    }
                    for (int i = 0; i < BOMDoorParmIDsList.Count; i++)
                    {
                        if (!BOMDoorParmIDs.Equals(""))
                            BOMDoorParmIDs += ", ";

                        BOMDoorParmIDs += BOMDoorParmIDsList[i];
                    }
                }
                else if (item.Key.Equals("PTRouteDetail"))
                {
                    // Gathers the work procedure IDs of the route steps, for the PTWorkProcedure
                    // query.
                    for (int iRowIndex = 0; iRowIndex < ds.Rows.Count; iRowIndex++)
                    {
                        if (!WorkProcedureNCodeIDs.Equals(""))
                            WorkProcedureNCodeIDs += ", ";
                        WorkProcedureNCodeIDs += ds.Rows[iRowIndex]["WorkProcedureNCodeID"].ToString();
                    }
                }
                else if (item.Key.Equals("WPFactorySeriesBindDetail") || item.Key.Equals("WPFactoryGlassFormula") || item.Key.Equals("WPFactorySeriesStructDetail"))
                {
                    for (int iRowIndex = 0; iRowIndex < ds.Rows.Count; iRowIndex++)
                    {
                        if (ds.Rows[iRowIndex]["ChildItemFormulaType"] != System.DBNull.Value && !ds.Rows[iRowIndex]["ChildItemFormulaType"].ToString().Trim().Equals(""))
                        {
                            if (!BOMDoorParmIDs.Equals(""))
                                BOMDoorParmIDs += ", ";
                            BOMDoorParmIDs += ds.Rows[iRowIndex]["ChildItemFormulaType"].ToString();
                        }
                    }
                    // These three tables only contribute IDs; continue keeps them out of the
                    // returned DataSet.
                    continue;
                }
                dsAll.Tables.Add(ds);

            }
            return dsAll;
        }
        /// <summary>
        /// 获取物料类别、门类参数、物料和类别图片信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet getAllBOMDoorInfo()
        {
            // Reads four whole tables plus the filtered picture rows of BDAccessory. The
            // dictionary value names each result table, so item and code rows arrive as
            // AllMMItemBase and AllBDNCode.
            DataSet dsAll = new DataSet();
            Dictionary<string, string> talbeinfo = new Dictionary<string, string>()
{
            { "BDNCodeClass", "BDNCodeClass" },//物料大类
            { "MMBOMDoorParm", "MMBOMDoorParm" },//门类配件参数表

            { "MMItemBase", "AllMMItemBase" },//物料基本信息
            { "BDNCode", "AllBDNCode" },//物料类别
            { "BDAccessory", "BDAccessory4NCode" }//类别对应图片

};

            foreach (KeyValuePair<string, string> item in talbeinfo)
            {
                string SqlTableName = item.Key;
                string TableName = item.Value;
                string sSql = string.Format(@"select * from {0}", SqlTableName);

                if (SqlTableName.Equals("BDAccessory"))
                {
                    // Keeps picture rows of bill type 0 that are attached to an existing code and
                    // have an empty, null or '1' file name.
                    sSql = string.Format(@"
select a.* from BDAccessory a  
    inner join BDNCode n on n.NCodeItemID = a.AccessoryBillID
where AccessoryBillType=0 and ( a.AccessoryFileName = '' or a.AccessoryFileName= '1' or a.AccessoryFileName is null ) ", SqlTableName);
                }
                DataTable dt = SQLite_DirectQuery(sSql, TableName).Copy();
                dsAll.Tables.Add(dt);

            }

            return dsAll;
        }

        /// <summary>
        /// 获取物料大类信息
        /// </summary>
        /// <param name="strNCodeClassIDs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getBDNCodeClass(string strNCodeClassIDs)
        {
            // A null or empty argument returns the whole table; otherwise the caller's
            // comma-separated IDs go into IN.
            string strSql = "select * from BDNCodeClass";
            if (strNCodeClassIDs != null && strNCodeClassIDs != "")
            {
                strSql += " where NCodeClassID in (" + strNCodeClassIDs + ")";
            }
            return SQLite_DirectQuery(strSql, "BDNCodeClass").Copy();
        }

        /// <summary>
        /// 获取门类參數描述
        /// </summary>
        /// <param name="strBOMDoorParmIDs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getMMBOMDoorParm(string strBOMDoorParmIDs)
        {
            // Follows the same rule: a null or empty argument returns every parameter row.
            string strSql = "select * from MMBOMDoorParm";
            if (strBOMDoorParmIDs != null && strBOMDoorParmIDs != "")
            {
                strSql += " where BOMDoorParmID in (" + strBOMDoorParmIDs + ")";
            }
            return SQLite_DirectQuery(strSql, "MMBOMDoorParm").Copy();
        }

        /// <summary>
        /// 获取物料类别信息
        /// </summary>
        /// <param name="strNCodeItemIDs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getBDNCode(string strNCodeItemIDs)
        {

            // Follows the same rule: a null or empty argument returns every code row.
            string strSql = "select * from BDNCode";
            if (strNCodeItemIDs != null && strNCodeItemIDs != "")
            {
                strSql += " where NCodeItemID in (" + strNCodeItemIDs + ")";
            }
            return SQLite_DirectQuery(strSql, "BDNCode").Copy();
        }
        /// <summary>
        /// 获取物料类别信息
        /// </summary>
        /// <param name="strNCodeItemIDs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getBDNCode4Verify(string strNCodeItemIDs)
        {

            // Joins each code with its class name; codes whose class row is missing are dropped by
            // the inner join.
            string strSql = @"
select nc.NCodeItemID, nc.NCodeName, nc.NCodeClassID, c.NCodeClassName
from BDNCode nc
inner join BDNCodeClass c on c.NCodeClassID = nc.NCodeClassID";
            if (strNCodeItemIDs != null && strNCodeItemIDs != "")
            {
                strSql += " where NCodeItemID in (" + strNCodeItemIDs + ")";
            }
            return SQLite_DirectQuery(strSql, "BDNCode").Copy();
        }
        /// <summary>
        /// 物料类别
        /// </summary>
        /// <param name="strNCodeClassIDs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getBDNCodeByNCodeClassID(string strNCodeClassIDs)
        {

            // Filters by class ID rather than by code ID; a null or empty argument returns every
            // code.
            string strSql = "select * from BDNCode";
            if (strNCodeClassIDs != null && strNCodeClassIDs != "")
            {
                strSql += " where NCodeClassID in (" + strNCodeClassIDs + ")";
            }
            return SQLite_DirectQuery(strSql, "BDNCode").Copy();
        }
        /// <summary>
        /// 物料父级NCodeItemID
        /// </summary>
        /// <param name="strNCodeItemIDs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getBDNCodeParentNCodeItemID(string strNCodeItemIDs)
        {

            // Returns only the ID and parent columns, so a parent chain can be walked without
            // loading whole rows.
            string strSql = "select NCodeItemID,ParentNCodeItemID from BDNCode";
            if (strNCodeItemIDs != null && strNCodeItemIDs != "")
            {
                strSql += " where NCodeItemID in (" + strNCodeItemIDs + ")";
            }
            return SQLite_DirectQuery(strSql, "BDNCode").Copy();
        }

        /// <summary>
        /// 获取物料子件信息 
        /// </summary>
        /// <param name="strNCodeItemIDs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getChildNCodeItemID(string strNCodeItemIDs)
        {

            // When IDs are given, only items with MSItemNCodeID or MBItemNCodeID set are returned.
            // With no IDs the whole table comes back, including items that have neither.
            string strSql = "select NCodeItemID,MSItemNCodeID,MBItemNCodeID from MMItemBase";
            if (strNCodeItemIDs != null && strNCodeItemIDs != "")
            {
                strSql += " where NCodeItemID in (" + strNCodeItemIDs + ") and (MSItemNCodeID is not null or MBItemNCodeID is not null)";
            }
            return SQLite_DirectQuery(strSql, "MMItemBase").Copy();
        }
        /// <summary>
        /// 获取物料信息
        /// </summary>
        /// <param name="strNCodeItemIDs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getMMItemBase(string strNCodeItemIDs, string ItemTypes)
        {
            // IDs and types are joined with OR, so the result is their union: ("1,2", "0") gives
            // "where NCodeItemID in (1,2) or ItemType in (0)". Arguments made only of blanks count
            // as absent here, because IsNullOrWhiteSpace is used.
            string strSql = "select * from MMItemBase";
            if (!string.IsNullOrWhiteSpace(strNCodeItemIDs))
            {
                strSql += " where NCodeItemID in (" + strNCodeItemIDs + ")";
            }
            if (!string.IsNullOrWhiteSpace(ItemTypes))
            {
                if (string.IsNullOrWhiteSpace(strNCodeItemIDs))
                {
                    strSql += " Where ";
                }
                else
                {
                    strSql += " or ";
                }
                strSql += "ItemType in (" + ItemTypes + ")";
            }
            return SQLite_DirectQuery(strSql, "MMItemBase").Copy();
        }




        /// <summary> 
        /// 物料图片
        /// </summary>
        /// <param name="strNCodeItemIDs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable getBDAccessory(string strNCodeItemIDs)
        {

            // Uses the same picture filter as getAllBOMDoorInfo; a non-empty ID list narrows it to
            // those codes.
            string strSql = @"
select a.* from BDAccessory a  
    inner join BDNCode n on n.NCodeItemID = a.AccessoryBillID
where   AccessoryBillType=0 and 
        ( a.AccessoryFileName = '' or a.AccessoryFileName= '1' or a.AccessoryFileName is null ) 
";
            if (!string.IsNullOrEmpty(strNCodeItemIDs))
            {
                strSql += string.Format(" and AccessoryBillID in ({0}) ", strNCodeItemIDs);
            }
            return SQLite_DirectQuery(strSql, "BDAccessory").Copy();
        }

        /// <summary>
        /// 获取示意图信息和感光字信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet getMMBOMDoorWPPictureAndDetail()
        {
            {
                // Reads the three picture tables whole into one DataSet; the extra braces only add
                // a scope.
                var ds = new DataSet();
                var talbeinfo = new Dictionary<string, string>()
{
   { "MMBOMDoorWPPicture", "MMBOMDoorWPPicture" },//由型材自动生成出样图
   { "MMBOMDoorWPPictureParm", "MMBOMDoorWPPictureParm" },//由型材自动生成出样图参数
   { "MMBOMDoorWPPictureDetail", "MMBOMDoorWPPictureDetail" },//由型材自动生成出样图部件
};

                foreach (var item in talbeinfo)
                {
                    string SqlTableName = item.Key;
                    string TableName = item.Value;
                    string sSql = string.Format(@"select * from {0}", SqlTableName);
                    DataTable dt = SQLite_DirectQuery(sSql, TableName).Copy();
                    ds.Tables.Add(dt);
                }
                return ds;
            }
        }


        /// <summary>
        /// 按表名获取整表数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetTableByName(string strTableName)
        {
            // The name is used both in FROM and as the result table's name, so it must be a bare
            // table name.
            return SQLite_DirectQuery(string.Format(@"select * from {0}", strTableName), strTableName).Copy();
        }
        #endregion


    }
}
