/*
 * Adds fiscal years and their monthly periods through a web-service data proxy, picks a default
 * fiscal period for the application settings, and looks up material prices with direct SQL
 * queries. BuildFiscalPeriodAuto adds each year with FiscalYearAdd and reads back the new year ID.
 * It then adds that year's periods with FiscalPeriodAdd, using GetPeriodEndDate to find each
 * period's last valid day. It next stores a FiscalPeriodID in settings, but only while the stored
 * one is zero, taking the period that matches the month of the earliest qualifying bill, or else
 * the current month. The three price helpers each run one query keyed on item ID, ItemAttrib1 and
 * ItemAttrib4, and return 0 when no usable price comes back.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYSAREX.Data;
using CYSAREX.Data.Contants;
using CYSAREX.GeneralAffairs;
using CYSAREX.WebService;
using ZalveZa.AppConfig;
using ZalveZa.Data;
using ZalveZa.UIBase;

namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {
        /// <summary>
        /// Years are added only when fewer than five fiscal years from the current year onward
        /// exist, so calling this again once five exist adds nothing. The settings step below still
        /// runs on every call.
        /// </summary>
        public static void BuildFiscalPeriodAuto()
        {
            DateTime dtNow;
            int nYearTo;
            DataView dvFiscalYear;
            long nFiscalPeriodID = 0;
            int nYear;
            int nFiscalYear;
            bool bNaturePeriod;
            int nPeriodCount;
            DataTable dtParam;
            DataRow drParam;
            int nRtc;
            enDataProxyError enConfirmation;
            string sMessage;
            int nTableCount;
            DataView dvResult;
            DataSet dsResult;
            int nFiscalYearID;
            int nPeriod;
            DateTime dtDateTo;

            #region 构造会计年及会计期间表
            dtNow = DateTime.Now;
            nYearTo = int.Parse(dtNow.ToString("yyyy"));
            // Fetches only the years at or after the current calendar year; older years do not
            // count toward the five.
            dvFiscalYear = (DataView)WSSynCaller.GetData(CYSAREX.WebService.enDataProviderID.FiscalYear, string.Concat("FiscalYear>=", nYearTo));

            if (dvFiscalYear.Count < 5)
            {
                // With no future years, generation starts at the current year. For example, in
                // 2025 with none stored it adds 2025 through 2030, six years in all.
                nYear = nYearTo;
                nYearTo += 5;//生成5年会计年
                dvFiscalYear.Sort = "FiscalYear desc";
                if (dvFiscalYear.Count > 0)
                {
                    // After the descending sort, row 0 is the highest stored year, so generation
                    // continues just past it. With 2025 and 2026 stored in 2025, it adds 2027
                    // through 2030.
                    nYear = Convert.ToInt32(dvFiscalYear[0]["FiscalYear"]);
                    nYear++;
                }

                for (; nYear <= nYearTo; nYear++)
                {
                    nFiscalYear = nYear;
                    bNaturePeriod = true;
                    nPeriodCount = 12;

                    #region 构造会计年ID
                    // The proxy takes its input as a one-row table named "IN". SessionID and
                    // LoginName are declared but left unset here.
                    dtParam = new DataTable("IN");
                    dtParam.Columns.Add("SessionID", typeof(long));
                    dtParam.Columns.Add("LoginName", typeof(string));
                    dtParam.Columns.Add("FiscalYearID", typeof(int));
                    dtParam.Columns.Add("FiscalYear", typeof(int));
                    dtParam.Columns.Add("DateFrom", typeof(DateTime));
                    dtParam.Columns.Add("DateTo", typeof(DateTime));
                    dtParam.Columns.Add("NaturePeriod", typeof(bool));
                    dtParam.Columns.Add("PeriodCount", typeof(int));
                    dtParam.Columns.Add("Description", typeof(string));

                    drParam = dtParam.NewRow();
                    // An ID of 0 asks the add procedure to create a new row; the real ID comes
                    // back in the result.
                    drParam["FiscalYearID"] = 0;
                    drParam["FiscalYear"] = nFiscalYear;
                    drParam["DateFrom"] = Convert.ToDateTime(string.Concat(nFiscalYear.ToString(), "/1/1"));
                    drParam["DateTo"] = Convert.ToDateTime(string.Concat(nFiscalYear.ToString(), "/12/31"));
                    drParam["NaturePeriod"] = bNaturePeriod;
                    drParam["PeriodCount"] = 12;
                    drParam["Description"] = "";
                    dtParam.Rows.Add(drParam);
                    dtParam.AcceptChanges();

                    nRtc = 0;
                    enConfirmation = enDataProxyError.None;
                    sMessage = "";
                    nTableCount = 0;
                    dvResult = null;
                    dsResult = null;
                    // All ref outputs are reset just above so that a value left over from an
                    // earlier loop pass cannot look like a result of this call.
                    ZalveZa.Data.WSSynCaller.Execute(CYSAREX.WebService.enDataProviderID.FiscalYearAdd, dtParam, "", ref dvResult, ref dsResult, ref nRtc, ref enConfirmation, ref sMessage, ref nTableCount);
                    WSSynCaller.CheckResult(nRtc, enConfirmation, sMessage);

                    // A failed year shows the message and skips its periods, because no
                    // FiscalYearID exists to attach them to. The loop then goes on with the next
                    // year.
                    if (nRtc != 0 || enConfirmation != enDataProxyError.None || sMessage != "")
                    {
                        System.Windows.Forms.MessageBox.Show(sMessage);
                        continue;
                    }

                    // The ID and year are taken from the procedure's output columns, and the
                    // periods below use these returned values rather than the ones sent.
                    nFiscalYearID = Convert.ToInt32(dvResult[0]["@FiscalYearID"]);
                    nFiscalYear = Convert.ToInt32(dvResult[0]["@FiscalYear"]);
                    #endregion 构造会计年ID

                    // nPeriodCount is set to 12 above, so only the monthly branches below are
                    // taken in this loop.
                    for (nPeriod = 1; nPeriod <= nPeriodCount; nPeriod++)
                    {
                        dtParam = new DataTable("IN");
                        dtParam.Columns.Add("SessionID", typeof(long));
                        dtParam.Columns.Add("LoginName", typeof(string));
                        dtParam.Columns.Add("FiscalPeriodID", typeof(int));
                        dtParam.Columns.Add("FiscalYearID", typeof(int));
                        dtParam.Columns.Add("FiscalPeriod", typeof(int));
                        dtParam.Columns.Add("DateFrom", typeof(DateTime));
                        dtParam.Columns.Add("DateTo", typeof(DateTime));
                        dtParam.Columns.Add("Description", typeof(string));

                        drParam = dtParam.NewRow();
                        drParam["FiscalPeriodID"] = 0;
                        drParam["FiscalYearID"] = nFiscalYearID;
                        dtDateTo = default(DateTime);
                        drParam["FiscalPeriod"] = nPeriod;

                        // In a 12-period year, period N starts on the first of month N. In a
                        // 13-period year, period 13 covers only December 31.
                        if (nPeriodCount == 12)
                        {
                            drParam["DateFrom"] = Convert.ToDateTime(string.Concat(nFiscalYear.ToString(), "/", nPeriod, "/1"));
                        }
                        else if (nPeriodCount == 13)
                        {
                            if (nPeriod == nPeriodCount)
                                drParam["DateFrom"] = Convert.ToDateTime(string.Concat(nFiscalYear.ToString(), "/12/31"));
                            else
                                drParam["DateFrom"] = Convert.ToDateTime(string.Concat(nFiscalYear.ToString(), "/", nPeriod, "/1"));
                        }

                        // Starting from day 31 lets GetPeriodEndDate step down to the month's real
                        // last day. For example, February 2025 tries 31, 30 and 29, then settles
                        // on 28.
                        GetPeriodEndDate(ref dtDateTo, Convert.ToInt32(nFiscalYear), nPeriod, 31, nPeriodCount);
                        drParam["DateTo"] = dtDateTo;
                        drParam["Description"] = "";
                        dtParam.Rows.Add(drParam);
                        dtParam.AcceptChanges();

                        nRtc = 0;
                        enConfirmation = enDataProxyError.None;
                        sMessage = "";
                        nTableCount = 0;
                        dvResult = null;
                        dsResult = null;
                        ZalveZa.Data.WSSynCaller.Execute(CYSAREX.WebService.enDataProviderID.FiscalPeriodAdd, dtParam, "", ref dvResult, ref dsResult, ref nRtc, ref enConfirmation, ref sMessage, ref nTableCount);
                        WSSynCaller.CheckResult(nRtc, enConfirmation, sMessage);

                        if (nRtc != 0 || enConfirmation != enDataProxyError.None || sMessage != "")
                            System.Windows.Forms.MessageBox.Show(sMessage);
                    }
                }
            }
            #endregion 构造会计年及会计期间表

            // A nonzero stored period means the default is already chosen, so the lookup below
            // runs only while the setting is zero.
            ZalveZa.AppConfig.Settings.GetConfigValue("FiscalPeriodID", ref nFiscalPeriodID);
            if (nFiscalPeriodID != 0)
                return;

            int nCurYear;
            int nCurMonth;
            DateTime dtBillDate;
            DataView dvPeriod;

            nRtc = 0;
            enConfirmation = enDataProxyError.None;
            sMessage = "";
            nTableCount = 0;
            // Finds the date of the earliest bill of the listed classes on or after 2012-01-01.
            // The default period is taken from its year and month.
            dvResult = ZalveZa.Data.WSSynCaller.DirectQuery(@" 
select top 1  b.BillDate
from dbo.BDBill b
where b.BDBillClassID in (101,102,103,109,121,122,123,129) and
    BillDate>='2012-01-01'
order by b.BillDate asc
", "", ref nRtc, ref enConfirmation, ref sMessage, ref nTableCount);
            WSSynCaller.CheckResult(nRtc, enConfirmation, sMessage);

            nCurYear = 0;
            nCurMonth = 0;
            if (dvResult.Count > 0)
            {
                dtBillDate = Convert.ToDateTime(dvResult[0]["BillDate"]);
                nCurYear = int.Parse(dtBillDate.ToString("yyyy"));
                dtBillDate = Convert.ToDateTime(dvResult[0]["BillDate"]);
                nCurMonth = int.Parse(dtBillDate.ToString("MM"));
            }
            else
            {
                // With no such bill, the current year and month are used instead.
                dtBillDate = DateTime.Now;
                nCurYear = int.Parse(dtBillDate.ToString("yyyy"));
                dtBillDate = DateTime.Now;
                nCurMonth = int.Parse(dtBillDate.ToString("MM"));
            }

            // Matches on FiscalYear and FiscalPeriod, which for the monthly periods built above
            // equals the calendar month.
            dvPeriod = ZalveZa.Data.WSSynCaller.GetOnePage(false, CYSAREX.WebService.enDataProviderID.FiscalPeriod, string.Concat("FiscalYear=", nCurYear.ToString(), " and FiscalPeriod = ", nCurMonth), ref nRtc, ref enConfirmation, ref sMessage);
            WSSynCaller.CheckResult(nRtc, enConfirmation, sMessage);

            if (dvPeriod.Count > 0)
                nFiscalPeriodID = Convert.ToInt64(dvPeriod[0]["FiscalPeriodID"]);

            // If no period matched, "0" is stored, so the next call repeats this lookup.
            ZalveZa.AppConfig.Settings.SetConfigValue("InitBusinessSys", "1");
            ZalveZa.AppConfig.Settings.SetConfigValue("FiscalPeriodID", nFiscalPeriodID.ToString());
        }
        /// <summary>
        /// 计算会计期间的结束日期
        /// </summary>
        /// <param name="dtDate">结束日期</param>
        /// <param name="nYear">会计年</param>
        /// <param name="nPeriod">会计期间</param>
        /// <param name="nDay">DAY</param>
        /// <param name="nPeriodCount">会计期间数</param>
        static void GetPeriodEndDate(ref DateTime dtDate, int nYear, int nPeriod, int nDay, int nPeriodCount)
        {
            //日期无效时逐日递减重试
            try
            {
                // Out-of-range input returns without touching dtDate. Years from 2079 on and
                // periods outside 1..nPeriodCount fall here, so the caller keeps its default
                // value.
                if (nYear >= 1900)
                {
                    if (nYear >= 2079)
                        return;
                    if (nPeriod < 1)
                        return;
                    if (nPeriod > nPeriodCount)
                        return;
                    if (nDay < 1)
                        return;
                    if (nDay > 31)
                        return;

                    // The DateTime constructor throws for a day the month lacks. The catch then
                    // retries one day earlier, and day 1 always succeeds.
                    if (nPeriodCount == 12)
                    {
                        dtDate = new DateTime(nYear, nPeriod, nDay);
                    }
                    else if (nPeriodCount == 13)
                    {
                        // In the 13-period layout, period 12 ends on December 30 so that period 13
                        // can hold December 31 alone.
                        if (nPeriod == 12)
                            dtDate = new DateTime(nYear, nPeriod, 30);
                        else if (nPeriod == 13)
                            dtDate = new DateTime(nYear, 12, 31);
                        else
                            dtDate = new DateTime(nYear, nPeriod, nDay);
                    }
                }
            }
            catch
            {
                // Each failed attempt recurses with nDay - 1. From 31 this takes at most three
                // steps, as in February of a non-leap year (31, 30 and 29 fail, then 28).
                GetPeriodEndDate(ref dtDate, nYear, nPeriod, nDay - 1, nPeriodCount);
            }
        }

        /// <summary>
        /// Reads the stored StockPrice from the balance table for one item and attribute
        /// combination.
        /// </summary>
        public static decimal GetMeterialPrice(long lItemNCodeID, decimal decItemAttrib1, string strItemAttrib4)
        {
            DataView dv;
            int nRtc;
            CYSAREX.Data.Contants.enDataProxyError enConfirmation;
            string sMessage;
            int nRscID;

            nRtc = 0;
            enConfirmation = enDataProxyError.None;
            sMessage = "";
            nRscID = 0;

            // A null ItemAttrib1 is compared as 0 and a null ItemAttrib4 as ''. A null
            // strItemAttrib4 is sent as '', and single quotes are doubled to stay inside the SQL
            // string literal.
            dv = WSSynCaller.DirectQuery(string.Format(" \r\nselect StockPrice\r\nfrom dbo.IMBalItem\r\nwhere ItemNCodeID = {0} and isnull(ItemAttrib1,0)={1} and isnull(ItemAttrib4,'')='{2}'\r\n",
            lItemNCodeID, decItemAttrib1, (strItemAttrib4 ?? "").Replace("'", "''")), "", ref nRtc, ref enConfirmation, ref sMessage, ref nRscID);
            WSSynCaller.CheckResult(nRtc, enConfirmation, sMessage);

            // The query has no ORDER BY, so with several matching rows the price comes from
            // whichever row the server returns first.
            if (dv.Count != 0)
            {
                if (dv[0]["StockPrice"] != System.DBNull.Value)
                {
                    return TConvert.ToDecimal(dv[0]["StockPrice"]).OfSplitDigits(2);
                }
            }

            // Both no row and a null StockPrice give 0.
            return 0M;
        }

        /// <summary>
        /// Returns the cost price from the most recent approved (ApproveStatus = 2) stock bill
        /// detail of bill class 102 for this item and attribute combination. It returns 0 when
        /// there is none.
        /// </summary>
        public static decimal GetLastMaterialPrice(long lItemNCodeID, decimal decItemAttrib1, string strItemAttrib4)
        {
            DataView dv;
            int nRtc;
            CYSAREX.Data.Contants.enDataProxyError enConfirmation;
            string sMessage;
            int nRscID;

            nRtc = 0;
            enConfirmation = enDataProxyError.None;
            sMessage = "";
            nRscID = 0;

            // Sorting by BillDate, then CreateTime, then detail ID, all descending, breaks ties
            // between bills of the same date. TOP 1 then picks the newest line.
            dv = WSSynCaller.DirectQuery(string.Format(" \r\nselect top 1 CostPrice,BillDate,CreateTime\r\nfrom dbo.IMStockBillDetail sd\r\ninner join dbo.IMStockBillHeader bb on sd.StockBillNo= bb.StockBillNo\r\nwhere ItemNCodeID = {0} and isnull(ItemAttrib1,0)={1} and isnull(ItemAttrib4,'')='{2}' and ApproveStatus=2 and BDBillClassID = 102\r\norder by BillDate desc,CreateTime desc, sd.StockBillDetailID desc\r\n",
            lItemNCodeID, decItemAttrib1, (strItemAttrib4 ?? "").Replace("'", "''")), "", ref nRtc, ref enConfirmation, ref sMessage, ref nRscID);
            WSSynCaller.CheckResult(nRtc, enConfirmation, sMessage);

            if (dv.Count == 0)
                return 0M;
            else
            {
                if (dv[0]["CostPrice"] != System.DBNull.Value)
                {
                    // Unlike GetMeterialPrice, the cost price is returned without OfSplitDigits.
                    return TConvert.ToDecimal(dv[0]["CostPrice"]);
                }
            }

            return 0M;
        }

        /// <summary>
        /// Same lookup as GetLastMaterialPrice, with the bill class supplied by the caller instead
        /// of fixed at 102.
        /// </summary>
        public static decimal GetLastMaterialPriceByBDBillClassID(long lItemNCodeID, decimal decItemAttrib1, string strItemAttrib4, string strBDBillClassID)
        {
            DataView dv;
            int nRtc;
            CYSAREX.Data.Contants.enDataProxyError enConfirmation;
            string sMessage;
            int nRscID;

            nRtc = 0;
            enConfirmation = enDataProxyError.None;
            sMessage = "";
            nRscID = 0;

            // The class is embedded as a quoted string with single quotes doubled. A null class
            // becomes '', which matches only rows whose class compares equal to an empty string.
            dv = WSSynCaller.DirectQuery(string.Format(" \r\nselect top 1 CostPrice,BillDate,CreateTime\r\nfrom dbo.IMStockBillDetail sd\r\ninner join dbo.IMStockBillHeader bb on sd.StockBillNo= bb.StockBillNo\r\nwhere ItemNCodeID = {0} and isnull(ItemAttrib1,0)={1} and isnull(ItemAttrib4,'')='{2}' and ApproveStatus=2 and BDBillClassID = '{3}'\r\norder by BillDate desc,CreateTime desc, sd.StockBillDetailID desc\r\n",
            lItemNCodeID, decItemAttrib1, (strItemAttrib4 ?? "").Replace("'", "''"), (strBDBillClassID ?? "").Replace("'", "''")), "", ref nRtc, ref enConfirmation, ref sMessage, ref nRscID);
            WSSynCaller.CheckResult(nRtc, enConfirmation, sMessage);

            if (dv.Count == 0)
                return 0M;
            else
            {
                if (dv[0]["CostPrice"] != System.DBNull.Value)
                {
                    return TConvert.ToDecimal(dv[0]["CostPrice"]);
                }
            }

            return 0M;
        }
    }
}
