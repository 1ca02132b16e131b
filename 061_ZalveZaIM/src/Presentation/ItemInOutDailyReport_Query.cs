/*
 * Builds the data for a daily stock receipt and issue report. OnPerformQuery narrows the grid
 * criteria to an item type, warehouse type 0 and in/out modes 1 and 2, then runs the base query.
 * OnHandleQueryResult reshapes the result table. It adds per-code quantity columns and expression
 * columns for inflow, outflow and closing totals. It fills each row's opening balance from the
 * BalanceData view of the ItemInOutDailyReport_Criteria adapter, matching on item code and, when
 * enabled, attributes and batch. It also appends rows for balances that have no movement.
 * GetItemNCodeData and FillPreviousDaySummation read pages through WSSynCaller and report errors
 * through WinFunction.ParseDBReturn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CYSAREX.Data;
using CYSAREX.Data.Adapter;
using CYSAREX.Data.Provider;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase.Basic;
using ZalveZa.IM.Adapter;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.Data;

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 库存收发日报表查询展示器
    /// </summary> 
    public class ItemInOutDailyReport_Query : PresentationQuery
    {
        /// <summary>
        /// Passes the page parameters and host controls straight to the base query presenter; no
        /// extra setup is done here.
        /// </summary>
        public ItemInOutDailyReport_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Cached parse of the "ItemType" page parameter; 0 means not parsed yet, so a value that
        /// fails to parse stays 0 and is parsed again on every read.
        /// </summary>
        private int m_iItemType;

        /// <summary>
        /// 物料类别
        /// </summary>
        private int ItemType
        {
            get
            {
                // Parses only while the cache is still 0 and the parameter is present and
                // non-empty.
                if (m_iItemType == 0 && PageParms.ContainsKey("ItemType") && !string.IsNullOrEmpty(PageParms["ItemType"]))
                {
                    int.TryParse(PageParms["ItemType"], out m_iItemType);
                }

                return m_iItemType;
            }
        }

        /// <summary>
        /// Adds fixed report filters to the incoming grid criteria and forwards new event args that
        /// carry the same field criteria and paging values to the base query.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string sFieldsCriteria = e.FieldsCriteria as string;
            string sGridCriteria = e.GridCriteria as string;
            int iStartIndex = e.ToPageIndex;

            bool bIsFirstPage = e.ToFirstPage;

            bool bIsLastPage = e.ToLastPage;



            // Joins the extra filters to any existing criteria with " and "; an empty criteria
            // string gets no leading connector.
            if (sGridCriteria != "")
            {
                sGridCriteria += " and ";
            }

            int iItemTypeIn = 0;

            if (PageParms.ContainsKey("ItemType") && !string.IsNullOrEmpty(PageParms["ItemType"]))
            {
                // A value that fails to parse leaves iItemTypeIn at 0, giving " ItemType = 0"; for
                // "2" the clause is " ItemType = 2".
                int.TryParse(PageParms["ItemType"], out iItemTypeIn);
                sGridCriteria += " ItemType = " + iItemTypeIn;
            }
            else //  为空时，查询所有库存物料.
            {
                // With no ItemType parameter, item types 1, 2 and 3 are all included.
                sGridCriteria += " ItemType in (1,2,3)";
            }

            // These conditions are appended in every case, so the report only ever sees warehouse
            // type 0 and in/out modes 1 and 2.
            sGridCriteria += " and StockWarehouseType = 0 and StockInOutMode in ( 1, 2 ) ";

            PerformQueryEventArgs e1 = new PerformQueryEventArgs(sFieldsCriteria, sGridCriteria, iStartIndex, bIsFirstPage, bIsLastPage);

            base.OnPerformQuery(e1);
        }


        /// <summary>
        /// Runs the base handling first, then rebuilds the result table in place: columns, opening
        /// balances and balance-only rows, before writing the values back to args.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            DataView dtReult = (DataView)args.ResultData;
            DataView dvSPOutData = (DataView)args.SPOutData;
            int iToPageIndex = args.ToPageIndex;
            int iPageTotalCount = args.PageTotalCount;
            List<DataColumn> aggregateAddColumns = args.AggregateAddColumns;

            // The adapter criteria must be an ItemInOutDailyReport_Criteria; its BalanceData, date
            // range and grouping flags drive everything below.
            ItemInOutDailyReport_Criteria ex = this.AdapterCriteria as ItemInOutDailyReport_Criteria;

            DataView dtVi = ex.BalanceData;

            DataTable dtResult = dtReult.Table;

            // An empty result gets one blank placeholder row; it is removed again at the end as
            // long as its ItemNCodeID is still DBNull.
            if (dtResult.Rows.Count == 0)
            {
                dtResult.Rows.Add(dtResult.NewRow());
            }

            #region 先对构造表进行整理

            // Each code in this list gets a "数量" and a "辅助数量" decimal column. Only the first is
            // checked, and both are added together, so a code whose quantity column already came
            // back from the query is left alone.
            List<int> resultColumnOffsets = new List<int>() { 101, 102, 103, 104, 108, 109, 121, 122, 123, 124, 127, 128, 129, 223, 10102, 10121 };

            for (int i = 0; i < resultColumnOffsets.Count; i++)
            {
                if (!dtResult.Columns.Contains(resultColumnOffsets[i].ToString() + "数量"))
                {
                    dtResult.Columns.Add(resultColumnOffsets[i].ToString() + "数量", typeof(decimal));
                    dtResult.Columns.Add(resultColumnOffsets[i].ToString() + "辅助数量", typeof(decimal));
                }
            }

            // These columns are added without a Contains check, so the result table must not
            // already have any of them, or Add throws.
            dtResult.Columns.Add("StartDate", typeof(DateTime));
            dtResult.Columns.Add("StartDateTo", typeof(DateTime));
            dtResult.Columns.Add("PureQty4PreviousDaySummation", typeof(decimal));
            dtResult.Columns.Add("SndPureQty4PreviousDaySummation", typeof(decimal));
            dtResult.Columns.Add("PureQty4InputSummation", typeof(decimal));
            dtResult.Columns.Add("SndPureQty4InputSummation", typeof(decimal));
            dtResult.Columns.Add("PureQty4OutputSummation", typeof(decimal));
            dtResult.Columns.Add("SndPureQty4OutputSummation", typeof(decimal));
            dtResult.Columns.Add("PureQty4TodaySummation", typeof(decimal));
            dtResult.Columns.Add("SndPureQty4TodaySummation", typeof(decimal));

            //入库
            dtResult.Columns["PureQty4InputSummation"].Expression = "iif ( isnull ( [101数量], 0 ) +isnull ( [102数量], 0 ) +isnull ( [103数量], 0 ) +isnull ( [104数量], 0 ) +isnull ( [108数量], 0 ) +isnull ( [109数量], 0 ) +isnull ( [223数量], 0 ) +isnull ( [10121数量], 0 )  = 0, null, isnull ( [101数量], 0 ) +isnull ( [102数量], 0 ) +isnull ( [103数量], 0 ) +isnull ( [104数量], 0 ) +isnull ( [108数量], 0 ) +isnull ( [109数量], 0 ) +isnull ( [223数量], 0 ) +isnull ( [10121数量], 0 ) )";
            // Both inflow totals sum eight code columns, with null counted as 0, and turn a zero
            // sum into null so the cell shows blank. For example, 101数量 = 5 and 223数量 = 3 with the
            // rest null gives 8, while 5 and -5 gives null.
            dtResult.Columns["SndPureQty4InputSummation"].Expression = "iif ( isnull ( [101辅助数量], 0 ) +isnull ( [102辅助数量], 0 ) +isnull ( [103辅助数量], 0 ) +isnull ( [104辅助数量], 0 ) +isnull ( [108辅助数量], 0 ) +isnull ( [109辅助数量], 0 ) +isnull ( [223辅助数量], 0 ) +isnull ( [10121辅助数量], 0 )  = 0, null, isnull ( [101辅助数量], 0 ) +isnull ( [102辅助数量], 0 ) +isnull ( [103辅助数量], 0 ) +isnull ( [104辅助数量], 0 ) +isnull ( [108辅助数量], 0 ) +isnull ( [109辅助数量], 0 ) +isnull ( [223辅助数量], 0 ) +isnull ( [10121辅助数量], 0 ) )";

            //出库
            dtResult.Columns["PureQty4OutputSummation"].Expression = "iif ( isnull ( [121数量], 0 ) +isnull ( [122数量], 0 ) +isnull ( [123数量], 0 ) +isnull ( [124数量], 0 ) +isnull ( [127数量], 0 ) +isnull ( [128数量], 0 ) +isnull ( [129数量], 0 ) +isnull ( [10102数量], 0 )  = 0, null, isnull ( [121数量], 0 ) +isnull ( [122数量], 0 ) +isnull ( [123数量], 0 ) +isnull ( [124数量], 0 ) +isnull ( [127数量], 0 ) +isnull ( [128数量], 0 ) +isnull ( [129数量], 0 ) +isnull ( [10102数量], 0 ) )";
            // Outflow totals follow the same null-as-zero and zero-to-null rule over the eight
            // outflow code columns.
            dtResult.Columns["SndPureQty4OutputSummation"].Expression = "iif ( isnull ( [121辅助数量], 0 ) +isnull ( [122辅助数量], 0 ) +isnull ( [123辅助数量], 0 ) +isnull ( [124辅助数量], 0 ) +isnull ( [127辅助数量], 0 ) +isnull ( [128辅助数量], 0 ) +isnull ( [129辅助数量], 0 ) +isnull ( [10102辅助数量], 0 )  = 0, null, isnull ( [121辅助数量], 0 ) +isnull ( [122辅助数量], 0 ) +isnull ( [123辅助数量], 0 ) +isnull ( [124辅助数量], 0 ) +isnull ( [127辅助数量], 0 ) +isnull ( [128辅助数量], 0 ) +isnull ( [129辅助数量], 0 ) +isnull ( [10102辅助数量], 0 ) )";

            #region 统计今日合计 = 期初 + 入库 - 出库

            // Closing equals opening plus inflow minus outflow. For example, 10 + 8 - 3 gives 15.
            // A net of 0 becomes null.
            dtResult.Columns["PureQty4TodaySummation"].Expression = "iif ( isnull ( PureQty4PreviousDaySummation, 0 ) +isnull ( PureQty4InputSummation, 0 ) -isnull ( PureQty4OutputSummation, 0 )  = 0, null, isnull ( PureQty4PreviousDaySummation, 0 ) +isnull ( PureQty4InputSummation, 0 ) -isnull ( PureQty4OutputSummation, 0 ) )";
            // The secondary closing total tests the primary quantities for zero, so it is null
            // whenever the primary net is zero, even if the secondary net is not.
            dtResult.Columns["SndPureQty4TodaySummation"].Expression = "iif ( isnull ( PureQty4PreviousDaySummation, 0 ) +isnull ( PureQty4InputSummation, 0 ) -isnull ( PureQty4OutputSummation, 0 )  = 0, null, isnull ( SndPureQty4PreviousDaySummation, 0 ) +isnull ( SndPureQty4InputSummation, 0 ) -isnull ( SndPureQty4OutputSummation, 0 ) )";

            #endregion

            #endregion

            // These flags decide whether rows are keyed by item code alone or also by the six
            // attributes and/or the batch.
            bool bByItemAttrib = ex.ByItemAttrib;
            bool bByItemBatch = ex.ByItemBatch;

            #region 按升序排列

            // The same sort key is set on the balance view and the result view, in ascending item
            // order.
            string sSort = "ItemNCodeID";

            if (bByItemAttrib)
            {
                sSort += ", ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6";
            }

            if (bByItemBatch)
            {
                sSort += ", ItemBatch";
            }

            dtVi.Sort = sSort;
            dtReult.Sort = sSort;

            #endregion

            #region 按设定规则查询出当前统计行的期初库存

            // For each result row, this stamps the report date range, then sums every balance row
            // with the same key into the opening-balance columns.
            for (int i = 0; i < dtReult.Count; i++)
            {
                dtReult[i]["StartDate"] = ex.StartDate;
                dtReult[i]["StartDateTo"] = ex.EndDate;

                // Trailing spaces are trimmed so padded codes still match in the filter
                // expression.
                string sItemNCode = Convert.ToString(dtReult[i]["ItemNCode"]).TrimEnd();

                decimal BalanceQty = 0; decimal BalanceSndQty = 0;

                string sItemBatch = "";

                if (bByItemBatch && dtReult[i]["ItemBatch"] != DBNull.Value)
                {
                    sItemBatch = Convert.ToString(dtReult[i]["ItemBatch"]).TrimEnd();
                }

                // Single quotes are doubled so codes containing a quote stay valid inside the
                // filter string literal.
                string sWhereEx = "ItemNCode = '" + sItemNCode.Replace("'", "''") + "'";

                if (bByItemAttrib)
                {
                    // Attributes 1-3 default to 0 and are compared unquoted as numbers. Attributes
                    // 4-6 default to '' and are compared as quoted strings. These match the isnull
                    // defaults in the filter, so a null here matches a null in the balance row.
                    string sAttrib1 = dtReult[i]["ItemAttrib1"] == DBNull.Value ? "0" : dtReult[i]["ItemAttrib1"].ToString().Trim();
                    string sAttrib2 = dtReult[i]["ItemAttrib2"] == DBNull.Value ? "0" : dtReult[i]["ItemAttrib2"].ToString().Trim();
                    string sAttrib3 = dtReult[i]["ItemAttrib3"] == DBNull.Value ? "0" : dtReult[i]["ItemAttrib3"].ToString().Trim();
                    string sAttrib4 = dtReult[i]["ItemAttrib4"] == DBNull.Value ? "" : dtReult[i]["ItemAttrib4"].ToString().Trim();
                    string sAttrib5 = dtReult[i]["ItemAttrib5"] == DBNull.Value ? "" : dtReult[i]["ItemAttrib5"].ToString().Trim();
                    string sAttrib6 = dtReult[i]["ItemAttrib6"] == DBNull.Value ? "" : dtReult[i]["ItemAttrib6"].ToString().Trim();

                    sWhereEx += string.Format(" And isnull(ItemAttrib1,0) = {0} And isnull(ItemAttrib2,0) = {1} And isnull(ItemAttrib3,0) = {2}  \r\n And isnull(ItemAttrib4,'') = '{3}' And isnull(ItemAttrib5,'') = '{4}' And isnull(ItemAttrib6,'') = '{5}' ",
                        new object[] { sAttrib1, sAttrib2, sAttrib3, sAttrib4.Replace("'", "''"), sAttrib5.Replace("'", "''"), sAttrib6.Replace("'", "''") });
                }

                if (bByItemBatch)
                {
                    sWhereEx += " And ItemBatch = '" + sItemBatch.Replace("'", "''") + "'";
                }

                // The filter is replaced on every pass, so each row sees only its own matching
                // balance rows.
                dtVi.RowFilter = sWhereEx;

                // With no matching balance the opening columns are left untouched, that is null
                // for rows from the query.
                if (dtVi.Count <= 0)
                {
                    continue;
                }

                for (int j = 0; j < dtVi.Count; j++)
                {
                    // BalancePureQty is converted with no DBNull check, so every matched balance
                    // row needs a value there; the secondary quantity skips nulls.
                    BalanceQty += Convert.ToDecimal(dtVi[j]["BalancePureQty"]);

                    if (dtVi[j]["BalanceSndPureQty"] != DBNull.Value)
                    {
                        BalanceSndQty += Convert.ToDecimal(dtVi[j]["BalanceSndPureQty"]);
                    }
                }

                //期初库存
                if (BalanceQty != 0)
                {
                    // A zero primary total blanks both opening columns, including a non-zero
                    // secondary sum.
                    dtReult[i]["PureQty4PreviousDaySummation"] = BalanceQty;
                    dtReult[i]["SndPureQty4PreviousDaySummation"] = BalanceSndQty;
                }
                else
                {
                    dtReult[i]["PureQty4PreviousDaySummation"] = DBNull.Value;
                    dtReult[i]["SndPureQty4PreviousDaySummation"] = DBNull.Value;
                }
            }

            #endregion

            // Marks every current row Unchanged, so the RowState check in the next loop can tell
            // rows appended there from rows that came from the query.
            dtResult.AcceptChanges();

            dtReult = dtResult.DefaultView;

            // The aggregate column list is emptied before the view is handed back.
            aggregateAddColumns.Clear();

            #region 添加行: 只有期初库存而没有收发的物料

            // Walks the whole balance table, not the filtered view, so the RowFilter left over
            // from the previous loop has no effect here.
            foreach (DataRow drBalance in dtVi.Table.Rows)
            {
                string sItemNCode = Convert.ToString(drBalance["ItemNCode"]).TrimEnd();

                string sItemBatch = "";

                if (bByItemBatch && drBalance["ItemBatch"] != DBNull.Value)
                {
                    sItemBatch = Convert.ToString(drBalance["ItemBatch"]).TrimEnd();
                }

                string sWhere = "ItemNCode = '" + sItemNCode.Replace("'", "''") + "'";

                if (bByItemAttrib)
                {
                    string sAttrib1 = drBalance["ItemAttrib1"] == DBNull.Value ? "0" : drBalance["ItemAttrib1"].ToString().Trim();
                    string sAttrib2 = drBalance["ItemAttrib2"] == DBNull.Value ? "0" : drBalance["ItemAttrib2"].ToString().Trim();
                    string sAttrib3 = drBalance["ItemAttrib3"] == DBNull.Value ? "0" : drBalance["ItemAttrib3"].ToString().Trim();
                    string sAttrib4 = drBalance["ItemAttrib4"] == DBNull.Value ? "" : drBalance["ItemAttrib4"].ToString().Trim();
                    string sAttrib5 = drBalance["ItemAttrib5"] == DBNull.Value ? "" : drBalance["ItemAttrib5"].ToString().Trim();
                    string sAttrib6 = drBalance["ItemAttrib6"] == DBNull.Value ? "" : drBalance["ItemAttrib6"].ToString().Trim();

                    sWhere += string.Format(" And isnull(ItemAttrib1,0) = {0} And isnull(ItemAttrib2,0) = {1} And isnull(ItemAttrib3,0) = {2}  \r\n And isnull(ItemAttrib4,'') = '{3}' And isnull(ItemAttrib5,'') = '{4}' And isnull(ItemAttrib6,'') = '{5}' ",
                        new object[] { sAttrib1, sAttrib2, sAttrib3, sAttrib4.Replace("'", "''"), sAttrib5.Replace("'", "''"), sAttrib6.Replace("'", "''") });
                }

                if (bByItemBatch)
                {
                    sWhere += " And ItemBatch = '" + sItemBatch.Replace("'", "''") + "'";
                }

                // The search runs against the table, so rows added earlier in this loop also
                // count; a second balance row with the same key is added into the row already
                // produced instead of producing a duplicate.
                DataRow[] drFound = dtResult.Select(sWhere);

                // A match that is a query row already got its balance in the first loop and is
                // skipped. A match that is an Added row was created earlier in this loop, so the
                // amount is added to it.
                if (drFound.Length != 0)
                {
                    if (drFound[0].RowState == DataRowState.Added)
                    {
                        drFound[0]["PureQty4PreviousDaySummation"] = ToDecimalOrZero(drFound[0]["PureQty4PreviousDaySummation"]) + ToDecimalOrZero(drBalance["BalancePureQty"]);
                        drFound[0]["SndPureQty4PreviousDaySummation"] = ToDecimalOrZero(drFound[0]["SndPureQty4PreviousDaySummation"]) + ToDecimalOrZero(drBalance["BalanceSndPureQty"]);
                    }

                    continue;
                }

                // A new row copies only identity, unit and grouping fields; its movement columns
                // stay null, so its inflow and outflow totals evaluate to null.
                DataRow drAdd = dtReult.Table.NewRow();

                drAdd["ItemNCodeID"] = drBalance["ItemNCodeID"];
                drAdd["ItemNCode"] = drBalance["ItemNCode"];
                drAdd["ItemNCodeName"] = drBalance["ItemNCodeName"];
                drAdd["UOM"] = drBalance["UOM"];
                drAdd["SndUOM"] = drBalance["SndUOM"];

                if (bByItemAttrib)
                {
                    drAdd["ItemAttrib1"] = drBalance["ItemAttrib1"];
                    drAdd["ItemAttrib2"] = drBalance["ItemAttrib2"];
                    drAdd["ItemAttrib3"] = drBalance["ItemAttrib3"];
                    drAdd["ItemAttrib4"] = drBalance["ItemAttrib4"];
                    drAdd["ItemAttrib5"] = drBalance["ItemAttrib5"];
                    drAdd["ItemAttrib6"] = drBalance["ItemAttrib6"];
                }

                if (bByItemBatch)
                {
                    drAdd["ItemBatch"] = drBalance["ItemBatch"];
                }

                //期初库存
                drAdd["PureQty4PreviousDaySummation"] = drBalance["BalancePureQty"];
                // The opening values are copied as stored, without the zero-to-null rule applied
                // to query rows, so a zero balance row shows 0.
                drAdd["SndPureQty4PreviousDaySummation"] = drBalance["BalanceSndPureQty"];

                dtReult.Table.Rows.Add(drAdd);
            }

            #endregion

            // Drops the placeholder row added for an empty result; only the first row is checked,
            // and only when its ItemNCodeID is DBNull.
            if (dtReult.Table.Rows.Count > 0 && dtReult.Table.Rows[0]["ItemNCodeID"] == DBNull.Value)
            {
                dtReult.Table.Rows.RemoveAt(0);
            }

            // The rebuilt view is written back together with the unchanged output data and paging
            // values read earlier.
            args.ResultData = dtReult;
            args.SPOutData = dvSPOutData;
            args.ToPageIndex = iToPageIndex;
            args.PageTotalCount = iPageTotalCount;
        }

        /// <summary>
        /// Treats both null and DBNull as 0, so the sums in the balance-only loop can add cells
        /// that were never filled.
        /// </summary>
        private static decimal ToDecimalOrZero(object oValue)
        {
            return oValue == null || oValue == DBNull.Value ? 0m : Convert.ToDecimal(oValue);
        }

        /// <summary>
        /// Builds an item-code filter from optional lower and upper bounds and always limits it to
        /// leaf codes that are not forbidden. For example, "A" and "C" give "NCode&gt;='A' and
        /// NCode&lt;='C' and NCodeIsLeaf&lt;&gt;0 and NCodeForbidden&lt;&gt;1". An empty bound is
        /// left out.
        /// </summary>
        private DataView GetItemNCodeData(string sStartNCode, string sEndNCode)
        {
            int iReturn = 0;
            enDataProxyError eError = default(enDataProxyError);
            string sErrorMsg = "";
            string sWhere = "";

            if (sStartNCode != "")
            {
                sWhere = "NCode>='" + (sStartNCode ?? "").Replace("'", "''") + "'";
            }

            if (sEndNCode != "")
            {
                if (sWhere != "")
                {
                    sWhere += " and ";
                }

                sWhere += "NCode<='" + (sEndNCode ?? "").Replace("'", "''") + "'";
            }

            if (sWhere != "")
            {
                sWhere += " and ";
            }

            sWhere += "NCodeIsLeaf<>0 and NCodeForbidden<>1";

            // Fetches one page for the filter; ParseDBReturn then handles the returned code, error
            // kind and message.
            DataView dvResult = WSSynCaller.GetOnePage(false, 30800, sWhere, ref iReturn, ref eError, ref sErrorMsg);

            WinFunction.ParseDBReturn(iReturn, eError, sErrorMsg);

            return dvResult;
        }

        /// <summary>
        /// Fetches every non-cancelled movement for the row's item in warehouse type 0 and modes 1
        /// and 2. It adds their signed quantities to the row's existing opening values, which start
        /// from 0 when null, and writes the totals back.
        /// </summary>
        private void FillPreviousDaySummation(ref DataRow drRow)
        {
            string sItemNCodeID = drRow["ItemNCodeID"].ToString();
            int iReturn = 0;
            enDataProxyError eError = default(enDataProxyError);
            string sErrorMsg = "";

            DataView dvDetail = WSSynCaller.GetOnePage(false, 71100, "ItemNCodeID =" + sItemNCodeID + " and StockWarehouseType = 0 and StockInOutMode in ( 1, 2 ) and IsCanceled<>1", ref iReturn, ref eError, ref sErrorMsg);

            WinFunction.ParseDBReturn(iReturn, eError, sErrorMsg);

            decimal decSumQty = drRow["PureQty4PreviousDaySummation"] == DBNull.Value ? 0m : Convert.ToDecimal(drRow["PureQty4PreviousDaySummation"]);
            decimal sndSumQty = drRow["SndPureQty4PreviousDaySummation"] == DBNull.Value ? 0m : Convert.ToDecimal(drRow["SndPureQty4PreviousDaySummation"]);
            decimal decBillQty = 0;
            decimal sndBillQty = 0;
            int iBDBillClassID = 0;

            foreach (DataRowView drv in dvDetail)
            {
                bool bIsRedBill = Convert.ToBoolean(drv["IsRedBill"]);

                iBDBillClassID = Convert.ToInt32(drv["BDBillClassID"]);

                // Quantities are converted through Convert.ToInt64 before they are added; null
                // counts as 0.
                decBillQty = drv["PureQty"] == DBNull.Value ? 0L : Convert.ToInt64(drv["PureQty"]);
                sndBillQty = drv["SndPureQty"] == DBNull.Value ? 0L : Convert.ToInt64(drv["SndPureQty"]);

                //出库类单据: 数量减少
                if (iBDBillClassID == 121 || iBDBillClassID == 122 || iBDBillClassID == 123 || iBDBillClassID == 124
                    || iBDBillClassID == 128 || iBDBillClassID == 129 || iBDBillClassID == 133)
                {
                    // Bill classes 121, 122, 123, 124, 128, 129 and 133 reduce stock, so their
                    // quantities are negated.
                    decBillQty = -1 * decBillQty;
                    sndBillQty = -1 * sndBillQty;
                }

                //红字单据取反
                decSumQty += bIsRedBill ? -1 * decBillQty : decBillQty;
                // A red bill flips the sign again. For example, class 121 with PureQty 5 adds -5,
                // or +5 when IsRedBill is true.
                sndSumQty += bIsRedBill ? -1 * sndBillQty : sndBillQty;
            }

            drRow["PureQty4PreviousDaySummation"] = decSumQty;
            drRow["SndPureQty4PreviousDaySummation"] = sndSumQty;
        }

    }
}
