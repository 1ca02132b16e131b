/*
 * Computes suggested safety stock quantities for each item and attribute combination from past
 * issue quantities, and saves edited values. Get checks the options and works out up to two date
 * windows: recent whole months, and the same season last year. For each window it calls
 * CalcAverageQty or CalcDeviationQty. These read totals through the data-access object and fill
 * one result table, sharing a StockKey dictionary so that the second window updates rows the first
 * created. Get then combines each row's two weighted figures into safety stock, rounds up, and
 * returns the table in args.SelectResult. Update passes edited quantities to the data layer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;


namespace ZENROVIO.BLLIM
{
    public partial class BLLIMSafeStockQtyGen : BLLObjectBase
    {
        /// <summary>
        /// Data-access object created in the constructor; Get, both Calc helpers and Update all
        /// work through it, so it must be set before any of them runs.
        /// </summary>
        public IDALIMSafeStockQtyGen mIMSafeStockQtyGen = null;
        /// <summary>
        /// Warm-up and base-class setup run first; the data-access object is then created and cast
        /// to IDALIMSafeStockQtyGen, which throws InvalidCastException if the factory returns
        /// another type.
        /// </summary>
        public BLLIMSafeStockQtyGen()
        {
            Bootstrap.Initializer.Warmup();
            InitializeInstance(this);
            mIMSafeStockQtyGen = (IDALIMSafeStockQtyGen)DataOpeartion.CreateIMSafeStockQtyGen();
        }

        /// <summary>
        /// Maps the operation kind to a method-name string: Update and Get map to their own names,
        /// and every other SPType value falls through to an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(SPType iSPType)
        {
            string str = "";

            switch (iSPType)
            {
                case SPType.Update:
                    str = "Update";
                    break;

                case SPType.Get:
                    str = "Get";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Composite key for one result row: the item ID plus six attribute values. Dictionary
        /// lookups use the struct's default field-by-field equality, so the Calc helpers normalise
        /// the values before building a key.
        /// </summary>
        private struct StockKey
        {
            public t_BigID ItemCode;
            public t_Qty Attrib1;
            public t_Qty Attrib2;
            public t_Qty Attrib3;
            public t_nDesc Attrib4;
            public t_nDesc Attrib5;
            public t_nDesc Attrib6;
        }

        /// <summary>
        /// 计算安全库存数量
        /// </summary>
        public void Get(DALExecuteArgs args,
        t_BigID ItemPropertyNCodeID01,
        t_Status StuffStyle,
        t_Status CalSafeQtyType,
        t_Bool IsUseBeforeMonth,
        t_ID BeforeMonths,
        t_Float BeforeMonthRate,
            t_Bool IsUseSameMonth,
        t_ID SameMonths,
        t_Float SameMonthRate,
        t_Qty FactitiousSafetyFactor
        )
        {
            // Flags, range and rate for the recent-months window; the Same-prefixed group below
            // mirrors them for last year's window. Ranges start at today and rates at 0, so an
            // unchecked window adds nothing to the rate check or the results.
            bool lpUseBeforeMonth;
            DateTime ldtStartTime; // 过去领料开始日期
            DateTime ldtEndTime; // 过去领料结束日期
            int liBeforeMonths;
            decimal lrBeforeMonthRate;

            bool lpUseSameMonth;
            DateTime SamldtStartTime;// 同期领料开始日期
            DateTime SameldtEndTime; // 同期领料结束日期
            int liSameMonths;
            decimal lrSameMonthRate;

            int liBackMonths;
            decimal lrSafetyFactor;

            #region 数据初始化

            System.DateTime ServerNow = System.DateTime.Today;

            // A null checkbox value counts as unchecked. Month counts are converted before their
            // null checks; Convert.ToInt32 turns null into 0, and the checks further down still
            // reject a missing count for a checked window.
            lpUseBeforeMonth = (IsUseBeforeMonth.Value != null) ? Convert.ToBoolean(IsUseBeforeMonth.Value) : false;
            ldtStartTime = System.DateTime.Today;
            ldtEndTime = System.DateTime.Today;
            liBeforeMonths = Convert.ToInt32(BeforeMonths.Value);
            lrBeforeMonthRate = 0;

            lpUseSameMonth = (IsUseSameMonth.Value != null) ? Convert.ToBoolean(IsUseSameMonth.Value) : false;
            SamldtStartTime = System.DateTime.Today;
            SameldtEndTime = System.DateTime.Today;
            liSameMonths = Convert.ToInt32(SameMonths.Value);
            lrSameMonthRate = 0;

            // A missing manual factor defaults to 1 and leaves the computed quantity unscaled; an
            // explicit 0 is kept and yields zero safety stock.
            lrSafetyFactor = (FactitiousSafetyFactor.Value != null) ? Convert.ToDecimal(FactitiousSafetyFactor.Value) : 1;

            #endregion

            #region 一些异常判断

            // At least one window must be chosen, otherwise there would be no issue data to
            // compute from.
            if (!lpUseBeforeMonth && !lpUseSameMonth)
            {
                throw (new Exception("“过去月份领料”与“去年同期领料”必须最少勾选一个"));
            }

            if (lpUseBeforeMonth)
            {
                if (BeforeMonths.Value == null)
                {
                    throw (new Exception("请输入过去的月份数"));
                }
                // A rate of 0 is rejected like a missing one, because every figure from this
                // window is multiplied by it and would come out as zero.
                if (BeforeMonthRate.Value == null || Convert.ToDecimal(BeforeMonthRate.Value) == 0)
                {
                    throw (new Exception("请输入过去的百分比"));
                }
                // The rate is entered as a percentage, so 40 becomes 0.4 here.
                lrBeforeMonthRate = Convert.ToDecimal(BeforeMonthRate.Value) / 100;

                // 过去领料跨度：从上月末往前推指定的月数
                ldtStartTime = ServerNow.AddMonths(-1 * liBeforeMonths);
                // Snap the start to the first day of the month N months back and the end to the
                // last day of last month. The window then holds N whole months and leaves out the
                // current partial month. Example with N = 3 and today in month M: first day of M-3
                // through last day of M-1.
                ldtStartTime = new DateTime(ldtStartTime.Year, ldtStartTime.Month, 1);
                ldtEndTime = ServerNow.AddMonths(-1);
                ldtEndTime = new DateTime(ldtEndTime.Year, ldtEndTime.Month, DateTime.DaysInMonth(ldtEndTime.Year, ldtEndTime.Month));
            }

            if (lpUseSameMonth)
            {
                if (SameMonths.Value == null)
                {
                    throw (new Exception("请输入同期的月份数"));
                }
                if (SameMonthRate.Value == null || Convert.ToDecimal(SameMonthRate.Value) == 0)
                {
                    throw (new Exception("请输入同期的百分比"));
                }
                // Same percentage-to-fraction conversion as the recent window: 30 becomes 0.3.
                lrSameMonthRate = Convert.ToDecimal(SameMonthRate.Value) / 100;

                // 去年同期领料跨度：以去年当月为中心前后各取一半月份
                if ((liSameMonths & 1) == 1)
                {
                    // Odd count: centre the window on this month last year, with (N-1)/2 months on
                    // each side and the centre month included. N = 5 gives the first day of M-2
                    // through the last day of M+2 of last year, five months.
                    liSameMonths--;
                    liBackMonths = liSameMonths / 2;
                    SamldtStartTime = ServerNow.AddYears(-1).AddMonths(-1 * liBackMonths);
                    SamldtStartTime = new DateTime(SamldtStartTime.Year, SamldtStartTime.Month, 1);
                    SameldtEndTime = ServerNow.AddYears(-1).AddMonths(liBackMonths);
                    SameldtEndTime = new DateTime(SameldtEndTime.Year, SameldtEndTime.Month, DateTime.DaysInMonth(SameldtEndTime.Year, SameldtEndTime.Month));
                }
                else
                {
                    // Even count: N/2 months back but only N/2 - 1 forward, so the extra month
                    // falls before the centre. N = 4 gives the first day of M-2 through the last
                    // day of M+1 of last year, four months.
                    liBackMonths = liSameMonths / 2;
                    SamldtStartTime = ServerNow.AddYears(-1).AddMonths(-1 * liBackMonths);
                    SamldtStartTime = new DateTime(SamldtStartTime.Year, SamldtStartTime.Month, 1);
                    SameldtEndTime = ServerNow.AddYears(-1).AddMonths(liBackMonths - 1);
                    SameldtEndTime = new DateTime(SameldtEndTime.Year, SameldtEndTime.Month, DateTime.DaysInMonth(SameldtEndTime.Year, SameldtEndTime.Month));
                }
            }

            // The two weights together may not exceed 100 percent. An unchecked window still has
            // rate 0, so the message names the window or pair the limit applies to. Example: 60
            // and 50 give 1.1 and throw.
            if ((lrBeforeMonthRate + lrSameMonthRate) > 1)
            {
                if (lpUseBeforeMonth && lpUseSameMonth)
                {
                    throw (new Exception("过去百分比与去年同期百分比之和不能大于100"));
                }
                else if (lpUseBeforeMonth)
                {
                    throw (new Exception("过去百分比不能大于100"));
                }
                else if (lpUseSameMonth)
                {
                    throw (new Exception("去年同期百分比不能大于100"));
                }
            }

            #endregion

            #region 结果表结构

            // Columns copied unchanged from the source row that creates each result row. Every
            // name must exist in both the source query result and the result table, or the DataRow
            // indexer throws.
            List<string> strArrQry = new List<string>();
            strArrQry.Add("ItemNCodeID");
            strArrQry.Add("ItemNCode");
            strArrQry.Add("ItemType");
            strArrQry.Add("ItemNCodeName");
            strArrQry.Add("UOMID");
            strArrQry.Add("SndUOMID");
            strArrQry.Add("UOM");
            strArrQry.Add("SndUOM");
            strArrQry.Add("ItemAttrib1");
            strArrQry.Add("ItemAttrib2");
            strArrQry.Add("ItemAttrib3");
            strArrQry.Add("ItemAttrib4");
            strArrQry.Add("ItemAttrib5");
            strArrQry.Add("ItemAttrib6");
            strArrQry.Add("ItemPropertyNCodeID01");
            strArrQry.Add("ItemPropertyNCode");
            strArrQry.Add("ItemPropertyName01");
            strArrQry.Add("SafetyFactor");
            strArrQry.Add("PurchasePeriods");
            strArrQry.Add("UseItemAttrib1");
            strArrQry.Add("UseItemAttrib2");
            strArrQry.Add("UseItemAttrib3");
            strArrQry.Add("UseItemAttrib4");
            strArrQry.Add("UseItemAttrib5");
            strArrQry.Add("UseItemAttrib6");
            strArrQry.Add("IsLockRate");
            strArrQry.Add("ConvertRateDirect");
            strArrQry.Add("ItemSndUOMRate");
            strArrQry.Add("SndUOMRate");
            strArrQry.Add("ConvertRateType");

            // The table structure comes from the data layer; the added decimal columns hold the
            // per-window figures, their sum and the final results. SaftyStorage and
            // SndSaftyStorage are written later but not added here, so that structure must already
            // provide them.
            DataTable dt = (DataTable)mIMSafeStockQtyGen.GetReturnSumStruct(args);
            dt.Columns.Add("SRSSPure4Before", typeof(decimal));
            dt.Columns.Add("SndSRSSPure4Before", typeof(decimal));
            dt.Columns.Add("SRSSPure4Same", typeof(decimal));
            dt.Columns.Add("SndSRSSPure4Same", typeof(decimal));
            dt.Columns.Add("SRSSPureQty", typeof(decimal));
            dt.Columns.Add("SndSRSSPureQty", typeof(decimal));
            dt.Columns.Add("PureQty", typeof(decimal));
            dt.Columns.Add("SndPureQty", typeof(decimal));
            dt.Columns.Add("PerSaftyStorage", typeof(decimal));
            dt.Columns.Add("PerSndSaftyStorage", typeof(decimal));
            dt.Columns.Add("ItemSaftyStorage", typeof(decimal));
            dt.Columns.Add("ItemSndSaftyStorage", typeof(decimal));

            // Shared across both window calls, so the second window finds and updates rows the
            // first created instead of adding duplicates.
            Dictionary<StockKey, DataRow> dict = new Dictionary<StockKey, DataRow>();

            #endregion

            // Type 0 selects the average-daily-issue method; any other value selects the
            // standard-deviation method.
            if (Convert.ToInt16(CalSafeQtyType.Value) == 0)
            {
                #region 按日均领料量计算

                // The recent window runs first, then last year's. Each call writes only its own
                // pair of per-window columns, so the order affects row order but not the sums
                // below.
                if (lpUseBeforeMonth)
                {
                    CalcAverageQty(args, ItemPropertyNCodeID01, StuffStyle, ldtStartTime, ldtEndTime, ref dt, ref dict, strArrQry, lrBeforeMonthRate, true);
                }
                if (lpUseSameMonth)
                {
                    CalcAverageQty(args, ItemPropertyNCodeID01, StuffStyle, SamldtStartTime, SameldtEndTime, ref dt, ref dict, strArrQry, lrSameMonthRate, false);
                }

                // Rows reached by only one window have DBNull in the other window's columns.
                // DBNull.ToString() is an empty string, so those read as 0 here.
                foreach (DataRow dr in dt.Rows)
                {
                    int inPurchasePeriods;
                    decimal lrPure4Before, lrSndPure4Before;
                    decimal lrPure4Same, lrSndPure4Same;
                    decimal ldPureQty, ldSndPureQty;
                    decimal lrSndUOMRate;
                    decimal ldSaftyStorage, ldSndSaftyStorage;

                    // A blank PurchasePeriods reads as 0 and yields zero safety stock for that
                    // row.
                    inPurchasePeriods = (dr["PurchasePeriods"].ToString().TrimEnd() == "") ? 0 : Convert.ToInt32(dr["PurchasePeriods"]);
                    lrPure4Before = (dr["SRSSPure4Before"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SRSSPure4Before"]);
                    lrSndPure4Before = (dr["SndSRSSPure4Before"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SndSRSSPure4Before"]);
                    lrPure4Same = (dr["SRSSPure4Same"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SRSSPure4Same"]);
                    lrSndPure4Same = (dr["SndSRSSPure4Same"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SndSRSSPure4Same"]);

                    // Each part is already a daily average times its window rate, so the sum is a
                    // weighted daily average.
                    ldPureQty = lrPure4Before + lrPure4Same;
                    ldSndPureQty = lrSndPure4Before + lrSndPure4Same;

                    lrSndUOMRate = (dr["SndUOMRate"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SndUOMRate"]);

                    dr["PureQty"] = ldPureQty;
                    dr["SndPureQty"] = ldSndPureQty;

                    // Safety stock = manual factor × purchase periods × weighted daily issue.
                    // Example: factor 1, 10 periods and 2.35 per day give 23.5, rounded up to 24.
                    ldSaftyStorage = lrSafetyFactor * inPurchasePeriods * ldPureQty;
                    ldSndSaftyStorage = lrSafetyFactor * inPurchasePeriods * ldSndPureQty;

                    // With a secondary unit rate, the primary quantity comes from the rounded-up
                    // secondary quantity, so it is a whole number of secondary units. Example:
                    // secondary 1.4 rounds to 2, and at rate 12 the primary becomes 24. With a
                    // rate of 0 or none, the primary is rounded up on its own. The Per columns get
                    // the same values.
                    dr["SaftyStorage"] = (lrSndUOMRate == 0) ? Math.Ceiling(ldSaftyStorage) : Math.Ceiling(ldSndSaftyStorage) * lrSndUOMRate;
                    dr["SndSaftyStorage"] = Math.Ceiling(ldSndSaftyStorage);
                    dr["PerSaftyStorage"] = (lrSndUOMRate == 0) ? Math.Ceiling(ldSaftyStorage) : Math.Ceiling(ldSndSaftyStorage) * lrSndUOMRate;
                    dr["PerSndSaftyStorage"] = Math.Ceiling(ldSndSaftyStorage);
                }

                #endregion
            }
            else
            {
                #region 按日领料标准差计算

                if (lpUseBeforeMonth)
                {
                    // Same window order and per-window columns as the average method, but each
                    // figure is a weighted daily standard deviation.
                    CalcDeviationQty(args, ItemPropertyNCodeID01, StuffStyle, ldtStartTime, ldtEndTime, ref dt, ref dict, strArrQry, lrBeforeMonthRate, true);
                }
                if (lpUseSameMonth)
                {
                    CalcDeviationQty(args, ItemPropertyNCodeID01, StuffStyle, SamldtStartTime, SameldtEndTime, ref dt, ref dict, strArrQry, lrSameMonthRate, false);
                }

                foreach (DataRow dr in dt.Rows)
                {
                    decimal lrItemSafetyFactor;
                    int inPurchasePeriods;
                    decimal lrPure4Before, lrSndPure4Before;
                    decimal lrPure4Same, lrSndPure4Same;
                    decimal ldPureQty, ldSndPureQty;
                    decimal lrSndUOMRate;
                    decimal ldSaftyStorage, ldSndSaftyStorage;

                    // The item's own safety factor scales the deviation. A blank one reads as 0
                    // and yields zero safety stock.
                    lrItemSafetyFactor = (dr["SafetyFactor"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SafetyFactor"]);
                    inPurchasePeriods = (dr["PurchasePeriods"].ToString().TrimEnd() == "") ? 0 : Convert.ToInt32(dr["PurchasePeriods"]);
                    lrPure4Before = (dr["SRSSPure4Before"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SRSSPure4Before"]);
                    lrSndPure4Before = (dr["SndSRSSPure4Before"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SndSRSSPure4Before"]);
                    lrPure4Same = (dr["SRSSPure4Same"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SRSSPure4Same"]);
                    lrSndPure4Same = (dr["SndSRSSPure4Same"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SndSRSSPure4Same"]);

                    ldPureQty = lrPure4Before + lrPure4Same;
                    ldSndPureQty = lrSndPure4Before + lrSndPure4Same;

                    lrSndUOMRate = (dr["SndUOMRate"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SndUOMRate"]);

                    // This method stores the combined figure in the SRSS columns; the average
                    // method uses PureQty instead.
                    dr["SRSSPureQty"] = ldPureQty;
                    dr["SndSRSSPureQty"] = ldSndPureQty;

                    // Safety stock = manual factor × item factor × √(purchase periods) × weighted
                    // daily standard deviation. Example: 1 × 1.65 × √4 × 3 = 9.9, rounded up to
                    // 10.
                    ldSaftyStorage = lrSafetyFactor * lrItemSafetyFactor * (decimal)Math.Sqrt(inPurchasePeriods) * ldPureQty;
                    ldSndSaftyStorage = lrSafetyFactor * lrItemSafetyFactor * (decimal)Math.Sqrt(inPurchasePeriods) * ldSndPureQty;

                    // Same rounding and unit-rate rule as the average method: with a secondary
                    // rate, the primary is a whole number of secondary units.
                    dr["SaftyStorage"] = (lrSndUOMRate == 0) ? Math.Ceiling(ldSaftyStorage) : Math.Ceiling(ldSndSaftyStorage) * lrSndUOMRate;
                    dr["SndSaftyStorage"] = Math.Ceiling(ldSndSaftyStorage);
                    dr["PerSaftyStorage"] = (lrSndUOMRate == 0) ? Math.Ceiling(ldSaftyStorage) : Math.Ceiling(ldSndSaftyStorage) * lrSndUOMRate;
                    dr["PerSndSaftyStorage"] = Math.Ceiling(ldSndSaftyStorage);

                    if (dr["SndUOMID"].ToString().TrimEnd() != "")
                    {
                        Convert.ToInt32(dr["SndUOMID"]);
                    }
                }

                #endregion
            }

            // Marks all added and modified rows unchanged before the table is handed back in
            // args.SelectResult, so the row states no longer show these edits as pending.
            dt.AcceptChanges();
            args.SelectResult = dt;
        }

        /// <summary>
        /// 按期间领料合计计算每日平均领料量
        /// </summary>
        private void CalcAverageQty(DALExecuteArgs args, t_BigID ItemPropertyNCodeID01, t_Status StuffStyle,
            DateTime ldtStartTime, DateTime ldtEndTime,
            ref DataTable dt, ref Dictionary<StockKey, DataRow> dict,
            List<string> strArrQry, decimal lrRate, bool lpUseBeforeMonth)
        {
            // Summed issue quantity per item and attribute combination over the window. The using
            // block disposes the table afterwards, and a null or empty result leaves dt and dict
            // untouched.
            using (DataTable dtUsedOutQty = mIMSafeStockQtyGen.GetBillItemSumQty(args, new t_DT(ldtStartTime), new t_DT(ldtEndTime), ItemPropertyNCodeID01, StuffStyle))
            {
                if ((dtUsedOutQty != null) && dtUsedOutQty.Rows.Count > 0)
                {
                    // Days are counted inclusively: a window from the first to the last day of a
                    // 30-day month gives 29 + 1 = 30.
                    TimeSpan sp = ldtEndTime - ldtStartTime;
                    int days = sp.Days + 1;

                    foreach (DataRow dr in dtUsedOutQty.Rows)
                    {
                        Int64 psItemNCodeID;
                        decimal srSSPureQty;
                        decimal srSndSSPureQty;
                        psItemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
                        srSSPureQty = (dr["PureQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["PureQty"]);

                        srSndSSPureQty = (dr["SndPureQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SndPureQty"]);

                        // Daily average over every day in the window, including days with no
                        // issues. Example: 900 over 90 days gives 10 per day, and at rate 0.4 the
                        // stored figure is 4.
                        srSSPureQty = srSSPureQty / days;
                        srSndSSPureQty = srSndSSPureQty / days;

                        t_BigID diItemNCodeID = new t_BigID(psItemNCodeID);
                        t_Qty diItemAttrib1 = default(t_Qty);
                        t_Qty diItemAttrib2 = default(t_Qty);
                        t_Qty diItemAttrib3 = default(t_Qty);
                        t_nDesc diItemAttrib4 = default(t_nDesc);
                        t_nDesc diItemAttrib5 = default(t_nDesc);
                        t_nDesc diItemAttrib6 = default(t_nDesc);

                        // An attribute stays at its default, with a null Value, when its column is
                        // blank or DBNull; the key below maps that to 0 or an empty string.
                        if (dr["ItemAttrib1"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib1 = new t_Qty(dr["ItemAttrib1"]);
                        }

                        if (dr["ItemAttrib2"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib2 = new t_Qty(dr["ItemAttrib2"]);
                        }

                        if (dr["ItemAttrib3"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib3 = new t_Qty(dr["ItemAttrib3"]);
                        }

                        if (dr["ItemAttrib4"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib4 = new t_nDesc(dr["ItemAttrib4"].ToString().TrimEnd());
                        }

                        if (dr["ItemAttrib5"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib5 = new t_nDesc(dr["ItemAttrib5"].ToString().TrimEnd());
                        }

                        if (dr["ItemAttrib6"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib6 = new t_nDesc(dr["ItemAttrib6"].ToString().TrimEnd());
                        }

                        decimal SRSSPure = 0;
                        decimal SndSRSSPure = 0;

                        SRSSPure = srSSPureQty;
                        SndSRSSPure = srSndSSPureQty;
                        // 应用百分比
                        SRSSPure = SRSSPure * lrRate;
                        SndSRSSPure = SndSRSSPure * lrRate;

                        StockKey tempKey;
                        tempKey.ItemCode = diItemNCodeID;
                        // Null attributes become 0 or an empty string and text is trimmed. That
                        // way the same combination read in the other window, with a zero or padded
                        // value, yields an equal key.
                        tempKey.Attrib1 = (diItemAttrib1.Value == null) ? new t_Qty(0M) : diItemAttrib1;
                        tempKey.Attrib2 = (diItemAttrib2.Value == null) ? new t_Qty(0M) : diItemAttrib2;
                        tempKey.Attrib3 = (diItemAttrib3.Value == null) ? new t_Qty(0M) : diItemAttrib3;
                        tempKey.Attrib4 = (diItemAttrib4.Value == null) ? new t_nDesc("") : new t_nDesc(diItemAttrib4.Value.ToString().TrimEnd());
                        tempKey.Attrib5 = (diItemAttrib5.Value == null) ? new t_nDesc("") : new t_nDesc(diItemAttrib5.Value.ToString().TrimEnd());
                        tempKey.Attrib6 = (diItemAttrib6.Value == null) ? new t_nDesc("") : new t_nDesc(diItemAttrib6.Value.ToString().TrimEnd());

                        // An existing row gets this window's columns assigned, not added. If the
                        // source returns the same key twice within one window, the later row
                        // replaces the earlier figure.
                        if (dict.ContainsKey(tempKey))
                        {
                            DataRow drInDict;
                            drInDict = dict[tempKey];
                            if (lpUseBeforeMonth)
                            {
                                drInDict["SRSSPure4Before"] = SRSSPure;
                                drInDict["SndSRSSPure4Before"] = SndSRSSPure;
                            }
                            else
                            {
                                drInDict["SRSSPure4Same"] = SRSSPure;
                                drInDict["SndSRSSPure4Same"] = SndSRSSPure;
                            }
                        }
                        else
                        {
                            // A new row copies the shared columns. It takes the stored safety
                            // stock from SaftyStorage_t when that is nonzero and otherwise from
                            // ItemSaftyStorage; blank or DBNull values read as 0.
                            DataRow drQry = dt.NewRow();
                            foreach (string s in strArrQry)
                            {
                                drQry[s] = dr[s];
                            }

                            decimal lrTemp;
                            decimal lrTemp1;
                            lrTemp = (dr["SaftyStorage_t"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SaftyStorage_t"]);
                            lrTemp1 = (dr["SndSaftyStorage_t"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SndSaftyStorage_t"]);
                            drQry["ItemSaftyStorage"] = (lrTemp != 0) ? lrTemp
                                : ((dr["ItemSaftyStorage"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["ItemSaftyStorage"]));

                            drQry["ItemSndSaftyStorage"] = (lrTemp1 != 0) ? lrTemp1
                                : ((dr["ItemSndSaftyStorage"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["ItemSndSaftyStorage"]));

                            if (lpUseBeforeMonth)
                            {
                                drQry["SRSSPure4Before"] = SRSSPure;
                                drQry["SndSRSSPure4Before"] = SndSRSSPure;
                            }
                            else
                            {
                                drQry["SRSSPure4Same"] = SRSSPure;
                                drQry["SndSRSSPure4Same"] = SndSRSSPure;
                            }
                            // The row is registered under its key, so a later window call updates
                            // it instead of adding another.
                            dt.Rows.Add(drQry);
                            dict.Add(tempKey, drQry);
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 按每日领料量计算领料标准差
        /// </summary>
        private void CalcDeviationQty(DALExecuteArgs args, t_BigID ItemPropertyNCodeID01, t_Status StuffStyle,
            DateTime ldtStartTime, DateTime ldtEndTime,
            ref DataTable dt, ref Dictionary<StockKey, DataRow> dict,
            List<string> strArrQry, decimal lrRate, bool lpUseBeforeMonth)
        {
            // Reads the same window totals as CalcAverageQty. Here they only give each
            // combination's daily mean; a second query per combination supplies the per-date
            // quantities for the deviation.
            using (DataTable dtUsedOutQty = mIMSafeStockQtyGen.GetBillItemSumQty(args, new t_DT(ldtStartTime), new t_DT(ldtEndTime), ItemPropertyNCodeID01, StuffStyle))
            {
                if ((dtUsedOutQty != null) && dtUsedOutQty.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtUsedOutQty.Rows)
                    {
                        Int64 psItemNCodeID;
                        decimal srSSPureQty;
                        decimal srSndSSPureQty;
                        psItemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
                        srSSPureQty = (dr["PureQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["PureQty"]);

                        srSndSSPureQty = (dr["SndPureQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SndPureQty"]);

                        // Inclusive day count, recomputed for each source row because the date
                        // walk below counts it down.
                        TimeSpan sp = ldtEndTime - ldtStartTime;
                        int days = sp.Days + 1;

                        // 每日平均领料量
                        srSSPureQty = srSSPureQty / days;
                        srSndSSPureQty = srSndSSPureQty / days;

                        t_BigID diItemNCodeID = new t_BigID(psItemNCodeID);
                        t_Qty diItemAttrib1 = default(t_Qty);
                        t_Qty diItemAttrib2 = default(t_Qty);
                        t_Qty diItemAttrib3 = default(t_Qty);
                        t_nDesc diItemAttrib4 = default(t_nDesc);
                        t_nDesc diItemAttrib5 = default(t_nDesc);
                        t_nDesc diItemAttrib6 = default(t_nDesc);

                        if (dr["ItemAttrib1"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib1 = new t_Qty(dr["ItemAttrib1"]);
                        }

                        if (dr["ItemAttrib2"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib2 = new t_Qty(dr["ItemAttrib2"]);
                        }

                        if (dr["ItemAttrib3"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib3 = new t_Qty(dr["ItemAttrib3"]);
                        }

                        if (dr["ItemAttrib4"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib4 = new t_nDesc(dr["ItemAttrib4"].ToString().TrimEnd());
                        }

                        if (dr["ItemAttrib5"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib5 = new t_nDesc(dr["ItemAttrib5"].ToString().TrimEnd());
                        }

                        if (dr["ItemAttrib6"].ToString().TrimEnd() != "")
                        {
                            diItemAttrib6 = new t_nDesc(dr["ItemAttrib6"].ToString().TrimEnd());
                        }

                        // Running sums of squared differences from the daily mean, one for each
                        // unit.
                        decimal srSSPureQty_sum = 0;
                        decimal srSndSSPureQty_sum = 0;

                        // Per-date issue quantities for this one combination, queried with the
                        // attribute values as read, before any normalisation to 0 or an empty
                        // string.
                        using (DataTable dtQtyByDate = mIMSafeStockQtyGen.GetBillItemQtyByDate(args, new t_DT(ldtStartTime), new t_DT(ldtEndTime),
                            diItemNCodeID,
                            diItemAttrib1, diItemAttrib2, diItemAttrib3,
                            diItemAttrib4,
                            diItemAttrib5,
                            diItemAttrib6))
                        {
                            // each_date is the next day still to be counted and bill_date the date
                            // of the last row read. The walk matches dates by equality, so it
                            // lines up only when rows come in ascending date order, one per date,
                            // with no time part. With no rows, both stay at the window start.
                            DateTime each_date = ldtStartTime;
                            DateTime bill_date = ldtStartTime;
                            decimal gapdayssrSSPureQty;
                            decimal gapdayssrSndSSPureQty;

                            for (int i = 0, loopTo = dtQtyByDate.Rows.Count; i < loopTo; i++)
                            {
                                DataRow row = dtQtyByDate.Rows[i];
                                bill_date = Convert.ToDateTime(row["BillDate"]);
                                decimal dayPureQty = (row["PureQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(row["PureQty"]);

                                decimal daySndPureQty = (row["SndPureQty"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(row["SndPureQty"]);

                                // A row for the expected day adds its squared difference and moves
                                // the walk on by one day.
                                if (bill_date == each_date)
                                {
                                    gapdayssrSSPureQty = (dayPureQty - srSSPureQty) * (dayPureQty - srSSPureQty);
                                    gapdayssrSndSSPureQty = (daySndPureQty - srSndSSPureQty) * (daySndPureQty - srSndSSPureQty);

                                    srSSPureQty_sum += gapdayssrSSPureQty;
                                    srSndSSPureQty_sum += gapdayssrSndSSPureQty;
                                    each_date = each_date.AddDays(1);
                                    days--;

                                    continue;
                                }

                                // 没有领料的日期按领料量0计入
                                while (days > 0)
                                {
                                    // Days before the row's date each count as zero issue and add
                                    // mean². When the walk reaches the row's date, the real
                                    // quantity is used and the inner loop stops. If the
                                    // remaining-day counter runs out first, the row is not
                                    // counted.
                                    if (bill_date == each_date)
                                    {
                                        gapdayssrSSPureQty = (dayPureQty - srSSPureQty) * (dayPureQty - srSSPureQty);
                                        gapdayssrSndSSPureQty = (daySndPureQty - srSndSSPureQty) * (daySndPureQty - srSndSSPureQty);

                                        srSSPureQty_sum += gapdayssrSSPureQty;
                                        srSndSSPureQty_sum += gapdayssrSndSSPureQty;
                                        each_date = each_date.AddDays(1);
                                        days--;

                                        break;
                                    }

                                    gapdayssrSSPureQty = (0 - srSSPureQty) * (0 - srSSPureQty);
                                    gapdayssrSndSSPureQty = (0 - srSndSSPureQty) * (0 - srSndSSPureQty);

                                    srSSPureQty_sum += gapdayssrSSPureQty;
                                    srSndSSPureQty_sum += gapdayssrSndSSPureQty;
                                    each_date = each_date.AddDays(1);
                                    days--;
                                }
                            }

                            // Days after the last row, up to the window end, also count as zero
                            // issue. Example: a last row on day 28 of a window ending on day 31
                            // adds three terms, for days 29 to 31.
                            if (bill_date < ldtEndTime)
                            {
                                sp = ldtEndTime - bill_date;
                                int gapdays = sp.Days;
                                while (gapdays > 0)
                                {
                                    gapdayssrSSPureQty = (0 - srSSPureQty) * (0 - srSSPureQty);
                                    gapdayssrSndSSPureQty = (0 - srSndSSPureQty) * (0 - srSndSSPureQty);

                                    srSSPureQty_sum += gapdayssrSSPureQty;
                                    srSndSSPureQty_sum += gapdayssrSndSSPureQty;
                                    gapdays--;
                                }
                            }

                            // Divides by the day count minus one, as in a sample variance. A
                            // one-day window makes the divisor zero, and the decimal division then
                            // throws DivideByZeroException.
                            sp = ldtEndTime - ldtStartTime;
                            days = sp.Days + 1;

                            srSSPureQty_sum /= (days - 1);
                            srSndSSPureQty_sum /= (days - 1);

                            // Clamped before the square root: Math.Sqrt of a negative double
                            // returns NaN, and casting NaN to decimal throws OverflowException.
                            if (srSSPureQty_sum < 0)
                                srSSPureQty_sum = 0;
                            if (srSndSSPureQty_sum < 0)
                                srSndSSPureQty_sum = 0;

                            // Standard deviation, weighted by the window's rate. Trace: a 4-day
                            // window with total 8 gives a mean of 2. Rows of 4 on days 1 and 3
                            // give terms of 4 for day 1, empty day 2, day 3 and day 4 after the
                            // last row, a sum of 16. Then 16 / 3 ≈ 5.33, √ ≈ 2.31, and at rate 0.5
                            // about 1.15.
                            srSSPureQty_sum = (decimal)Math.Sqrt((double)srSSPureQty_sum) * lrRate;
                            srSndSSPureQty_sum = (decimal)Math.Sqrt((double)srSndSSPureQty_sum) * lrRate;
                        }

                        StockKey tempKey;
                        tempKey.ItemCode = diItemNCodeID;
                        tempKey.Attrib1 = (diItemAttrib1.Value == null) ? new t_Qty(0M) : diItemAttrib1;
                        tempKey.Attrib2 = (diItemAttrib2.Value == null) ? new t_Qty(0M) : diItemAttrib2;
                        tempKey.Attrib3 = (diItemAttrib3.Value == null) ? new t_Qty(0M) : diItemAttrib3;
                        tempKey.Attrib4 = (diItemAttrib4.Value == null) ? new t_nDesc("") : new t_nDesc(diItemAttrib4.Value.ToString().TrimEnd());
                        tempKey.Attrib5 = (diItemAttrib5.Value == null) ? new t_nDesc("") : new t_nDesc(diItemAttrib5.Value.ToString().TrimEnd());
                        tempKey.Attrib6 = (diItemAttrib6.Value == null) ? new t_nDesc("") : new t_nDesc(diItemAttrib6.Value.ToString().TrimEnd());

                        // Same merge as in CalcAverageQty, storing the weighted deviation in this
                        // window's columns and assigning rather than adding on a repeated key.
                        if (dict.ContainsKey(tempKey))
                        {
                            DataRow drInDict;
                            drInDict = dict[tempKey];
                            if (lpUseBeforeMonth)
                            {
                                drInDict["SRSSPure4Before"] = srSSPureQty_sum;
                                drInDict["SndSRSSPure4Before"] = srSndSSPureQty_sum;
                            }
                            else
                            {
                                drInDict["SRSSPure4Same"] = srSSPureQty_sum;
                                drInDict["SndSRSSPure4Same"] = srSndSSPureQty_sum;
                            }
                        }
                        else
                        {
                            DataRow drQry = dt.NewRow();
                            foreach (string s in strArrQry)
                            {
                                drQry[s] = dr[s];
                            }

                            decimal lrTemp;
                            decimal lrTemp1;
                            lrTemp = (dr["SaftyStorage_t"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SaftyStorage_t"]);
                            lrTemp1 = (dr["SndSaftyStorage_t"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["SndSaftyStorage_t"]);
                            drQry["ItemSaftyStorage"] = (lrTemp != 0) ? lrTemp
                                : ((dr["ItemSaftyStorage"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["ItemSaftyStorage"]));

                            drQry["ItemSndSaftyStorage"] = (lrTemp1 != 0) ? lrTemp1
                                : ((dr["ItemSndSaftyStorage"].ToString().TrimEnd() == "") ? 0 : Convert.ToDecimal(dr["ItemSndSaftyStorage"]));

                            if (lpUseBeforeMonth)
                            {
                                drQry["SRSSPure4Before"] = srSSPureQty_sum;
                                drQry["SndSRSSPure4Before"] = srSndSSPureQty_sum;
                            }
                            else
                            {
                                drQry["SRSSPure4Same"] = srSSPureQty_sum;
                                drQry["SndSRSSPure4Same"] = srSndSSPureQty_sum;
                            }
                            dt.Rows.Add(drQry);
                            dict.Add(tempKey, drQry);
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 修改安全库存数量
        /// </summary>
        public void Update(DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID ItemNCodeID,
            t_Qty ItemAttrib1,
            t_Qty ItemAttrib2,
            t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6,
            t_Bool IsLockRate,
            t_Float SndUOMRate,
            t_Qty SaftyStorage,
            t_Qty SndSaftyStorage,
            t_Status ItemType
            )
        {
            // Forwards the item key, unit-rate settings and edited safety quantities unchanged to
            // the data-access object; no validation or rounding happens at this layer.
            mIMSafeStockQtyGen.Update(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, IsLockRate, SndUOMRate, SaftyStorage, SndSaftyStorage, ItemType);
        }
    }
}
