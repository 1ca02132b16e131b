/*
 * Holds process-wide static state for bills: filter predicate strings set once in the static
 * constructor, a per-database cache of bill-info DataSets, typed accessors over untyped table
 * slots, and a generator of numeric bill ids. The static constructor runs before any static member
 * is used, so the filters and dictionaries exist before ReloadBillInfo locks billInfoCache.
 * ReloadBillInfo writes the cache under a lock, and BillInfoCache exposes the same dictionary for
 * reading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLSBBase
{
    internal partial class BillCache
    {
        internal static object FilterNotDone;
        internal static object FilterPendingApproval;
        internal static object FilterApprovedNotReleased;
        internal static object FilterAwaitingProductionRelease;
        internal static object FilterAwaitingPlanning;
        internal static object FilterProducingNotGathered;
        internal static object FilterAwaitingInStock;
        internal static object FilterAwaitingInStockInvoiced;
        internal static object FilterAwaitingOutStock;
        internal static object FilterFirstRevisionDone;
        internal static object FilterSecondRevisionDone;
        internal static object FilterNone;
        internal static object FilterAwaitingDispatch;
        internal static object FilterHeaderUnapproved;
        internal static object FilterAwaitingGathering;
        private static object cachedObject;
        /// <summary>
        /// These slots are typed object, and the CachedTable properties cast them, so a null slot
        /// yields null and any non-DataTable value throws InvalidCastException.
        /// </summary>
        private static object cachedTable1;
        private static object cachedTable2;
        private static object cachedTable3;
        private static object cachedTable4;
        private static object cachedTable5;
        private static object cachedTable6;
        private static object cachedTable7;
        private static object cachedTable8;
        private static object cachedTable9;
        private static object cachedTable10;
        private static object cachedTable11;
        internal static Dictionary<string, long> IdCache;
        /// <summary>
        /// Keyed by the database name passed to ReloadBillInfo; each value holds three tables in
        /// the order header, detail, material-sell.
        /// </summary>
        private static Dictionary<string, DataSet> billInfoCache;
        private static Dictionary<string, DataTable> tableCache;
        private static readonly Random idRandom = new Random();
        /// <summary>
        /// Returns the same dictionary instance that ReloadBillInfo locks and changes, not a copy.
        /// </summary>
        internal static Dictionary<string, DataSet> BillInfoCache
        {
            get { return billInfoCache; }
        }
        internal static DataTable CachedTable1
        {
            get { return (DataTable)cachedTable1; }
        }
        internal static DataTable CachedTable2
        {
            get { return (DataTable)cachedTable2; }
        }
        internal static DataTable CachedTable3
        {
            get { return (DataTable)cachedTable3; }
        }
        internal static DataTable CachedTable4
        {
            get { return (DataTable)cachedTable4; }
        }
        internal static DataTable CachedTable5
        {
            get { return (DataTable)cachedTable5; }
        }
        internal static DataTable CachedTable6
        {
            get { return (DataTable)cachedTable6; }
        }
        internal static DataTable CachedTable7
        {
            get { return (DataTable)cachedTable7; }
        }
        internal static DataTable CachedTable8
        {
            get { return (DataTable)cachedTable8; }
        }
        internal static DataTable CachedTable9
        {
            get { return (DataTable)cachedTable9; }
        }
        internal static DataTable CachedTable10
        {
            get { return (DataTable)cachedTable10; }
        }
        internal static DataTable CachedTable11
        {
            get { return (DataTable)cachedTable11; }
        }
        internal static long NewBillId(object state)
        {
            // Random.Next excludes the upper bound, so the random part is always four digits, 1000
            // to 9998. One shared Random is used for all calls, so calls close together draw
            // successive values from the same sequence.
            int randomPart;
            lock (idRandom)
            {
                randomPart = idRandom.Next(1000, 9999);
            }
            // Example: day 05 at 14:03:27 with millisecond 7 and random 1234 gives "05140327" +
            // "7" + "1234". This parses to 514032771234 because the leading zero is dropped.
            // Millisecond is not zero-padded, so the string is 13 to 15 digits long.
            return Convert.ToInt64(string.Concat(DateTime.Now.ToString("ddHHmmss"), DateTime.Now.Millisecond.ToString(), randomPart.ToString()));
        }
        /// <summary>
        /// Stores copies of the three tables under the database name, so later edits to the
        /// caller's tables do not reach the cache. A null table throws at Copy before the
        /// dictionary is changed.
        /// </summary>
        internal static void ReloadBillInfo(string strDBName, DataTable dtHeaderBillInfo, DataTable dtDetailBillInfo, DataTable dtMaterialSellBillInfo)
        {
            lock (billInfoCache)
            {
                // Both branches build the same DataSet. The key check is needed because
                // Dictionary.Add throws ArgumentException on an existing key, while the indexer
                // overwrites it.
                if (billInfoCache.ContainsKey(strDBName))
                {
                    DataSet replaced = new DataSet();
                    replaced.Tables.Add(dtHeaderBillInfo.Copy());
                    replaced.Tables.Add(dtDetailBillInfo.Copy());
                    replaced.Tables.Add(dtMaterialSellBillInfo.Copy());
                    billInfoCache[strDBName] = replaced;
                }
                else
                {
                    DataSet added = new DataSet();
                    added.Tables.Add(dtHeaderBillInfo.Copy());
                    added.Tables.Add(dtDetailBillInfo.Copy());
                    added.Tables.Add(dtMaterialSellBillInfo.Copy());
                    billInfoCache.Add(strDBName, added);
                }
            }
        }
        /// <summary>
        /// Builds the filter predicates as SQL-style condition text using isnull. It also creates
        /// the three dictionaries, so the lock in ReloadBillInfo never sees a null object.
        /// </summary>
        static BillCache()
        {
            q.ap.cnl();
            FilterNotDone = "( BillVersionDone = 0 and isnull(IsCanceled,0) = 0 and isnull(BillVersionDone1,0) = 0)";
            FilterPendingApproval = "(BillVersionDone = 1 and ApproveStatus = 0 )";
            // PermissionControl.App_PMCManager is read only once, at type initialization. When it
            // is true, " or isnull(IsAllAllowProduce2,0)=0 " is inserted inside the IsAllowProduce
            // parentheses. A later change to the flag is not reflected in this filter.
            FilterApprovedNotReleased = string.Concat("( BillVersionDone = 1 and ApproveStatus = 2 and (isnull(IsAllowProduce,0) = 0 ", PermissionControl.App_PMCManager ? " or isnull(IsAllAllowProduce2,0)=0 " : "", ") and isnull(ProduceMode,0)<>1)");
            FilterAwaitingProductionRelease = "(isnull(IsPlanned,0) = 0 and BillVersionDone = 1 and ApproveStatus = 2 and (isnull(IsAllowProduce,0) = 0 or isnull(IsAllowProduce2,0)=0)  and isnull(IsCompleted,0)=0 and isnull(ProduceMode,0)<>1) ";
            FilterAwaitingPlanning = "(IsAllowProduce = 1 and isnull(IsPlanned,0) = 0 ) and isnull(IsClosed,0)=0 and isnull(IsCompleted,0)=0  and isnull(ProduceMode,0)<>1";
            FilterProducingNotGathered = "( IsAllowProduce <> 0 and ( GatheringStatus <> 2 or IsAllowOutStock = 0 ) )";
            FilterAwaitingInStock = "(( IsPlanned = 1 and InStockStatus <> 2 ) and isnull(IsClosed,0)=0)";
            FilterAwaitingInStockInvoiced = "(( IsPlanned = 1 and InStockStatus <> 2 ) and isnull(IsClosed,0)=0) and InvoiceQty>0";
            FilterAwaitingOutStock = "(IsPlanned = 1 and IsAllowOutStock <> 0  and isnull(IsClosed,0)=0) and OutStockStatus <> 2";
            FilterFirstRevisionDone = "(BillVersionDone = 0 and isnull(BillVersionDone1,0) = 1 and isnull(BillVersionDone2,0) = 0 )";
            FilterSecondRevisionDone = "( BillVersionDone = 0 and isnull(BillVersionDone1,0) = 1 and isnull(BillVersionDone2,0) = 1 )";
            FilterNone = "";
            FilterAwaitingDispatch = "IsAllowOutStock = 1 and ApproveStatus = 2 and IsCompleted = 0 and IsCanceled = 0 and ( isnull(InvoiceQty,0) <> isnull(DispatchQty,0) )";
            // Columns are prefixed with the alias h, so this predicate only fits a query that
            // aliases its header table as h.
            FilterHeaderUnapproved = " h.ApproveStatus=0 and h.IsCompleted=0 and h.IsCanceled=0 ";
            FilterAwaitingGathering = "(IsAllowOutStock=0 or GatheringStatus<>2) and ApproveStatus=2 and IsCompleted=0 and IsCanceled=0 ";
            IdCache = new Dictionary<string, long>();
            billInfoCache = new Dictionary<string, DataSet>();
            tableCache = new Dictionary<string, DataTable>();
        }
        public BillCache()
        {
            q.ap.cnl();
            ced(this);
        }
    }
}
