/*
 * Builds per-category summaries of sales invoices that still await action. Fetched rows are cached
 * per database name and refreshed either fully or only for changed IDs. Each public Return method
 * loads or merges its cache and walks the rows once, placing each bill in zero or more categories.
 * It then adds one result row per category, holding IDs, counts, per-customer tallies and a
 * RowFilter-selected copy of the rows. Other code flags changes through the static ID strings and
 * lists, and these methods clear them once consumed, so their call order decides which method sees
 * a change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;//读取文件
using System.Reflection;
using System.Text;  //字符串相关的类库
using CYSAREX.Data.Contants;
using CYSAREX.Data.Proxy;
using ZENROVIO.BLLCommon;
using ZENROVIO.Setting;

namespace ZENROVIO.BLLSBBase
{
    /// <summary>
    /// Every member is static, so the three caches and the change flags are shared by all callers
    /// in the process, and a clear made by one Return method is seen by the others.
    /// </summary>
    internal class Alert
    {
        /// <summary>
        /// Each call that fetches stores its reloaded or merged table back here, so the next
        /// incremental call merges changed invoices against the latest copy rather than against the
        /// original full load.
        /// </summary>
        private static Dictionary<string, DataTable> m_HeaderBillTable = new Dictionary<string, DataTable>();           //头表通知表，按数据库名缓存
        /// <summary>
        /// All three Return methods read this, always through ToSafeIdList, before it reaches SQL.
        /// It is cleared under BLLAutoFlesh.s_HeaderBillLock by the header and material reload
        /// branches and by the material incremental branch, but not by the detail method.
        /// </summary>
        public static string InvoiceNoString = "";                                                                      //需要刷新的单据编号，逗号分割
        /// <summary>
        /// Any entry forces a full reload in both the header and material methods. Those branches
        /// then clear the list before their counting loops test it with Contains.
        /// </summary>
        public static List<long> ListInvoiceNo = new List<long>();                                                      //不参与统计的单据编号，有值时重新载入
        /// <summary>
        /// Detail lines of InvoiceHeaderType 0 invoices; the counting loop in ReturnDetailBillTable
        /// always walks this whole table, so category counts are totals and not just changes.
        /// </summary>
        private static Dictionary<string, DataTable> m_DetailBillTable = new Dictionary<string, DataTable>();           //详细表通知表，按数据库名缓存
        /// <summary>
        /// Consumed only by ReturnDetailBillTable. It is emptied under
        /// BLLAutoFlesh.s_DetailBillLock when a reload makes it redundant, and again after an
        /// incremental merge has used it.
        /// </summary>
        public static string DetailBillInvoiceDetailIDString = "";                                                      //详细表通知字符串
        /// <summary>
        /// Unlike ListInvoiceNo this never triggers a reload and is cleared only by one. Between
        /// reloads its IDs stay cached, but they are skipped in the detail counting loop.
        /// </summary>
        public static List<long> ListInvoiceDetailID = new List<long>();                                                //不参与统计的明细ID，有值时重新载入
        /// <summary>
        /// Holds InvoiceHeaderType 1 header rows, kept apart from m_HeaderBillTable. Both are
        /// refreshed from the same InvoiceNoString and ListInvoiceNo, so whichever method runs
        /// first can consume the trigger.
        /// </summary>
        private static Dictionary<string, DataTable> m_MaterialSellBillTable = new Dictionary<string, DataTable>();     //材料销售单通知表，按数据库名缓存

        /// <summary>
        /// 取详细表通知表，按单据类型统计
        /// </summary>
        /// <param name="dbInfo"></param>
        /// <param name="isReload">true为全部重新载入，false为只载入有变更的明细</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable ReturnDetailBillTable(Alarm.DBInfo dbInfo, bool isReload)
        {
            DataTable tmpResultTable;
            DataTable tmpDetailBillTable = null;
            DataTable tmpBillTable;
            Dictionary<long, DataRow> tmpNewRows;
            string tmpCalculateFilter;
            string sql;
            string SqlWhere;
            DateTime TimePoint1;
            DateTime TimePoint2;
            TimeSpan ps;
            int UsedTotalTime;

            // Rows are added in the fixed order PMCBill, CalculateBill, InStockBill,
            // ProductProcessBill, OutStockBill. The column order here differs from the header and
            // material result tables, where BillCount precedes CustomerNCodeIDStr, so readers
            // should index columns by name.
            tmpResultTable = new DataTable("DetailBill");
            tmpResultTable.Columns.Add("BillTypeName", typeof(string));
            tmpResultTable.Columns.Add("BillIDString", typeof(string));
            tmpResultTable.Columns.Add("CustomerNCodeIDStr", typeof(string));
            tmpResultTable.Columns.Add("BillCount", typeof(int));
            tmpResultTable.Columns.Add("CustomerBillCount", typeof(string));
            // Each row's BillTable cell holds a separate DataTable built by AddBillRow from the
            // cached lines through that category's RowFilter.
            tmpResultTable.Columns.Add("BillTable", typeof(DataTable));

            // The permission check narrows the Calculate filter by rewriting one exact substring;
            // if BillCache.FilterAwaitingPlanning is worded differently, the Replace leaves it
            // unchanged.
            tmpCalculateFilter = (string)BillCache.FilterAwaitingPlanning;
            // The same permission flag is tested again in the Calculate condition of the counting
            // loop. For PMC managers both the SQL/RowFilter text and the in-memory count therefore
            // demand IsAllowProduce2 = 1.
            if (PermissionControl.App_PMCManager)
            {
                tmpCalculateFilter = tmpCalculateFilter.Replace("IsAllowProduce = 1", "IsAllowProduce = 1  and IsAllowProduce2=1 ");
            }

            // The load phase is timed from here until the cache is stored. The step code passed to
            // DWLog.LogAutoProcessStart marks the phase, and the current InvokeID pairs this start
            // with its end entry.
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 12, TimePoint1);
            // A missing key means this database has not been loaded yet, so tmpDetailBillTable
            // stays null and the reload branch below is taken.
            if (m_DetailBillTable.ContainsKey(dbInfo.DBName))
            {
                tmpDetailBillTable = m_DetailBillTable[dbInfo.DBName];
            }
            // Maps InvoiceDetailID to each refetched row. It stays empty on a full reload or when
            // nothing is flagged, so the per-row override in the counting loop only runs after an
            // incremental merge.
            tmpNewRows = new Dictionary<long, DataRow>();
            // A reload request or an empty cache fetches every open detail line. Otherwise only
            // flagged lines are refetched, and with no flags at all the cached table is reused as
            // it is.
            if (isReload || tmpDetailBillTable == null)
            {
                // The five OR'd BillCache filters fill the {0} placeholder below. AddBillRow later
                // reuses these same strings as DataView RowFilter expressions, so each must parse
                // both as T-SQL and as a DataColumn expression over the selected column names.
                SqlWhere = "(" + tmpCalculateFilter + ") or (" + (string)BillCache.FilterAwaitingInStockInvoiced + ") or (" + (string)BillCache.FilterAwaitingProductionRelease + ") or (" + (string)BillCache.FilterAwaitingOutStock + ") or (" + (string)BillCache.FilterAwaitingInStock + ")";
                // Besides the OR'd filters, the query drops closed, completed and canceled lines
                // and keeps only InvoiceHeaderType 0 invoices. It is ordered by invoice number,
                // which becomes the order of the ID strings built later.
                sql = @"select InvoiceDetailID,IsAllowProduce,h.CustomerNCodeID,n.NCode as CustomerNCode, n.NCodeName as CustomerNCodeName,
                                    IsPlanned ,InStockStatus, IsClosed,IsAllowOutStock,OutStockStatus, h.DepartmentNCodeID,h.BillVersionDone,h.ApproveStatus,
                                    d.IsAllowProduce2,IsCompleted,ProduceMode,InvoiceQty,
                                h.MarkUserNCodeID,n.RegionNCodeID,e.DepartmentNCodeID
                from dbo.SMInvoiceHeader h
                    inner join dbo.SMInvoiceDetail d on
                        h.InvoiceNo = d.InvoiceNo
                     left outer join dbo.BDCustomer n on
                        n.NCodeItemID = h.CustomerNCodeID
                    left outer join dbo.BDEmployee e on
                        e.NCodeItemID = h.MarkUserNCodeID
                where ({0}) and isnull(IsClosed,0)=0 and isnull(IsCompleted,0)=0 and  isnull(IsCanceled,0) = 0 and h.InvoiceHeaderType = 0 
                order by h.InvoiceNo asc";
                // The full reload already covers every flagged line. Pending detail IDs are
                // therefore discarded before the query rather than refetched on the next call.
                if (DetailBillInvoiceDetailIDString != "")
                {
                    // The lock is the one BLLAutoFlesh appends under, so a clear and an append
                    // never run at once.
                    lock (BLLAutoFlesh.s_DetailBillLock)
                    {
                        DetailBillInvoiceDetailIDString = "";
                    }
                }
                // The exclusion list is dropped on reload, so previously excluded detail IDs are
                // counted again from this call onward.
                if (ListInvoiceDetailID.Count > 0)
                {
                    lock (ListInvoiceDetailID)
                    {
                        ListInvoiceDetailID.Clear();
                    }
                }
                // GetTable returns a detached copy of the first result table, or null when the
                // query produced no table; whichever comes back is what gets cached for this
                // database.
                tmpDetailBillTable = GetTable(dbInfo, string.Format(sql, SqlWhere));
            }
            else if (DetailBillInvoiceDetailIDString != "" || InvoiceNoString != "")
            {
                //只取有变更的明细，与缓存合并
                string tmpDetailIDs = ToSafeIdList(DetailBillInvoiceDetailIDString);
                // Both flag strings are reduced to numeric IDs before being spliced into SQL. For
                // example, "12, x,34" becomes "12,34".
                string tmpInvoiceNos = ToSafeIdList(InvoiceNoString);
                // The WHERE clause uses whichever strings are non-empty: detail IDs alone, invoice
                // numbers alone, or both joined by OR. For example, flags "12,34" and "7" give
                // d.InvoiceDetailID in (12,34) or d.InvoiceNo in (7), which refetches every line
                // of invoice 7.
                SqlWhere = DetailBillInvoiceDetailIDString != "" ? "d.InvoiceDetailID in (" + tmpDetailIDs + ")" : "";
                if (InvoiceNoString != "")
                {
                    if (SqlWhere != "")
                    {
                        SqlWhere = SqlWhere + " or ";
                    }
                    SqlWhere = SqlWhere + " d.InvoiceNo in (" + tmpInvoiceNos + ")";
                }
                // Unlike the reload query, this one does not exclude closed, completed or canceled
                // lines. A flagged line that has left an open state still replaces its cached
                // copy, and the in-memory tests then decide from its new values.
                sql = @"select InvoiceDetailID,IsAllowProduce,h.CustomerNCodeID,n.NCode as CustomerNCode, n.NCodeName as CustomerNCodeName,
                                    IsPlanned ,InStockStatus, IsClosed,IsAllowOutStock,OutStockStatus, h.DepartmentNCodeID,h.BillVersionDone,h.ApproveStatus,
                                    d.IsAllowProduce2,IsCompleted,ProduceMode,InvoiceQty,
                                    h.MarkUserNCodeID,n.RegionNCodeID,e.DepartmentNCodeID
                from dbo.SMInvoiceHeader h
                    inner join dbo.SMInvoiceDetail d on
                        h.InvoiceNo = d.InvoiceNo
                     left outer join dbo.BDCustomer n on
                        n.NCodeItemID = h.CustomerNCodeID
                    left outer join dbo.BDEmployee e on
                        e.NCodeItemID = h.MarkUserNCodeID
                where " + SqlWhere + " and h.InvoiceHeaderType = 0 order by d.InvoiceDetailID asc";
                // Clone copies only the schema, so the merged table starts empty. Refetched rows
                // are imported first, then every cached row whose ID was not refetched.
                tmpBillTable = tmpDetailBillTable.Clone();
                using (DataTable tmpNewTable = GetTable(dbInfo, sql))
                {
                    foreach (DataRow dr in tmpNewTable.Rows)
                    {
                        // Dictionary.Add throws ArgumentException if the query returns the same
                        // InvoiceDetailID twice.
                        tmpNewRows.Add(Convert.ToInt64(dr["InvoiceDetailID"]), dr);
                        tmpBillTable.ImportRow(dr);
                    }
                    // Cached lines that were not refetched keep their old values. A flagged ID the
                    // query no longer returns also keeps its cached row unchanged.
                    foreach (DataRow dr in tmpDetailBillTable.Rows)
                    {
                        if (tmpNewRows.ContainsKey(Convert.ToInt64(dr["InvoiceDetailID"])))
                        {
                            continue;
                        }
                        tmpBillTable.ImportRow(dr);
                    }
                }
                // The merged table lists refetched lines by InvoiceDetailID first, then the
                // remaining cached lines in their previous order. That changed order carries into
                // the ID strings below.
                tmpDetailBillTable = tmpBillTable;
                // InvoiceNoString is not cleared here; it stays set for ReturnHeaderBillTable and
                // ReturnMaterialSellBillTable to consume.
                lock (BLLAutoFlesh.s_DetailBillLock)
                {
                    DetailBillInvoiceDetailIDString = "";
                }
            }
            // The merged table is stored even on the incremental path, so the next call merges
            // against this copy and not the original load.
            if (m_DetailBillTable.ContainsKey(dbInfo.DBName))
            {
                m_DetailBillTable[dbInfo.DBName] = tmpDetailBillTable;
            }
            else
            {
                m_DetailBillTable.Add(dbInfo.DBName, tmpDetailBillTable);
            }
            // Elapsed time is truncated to whole milliseconds. InvokeID is advanced after each end
            // entry so the next phase logs under a fresh ID.
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========按单据类型统计==========
            StringBuilder tmpCalculateBillIDs = new StringBuilder();
            StringBuilder tmpInStockBillIDs = new StringBuilder();
            StringBuilder tmpOutStockBillIDs = new StringBuilder();
            StringBuilder tmpProductProcessBillIDs = new StringBuilder();
            StringBuilder tmpPMCBillIDs = new StringBuilder();
            StringBuilder tmpCalculateCustomerIDs = new StringBuilder();
            StringBuilder tmpInStockCustomerIDs = new StringBuilder();
            StringBuilder tmpOutStockCustomerIDs = new StringBuilder();
            StringBuilder tmpProductProcessCustomerIDs = new StringBuilder();
            StringBuilder tmpPMCCustomerIDs = new StringBuilder();
            int tmpCalculateCount = 0;
            int tmpInStockCount = 0;
            int tmpOutStockCount = 0;
            int tmpProductProcessCount = 0;
            int tmpPMCCount = 0;
            Dictionary<long, int> tmpCalculateCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpInStockCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpOutStockCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpProductProcessCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpPMCCustomers = new Dictionary<long, int>();

            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 13, TimePoint1);
            // The whole cached table is walked, not just refetched lines. Counts and ID strings
            // are therefore full totals for this database on every call.
            foreach (DataRow dr in tmpDetailBillTable.Rows)
            {
                long tmpDetailID = Convert.ToInt64(dr["InvoiceDetailID"]);
                // Excluded IDs are left out of counts, ID strings and customer tallies only.
                // AddBillRow filters the table directly, so their rows still appear in each
                // category's BillTable.
                if (ListInvoiceDetailID.Contains(tmpDetailID))
                {
                    continue;
                }
                // GetIntValue reads DBNull as 0, so a missing flag counts as unset; for example, a
                // null IsPlanned is treated as unplanned.
                int tmpBillVersionDone = GetIntValue(dr, "BillVersionDone");
                int tmpApproveStatus = GetIntValue(dr, "ApproveStatus");
                int tmpIsAllowProduce = GetIntValue(dr, "IsAllowProduce");
                int tmpIsPlanned = GetIntValue(dr, "IsPlanned");
                int tmpIsAllowProduce2 = GetIntValue(dr, "IsAllowProduce2");
                int tmpIsCompleted = GetIntValue(dr, "IsCompleted");
                int tmpIsClosed = GetIntValue(dr, "IsClosed");
                int tmpInStockStatus = GetIntValue(dr, "InStockStatus");
                int tmpIsAllowOutStock = GetIntValue(dr, "IsAllowOutStock");
                int tmpOutStockStatus = GetIntValue(dr, "OutStockStatus");
                int tmpProduceMode = GetIntValue(dr, "ProduceMode");
                int tmpInvoiceQty = GetIntValue(dr, "InvoiceQty");
                // The merged table already holds imported copies of the refetched rows, so reading
                // from tmpNewRow yields the same values as dr. The DBNull test is made against dr
                // and the value taken from the refetched row.
                if (tmpNewRows.ContainsKey(tmpDetailID))
                {
                    DataRow tmpNewRow = tmpNewRows[tmpDetailID];
                    tmpBillVersionDone = GetIntValue(dr, tmpNewRow, "BillVersionDone");
                    tmpApproveStatus = GetIntValue(dr, tmpNewRow, "ApproveStatus");
                    tmpIsAllowProduce = GetIntValue(dr, tmpNewRow, "IsAllowProduce");
                    tmpIsPlanned = GetIntValue(dr, tmpNewRow, "IsPlanned");
                    tmpIsAllowProduce2 = GetIntValue(dr, tmpNewRow, "IsAllowProduce2");
                    tmpIsCompleted = GetIntValue(dr, tmpNewRow, "IsCompleted");
                    tmpIsClosed = GetIntValue(dr, tmpNewRow, "IsClosed");
                    tmpInStockStatus = GetIntValue(dr, tmpNewRow, "InStockStatus");
                    tmpIsAllowOutStock = GetIntValue(dr, tmpNewRow, "IsAllowOutStock");
                    tmpOutStockStatus = GetIntValue(dr, tmpNewRow, "OutStockStatus");
                    tmpProduceMode = GetIntValue(dr, tmpNewRow, "ProduceMode");
                    tmpInvoiceQty = GetIntValue(dr, tmpNewRow, "InvoiceQty");
                }
                //PMC审批
                if (tmpIsPlanned == 0 && tmpBillVersionDone == 1 && tmpApproveStatus == 2 && (tmpIsAllowProduce == 0 || tmpIsAllowProduce2 == 0) && tmpIsCompleted == 0 && tmpProduceMode != 1)
                {
                    // Counts unplanned lines whose header has BillVersionDone 1 and ApproveStatus
                    // 2, that lack at least one of the two production allowances, are not
                    // completed, and are not in ProduceMode 1.
                    tmpPMCCount++;
                    // Convert.ToInt64 throws InvalidCastException on a DBNull CustomerNCodeID, so
                    // every counted line must carry a customer ID.
                    AddBillInfo(tmpPMCBillIDs, dr["InvoiceDetailID"].ToString(), tmpPMCCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpPMCCustomers);
                }
                //计算
                if (tmpIsAllowProduce == 1 && (!PermissionControl.App_PMCManager || tmpIsAllowProduce2 == 1) && tmpIsPlanned == 0 && tmpIsClosed == 0 && tmpIsCompleted == 0 && tmpProduceMode != 1)
                {
                    // For users without PMC manager permission the IsAllowProduce2 test is
                    // skipped. For managers both allowances must be 1, matching the filter
                    // rewritten at the top of the method.
                    tmpCalculateCount++;
                    AddBillInfo(tmpCalculateBillIDs, dr["InvoiceDetailID"].ToString(), tmpCalculateCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpCalculateCustomers);
                }
                //入库
                if (tmpIsPlanned == 1 && tmpInStockStatus != 2 && tmpIsClosed == 0 && tmpInvoiceQty > 0)
                {
                    // This is the ProductProcess test plus InvoiceQty > 0. If InvoiceQty holds a
                    // fractional number, Convert.ToInt32 rounds it first, so 0.4 reads as 0 and is
                    // left out while 0.6 reads as 1.
                    tmpInStockCount++;
                    AddBillInfo(tmpInStockBillIDs, dr["InvoiceDetailID"].ToString(), tmpInStockCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpInStockCustomers);
                }
                //加工
                if (tmpIsPlanned == 1 && tmpInStockStatus != 2 && tmpIsClosed == 0)
                {
                    // This test lacks only the quantity check, so every InStock line is also a
                    // ProductProcess line and this count is never smaller than the InStock count.
                    tmpProductProcessCount++;
                    AddBillInfo(tmpProductProcessBillIDs, dr["InvoiceDetailID"].ToString(), tmpProductProcessCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpProductProcessCustomers);
                }
                //出库
                if (tmpIsPlanned == 1 && tmpIsAllowOutStock != 0 && tmpIsClosed == 0 && tmpOutStockStatus != 2)
                {
                    // IsAllowOutStock only needs to be non-zero and OutStockStatus must differ
                    // from 2. The InStockStatus is not tested, so a line can be counted here while
                    // also awaiting stock-in.
                    tmpOutStockCount++;
                    AddBillInfo(tmpOutStockBillIDs, dr["InvoiceDetailID"].ToString(), tmpOutStockCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpOutStockCustomers);
                }
            }
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            // The logged row count is the whole cached table, including lines skipped through
            // ListInvoiceDetailID.
            WriteLog("[13]行数：" + tmpDetailBillTable.Rows.Count.ToString() + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========PMC审批==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 30, TimePoint1);
            // BillTable comes from the FilterAwaitingProductionRelease RowFilter, while BillCount
            // and the ID string come from the loop above. The two are computed independently and
            // can disagree.
            AddBillRow(tmpResultTable, tmpDetailBillTable, (string)BillCache.FilterAwaitingProductionRelease, "PMCBill", tmpPMCBillIDs.ToString(), tmpPMCCount, tmpPMCCustomerIDs.ToString(), ReturnCustomerBillCount(tmpPMCCustomers, 1).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            // The number logged for each category is the count of distinct customers in its tally,
            // not the number of bills.
            WriteLog("[30]行数：" + tmpPMCCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========计算==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 31, TimePoint1);
            // Calculate passes tmpCalculateFilter, which carries the PMC manager narrowing, rather
            // than the raw BillCache filter used in the reload query.
            AddBillRow(tmpResultTable, tmpDetailBillTable, tmpCalculateFilter, "CalculateBill", tmpCalculateBillIDs.ToString(), tmpCalculateCount, tmpCalculateCustomerIDs.ToString(), ReturnCustomerBillCount(tmpCalculateCustomers, 2).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[31]行数：" + tmpCalculateCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========入库==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 32, TimePoint1);
            // InStock selects its BillTable rows with FilterAwaitingInStockInvoiced, while its
            // count comes from the quantity-aware test in the loop.
            AddBillRow(tmpResultTable, tmpDetailBillTable, (string)BillCache.FilterAwaitingInStockInvoiced, "InStockBill", tmpInStockBillIDs.ToString(), tmpInStockCount, tmpInStockCustomerIDs.ToString(), ReturnCustomerBillCount(tmpInStockCustomers, 3).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[32]行数：" + tmpInStockCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========加工==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 33, TimePoint1);
            // ProductProcess selects rows with FilterAwaitingInStock, a different filter from
            // InStock even though its loop test differs only by the quantity check.
            AddBillRow(tmpResultTable, tmpDetailBillTable, (string)BillCache.FilterAwaitingInStock, "ProductProcessBill", tmpProductProcessBillIDs.ToString(), tmpProductProcessCount, tmpProductProcessCustomerIDs.ToString(), ReturnCustomerBillCount(tmpProductProcessCustomers, 4).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[33]行数：" + tmpProductProcessCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========出库==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 34, TimePoint1);
            // OutStock is the last row, and its BillTable uses FilterAwaitingOutStock.
            AddBillRow(tmpResultTable, tmpDetailBillTable, (string)BillCache.FilterAwaitingOutStock, "OutStockBill", tmpOutStockBillIDs.ToString(), tmpOutStockCount, tmpOutStockCustomerIDs.ToString(), ReturnCustomerBillCount(tmpOutStockCustomers, 5).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[34]行数：" + tmpOutStockCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            // The caller receives five rows in the order added, each with its own filtered copy of
            // the cached lines.
            return tmpResultTable;
        }

        /// <summary>
        /// 取头表通知表，按单据类型统计
        /// </summary>
        /// <param name="dbInfo"></param>
        /// <param name="isReload">true为全部重新载入，false为只载入有变更的单据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable ReturnHeaderBillTable(Alarm.DBInfo dbInfo, bool isReload)
        {
            DataTable tmpResultTable;
            DataTable tmpHeaderBillTable = null;
            DataTable tmpBillTable;
            Dictionary<long, DataRow> tmpNewRows;
            string sql;
            string SqlWhere;
            DateTime TimePoint1;
            DateTime TimePoint2;
            TimeSpan ps;
            int UsedTotalTime;

            // Rows are added in the order CreateBill, ReturnBill, GatheringBill, ReceiveBill,
            // ManagerApprove, PriceApprove.
            tmpResultTable = new DataTable("HeaderBill");
            tmpResultTable.Columns.Add("BillTypeName", typeof(string));
            tmpResultTable.Columns.Add("BillIDString", typeof(string));
            tmpResultTable.Columns.Add("BillCount", typeof(int));
            tmpResultTable.Columns.Add("CustomerNCodeIDStr", typeof(string));
            tmpResultTable.Columns.Add("CustomerBillCount", typeof(string));
            tmpResultTable.Columns.Add("BillTable", typeof(DataTable));

            // The cache lookup happens before the reload decision, so a first call for a database
            // always takes the reload branch.
            if (m_HeaderBillTable.ContainsKey(dbInfo.DBName))
            {
                tmpHeaderBillTable = m_HeaderBillTable[dbInfo.DBName];
            }
            TimePoint1 = DateTime.Now;
            // Step code 10 is also used by ReturnMaterialSellBillTable for its load phase, and
            // codes 20, 21, 22 and 40 are shared the same way.
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 10, TimePoint1);
            tmpNewRows = new Dictionary<long, DataRow>();
            sql = "";
            SqlWhere = "";
            // A non-empty ListInvoiceNo forces a full reload. The list is then cleared before the
            // counting loop tests it, so that test skips only IDs added after the clear.
            if (isReload || tmpHeaderBillTable == null || ListInvoiceNo.Count > 0)
            {
                // Six filters are OR'd into one WHERE clause; AddBillRow later reuses each of them
                // as a RowFilter over this table.
                SqlWhere = "(" + (string)BillCache.FilterNotDone + ") or (" + (string)BillCache.FilterPendingApproval + ") or (" + (string)BillCache.FilterApprovedNotReleased + ") or (" + (string)BillCache.FilterProducingNotGathered + ") or (" + (string)BillCache.FilterFirstRevisionDone + ") or (" + (string)BillCache.FilterSecondRevisionDone + ")";
                // Only headers are selected, giving one row per invoice. Completed, canceled and
                // non-zero InvoiceHeaderType invoices are excluded.
                sql = @"select h.InvoiceNo, h.BillVersionDone, h.IsCanceled, h.ApproveStatus, h.IsAllowProduce, h.GatheringStatus, h.IsAllowOutStock,
                                h.CustomerNCodeID, n.NCode as CustomerNCode, n.NCodeName as CustomerNCodeName,  h.DepartmentNCodeID, 
                                h.BillVersionDone1, h.BillVersionDone2, h.IsCompleted, h.ProduceMode, h.IsAllAllowProduce2,
                                h.MarkUserNCodeID,n.RegionNCodeID,e.DepartmentNCodeID
                from dbo.SMInvoiceHeader h
                    left outer join dbo.BDCustomer n on
                        n.NCodeItemID = h.CustomerNCodeID
                    left outer join dbo.BDEmployee e on
                        e.NCodeItemID = h.MarkUserNCodeID
                where ({0}) and isnull(IsCompleted,0)=0 and  isnull(IsCanceled,0) = 0 and h.InvoiceHeaderType = 0 order by InvoiceNo asc";
                // Pending invoice numbers are superseded by the reload. Clearing them also hides
                // them from the detail and material methods if those have not yet run.
                if (InvoiceNoString != "")
                {
                    lock (BLLAutoFlesh.s_HeaderBillLock)
                    {
                        InvoiceNoString = "";
                    }
                }
                if (ListInvoiceNo.Count > 0)
                {
                    lock (ListInvoiceNo)
                    {
                        ListInvoiceNo.Clear();
                    }
                }
                // The fetched table replaces the cache outright, with no merge against the
                // previous copy.
                tmpHeaderBillTable = GetTable(dbInfo, string.Format(sql, SqlWhere));
            }
            else if (InvoiceNoString != "")
            {
                //只取有变更的单据，与缓存合并
                sql = @"select h.InvoiceNo, h.BillVersionDone, h.IsCanceled, h.ApproveStatus, h.IsAllowProduce, h.GatheringStatus, h.IsAllowOutStock,
                                h.CustomerNCodeID, n.NCode as CustomerNCode, n.NCodeName as CustomerNCodeName,  h.DepartmentNCodeID, 
                                h.BillVersionDone1, h.BillVersionDone2, h.IsCompleted, h.ProduceMode, h.IsAllAllowProduce2,
                                h.MarkUserNCodeID,n.RegionNCodeID,e.DepartmentNCodeID
                from dbo.SMInvoiceHeader h
                    left outer join dbo.BDCustomer n on
                        n.NCodeItemID = h.CustomerNCodeID
                    left outer join dbo.BDEmployee e on
                        e.NCodeItemID = h.MarkUserNCodeID
                where h.InvoiceNo in (" + ToSafeIdList(InvoiceNoString) + @")   and h.InvoiceHeaderType = 0 
                order by InvoiceNo asc";
                // The incremental query omits the completed and canceled exclusions, so a
                // refetched canceled or completed invoice replaces its cached row and the tests
                // below judge it by its new values.
                tmpBillTable = tmpHeaderBillTable.Clone();
                using (DataTable tmpNewTable = GetTable(dbInfo, sql))
                {
                    foreach (DataRow dr in tmpNewTable.Rows)
                    {
                        // Keyed by InvoiceNo; Dictionary.Add throws if the same invoice comes back
                        // twice.
                        tmpNewRows.Add(Convert.ToInt64(dr["InvoiceNo"]), dr);
                        tmpBillTable.ImportRow(dr);
                    }
                    foreach (DataRow dr in tmpHeaderBillTable.Rows)
                    {
                        if (tmpNewRows.ContainsKey(Convert.ToInt64(dr["InvoiceNo"])))
                        {
                            continue;
                        }
                        tmpBillTable.ImportRow(dr);
                    }
                }
                // This branch leaves InvoiceNoString set. Later calls refetch the same invoices
                // until a reload here or ReturnMaterialSellBillTable clears the string.
                tmpHeaderBillTable = tmpBillTable;
            }
            // Storing the merged table lets the next incremental call build on it.
            if (m_HeaderBillTable.ContainsKey(dbInfo.DBName))
            {
                m_HeaderBillTable[dbInfo.DBName] = tmpHeaderBillTable;
            }
            else
            {
                m_HeaderBillTable.Add(dbInfo.DBName, tmpHeaderBillTable);
            }
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========按单据类型统计==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 20, TimePoint1);
            // Six categories, each with its own ID builder, customer ID builder, counter and
            // per-customer tally, built in one pass over the cache.
            StringBuilder tmpCreateBillIDs = new StringBuilder();
            StringBuilder tmpReturnBillIDs = new StringBuilder();
            StringBuilder tmpReceiveBillIDs = new StringBuilder();
            StringBuilder tmpGatheringBillIDs = new StringBuilder();
            StringBuilder tmpManagerApproveBillIDs = new StringBuilder();
            StringBuilder tmpPriceApproveBillIDs = new StringBuilder();
            StringBuilder tmpCreateCustomerIDs = new StringBuilder();
            StringBuilder tmpReturnCustomerIDs = new StringBuilder();
            StringBuilder tmpReceiveCustomerIDs = new StringBuilder();
            StringBuilder tmpGatheringCustomerIDs = new StringBuilder();
            StringBuilder tmpManagerApproveCustomerIDs = new StringBuilder();
            StringBuilder tmpPriceApproveCustomerIDs = new StringBuilder();
            int tmpCreateCount = 0;
            int tmpReturnCount = 0;
            int tmpReceiveCount = 0;
            int tmpGatheringCount = 0;
            int tmpManagerApproveCount = 0;
            int tmpPriceApproveCount = 0;
            Dictionary<long, int> tmpCreateCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpReturnCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpReceiveCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpGatheringCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpManagerApproveCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpPriceApproveCustomers = new Dictionary<long, int>();
            // Every cached header is tested, so counts are totals for the database, not deltas.
            foreach (DataRow dr in tmpHeaderBillTable.Rows)
            {
                long tmpInvoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                // Invoices in ListInvoiceNo are left out of counts and tallies, but AddBillRow's
                // RowFilter copies still include them.
                if (ListInvoiceNo.Contains(tmpInvoiceNo))
                {
                    continue;
                }
                int tmpBillVersionDone = GetIntValue(dr, "BillVersionDone");
                int tmpBillVersionDone1 = GetIntValue(dr, "BillVersionDone1");
                int tmpBillVersionDone2 = GetIntValue(dr, "BillVersionDone2");
                int tmpApproveStatus = GetIntValue(dr, "ApproveStatus");
                int tmpIsAllowProduce = GetIntValue(dr, "IsAllowProduce");
                int tmpGatheringStatus = GetIntValue(dr, "GatheringStatus");
                int tmpIsAllowOutStock = GetIntValue(dr, "IsAllowOutStock");
                int tmpIsCanceled = GetIntValue(dr, "IsCanceled");
                int tmpProduceMode = GetIntValue(dr, "ProduceMode");
                int tmpIsAllAllowProduce2 = GetIntValue(dr, "IsAllAllowProduce2");
                // Values come from the refetched row, identical to the merged copy in dr, so this
                // override does not change the result.
                if (tmpNewRows.ContainsKey(tmpInvoiceNo))
                {
                    DataRow tmpNewRow = tmpNewRows[tmpInvoiceNo];
                    tmpBillVersionDone = GetIntValue(tmpNewRow, "BillVersionDone");
                    tmpBillVersionDone1 = GetIntValue(tmpNewRow, "BillVersionDone1");
                    tmpBillVersionDone2 = GetIntValue(tmpNewRow, "BillVersionDone2");
                    tmpApproveStatus = GetIntValue(tmpNewRow, "ApproveStatus");
                    tmpIsAllowProduce = GetIntValue(tmpNewRow, "IsAllowProduce");
                    tmpGatheringStatus = GetIntValue(tmpNewRow, "GatheringStatus");
                    tmpIsAllowOutStock = GetIntValue(tmpNewRow, "IsAllowOutStock");
                    tmpIsCanceled = GetIntValue(tmpNewRow, "IsCanceled");
                    tmpProduceMode = GetIntValue(tmpNewRow, "ProduceMode");
                    tmpIsAllAllowProduce2 = GetIntValue(tmpNewRow, "IsAllAllowProduce2");
                }
                //开单
                if (tmpBillVersionDone == 0 && tmpIsCanceled == 0 && tmpBillVersionDone1 == 0)
                {
                    // Create needs BillVersionDone and BillVersionDone1 both 0 and no cancel. That
                    // keeps it disjoint from ManagerApprove and PriceApprove, which both need
                    // BillVersionDone1 = 1.
                    tmpCreateCount++;
                    AddBillInfo(tmpCreateBillIDs, dr["InvoiceNo"].ToString(), tmpCreateCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpCreateCustomers);
                }
                //退回
                if (tmpBillVersionDone == 1 && tmpApproveStatus == 0)
                {
                    // Return is BillVersionDone 1 with ApproveStatus 0. Cancel is not tested, so
                    // on the incremental path a refetched canceled invoice in this state still
                    // counts.
                    tmpReturnCount++;
                    AddBillInfo(tmpReturnBillIDs, dr["InvoiceNo"].ToString(), tmpReturnCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpReturnCustomers);
                }
                //收款
                if (tmpIsAllowProduce != 0 && (tmpGatheringStatus != 2 || tmpIsAllowOutStock == 0))
                {
                    // Gathering counts any invoice with production allowed whose GatheringStatus
                    // differs from 2 or whose out-stock flag is 0. For example, GatheringStatus 2
                    // with IsAllowOutStock 0 still counts.
                    tmpGatheringCount++;
                    AddBillInfo(tmpGatheringBillIDs, dr["InvoiceNo"].ToString(), tmpGatheringCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpGatheringCustomers);
                }
                //接单
                if (tmpBillVersionDone == 1 && tmpApproveStatus == 2 && (tmpIsAllowProduce == 0 || (PermissionControl.App_PMCManager && tmpIsAllAllowProduce2 == 0)) && tmpProduceMode != 1)
                {
                    // Receive covers approved, done invoices that are not allowed to produce, not
                    // in ProduceMode 1. For PMC managers it also covers those with
                    // IsAllAllowProduce2 = 0 even when IsAllowProduce is set.
                    tmpReceiveCount++;
                    AddBillInfo(tmpReceiveBillIDs, dr["InvoiceNo"].ToString(), tmpReceiveCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpReceiveCustomers);
                }
                //经理审批
                if (tmpBillVersionDone == 0 && tmpBillVersionDone1 == 1 && tmpBillVersionDone2 == 0)
                {
                    // ManagerApprove and PriceApprove differ only in BillVersionDone2 (0 versus
                    // 1), so with 0/1 values an invoice falls in at most one of them.
                    tmpManagerApproveCount++;
                    AddBillInfo(tmpManagerApproveBillIDs, dr["InvoiceNo"].ToString(), tmpManagerApproveCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpManagerApproveCustomers);
                }
                //定价审批
                if (tmpBillVersionDone == 0 && tmpBillVersionDone1 == 1 && tmpBillVersionDone2 == 1)
                {
                    // An invoice with BillVersionDone 0, BillVersionDone1 1 and BillVersionDone2 1
                    // lands here, and not in Create or ManagerApprove.
                    tmpPriceApproveCount++;
                    AddBillInfo(tmpPriceApproveBillIDs, dr["InvoiceNo"].ToString(), tmpPriceApproveCustomerIDs, Convert.ToInt64(dr["CustomerNCodeID"]), tmpPriceApproveCustomers);
                }
            }
            // The counting phase ends before the receivables query, so that query's time is not
            // included in this DWLog entry.
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========有未收款项的客户==========
            sql = "select CustomerNCodeID from RPOtherReceiveHeader where CustomerNCodeID is not null and OriginalInvoiceAmount<>OriginalReceivedAmount";
            // This runs on every call, uncached. string.Format returns this SQL unchanged because
            // it has no placeholder, so SqlWhere is not applied. Each outstanding receivable row
            // adds to both Receive and Gathering counts and tallies without adding a bill ID. Two
            // rows for customer 7, for example, raise both counts by 2 and each tally for 7 by 2
            // while the ID strings stay as they were.
            using (DataTable tmpReceiveTable = GetTable(dbInfo, string.Format(sql, SqlWhere)))
            {
                foreach (DataRow dr in tmpReceiveTable.Rows)
                {
                    // The SQL already excludes null customers, so this conversion always gets a
                    // value.
                    long tmpCustomerID = Convert.ToInt64(dr["CustomerNCodeID"]);
                    tmpReceiveCount++;
                    if (tmpReceiveCustomerIDs.Length > 0)
                    {
                        tmpReceiveCustomerIDs.Append(",");
                    }
                    tmpReceiveCustomerIDs.Append(tmpCustomerID);
                    if (tmpReceiveCustomers.ContainsKey(tmpCustomerID))
                    {
                        tmpReceiveCustomers[tmpCustomerID]++;
                    }
                    else
                    {
                        tmpReceiveCustomers.Add(tmpCustomerID, 1);
                    }
                    tmpGatheringCount++;
                    if (tmpGatheringCustomerIDs.Length > 0)
                    {
                        tmpGatheringCustomerIDs.Append(",");
                    }
                    tmpGatheringCustomerIDs.Append(tmpCustomerID.ToString());
                    if (tmpGatheringCustomers.ContainsKey(tmpCustomerID))
                    {
                        tmpGatheringCustomers[tmpCustomerID]++;
                    }
                    else
                    {
                        tmpGatheringCustomers.Add(tmpCustomerID, 1);
                    }
                }
            }

            //==========开单==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 40, TimePoint1);
            // Create uses FilterNotDone as its RowFilter, while its loop test also requires
            // BillVersionDone1 = 0.
            AddBillRow(tmpResultTable, tmpHeaderBillTable, (string)BillCache.FilterNotDone, "CreateBill", tmpCreateBillIDs.ToString(), tmpCreateCount, tmpCreateCustomerIDs.ToString(), ReturnCustomerBillCount(tmpCreateCustomers, 6).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[40]行数：" + tmpCreateCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========退回==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 21, TimePoint1);
            // ReturnBill's BillTable comes from FilterPendingApproval.
            AddBillRow(tmpResultTable, tmpHeaderBillTable, (string)BillCache.FilterPendingApproval, "ReturnBill", tmpReturnBillIDs.ToString(), tmpReturnCount, tmpReturnCustomerIDs.ToString(), ReturnCustomerBillCount(tmpReturnCustomers, 7).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[21]行数：" + tmpReturnCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========收款==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 22, TimePoint1);
            // Gathering's count and tallies include receivable customers, but its BillTable only
            // holds cached invoices matching FilterProducingNotGathered, so those customers have
            // no rows there.
            AddBillRow(tmpResultTable, tmpHeaderBillTable, (string)BillCache.FilterProducingNotGathered, "GatheringBill", tmpGatheringBillIDs.ToString(), tmpGatheringCount, tmpGatheringCustomerIDs.ToString(), ReturnCustomerBillCount(tmpGatheringCustomers, 8).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[22]行数：" + tmpGatheringCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========接单==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 23, TimePoint1);
            // Receive likewise mixes invoices and receivable rows in its count, while BillTable
            // comes from FilterApprovedNotReleased alone.
            AddBillRow(tmpResultTable, tmpHeaderBillTable, (string)BillCache.FilterApprovedNotReleased, "ReceiveBill", tmpReceiveBillIDs.ToString(), tmpReceiveCount, tmpReceiveCustomerIDs.ToString(), ReturnCustomerBillCount(tmpReceiveCustomers, 9).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[23]行数：" + tmpReceiveCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========经理审批==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 24, TimePoint1);
            // ManagerApprove selects rows with FilterFirstRevisionDone.
            AddBillRow(tmpResultTable, tmpHeaderBillTable, (string)BillCache.FilterFirstRevisionDone, "ManagerApprove", tmpManagerApproveBillIDs.ToString(), tmpManagerApproveCount, tmpManagerApproveCustomerIDs.ToString(), ReturnCustomerBillCount(tmpManagerApproveCustomers, 10).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[24]行数：" + tmpManagerApproveCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========定价审批==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 25, TimePoint1);
            // PriceApprove selects rows with FilterSecondRevisionDone and is the last of the six
            // rows.
            AddBillRow(tmpResultTable, tmpHeaderBillTable, (string)BillCache.FilterSecondRevisionDone, "PriceApprove", tmpPriceApproveBillIDs.ToString(), tmpPriceApproveCount, tmpPriceApproveCustomerIDs.ToString(), ReturnCustomerBillCount(tmpPriceApproveCustomers, 11).ToString());
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[25]行数：" + tmpPriceApproveCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            // The caller receives six rows, each with its own filtered copy of the cached headers.
            return tmpResultTable;
        }

        /// <summary>
        /// 取材料销售单通知表，按单据类型统计
        /// </summary>
        /// <param name="dbInfo"></param>
        /// <param name="isReload">true为全部重新载入，false为只载入有变更的单据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable ReturnMaterialSellBillTable(Alarm.DBInfo dbInfo, bool isReload)
        {
            DataTable tmpResultTable;
            DataTable tmpMaterialBillTable = null;
            DataTable tmpBillTable;
            DataRow tmpDataRow;
            Dictionary<long, DataRow> tmpNewRows;
            string sql;
            string SqlWhere;
            DateTime TimePoint1;
            DateTime TimePoint2;
            TimeSpan ps;
            int UsedTotalTime;

            // Rows are added as AddBill, BillVersionDoneBill, GatheringBill, PlanOutStockBill,
            // OutStock. The last two are requeried on every call and never cached, and all five
            // leave the customer columns empty.
            tmpResultTable = new DataTable("MaterialSellBill");
            tmpResultTable.Columns.Add("BillTypeName", typeof(string));
            tmpResultTable.Columns.Add("BillIDString", typeof(string));
            tmpResultTable.Columns.Add("BillCount", typeof(int));
            tmpResultTable.Columns.Add("CustomerNCodeIDStr", typeof(string));
            tmpResultTable.Columns.Add("CustomerBillCount", typeof(string));
            tmpResultTable.Columns.Add("BillTable", typeof(DataTable));

            // A first call for a database finds no entry and reloads.
            if (m_MaterialSellBillTable.ContainsKey(dbInfo.DBName))
            {
                tmpMaterialBillTable = m_MaterialSellBillTable[dbInfo.DBName];
            }
            TimePoint1 = DateTime.Now;
            // Shares step code 10 with the header load phase, so DWLog entries from the two
            // methods are told apart only by InvokeID.
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 10, TimePoint1);
            tmpNewRows = new Dictionary<long, DataRow>();
            sql = "";
            SqlWhere = "";
            // ListInvoiceNo and InvoiceNoString are shared with ReturnHeaderBillTable. Whichever
            // of the two methods reloads first clears them, and the other then sees no trigger.
            if (isReload || tmpMaterialBillTable == null || ListInvoiceNo.Count > 0)
            {
                // Three filters are OR'd here, and each is reused as a RowFilter in AddBillRow
                // below.
                SqlWhere = "(" + (string)BillCache.FilterNotDone + ") or (" + (string)BillCache.FilterPendingApproval + ")  or  (" + (string)BillCache.FilterAwaitingGathering + ") ";
                // Same columns as the header query but restricted to InvoiceHeaderType 1,
                // excluding completed and canceled bills.
                sql = @"select h.InvoiceNo, h.BillVersionDone, h.IsCanceled, h.ApproveStatus, h.IsAllowProduce, h.GatheringStatus, h.IsAllowOutStock,
                                h.CustomerNCodeID, n.NCode as CustomerNCode, n.NCodeName as CustomerNCodeName,  h.DepartmentNCodeID, 
                                h.BillVersionDone1, h.BillVersionDone2, h.IsCompleted, h.ProduceMode, h.IsAllAllowProduce2,
                                h.MarkUserNCodeID,n.RegionNCodeID,e.DepartmentNCodeID
                from dbo.SMInvoiceHeader h
                    left outer join dbo.BDCustomer n on
                        n.NCodeItemID = h.CustomerNCodeID
                    left outer join dbo.BDEmployee e on
                        e.NCodeItemID = h.MarkUserNCodeID
                where ({0}) and isnull(IsCompleted,0)=0 and  isnull(IsCanceled,0) = 0 and h.InvoiceHeaderType = 1 order by InvoiceNo asc";
                if (InvoiceNoString != "")
                {
                    lock (BLLAutoFlesh.s_HeaderBillLock)
                    {
                        InvoiceNoString = "";
                    }
                }
                if (ListInvoiceNo.Count > 0)
                {
                    lock (ListInvoiceNo)
                    {
                        ListInvoiceNo.Clear();
                    }
                }
                // The reload replaces the cached material table outright.
                tmpMaterialBillTable = GetTable(dbInfo, string.Format(sql, SqlWhere));
            }
            else if (InvoiceNoString != "")
            {
                //只取有变更的单据，与缓存合并
                sql = @"select h.InvoiceNo, h.BillVersionDone, h.IsCanceled, h.ApproveStatus, h.IsAllowProduce, h.GatheringStatus, h.IsAllowOutStock,
                                h.CustomerNCodeID, n.NCode as CustomerNCode, n.NCodeName as CustomerNCodeName,  h.DepartmentNCodeID, 
                                h.BillVersionDone1, h.BillVersionDone2, h.IsCompleted, h.ProduceMode, h.IsAllAllowProduce2,
                                h.MarkUserNCodeID,n.RegionNCodeID,e.DepartmentNCodeID
                from dbo.SMInvoiceHeader h
                    left outer join dbo.BDCustomer n on
                        n.NCodeItemID = h.CustomerNCodeID
                    left outer join dbo.BDEmployee e on
                        e.NCodeItemID = h.MarkUserNCodeID
                where h.InvoiceNo in (" + ToSafeIdList(InvoiceNoString) + @")   and h.InvoiceHeaderType = 1 
                order by InvoiceNo asc";
                // Merge as in the header method: refetched rows first, then cached rows not
                // refetched. This query also omits the completed and canceled exclusions.
                tmpBillTable = tmpMaterialBillTable.Clone();
                using (DataTable tmpNewTable = GetTable(dbInfo, sql))
                {
                    foreach (DataRow dr in tmpNewTable.Rows)
                    {
                        // Dictionary.Add throws if one InvoiceNo is returned twice.
                        tmpNewRows.Add(Convert.ToInt64(dr["InvoiceNo"]), dr);
                        tmpBillTable.ImportRow(dr);
                    }
                    foreach (DataRow dr in tmpMaterialBillTable.Rows)
                    {
                        if (tmpNewRows.ContainsKey(Convert.ToInt64(dr["InvoiceNo"])))
                        {
                            continue;
                        }
                        tmpBillTable.ImportRow(dr);
                    }
                }
                // The merged copy becomes the new cache for this database.
                tmpMaterialBillTable = tmpBillTable;
                // Unlike the header method, this branch clears InvoiceNoString after merging.
                // Numbers flagged for InvoiceHeaderType 0 invoices are consumed here too, even
                // though this query only returns type 1.
                lock (BLLAutoFlesh.s_HeaderBillLock)
                {
                    InvoiceNoString = "";
                }
            }
            // Stored so the next incremental call merges against this table.
            if (m_MaterialSellBillTable.ContainsKey(dbInfo.DBName))
            {
                m_MaterialSellBillTable[dbInfo.DBName] = tmpMaterialBillTable;
            }
            else
            {
                m_MaterialSellBillTable.Add(dbInfo.DBName, tmpMaterialBillTable);
            }
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========按单据类型统计==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 20, TimePoint1);
            // These categories record only bill IDs and counts; their result rows pass empty
            // customer strings.
            StringBuilder tmpAddBillIDs = new StringBuilder();
            StringBuilder tmpBillVersionDoneBillIDs = new StringBuilder();
            StringBuilder tmpGatheringBillIDs = new StringBuilder();
            int tmpAddCount = 0;
            int tmpBillVersionDoneCount = 0;
            int tmpGatheringCount = 0;
            Dictionary<long, int> tmpAddCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpBillVersionDoneCustomers = new Dictionary<long, int>();
            Dictionary<long, int> tmpGatheringCustomers = new Dictionary<long, int>();
            // The whole cache is walked, so counts are totals for this database.
            foreach (DataRow dr in tmpMaterialBillTable.Rows)
            {
                long tmpInvoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                // Invoices in ListInvoiceNo are left out of counts and IDs only; the RowFilter
                // copies still contain them.
                if (ListInvoiceNo.Contains(tmpInvoiceNo))
                {
                    continue;
                }
                int tmpBillVersionDone = GetIntValue(dr, "BillVersionDone");
                int tmpApproveStatus = GetIntValue(dr, "ApproveStatus");
                int tmpGatheringStatus = GetIntValue(dr, "GatheringStatus");
                int tmpIsAllowOutStock = GetIntValue(dr, "IsAllowOutStock");
                int tmpIsCanceled = GetIntValue(dr, "IsCanceled");
                // The refetched row holds the same values as the merged copy in dr.
                if (tmpNewRows.ContainsKey(tmpInvoiceNo))
                {
                    DataRow tmpNewRow = tmpNewRows[tmpInvoiceNo];
                    tmpBillVersionDone = GetIntValue(tmpNewRow, "BillVersionDone");
                    tmpApproveStatus = GetIntValue(tmpNewRow, "ApproveStatus");
                    tmpGatheringStatus = GetIntValue(tmpNewRow, "GatheringStatus");
                    tmpIsAllowOutStock = GetIntValue(tmpNewRow, "IsAllowOutStock");
                    tmpIsCanceled = GetIntValue(tmpNewRow, "IsCanceled");
                }
                //新增
                if (tmpBillVersionDone == 0 && tmpIsCanceled == 0)
                {
                    // Any uncanceled bill with BillVersionDone 0 counts. There is no
                    // BillVersionDone1 test as in the header Create category.
                    tmpAddCount++;
                    if (tmpAddBillIDs.Length > 0)
                    {
                        tmpAddBillIDs.Append(",");
                    }
                    tmpAddBillIDs.Append(dr["InvoiceNo"].ToString());
                }
                //已提交未审核
                if (tmpBillVersionDone == 1 && tmpApproveStatus == 0)
                {
                    // Submitted but unapproved: BillVersionDone 1 and ApproveStatus 0, with no
                    // cancel test.
                    tmpBillVersionDoneCount++;
                    if (tmpBillVersionDoneBillIDs.Length > 0)
                    {
                        tmpBillVersionDoneBillIDs.Append(",");
                    }
                    tmpBillVersionDoneBillIDs.Append(dr["InvoiceNo"].ToString());
                }
                //收款
                if ((tmpIsAllowOutStock == 0 || tmpGatheringStatus != 2) && tmpApproveStatus == 2 && tmpIsCanceled == 0)
                {
                    // Requires ApproveStatus 2 and no cancel, then either no out-stock permission
                    // or a GatheringStatus other than 2. Unlike the header Gathering test it does
                    // not look at IsAllowProduce.
                    tmpGatheringCount++;
                    if (tmpGatheringBillIDs.Length > 0)
                    {
                        tmpGatheringBillIDs.Append(",");
                    }
                    tmpGatheringBillIDs.Append(dr["InvoiceNo"].ToString());
                }
            }
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========新增==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 40, TimePoint1);
            // AddBill's BillTable comes from FilterNotDone, the same filter the header Create
            // category uses.
            AddBillRow(tmpResultTable, tmpMaterialBillTable, (string)BillCache.FilterNotDone, "AddBill", tmpAddBillIDs.ToString(), tmpAddCount, "", "");
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[40]行数：" + tmpAddCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========已提交未审核==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 21, TimePoint1);
            // The pending-approval row reuses FilterPendingApproval from the header method.
            AddBillRow(tmpResultTable, tmpMaterialBillTable, (string)BillCache.FilterPendingApproval, "BillVersionDoneBill", tmpBillVersionDoneBillIDs.ToString(), tmpBillVersionDoneCount, "", "");
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[21]行数：" + tmpBillVersionDoneCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========收款==========
            TimePoint1 = DateTime.Now;
            DWLog.LogAutoProcessStart(Factory.AssemblyStart.InvokeID, 22, TimePoint1);
            // Gathering's BillTable uses FilterAwaitingGathering, a filter the header method does
            // not use.
            AddBillRow(tmpResultTable, tmpMaterialBillTable, (string)BillCache.FilterAwaitingGathering, "GatheringBill", tmpGatheringBillIDs.ToString(), tmpGatheringCount, "", "");
            TimePoint2 = DateTime.Now;
            ps = TimePoint2.Subtract(TimePoint1);
            UsedTotalTime = (int)ps.TotalMilliseconds;
            WriteLog("[22]行数：" + tmpGatheringCustomers.Keys.Count + " 用时:" + UsedTotalTime.ToString());
            DWLog.LogAutoProcessEnd(Factory.AssemblyStart.InvokeID, DateTime.Now, UsedTotalTime);
            Factory.AssemblyStart.InvokeID++;

            //==========计划出库明细==========
            DataTable tmpPlanOutStockTable = null;
            // Plan out-stock lines are fetched fresh on every call, independent of the cache and
            // the change flags. Every returned line counts, with no in-memory tests.
            SqlWhere = "(" + (string)BillCache.FilterAwaitingDispatch + ")";
            // Same shape as the detail query in ReturnDetailBillTable but for InvoiceHeaderType 1,
            // with DispatchQty added.
            sql = @"
select InvoiceDetailID,IsAllowProduce,h.CustomerNCodeID,n.NCode as CustomerNCode, n.NCodeName as CustomerNCodeName,
    IsPlanned ,InStockStatus, IsClosed,IsAllowOutStock,OutStockStatus, h.DepartmentNCodeID,h.BillVersionDone,h.ApproveStatus,
    d.IsAllowProduce2,IsCompleted,ProduceMode,InvoiceQty,DispatchQty,
    h.MarkUserNCodeID,n.RegionNCodeID,e.DepartmentNCodeID
from dbo.SMInvoiceHeader h
inner join dbo.SMInvoiceDetail d on
    h.InvoiceNo = d.InvoiceNo
left outer join dbo.BDCustomer n on
    n.NCodeItemID = h.CustomerNCodeID
left outer join dbo.BDEmployee e on
    e.NCodeItemID = h.MarkUserNCodeID
where ({0}) and isnull(IsClosed,0)=0 and isnull(IsCompleted,0)=0 and  isnull(IsCanceled,0) = 0 and h.InvoiceHeaderType = 1
order by h.InvoiceNo asc";
            // The table goes into the result row directly rather than through AddBillRow, so no
            // RowFilter is applied and BillTable holds every fetched line.
            tmpPlanOutStockTable = GetTable(dbInfo, string.Format(sql, SqlWhere));
            // Count and ID string both come from the full result, so here they always agree with
            // BillTable's row count.
            int tmpPlanOutStockCount = tmpPlanOutStockTable.Rows.Count;
            StringBuilder tmpPlanOutStockIDs = new StringBuilder();
            foreach (DataRow dr in tmpPlanOutStockTable.Rows)
            {
                if (tmpPlanOutStockIDs.Length > 0)
                {
                    tmpPlanOutStockIDs.Append(",");
                }
                tmpPlanOutStockIDs.Append(dr["InvoiceDetailID"].ToString());
            }
            // Built by hand with the same columns AddBillRow fills, using empty customer fields.
            tmpDataRow = tmpResultTable.NewRow();
            tmpPlanOutStockTable.TableName = "PlanOutStockBill";
            tmpDataRow["BillTypeName"] = "PlanOutStockBill";
            tmpDataRow["BillIDString"] = tmpPlanOutStockIDs.ToString();
            tmpDataRow["BillCount"] = tmpPlanOutStockCount;
            tmpDataRow["CustomerNCodeIDStr"] = "";
            tmpDataRow["CustomerBillCount"] = "";
            tmpDataRow["BillTable"] = tmpPlanOutStockTable;
            tmpResultTable.Rows.Add(tmpDataRow);

            //==========出库单==========
            DataTable tmpOutStockTable = null;
            // Stock bill headers selected by FilterHeaderUnapproved.
            SqlWhere = "(" + (string)BillCache.FilterHeaderUnapproved + ")";
            // The WHERE test on ih.InvoiceHeaderType drops stock bills with no matching detail or
            // invoice despite the left joins. It also yields one row per matching detail line, so
            // a stock bill with three such lines appears three times in the ID string and adds 3
            // to the count.
            sql = @"
select h.StockBillNo,h.CustomerNCodeID,n.NCode as CustomerNCode, n.NCodeName as CustomerNCodeName,
    h.DepartmentNCodeID,h.BillVersionDone,h.ApproveStatus,
    h.IsCompleted,h.MarkUserNCodeID,n.RegionNCodeID,e.DepartmentNCodeID
from dbo.IMStockBillHeader h
left join dbo.IMStockBillDetail d on
    h.StockBillNo = d.StockBillNo
left outer join dbo.BDCustomer n on
    n.NCodeItemID = h.CustomerNCodeID
left outer join dbo.BDEmployee e on
    e.NCodeItemID = h.MarkUserNCodeID
left outer join SMInvoiceHeader ih on 
    ih.InvoiceNo=d.InvoiceNo
where ({0})  and ih.InvoiceHeaderType = 1
order by h.StockBillNo asc";
            // Requeried on every call; never stored in any cache.
            tmpOutStockTable = GetTable(dbInfo, string.Format(sql, SqlWhere));
            // Counts rows, which can exceed the number of distinct StockBillNo values.
            int tmpOutStockCount = tmpOutStockTable.Rows.Count;
            StringBuilder tmpOutStockIDs = new StringBuilder();
            foreach (DataRow dr in tmpOutStockTable.Rows)
            {
                if (tmpOutStockIDs.Length > 0)
                {
                    tmpOutStockIDs.Append(",");
                }
                tmpOutStockIDs.Append(dr["StockBillNo"].ToString());
            }
            // The last result row; its table is named OutStock to match BillTypeName.
            tmpDataRow = tmpResultTable.NewRow();
            tmpOutStockTable.TableName = "OutStock";
            tmpDataRow["BillTypeName"] = "OutStock";
            tmpDataRow["BillIDString"] = tmpOutStockIDs.ToString();
            tmpDataRow["BillCount"] = tmpOutStockCount;
            tmpDataRow["CustomerNCodeIDStr"] = "";
            tmpDataRow["CustomerBillCount"] = "";
            tmpDataRow["BillTable"] = tmpOutStockTable;
            tmpResultTable.Rows.Add(tmpDataRow);

            return tmpResultTable;
        }

        /// <summary>
        /// 执行查询，返回第一个表的副本
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DataTable GetTable(Alarm.DBInfo dbInfo, string sql)
        {
            // Copy detaches the first table from the DataSet, so the caller owns an independent
            // table. The result is null when no table came back, and the error text from
            // QueryDataSet is discarded here.
            DataTable tmpDataTable = null;
            DataSet tmpDataSet;
            string tmpErrorMessage;

            QueryDataSet(dbInfo, sql, out tmpDataSet, out tmpErrorMessage);
            if (tmpDataSet != null && tmpDataSet.Tables.Count > 0)
            {
                tmpDataTable = tmpDataSet.Tables[0].Copy();
            }
            return tmpDataTable;
        }

        /// <summary>
        /// 客户单据数量字符串，格式为[客户ID,数量];[客户ID,数量]
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static StringBuilder ReturnCustomerBillCount(Dictionary<long, int> customerBills, int billType)
        {
            // Builds "[customer,count]" pairs separated by ";" in the dictionary's enumeration
            // order. For example, {5:2, 9:1} gives "[5,2];[9,1]", and an empty dictionary gives
            // "".
            StringBuilder tmpResult = new StringBuilder();
            foreach (KeyValuePair<long, int> item in customerBills)
            {
                // Emptiness is tested by calling ToString, which rebuilds the whole string on
                // every pass.
                if (!string.IsNullOrEmpty(tmpResult.ToString()))
                {
                    tmpResult.Append(";");
                }
                tmpResult.Append("[" + item.Key + "," + item.Value + "]");
            }
            return tmpResult;
        }

        /// <summary>
        /// 直接查询数据库
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void QueryDataSet(Alarm.DBInfo dbInfo, string sql, out DataSet dataSet, out string errorMessage)
        {
            // Creates a fresh DataSet for DBTools.DirectQuery to fill. The enDataProxyError and
            // count it writes back stay local; only errorMessage reaches the caller.
            enDataProxyError tmpError = default(enDataProxyError);
            int tmpCount = 0;
            errorMessage = "";
            dataSet = new DataSet();
            DBTools.DirectQuery(dbInfo.DBName, "", sql, dataSet, "SelectType", ref tmpError, ref tmpCount, ref errorMessage);
        }

        /// <summary>
        /// 写日志
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteLog(string msg)
        {
            // Any exception, including from the backup step or file access, is swallowed, so a
            // logging failure never interrupts the counting that called it.
            try
            {
                FileInfo tmpFileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                // The log lives beside the executing assembly under a fixed name, the same path
                // BackupLogFile builds.
                string tmpLogFile = tmpFileInfo.DirectoryName + "\\TSAutoFlesh.log";
                // Backup runs first so an oversized log is moved away, and CreateLogFile then
                // starts a fresh empty file at the same path.
                BackupLogFile("TSAutoFlesh.log");
                CreateLogFile(tmpLogFile);
                // Each line is prefixed with a two-digit-year timestamp and twelve dashes, for
                // example a "[13]行数：250 用时:42" message after the time.
                msg = DateTime.Now.ToString("yy-MM-dd HH:mm:ss") + "------------" + msg;
                if (File.Exists(tmpLogFile))
                {
                    using (StreamWriter sw = File.AppendText(tmpLogFile))
                    {
                        sw.WriteLine(msg);
                        sw.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 日志文件超过1M时备份到AutoFlesh目录并删除
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void BackupLogFile(string fileName)
        {
            // Rebuilds the same directory as WriteLog and keeps backups in an AutoFlesh subfolder
            // there.
            string tmpDirectory = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
            string tmpBackupDirectory = tmpDirectory + "\\AutoFlesh";
            string tmpFilePath = tmpDirectory + "\\" + fileName;
            if (!File.Exists(tmpFilePath))
            {
                return;
            }
            // 1048576 bytes is 1 MiB: a 1,048,575-byte log is left alone, while a 1,048,576-byte
            // one is backed up.
            if (new FileInfo(tmpFilePath).Length < 1048576L)
            {
                return;
            }
            if (!Directory.Exists(tmpBackupDirectory))
            {
                Directory.CreateDirectory(tmpBackupDirectory);
            }
            // The backup name starts with the time as MMddHHmmss. File.Copy without overwrite
            // throws if that name already exists, such as two backups in one second. WriteLog's
            // catch then swallows it and the original stays in place.
            File.Copy(tmpFilePath, tmpBackupDirectory + "\\" + DateTime.Now.ToString("MMddHHmmss") + "-" + fileName);
            // The delete runs only after a successful copy, so a failed copy never loses the
            // existing log.
            File.Delete(tmpFilePath);
        }

        /// <summary>
        /// 日志文件不存在时创建
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CreateLogFile(string filePath)
        {
            // An existing file is left untouched; only a missing one is created.
            if (File.Exists(filePath))
            {
                return;
            }
            // FileMode.Create with an empty write leaves a zero-length file for File.AppendText to
            // extend.
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.Write("");
                }
            }
        }

        /// <summary>
        /// Shorthand that tests and reads the same row, so DBNull gives 0 and any other value is
        /// converted with Convert.ToInt32.
        /// </summary>
        private static int GetIntValue(DataRow row, string columnName)
        {
            return GetIntValue(row, row, columnName);
        }

        /// <summary>
        /// The DBNull test looks at checkRow, but the value is taken from valueRow. If checkRow is
        /// DBNull the result is 0 whatever valueRow holds. If checkRow is not DBNull but valueRow
        /// is, Convert.ToInt32 throws InvalidCastException.
        /// </summary>
        private static int GetIntValue(DataRow checkRow, DataRow valueRow, string columnName)
        {
            return checkRow[columnName] == DBNull.Value ? 0 : Convert.ToInt32(valueRow[columnName]);
        }

        /// <summary>
        /// Appends one bill to a category. For bills 101 and 102 of customer 7, billIDs becomes
        /// "101,102", customerIDs "7,7" (one entry per bill, duplicates kept) and the tally {7:2}.
        /// </summary>
        private static void AddBillInfo(StringBuilder billIDs, string billID, StringBuilder customerIDs, long customerID, Dictionary<long, int> customerBills)
        {
            if (billIDs.Length > 0)
            {
                billIDs.Append(",");
            }
            billIDs.Append(billID);
            if (customerIDs.Length > 0)
            {
                customerIDs.Append(",");
            }
            customerIDs.Append(customerID);
            if (customerBills.ContainsKey(customerID))
            {
                customerBills[customerID]++;
            }
            else
            {
                customerBills.Add(customerID, 1);
            }
        }

        /// <summary>
        /// Setting RowFilter on sourceTable.DefaultView changes the cached table's default view,
        /// and the filter stays there after the call. ToTable copies only matching rows into a new
        /// table, which is named after the category and stored in the result row.
        /// </summary>
        private static void AddBillRow(DataTable resultTable, DataTable sourceTable, string rowFilter, string billTypeName, string billIDs, int billCount, string customerIDs, string customerBillCount)
        {
            DataRow tmpDataRow = resultTable.NewRow();
            sourceTable.DefaultView.RowFilter = rowFilter;
            DataTable tmpBillTable = sourceTable.DefaultView.ToTable();
            tmpBillTable.TableName = billTypeName;
            tmpDataRow["BillTypeName"] = billTypeName;
            tmpDataRow["BillIDString"] = billIDs;
            tmpDataRow["BillCount"] = billCount;
            tmpDataRow["CustomerNCodeIDStr"] = customerIDs;
            tmpDataRow["CustomerBillCount"] = customerBillCount;
            tmpDataRow["BillTable"] = tmpBillTable;
            resultTable.Rows.Add(tmpDataRow);
        }

        /// <summary>
        /// 只保留逗号分割字符串中的数字ID
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            // Keeps only items that parse as long after trimming and re-renders them. For example,
            // " 007, x,-3,," becomes "7,-3": leading zeros go, signs stay, and blanks and words
            // drop out.
            StringBuilder tmpResult = new StringBuilder();
            if (string.IsNullOrEmpty(ids))
            {
                return "";
            }
            // An empty or null input returns "" before splitting; otherwise every comma-separated
            // piece is tried in turn.
            foreach (string item in ids.Split(','))
            {
                long tmpID;
                // TryParse with default styles accepts surrounding whitespace and a leading sign,
                // and rejects anything beyond the long range.
                if (long.TryParse(item.Trim(), out tmpID))
                {
                    if (tmpResult.Length > 0)
                    {
                        tmpResult.Append(",");
                    }
                    tmpResult.Append(tmpID);
                }
            }
            return tmpResult.ToString();
        }
    }
}
