/*
 * Builds a stock ledger view for the query screen. Before querying, it can replace the grid
 * criteria with the item code, fiscal year and fiscal period passed in through page parameters.
 * After the base class returns rows, it adds placeholder rows for fiscal months that have no data
 * and sorts the rows. It then rebuilds them into a new table that, for each period, holds an
 * opening-balance row, the detail rows with running balances and a period-total row, plus a
 * year-to-date row at each year end. Balances carry forward through the last row appended to the
 * new table, and the starting figures come from the StockDeskBook_Criteria held in
 * AdapterCriteria, which the result handler reads without a null check. When there are no rows at
 * all, balance rows are built from the criteria's starting figures alone.
 */
#region using

using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIControl.ResultGridView;
using ZalveZa.IM.Adapter;
using ZalveZa.Presentation;

#endregion

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// Query presenter that rewrites criteria on the way in and reshapes result rows on the way
    /// out; all paging and data access stay in PresentationQuery.
    /// </summary>
    public class StockDeskBook_Query : PresentationQuery
    {
        public StockDeskBook_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Copies the incoming arguments into locals, may rewrite only GridCriteria, then hands a
        /// freshly built PerformQueryEventArgs to the base class, so the caller's event object is
        /// left unchanged.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string FieldsCriteria = e.FieldsCriteria;
            string GridCriteria = e.GridCriteria;
            int ToPageIndex = e.ToPageIndex;
            bool ToFirstPage = e.ToFirstPage;
            bool ToLastPage = e.ToLastPage;

            #region 处理条件
            StockDeskBook_Criteria Criteria = this.AdapterCriteria as StockDeskBook_Criteria;
            if (Criteria != null)
            {
                // The mode is reset to Normal on every query, whatever an earlier query left in
                // the shared criteria object.
                Criteria.QueryMode = StockDeskBook_Criteria.QueryModes.Normal;

                //将畫面routeParms中設定的條件，預設轉為畫面欄位條件
                if (PageParms.ContainsKey("FromPage_HiddenCriteria") && this.PageParms["FromPage_HiddenCriteria"] == "1")
                {
                    // Clearing first means anything typed into the grid is dropped, and only the
                    // passed-in values filter the query.
                    GridCriteria = "";
                    // TrimEnd with an empty array trims trailing whitespace, so a parameter of
                    // only blanks adds no clause.
                    if (this.PageParms["ItemNCode"].ToString().TrimEnd(new char[] { }) != "")
                    {
                        if (GridCriteria != "")
                        {
                            GridCriteria += " and ";
                        }
                        // Single quotes are doubled so the value stays one SQL literal; ItemNCode
                        // "A'1" with FiscalPeriod "3" gives "ItemNCode='A''1' and
                        // FiscalPeriod='3'".
                        GridCriteria += "ItemNCode='" + this.PageParms["ItemNCode"].Replace("'", "''") + "'";
                    }
                    if (this.PageParms["FiscalYear"].ToString().TrimEnd(new char[] { }) != "")
                    {
                        if (GridCriteria != "")
                        {
                            GridCriteria += " and ";
                        }
                        GridCriteria += "FiscalYear='" + this.PageParms["FiscalYear"].Replace("'", "''") + "'";
                    }
                    if (this.PageParms["FiscalPeriod"].ToString().TrimEnd(new char[] { }) != "")
                    {
                        if (GridCriteria != "")
                        {
                            GridCriteria += " and ";
                        }
                        GridCriteria += "FiscalPeriod='" + this.PageParms["FiscalPeriod"].Replace("'", "''") + "'";
                    }
                }
            }
            #endregion

            // The field criteria and paging values pass through untouched; only the grid criteria
            // may differ from what arrived.
            PerformQueryEventArgs e1 = new PerformQueryEventArgs(FieldsCriteria, GridCriteria, ToPageIndex, ToFirstPage, ToLastPage);
            base.OnPerformQuery(e1);
        }

        /// <summary>
        /// Adds no behaviour of its own; every action is handled by the base class.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // The base class runs first, so the rows reshaped below are whatever it leaves in
            // args.
            base.OnHandleQueryResult(args);

            DataView dvResult = args.ResultData;
            DataView dvSPOut = args.SPOutData;
            int ToPageIndex = args.ToPageIndex;
            int PageTotalCount = args.PageTotalCount;
            StockDeskBook_Criteria Criteria = this.AdapterCriteria as StockDeskBook_Criteria;

            // CurYear and CurPeriod start at 0, so the first row processed always opens a new
            // period unless its year and period are both 0.
            int CurYear = 0;
            int CurPeriod = 0;
            // These hold the item code, attributes and batch of the first row of the current
            // period and are written into that period's opening row.
            string ItemNCode = "";
            string ItemAttrib1 = "", ItemAttrib2 = "", ItemAttrib3 = "", ItemAttrib4 = "", ItemAttrib5 = "", ItemAttrib6 = "";
            string ItemBatch = "";

            // The begin and end year and period only bound the months that get placeholder rows;
            // the no-data branch further down reads the separate FiscalYearFrom/To and
            // FiscalPeriodFrom/To values.
            int BeginYear = Convert.ToInt32(Criteria.BeginFiscalYear);
            int BeginPeriod = Convert.ToInt32(Criteria.BeginFiscalPeriod);
            int EndYear = Convert.ToInt32(Criteria.EndFiscalYear);
            int EndPeriod = Convert.ToInt32(Criteria.EndFiscalPeriod);
            bool bShowItemAttrib = Criteria.ShowItemAttrib;
            bool bShowItemBatch = Criteria.ShowItemBatch;

            //本期合计
            decimal LocInPureQty = decimal.Zero, LocInSndPureQty = decimal.Zero, LocInTotalAmount = decimal.Zero;
            // The Loc* period totals are zeroed at every new period. The LocSum* year totals are
            // zeroed only when the fiscal year changes, seeded from the criteria on the first
            // opening row, and increased by the period totals at each period end.
            decimal LocOutPureQty = decimal.Zero, LocOutSndPureQty = decimal.Zero, LocOutTotalAmount = decimal.Zero;
            //本年累计
            decimal LocSumInPureQty = decimal.Zero, LocSumInSndPureQty = decimal.Zero, LocSumInTotalAmount = decimal.Zero;
            decimal LocSumOutPureQty = decimal.Zero, LocSumOutSndPureQty = decimal.Zero, LocSumOutTotalAmount = decimal.Zero;

            #region 补齐无资料的期间
            // The flag column is added before cloning, so the placeholder table has it too; real
            // rows keep DBNull in it, and that DBNull is what later lets a row be shown as detail.
            dvResult.Table.Columns.Add("IsVirtualAdd", typeof(bool));
            DataTable dtVirtual = dvResult.Table.Clone();
            // Both bounds become first-of-month dates; begin period 11 and end period 2 of the
            // following year walk four months: 11, 12, 1, 2.
            DateTime dtFrom = Convert.ToDateTime(BeginYear + "-" + BeginPeriod + "-01");
            DateTime dtTo = Convert.ToDateTime(EndYear + "-" + EndPeriod + "-01");
            // Runs while the current month is not after the end month; if the begin month is after
            // the end month, no placeholder is made.
            while (dtTo.Subtract(dtFrom).Days >= 0)
            {
                string sYear = dtFrom.ToString("yyyy");
                string sMonth = dtFrom.ToString("MM");
                // A month gets a placeholder only if no returned row has that fiscal year and
                // period.
                if (dvResult.Table.Select("FiscalYear=" + sYear + " and FiscalPeriod=" + sMonth).Length == 0)
                {
                    DataRow drVirtual = dtVirtual.NewRow();
                    // A placeholder spans the whole month (DateTo is the day before the next month
                    // starts). Its quantities and amounts stay DBNull, so in the main loop it
                    // takes the inbound branch with zeros and moves no balance, yet still gives
                    // its month opening and total rows.
                    drVirtual["DateFrom"] = sYear + "-" + sMonth + "-01";
                    drVirtual["DateTo"] = dtFrom.AddMonths(1).AddDays(-1);
                    drVirtual["BillDate"] = sYear + "-" + sMonth + "-01";
                    drVirtual["FiscalYear"] = sYear;
                    drVirtual["FiscalPeriod"] = sMonth;
                    drVirtual["IsRedBill"] = 0;
                    drVirtual["StockInOutMode"] = 1;
                    drVirtual["IsVirtualAdd"] = 1;
                    dtVirtual.Rows.Add(drVirtual);
                }
                dtFrom = dtFrom.AddMonths(1);
            }
            // Placeholders are collected in a separate clone and imported after the scan, so the
            // Select above only ever searches the returned rows.
            foreach (DataRow drVirtual in dtVirtual.Rows)
            {
                dvResult.Table.ImportRow(drVirtual);
            }
            #endregion

            #region 排序与结果栏位
            // The main loop finds period boundaries by comparing neighbouring rows, so year and
            // period must lead the sort; the rest orders detail rows within a period.
            string OrderBy = "FiscalYear, FiscalPeriod,BillDate, StockBillNo, ItemNCode";
            if (bShowItemAttrib)
            {
                OrderBy += ", ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6";
            }
            if (bShowItemBatch)
            {
                OrderBy += ", ItemBatch";
            }
            dvResult.Sort = OrderBy;

            // These computed columns go on the source table before dtTemp is cloned, so the output
            // table gets them as well.
            dvResult.Table.Columns.Add("TransactionType", typeof(string));
            dvResult.Table.Columns.Add("InPureQty", typeof(decimal));
            dvResult.Table.Columns.Add("InSndPureQty", typeof(decimal));
            dvResult.Table.Columns.Add("InCostPrice", typeof(decimal));
            dvResult.Table.Columns.Add("InTotalAmount", typeof(decimal));
            dvResult.Table.Columns.Add("OutPureQty", typeof(decimal));
            dvResult.Table.Columns.Add("OutSndPureQty", typeof(decimal));
            dvResult.Table.Columns.Add("OutCostPrice", typeof(decimal));
            dvResult.Table.Columns.Add("OutTotalAmount", typeof(decimal));
            dvResult.Table.Columns.Add("BalPureQty", typeof(decimal));
            dvResult.Table.Columns.Add("BalSndPureQty", typeof(decimal));
            dvResult.Table.Columns.Add("BalCostPrice", typeof(decimal));
            dvResult.Table.Columns.Add("BalTotalAmount", typeof(decimal));
            dvResult.Table.AcceptChanges();
            #endregion

            // dtTemp receives every output row; detail rows are copied into it from the source
            // rows, and opening and total rows are created in it directly.
            DataTable dtTemp = dvResult.Table.Clone();
            DataRow drTemp;
            // The count includes placeholders, so it is zero only when the query returned nothing
            // and the begin/end range covers no month.
            int nRowCount = dvResult.Count;

            #region 组织明细、期初结存、本期合计与本年累计
            int nCount = dvResult.Count;
            // Each pass handles one sorted row: an opening row if it starts a period, then its
            // detail row, then totals if it ends a period.
            for (int i = 0; i < nCount; i++)
            {
                int nYear = Convert.ToInt32(dvResult[i]["FiscalYear"]);
                int nPeriod = Convert.ToInt32(dvResult[i]["FiscalPeriod"]);
                string sItemNCode = Convert.ToString(dvResult[i]["ItemNCode"]).TrimEnd(new char[] { });
                string sItemAttrib1 = "", sItemAttrib2 = "", sItemAttrib3 = "", sItemAttrib4 = "", sItemAttrib5 = "", sItemAttrib6 = "";
                if (bShowItemAttrib)
                {
                    sItemAttrib1 = Convert.ToString(dvResult[i]["ItemAttrib1"]).TrimEnd(new char[] { });
                    sItemAttrib2 = Convert.ToString(dvResult[i]["ItemAttrib2"]).TrimEnd(new char[] { });
                    sItemAttrib3 = Convert.ToString(dvResult[i]["ItemAttrib3"]).TrimEnd(new char[] { });
                    sItemAttrib4 = Convert.ToString(dvResult[i]["ItemAttrib4"]).TrimEnd(new char[] { });
                    sItemAttrib5 = Convert.ToString(dvResult[i]["ItemAttrib5"]).TrimEnd(new char[] { });
                    sItemAttrib6 = Convert.ToString(dvResult[i]["ItemAttrib6"]).TrimEnd(new char[] { });
                }
                string sItemBatch = "";
                if (bShowItemBatch)
                {
                    sItemBatch = Convert.ToString(dvResult[i]["ItemBatch"]).TrimEnd(new char[] { });
                }

                bool bNewPeriod = false;
                bool bPeriodEnd = false;

                // Any change of year or period starts a new period; a change of year also clears
                // the year totals first.
                if (CurYear != nYear || CurPeriod != nPeriod)
                {
                    if (CurYear != nYear)
                    {
                        //跨年，重置本年累计
                        LocSumInPureQty = decimal.Zero;
                        LocSumInSndPureQty = decimal.Zero;
                        LocSumInTotalAmount = decimal.Zero;
                        LocSumOutPureQty = decimal.Zero;
                        LocSumOutSndPureQty = decimal.Zero;
                        LocSumOutTotalAmount = decimal.Zero;
                    }
                    CurYear = nYear;
                    CurPeriod = nPeriod;
                    bNewPeriod = true;
                }

                //期初结存
                if (bNewPeriod)
                {
                    // The opening row takes its item code, attributes and batch from the first row
                    // of the period.
                    ItemNCode = sItemNCode;
                    if (bShowItemAttrib)
                    {
                        ItemAttrib1 = sItemAttrib1;
                        ItemAttrib2 = sItemAttrib2;
                        ItemAttrib3 = sItemAttrib3;
                        ItemAttrib4 = sItemAttrib4;
                        ItemAttrib5 = sItemAttrib5;
                        ItemAttrib6 = sItemAttrib6;
                    }
                    if (bShowItemBatch)
                    {
                        ItemBatch = sItemBatch;
                    }

                    LocInPureQty = decimal.Zero;
                    LocInSndPureQty = decimal.Zero;
                    LocInTotalAmount = decimal.Zero;
                    LocOutPureQty = decimal.Zero;
                    LocOutSndPureQty = decimal.Zero;
                    LocOutTotalAmount = decimal.Zero;

                    drTemp = dtTemp.NewRow();
                    drTemp["FiscalYear"] = CurYear;
                    drTemp["FiscalPeriod"] = CurPeriod;
                    drTemp["BillDate"] = dvResult[i]["DateFrom"];
                    drTemp["ItemNCode"] = ItemNCode;
                    // Blank attributes stay DBNull in the opening row.
                    if (ItemAttrib1.TrimEnd(new char[] { }) != "")
                    {
                        drTemp["ItemAttrib1"] = Convert.ToDecimal(ItemAttrib1);
                    }
                    if (ItemAttrib2.TrimEnd(new char[] { }) != "")
                    {
                        drTemp["ItemAttrib2"] = Convert.ToDecimal(ItemAttrib2);
                    }
                    if (ItemAttrib3.TrimEnd(new char[] { }) != "")
                    {
                        drTemp["ItemAttrib3"] = Convert.ToDecimal(ItemAttrib3);
                    }
                    if (ItemAttrib4.TrimEnd(new char[] { }) != "")
                    {
                        drTemp["ItemAttrib4"] = ItemAttrib4;
                    }
                    if (ItemAttrib5.TrimEnd(new char[] { }) != "")
                    {
                        drTemp["ItemAttrib5"] = ItemAttrib5;
                    }
                    if (ItemAttrib6.TrimEnd(new char[] { }) != "")
                    {
                        drTemp["ItemAttrib6"] = ItemAttrib6;
                    }
                    // Batch is always written and is empty text when batches are not shown.
                    drTemp["ItemBatch"] = ItemBatch;
                    drTemp["TransactionType"] = "期初结存";

                    // Only the first period finds dtTemp empty, so it takes its balance from the
                    // criteria's start figures and seeds the year totals from the criteria's
                    // in/out figures. Later periods already have at least the previous opening and
                    // total rows. Start qty 10 with amount 250 gives cost price 25; start qty 0
                    // gives 0.
                    if (dtTemp.Rows.Count <= 1)
                    {
                        drTemp["BalPureQty"] = Criteria.StartPureQty;
                        drTemp["BalSndPureQty"] = Criteria.StartSndPureQty;
                        drTemp["BalCostPrice"] = Criteria.StartPureQty == decimal.Zero ? decimal.Zero : (Criteria.SumStartTotalAmount / Criteria.StartPureQty);
                        drTemp["BalTotalAmount"] = Criteria.SumStartTotalAmount;

                        LocSumInPureQty = Criteria.InPureQty;
                        LocSumInSndPureQty = Criteria.InSndPureQty;
                        LocSumInTotalAmount = Criteria.InTotalAmount;
                        LocSumOutPureQty = Criteria.OutPureQty;
                        LocSumOutSndPureQty = Criteria.OutSndPureQty;
                        LocSumOutTotalAmount = Criteria.OutTotalAmount;
                    }
                    else
                    {
                        // The second-to-last row holds the previous closing balance either way.
                        // After a year end it is the period-total row, ahead of the year-to-date
                        // row that has no balances. Otherwise it is the last detail row, or the
                        // opening row, whose balance the period total copied.
                        DataRow drPrevTotal = dtTemp.Rows[dtTemp.Rows.Count - 2];
                        drTemp["BalPureQty"] = drPrevTotal["BalPureQty"] != System.DBNull.Value ? Convert.ToDecimal(drPrevTotal["BalPureQty"]) : decimal.Zero;
                        drTemp["BalSndPureQty"] = drPrevTotal["BalSndPureQty"] != System.DBNull.Value ? Convert.ToDecimal(drPrevTotal["BalSndPureQty"]) : decimal.Zero;
                        drTemp["BalCostPrice"] = drPrevTotal["BalCostPrice"] != System.DBNull.Value ? Convert.ToDecimal(drPrevTotal["BalCostPrice"]) : decimal.Zero;
                        drTemp["BalTotalAmount"] = drPrevTotal["BalTotalAmount"] != System.DBNull.Value ? Convert.ToDecimal(drPrevTotal["BalTotalAmount"]) : decimal.Zero;
                    }
                    dtTemp.Rows.Add(drTemp);
                }

                //明细
                drTemp = dvResult[i].Row;
                // Year and period are cleared on the source row so that detail rows show them
                // blank; only opening rows carry them in the output.
                drTemp["FiscalYear"] = System.DBNull.Value;
                drTemp["FiscalPeriod"] = System.DBNull.Value;
                bool bIsRedBill = Convert.ToBoolean(dvResult[i]["IsRedBill"]);
                // The bill class name becomes the transaction type, with "(红)" appended for red
                // bills.
                drTemp["TransactionType"] = Convert.ToString(dvResult[i]["BDBillClassName"]).TrimEnd(new char[] { }) + (bIsRedBill ? "(红)" : "");

                // DBNull is read as zero, which makes placeholder rows contribute nothing.
                decimal PureQty = dvResult[i]["PureQty"] == System.DBNull.Value ? decimal.Zero : Convert.ToDecimal(dvResult[i]["PureQty"]);
                decimal SndPureQty = dvResult[i]["SndPureQty"] == System.DBNull.Value ? decimal.Zero : Convert.ToDecimal(dvResult[i]["SndPureQty"]);
                decimal CostPrice = dvResult[i]["CostPrice"] == System.DBNull.Value ? decimal.Zero : Convert.ToDecimal(dvResult[i]["CostPrice"]);
                decimal TotalAmount = dvResult[i]["TotalAmount"] == System.DBNull.Value ? decimal.Zero : Convert.ToDecimal(dvResult[i]["TotalAmount"]);

                // The running balance continues from the last row in dtTemp, which is the period's
                // opening row or the latest imported detail row; placeholder rows are never
                // imported, so they never serve as this source.
                DataRow drLast = dtTemp.Rows[dtTemp.Rows.Count - 1];
                decimal LastBalPureQty = drLast["BalPureQty"] == System.DBNull.Value ? decimal.Zero : Convert.ToDecimal(drLast["BalPureQty"]);
                decimal LastBalSndPureQty = drLast["BalSndPureQty"] == System.DBNull.Value ? decimal.Zero : Convert.ToDecimal(drLast["BalSndPureQty"]);
                decimal LastBalTotalAmount = drLast["BalTotalAmount"] == System.DBNull.Value ? decimal.Zero : Convert.ToDecimal(drLast["BalTotalAmount"]);

                // Modes 1 and 4 are inbound and modes 2 and 5 are outbound; any other mode fills
                // no in, out or balance column and adds to no total.
                int nInOutMode = Convert.ToInt32(dvResult[i]["StockInOutMode"]);
                if (nInOutMode == 1 || nInOutMode == 4)
                {
                    //入库
                    drTemp["InPureQty"] = PureQty;
                    drTemp["InSndPureQty"] = SndPureQty;
                    drTemp["InCostPrice"] = CostPrice;
                    drTemp["InTotalAmount"] = TotalAmount;
                    drTemp["BalPureQty"] = LastBalPureQty + PureQty;
                    drTemp["BalSndPureQty"] = LastBalSndPureQty + SndPureQty;
                    drTemp["BalTotalAmount"] = LastBalTotalAmount + TotalAmount;
                    // Cost price is set only for a nonzero balance quantity and is otherwise left
                    // DBNull; a balance of 10 qty and 250 amount plus an inbound of 5 qty and 150
                    // amount gives 15, 400 and about 26.67.
                    if (Convert.ToDecimal(drTemp["BalPureQty"]) != decimal.Zero)
                    {
                        drTemp["BalCostPrice"] = Convert.ToDecimal(drTemp["BalTotalAmount"]) / Convert.ToDecimal(drTemp["BalPureQty"]);
                    }

                    LocInPureQty = LocInPureQty + PureQty;
                    LocInSndPureQty = LocInSndPureQty + SndPureQty;
                    LocInTotalAmount = LocInTotalAmount + TotalAmount;
                }
                else if (nInOutMode == 2 || nInOutMode == 5)
                {
                    //出库
                    drTemp["OutPureQty"] = PureQty;
                    drTemp["OutSndPureQty"] = SndPureQty;
                    drTemp["OutCostPrice"] = CostPrice;
                    drTemp["OutTotalAmount"] = TotalAmount;
                    drTemp["BalPureQty"] = LastBalPureQty - PureQty;
                    drTemp["BalSndPureQty"] = LastBalSndPureQty - SndPureQty;
                    drTemp["BalTotalAmount"] = LastBalTotalAmount - TotalAmount;
                    // Same zero check as the inbound branch; an outbound that empties the stock
                    // leaves the balance cost price DBNull.
                    if (Convert.ToDecimal(drTemp["BalPureQty"]) != decimal.Zero)
                    {
                        drTemp["BalCostPrice"] = Convert.ToDecimal(drTemp["BalTotalAmount"]) / Convert.ToDecimal(drTemp["BalPureQty"]);
                    }

                    LocOutPureQty = LocOutPureQty + PureQty;
                    LocOutSndPureQty = LocOutSndPureQty + SndPureQty;
                    LocOutTotalAmount = LocOutTotalAmount + TotalAmount;
                }

                //补齐的期间不显示明细
                if (drTemp["IsVirtualAdd"] == System.DBNull.Value)
                {
                    // ImportRow copies the row with its computed columns into dtTemp, so a month
                    // that has only a placeholder shows just its opening and total rows.
                    dtTemp.ImportRow(drTemp);
                }

                // A period ends at the last row or when the next row has a different year or
                // period; this relies on the sort set above.
                if (i + 1 == dvResult.Count)
                {
                    bPeriodEnd = true;
                }
                else if (CurYear != Convert.ToInt32(dvResult[i + 1]["FiscalYear"]))
                {
                    bPeriodEnd = true;
                }
                else if (CurPeriod != Convert.ToInt32(dvResult[i + 1]["FiscalPeriod"]))
                {
                    bPeriodEnd = true;
                }

                if (bPeriodEnd)
                {
                    //本期合计
                    drTemp = dtTemp.NewRow();
                    // The total row is dated with the period's DateTo, and its balances are copied
                    // from the last row in dtTemp, which is the period's closing balance.
                    drTemp["BillDate"] = dvResult[i]["DateTo"];
                    drTemp["TransactionType"] = "本期合计";
                    drTemp["InPureQty"] = LocInPureQty;
                    drTemp["InSndPureQty"] = LocInSndPureQty;
                    // Average in and out prices are total amount divided by quantity, e.g. 400
                    // over 15 qty, and stay DBNull when the quantity is zero.
                    if (LocInPureQty != decimal.Zero)
                    {
                        drTemp["InCostPrice"] = LocInTotalAmount / LocInPureQty;
                    }
                    drTemp["InTotalAmount"] = LocInTotalAmount;
                    drTemp["OutPureQty"] = LocOutPureQty;
                    drTemp["OutSndPureQty"] = LocOutSndPureQty;
                    if (LocOutPureQty != decimal.Zero)
                    {
                        drTemp["OutCostPrice"] = LocOutTotalAmount / LocOutPureQty;
                    }
                    drTemp["OutTotalAmount"] = LocOutTotalAmount;
                    drTemp["BalPureQty"] = ((DataRow)dtTemp.Rows[dtTemp.Rows.Count - 1])["BalPureQty"];
                    drTemp["BalSndPureQty"] = ((DataRow)dtTemp.Rows[dtTemp.Rows.Count - 1])["BalSndPureQty"];
                    drTemp["BalCostPrice"] = ((DataRow)dtTemp.Rows[dtTemp.Rows.Count - 1])["BalCostPrice"];
                    drTemp["BalTotalAmount"] = ((DataRow)dtTemp.Rows[dtTemp.Rows.Count - 1])["BalTotalAmount"];
                    dtTemp.Rows.Add(drTemp);

                    // The i == nCount - 1 test comes first, so the next row is never read past the
                    // end.
                    if (i == nCount - 1 || CurYear != Convert.ToInt32(dvResult[i + 1]["FiscalYear"]))
                    {
                        //本年累计
                        drTemp = dtTemp.NewRow();
                        drTemp["TransactionType"] = "本年累计";
                        // Each period's totals are added to the year totals exactly once at its
                        // end, here or in the else branch; only at a year end is the sum written
                        // out, and that row has no balance columns.
                        LocSumInPureQty = LocSumInPureQty + LocInPureQty;
                        LocSumInSndPureQty = LocSumInSndPureQty + LocInSndPureQty;
                        LocSumInTotalAmount = LocSumInTotalAmount + LocInTotalAmount;
                        LocSumOutPureQty = LocSumOutPureQty + LocOutPureQty;
                        LocSumOutSndPureQty = LocSumOutSndPureQty + LocOutSndPureQty;
                        LocSumOutTotalAmount = LocSumOutTotalAmount + LocOutTotalAmount;
                        drTemp["InPureQty"] = LocSumInPureQty;
                        drTemp["InSndPureQty"] = LocSumInSndPureQty;
                        drTemp["InTotalAmount"] = LocSumInTotalAmount;
                        if (LocSumInPureQty != decimal.Zero)
                        {
                            drTemp["InCostPrice"] = LocSumInTotalAmount / LocSumInPureQty;
                        }
                        drTemp["OutPureQty"] = LocSumOutPureQty;
                        drTemp["OutSndPureQty"] = LocSumOutSndPureQty;
                        drTemp["OutTotalAmount"] = LocSumOutTotalAmount;
                        if (LocSumOutPureQty != decimal.Zero)
                        {
                            drTemp["OutCostPrice"] = LocSumOutTotalAmount / LocSumOutPureQty;
                        }
                        dtTemp.Rows.Add(drTemp);
                    }
                    else
                    {
                        // Accumulates the same sums without writing a row, because the year
                        // continues.
                        LocSumInPureQty = LocSumInPureQty + LocInPureQty;
                        LocSumInSndPureQty = LocSumInSndPureQty + LocInSndPureQty;
                        LocSumInTotalAmount = LocSumInTotalAmount + LocInTotalAmount;
                        LocSumOutPureQty = LocSumOutPureQty + LocOutPureQty;
                        LocSumOutSndPureQty = LocSumOutSndPureQty + LocOutSndPureQty;
                        LocSumOutTotalAmount = LocSumOutTotalAmount + LocOutTotalAmount;
                    }
                }
                // Changes are committed after every source row, so all output rows stay in the
                // Unchanged state.
                dtTemp.AcceptChanges();
            }
            #endregion

            #region 无资料时依期初数产生结存
            // With no rows at all, the ledger is built from the criteria's starting figures only.
            if (nRowCount == 0)
            {
                // The period totals are still zero because the main loop never ran, so each
                // year-to-date row below shows just these criteria figures.
                LocSumInPureQty = Criteria.InPureQty;
                LocSumInSndPureQty = Criteria.InSndPureQty;
                LocSumInTotalAmount = Criteria.InTotalAmount;
                LocSumOutPureQty = Criteria.OutPureQty;
                LocSumOutSndPureQty = Criteria.OutSndPureQty;
                LocSumOutTotalAmount = Criteria.OutTotalAmount;

                int YearTo = Convert.ToInt32(Criteria.FiscalYearTo);
                int PeriodTo = Convert.ToInt32(Criteria.FiscalPeriodTo);
                int YearFrom = Convert.ToInt32(Criteria.FiscalYearFrom);
                int PeriodFrom = Convert.ToInt32(Criteria.FiscalPeriodFrom);

                // Every year in the range gets the same periods, PeriodFrom through PeriodTo;
                // period 3 of one year to period 5 of the next yields periods 3, 4 and 5 in both
                // years, and no period at all if PeriodTo is less than PeriodFrom.
                for (int nYearOffset = 0; nYearOffset <= YearTo - YearFrom; nYearOffset++)
                {
                    for (int nPeriodOffset = 0; nPeriodOffset <= PeriodTo - PeriodFrom; nPeriodOffset++)
                    {
                        // Opening rows are written only if some starting quantity or amount is
                        // positive; the year-to-date row below is written regardless.
                        if (Criteria.StartPureQty > decimal.Zero || Criteria.StartSndPureQty > decimal.Zero || Criteria.SumStartTotalAmount > decimal.Zero)
                        {
                            drTemp = dtTemp.NewRow();
                            drTemp["BalPureQty"] = Criteria.StartPureQty;
                            drTemp["BalSndPureQty"] = Criteria.StartSndPureQty;
                            drTemp["BalCostPrice"] = Criteria.StartPureQty == decimal.Zero ? decimal.Zero : (Criteria.SumStartTotalAmount / Criteria.StartPureQty);
                            drTemp["BalTotalAmount"] = Criteria.SumStartTotalAmount;
                            drTemp["FiscalYear"] = YearFrom + nYearOffset;
                            drTemp["FiscalPeriod"] = PeriodFrom + nPeriodOffset;
                            // The DateTime constructor throws if the period falls outside 1 to 12.
                            DateTime dtBill = new DateTime(YearFrom + nYearOffset, PeriodFrom + nPeriodOffset, 1);
                            drTemp["BillDate"] = dtBill.ToString("yyyy-MM-dd");
                            // ItemNCode is still the empty text it started with, since no row was
                            // read to set it.
                            drTemp["ItemNCode"] = ItemNCode;
                            drTemp["TransactionType"] = "期初结存";
                            dtTemp.Rows.Add(drTemp);
                            dtTemp.AcceptChanges();
                        }

                        // The year-to-date row closes each year at its last period.
                        if (nPeriodOffset == PeriodTo - PeriodFrom)
                        {
                            //本年累计
                            drTemp = dtTemp.NewRow();
                            drTemp["TransactionType"] = "本年累计";
                            LocSumInPureQty = LocSumInPureQty + LocInPureQty;
                            LocSumInSndPureQty = LocSumInSndPureQty + LocInSndPureQty;
                            LocSumInTotalAmount = LocSumInTotalAmount + LocInTotalAmount;
                            LocSumOutPureQty = LocSumOutPureQty + LocOutPureQty;
                            LocSumOutSndPureQty = LocSumOutSndPureQty + LocOutSndPureQty;
                            LocSumOutTotalAmount = LocSumOutTotalAmount + LocOutTotalAmount;
                            drTemp["InPureQty"] = LocSumInPureQty;
                            drTemp["InSndPureQty"] = LocSumInSndPureQty;
                            drTemp["InTotalAmount"] = LocSumInTotalAmount;
                            if (LocSumInPureQty != decimal.Zero)
                            {
                                drTemp["InCostPrice"] = LocSumInTotalAmount / LocSumInPureQty;
                            }
                            drTemp["OutPureQty"] = LocSumOutPureQty;
                            drTemp["OutSndPureQty"] = LocSumOutSndPureQty;
                            drTemp["OutTotalAmount"] = LocSumOutTotalAmount;
                            if (LocSumOutPureQty != decimal.Zero)
                            {
                                drTemp["OutCostPrice"] = LocSumOutTotalAmount / LocSumOutPureQty;
                            }
                            dtTemp.Rows.Add(drTemp);
                        }
                    }
                }
            }
            #endregion

            //传回结果
            dvResult = dtTemp.DefaultView;
            // The rebuilt table's default view replaces the result; it has no sort, so rows appear
            // in the order they were added, and the other values go back unchanged.
            args.ResultData = dvResult;
            args.SPOutData = dvSPOut;
            args.ToPageIndex = ToPageIndex;
            args.PageTotalCount = PageTotalCount;
        }
    }
}
