/*
 * Loads the parameter-relation lines that limit one request line and files them into lookup caches
 * that the rest of ParmLimitBillHelper reads. czn builds a filter from the row id, class code and
 * group header id, and pulls relation lines through WSSynCaller.GetOnePage. It records each line's
 * parameter and relation ids in cyc and cyd, and groups the rows by BOMDoorParmID under item,
 * group and class keys. It then queries the criteria rows for those same relation lines and groups
 * them by CriteriaBOMDoorParmID into the matching _Criteria caches. A cache entry is written only
 * when its key is absent, so the first load for a key stays for later calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;

namespace ZalveZa.PageCommon
{
    #region 参数限制单辅助类

    /// <summary>
    /// 参数限制单辅助类
    /// </summary>
    public partial class ParmLimitBillHelper
    {
        /// <summary>
        /// 获取限制单
        /// </summary>
        /// <param name="e">行id</param>
        /// <param name="o">分类编码</param>
        /// <param name="s">参数组头id</param>
        /// <param name="x">查询类型</param>
        private void czn(long e, string o, string s, int x)
        {
            // x picks the query shape: 0 combines item, ancestor-class and group matches; 1 is
            // item only; 2 is group header only; 3 is ancestor class only. Any other x, or 2 with
            // an empty s, gets the always-false 1=0, so no rows come back but the cache steps
            // still store empty entries.
            int ycount = 0;
            enDataProxyError retenum = enDataProxyError.None;
            string errMsg2 = "";
            string filter2 = "";

            #region 1 组织参数关联行的查询条件
            if (x == 0)
            {
                // For e=5, o="A.B", s="12" the finished text is "... and (ItemNCodeID = 5 or 'A.B'
                // like rtrim(ItemClassNCode) + '.%' or DoorParmGroupHeaderID = 12)"; the
                // parenthesis opened here is closed after the optional clauses.
                filter2 = string.Format(@" isnull(LimitForWeb,0)=0 and isnull(RelateLimitForWeb,0)=0 and (ItemNCodeID = {0} ", e);
                if (o != "")
                {
                    // Single quotes in o are doubled so it stays one SQL literal. The class code
                    // is the tested value and the column builds the pattern: a row with
                    // ItemClassNCode "A" gives 'A.%' and matches "A.B", while "A.B" gives 'A.B.%'
                    // and does not, so only ancestor classes match.
                    filter2 = filter2 + " or  '" + (o ?? "").Replace("'", "''") + "' like rtrim(ItemClassNCode) + '.%'";
                }
                if (s != "")
                {
                    // Convert.ToInt64 throws FormatException when s is not a number, before any
                    // query is sent.
                    filter2 = filter2 + " or DoorParmGroupHeaderID =  " + Convert.ToInt64(s);
                }
                filter2 += ")";
            }
            else if (x == 1)
            {
                filter2 = string.Format(@"isnull(LimitForWeb,0)=0 and isnull(RelateLimitForWeb,0)=0 and ItemNCodeID = {0}", e);
            }
            else if (x == 2 && s != "")
            {
                // Unlike the other shapes, this one carries no LimitForWeb or RelateLimitForWeb
                // condition.
                filter2 = " DoorParmGroupHeaderID =  " + Convert.ToInt64(s);
            }
            else if (x == 3)
            {
                filter2 = string.Format("isnull(LimitForWeb,0)=0 and isnull(RelateLimitForWeb,0)=0 and '{0}' like rtrim(ItemClassNCode) + '.%'\r\n", (o ?? "").Replace("'", "''"));
            }
            else
            {
                filter2 = " 1=0 ";
            }
            // The czb(true, "l") suffix is appended to every shape, including the 1=0 one.
            filter2 += czb(true, "l");
            #endregion

            #region 2 获取参数关联行 记录行id对应的参数和参数关联
            // Query 258303 returns the relation lines; CheckProxyError gets the count, error code
            // and message before any row is read.
            DataView dv = WSSynCaller.GetOnePage(false, 258303, filter2, ref ycount, ref retenum, ref errMsg2);
            CheckProxyError(ycount, retenum, errMsg2);

            foreach (DataRowView dataRowView in dv)
            {
                // When a DoorParmRelateDataLineID repeats, within this result or across calls, the
                // first BOMDoorParmID and DoorParmRelateID seen are kept.
                if (!cyc.ContainsKey(Convert.ToInt64(dataRowView["DoorParmRelateDataLineID"])))
                {
                    cyc.Add(Convert.ToInt64(dataRowView["DoorParmRelateDataLineID"]), Convert.ToInt32(dataRowView["BOMDoorParmID"]));
                }
                if (!cyd.ContainsKey(Convert.ToInt64(dataRowView["DoorParmRelateDataLineID"])))
                {
                    cyd.Add(Convert.ToInt64(dataRowView["DoorParmRelateDataLineID"]), Convert.ToInt32(dataRowView["DoorParmRelateID"]));
                }
            }
            #endregion

            #region 3 按行id、参数组、分类编码整理限制数据
            // The item cache is keyed by e but takes every row with a non-null ItemNCodeID from
            // this result. An empty dictionary is still stored when nothing matches, marking e as
            // already loaded.
            if (!mdicParmRelateLimit_Item.ContainsKey(e))
            {
                dv.RowFilter = "ItemNCodeID is not null";
                Dictionary<int, DataRow[]> list = new Dictionary<int, DataRow[]>();
                // ToTable copies only the rows the current RowFilter lets through. The distinct
                // BOMDoorParmID values come from that copy and Select returns rows of the copy, so
                // the cached arrays do not follow later changes to dv's filter.
                using (DataView dataViews = new DataView(dv.ToTable()))
                {
                    if (dataViews.Count > 0)
                    {
                        foreach (DataRow item in dataViews.ToTable(true, "BOMDoorParmID").Rows)
                        {
                            int j = Convert.ToInt32(item["BOMDoorParmID"]);
                            if (!list.ContainsKey(j))
                            {
                                DataRow[] dataRowView = dataViews.Table.Select("BOMDoorParmID=" + j);
                                list.Add(j, dataRowView);
                            }
                        }
                    }
                }
                mdicParmRelateLimit_Item.Add(e, list);
            }

            // Skipped when s is empty; otherwise keyed by the parsed group header id and holding
            // every row with a non-null DoorParmGroupHeaderID.
            if (s != "" && !mdicParmRelateLimit_Group.ContainsKey(Convert.ToInt64(s)))
            {
                dv.RowFilter = "DoorParmGroupHeaderID is not null";
                Dictionary<int, DataRow[]> list = new Dictionary<int, DataRow[]>();
                using (DataView dataViews = new DataView(dv.ToTable()))
                {
                    if (dataViews.Count > 0)
                    {
                        foreach (DataRow item in dataViews.ToTable(true, "BOMDoorParmID").Rows)
                        {
                            int j = Convert.ToInt32(item["BOMDoorParmID"]);
                            if (!list.ContainsKey(j))
                            {
                                DataRow[] dataRowView = dataViews.Table.Select("BOMDoorParmID=" + j);
                                list.Add(j, dataRowView);
                            }
                        }
                    }
                }
                mdicParmRelateLimit_Group.Add(Convert.ToInt64(s), list);
            }

            List<string> strings = czp(o);   // 从申请单行参数HDR中提取子节点的分类编码
            // Class entries are keyed by the ItemClassNCode text, not its id, and are shared
            // across request lines, so a class already cached is not rebuilt.
            dv.RowFilter = "ItemClassNCodeID is not null";
            using (DataView dataView = new DataView(dv.ToTable()))
            {
                if (dataView.Count > 0)
                {
                    // The distinct id/code table is built before the loop, so narrowing
                    // dataView.RowFilter inside the loop does not change which classes are
                    // visited. If two ids carry the same code, only the first id's rows are
                    // stored.
                    foreach (DataRow item in dataView.ToTable(true, "ItemClassNCodeID", "ItemClassNCode").Rows)
                    {
                        long j1 = Convert.ToInt64(item["ItemClassNCodeID"]);
                        string s1 = Convert.ToString(item["ItemClassNCode"].ToString());
                        if (!mdicParmRelateLimit_Class.ContainsKey(s1))
                        {
                            dataView.RowFilter = "ItemClassNCodeID=" + j1;
                            Dictionary<int, DataRow[]> list = new Dictionary<int, DataRow[]>();
                            using (DataView dataViews = new DataView(dataView.ToTable()))
                            {
                                if (dataViews.Count > 0)
                                {
                                    foreach (DataRow item2 in dataViews.ToTable(true, "BOMDoorParmID").Rows)
                                    {
                                        int j2 = Convert.ToInt32(item2["BOMDoorParmID"]);
                                        if (!list.ContainsKey(j2))
                                        {
                                            DataRow[] dataRowView = dataViews.Table.Select("BOMDoorParmID=" + j2);
                                            list.Add(j2, dataRowView);
                                        }
                                    }
                                }
                            }
                            mdicParmRelateLimit_Class.Add(s1, list);
                        }
                    }
                }
            }
            // Codes from czp that had no rows still get an empty dictionary, so lookups find the
            // key present with no limits.
            foreach (string item in strings)
            {
                if (!mdicParmRelateLimit_Class.ContainsKey(item))
                {
                    mdicParmRelateLimit_Class.Add(item, new Dictionary<int, DataRow[]>());
                }
            }
            // Clearing the filter is required because step 4 enumerates dv, and the leftover
            // ItemClassNCodeID filter would drop relation lines that have no class.
            dv.RowFilter = "";
            #endregion

            #region 4 根据参数关联行获取限制条件数据
            // The ref arguments are reset so the second GetOnePage call starts from the same state
            // as the first.
            string ss = "";
            ycount = 0;
            retenum = enDataProxyError.None;
            errMsg2 = "";
            foreach (DataRowView dataRowView in dv)
            {
                // ss becomes a comma list of every relation line id, for example "101,102,102". A
                // repeated id is kept, which the IN list accepts.
                ss = ss + (ss == "" ? "" : ",") + dataRowView["DoorParmRelateDataLineID"].ToString();
            }

            // With no relation lines the criteria query is skipped entirely, and none of the
            // _Criteria caches, including the empty class entries, get keys for this call.
            if (ss != "")
            {
                // This filter checks LimitForWeb only, not RelateLimitForWeb.
                filter2 = "isnull(LimitForWeb,0)=0 and  DoorParmRelateDataLineID in ( " + ss + " )" + czb(true, "l");
                DataView dv22 = WSSynCaller.GetOnePage(false, 258302, filter2, ref ycount, ref retenum, ref errMsg2);
                CheckProxyError(ycount, retenum, errMsg2);

                // The criteria caches mirror step 3 but group rows by CriteriaBOMDoorParmID; the
                // same first-write-wins and empty-entry rules apply.
                if (!mdicParmRelateLimit_Item_Criteria.ContainsKey(e))
                {
                    dv22.RowFilter = "ItemNCodeID is not null";
                    Dictionary<int, DataRow[]> list = new Dictionary<int, DataRow[]>();
                    using (DataView dataViews = new DataView(dv22.ToTable()))
                    {
                        if (dataViews.Count > 0)
                        {
                            foreach (DataRow item in dataViews.ToTable(true, "CriteriaBOMDoorParmID").Rows)
                            {
                                int j = Convert.ToInt32(item["CriteriaBOMDoorParmID"]);
                                if (!list.ContainsKey(j))
                                {
                                    DataRow[] dataRowView = dataViews.Table.Select("CriteriaBOMDoorParmID=" + j);
                                    list.Add(j, dataRowView);
                                }
                            }
                        }
                    }
                    mdicParmRelateLimit_Item_Criteria.Add(e, list);
                }

                if (s != "" && !mdicParmRelateLimit_Group_Criteria.ContainsKey(Convert.ToInt64(s)))
                {
                    dv22.RowFilter = "DoorParmGroupHeaderID is not null";
                    Dictionary<int, DataRow[]> list = new Dictionary<int, DataRow[]>();
                    using (DataView dataViews = new DataView(dv22.ToTable()))
                    {
                        if (dataViews.Count > 0)
                        {
                            foreach (DataRow item in dataViews.ToTable(true, "CriteriaBOMDoorParmID").Rows)
                            {
                                int j = Convert.ToInt32(item["CriteriaBOMDoorParmID"]);
                                if (!list.ContainsKey(j))
                                {
                                    DataRow[] dataRowView = dataViews.Table.Select("CriteriaBOMDoorParmID=" + j);
                                    list.Add(j, dataRowView);
                                }
                            }
                        }
                    }
                    mdicParmRelateLimit_Group_Criteria.Add(Convert.ToInt64(s), list);
                }

                dv22.RowFilter = "ItemClassNCodeID is not null";
                using (DataView dataView = new DataView(dv22.ToTable()))
                {
                    if (dataView.Count > 0)
                    {
                        foreach (DataRow item in dataView.ToTable(true, "ItemClassNCodeID", "ItemClassNCode").Rows)
                        {
                            long j1 = Convert.ToInt64(item["ItemClassNCodeID"]);
                            string s1 = Convert.ToString(item["ItemClassNCode"].ToString());
                            if (!mdicParmRelateLimit_Class_Criteria.ContainsKey(s1))
                            {
                                dataView.RowFilter = "ItemClassNCodeID=" + j1;
                                Dictionary<int, DataRow[]> list2 = new Dictionary<int, DataRow[]>();
                                using (DataView dataViews = new DataView(dataView.ToTable()))
                                {
                                    if (dataViews.Count > 0)
                                    {
                                        foreach (DataRow item2 in dataViews.ToTable(true, "CriteriaBOMDoorParmID").Rows)
                                        {
                                            int j2 = Convert.ToInt32(item2["CriteriaBOMDoorParmID"]);
                                            if (!list2.ContainsKey(j2))
                                            {
                                                DataRow[] dataRowView2 = dataViews.Table.Select("CriteriaBOMDoorParmID=" + j2);
                                                list2.Add(j2, dataRowView2);
                                            }
                                        }
                                    }
                                }
                                mdicParmRelateLimit_Class_Criteria.Add(s1, list2);
                            }
                        }
                    }
                }
                // Same empty placeholders as in step 3, here for the criteria side.
                foreach (string item in strings)
                {
                    if (!mdicParmRelateLimit_Class_Criteria.ContainsKey(item))
                    {
                        mdicParmRelateLimit_Class_Criteria.Add(item, new Dictionary<int, DataRow[]>());
                    }
                }
            }
            #endregion
        }
    }
    #endregion
}
