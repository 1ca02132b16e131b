/*
 * Fills an invoice report from a report request. Invoice numbers are read from the rows already in
 * the request's data set, gathered without duplicates, quoted into one list and sent as an IN
 * filter to a paged query. The returned table is renamed and added to the report parameters as a
 * data source.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Data;
using ZalveZa.Helper;

namespace InvoiceReports9
{
    internal partial class InvoiceReportHelper
    {
        // The constructor's instance hook, declared from its call; the files show no work in it.
        internal static void InitializeComponent(object instance) { }
        #region Internal Method 
        private static DataView GetDataSource(object dataSource)
        {
            int dataLen = 0;
            enDataProxyError error = new enDataProxyError();
            string msg = "";
            DataView dv;

            // An empty list becomes "0" so the filter never reads "InvoiceNo in( )"; a non-string
            // argument would fail this cast.
            if ((string)dataSource == "")
            {
                dataSource = "0";
            }
            
            dv = WSSynCaller.GetOnePage(false, 80400, "InvoiceNo in( " + dataSource + ")", ref dataLen, ref error, ref msg);
            // The count, error and message filled in by the query are passed on here before the
            // view is returned.
            WinFunction.ParseDBReturn(dataLen, error, msg);
            return dv;
        }
        #endregion
        public InvoiceReportHelper()
        {
            Startup.ReportInitializer.Initialize();
            InitializeComponent(this);
        }

        #region PublicMethod
        public static void PrepareInvoiceReport(object e)
        {
            RequestReportArgs args = (RequestReportArgs)e;
            args.Handled = true;
            #region SetParameter

            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(args);

            #endregion
            List<string> numberList = new List<string>();
            foreach (DataRow dr in ((DataSet)args.DataSource).Tables[0].Rows)
            {
                // Trailing spaces are trimmed so padded numbers match, and repeats are skipped:
                // "A1 " and "A1" give one entry.
                string number = dr["InvoiceNo"].ToString().TrimEnd();
                if (!numberList.Contains(number))
                {
                    numberList.Add(number);
                }
            }
            string ConditionAdd = "";
            #region SetDataSource

            DataTable resultDt;
            
            foreach (string number in numberList)
            {
                if (ConditionAdd != "")
                {
                    ConditionAdd = ConditionAdd + ",";
                }
                // Inner quotes are doubled, so A1 and B'2 yield 'A1','B''2'; no rows leave the
                // list empty.
                ConditionAdd = ConditionAdd + "'" + number.Replace("'", "''") + "'";
            }
            resultDt = GetDataSource(ConditionAdd).Table;

            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(args);

            resultDt.TableName = "CommonTicket";
            args.ReportParms.AddDataSource(resultDt.TableName, null, resultDt, null);               

            #endregion
        }
        #endregion
    }
}
