/*
 * Fills an aluminum price report: it takes the request's first table, writes the base material
 * price from the database into every row, registers that table as the report's first data source,
 * and adds a color price table as a second, fixed-name data source. Each database query resets its
 * reference parameters first and passes them to ParseDBReturn before the result is used.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZalveZa.BaseType;
using TS.Data.Contants;
using ZalveZa.Data;
using App.TableMapping;
using CYSAREX.Data.Contants;
namespace PriceReports
{
    partial class AluminumPriceReport
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void RegisterInstance(object instance) { }
        public AluminumPriceReport()
        {
            Startup.ReportInitializer.gpj();
            RegisterInstance(this);
        }

        public static void PrepareReport(object e)
        {
            RequestReportArgs args = (RequestReportArgs) e;
            DataTable dt_Rpt = null;
            DataView dvPrice;
            DataView dvColorPrice;
            decimal meterialPrice;
            int returnValue;
            enDataProxyError errCode;
            string errText;
            int rowAffected;

            args.Handled = true;
            object pageTitle = args.PageTitle;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);
            // Expects DataSource to be a DataSet with at least one table; otherwise the cast or
            // index throws here.
            dt_Rpt = (DataTable) ((DataSet) args.DataSource).Tables[0];

            // Cleared before each query so ParseDBReturn judges only this call's outcome.
            returnValue = 0;
            errCode = default(enDataProxyError);
            errText = "";
            rowAffected = 0;
            dvPrice = WSSynCaller.DirectQuery("select MeterialPrice from MMItemBaseMeterialPrice where IsBasePrice = 1", (string) null, ref returnValue, ref errCode, ref errText, ref rowAffected);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnValue, errCode, errText);

            // With no rows returned, the column is not added and rows keep their values; only the
            // first row's price is used.
            if (dvPrice != null && dvPrice.Table.Rows.Count > 0)
            {
                // Goes through a trimmed string, so " 18.50 " gives 18.50; a DBNull value becomes
                // an empty string and Convert.ToDecimal throws.
                meterialPrice = Convert.ToDecimal(dvPrice.Table.Rows[0]["MeterialPrice"].ToString().Trim());
                // Adding only when absent avoids a duplicate-column exception.
                if (!dt_Rpt.Columns.Contains("MeterialPrice"))
                {
                    dt_Rpt.Columns.Add("MeterialPrice", typeof (decimal));
                }
                foreach (DataRow row in dt_Rpt.Rows)
                {
                    row["MeterialPrice"] = meterialPrice;
                }
            }

            returnValue = 0;
            errCode = default(enDataProxyError);
            errText = "";
            rowAffected = 0;
            // Gives one row per color code: its id, name and color price.
            dvColorPrice = WSSynCaller.DirectQuery("\r\nselect cp.NCodeItemID,nc.NCodeName,cp.ColorPrice\r\nfrom MMItemBaseColorPrice cp\r\n\tinner join BDNCode nc on\r\n\t\tnc.NCodeItemID= cp.NCodeItemID\r\n", (string) null, ref returnValue, ref errCode, ref errText, ref rowAffected);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnValue, errCode, errText);

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);
            IReportParms reportParms = (IReportParms) args.ReportParms;
            reportParms.AddDataSource((string) reportParms.GetDataName(0), (string) null, dt_Rpt, (Dictionary<string, string>) null);
            TableBizObjMapper.EnsureTableBizObj(args, dt_Rpt);

            // Skipped only for a null view; an empty result is still added.
            if (dvColorPrice != null)
            {
                ((IReportParms) args.ReportParms).AddDataSource("铝材喷涂费", (string) null, dvColorPrice, (Dictionary<string, string>) null);
            }
        }
    }
}
