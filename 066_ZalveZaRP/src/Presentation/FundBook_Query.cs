/*
 * Query page for fund book records that passes fiscal context to new edit pages and narrows each
 * query by a booking-date range. Before an edit page is created, service call 32101 returns the
 * fiscal year and period for the current time. Those values, the booking time and the criteria's
 * bank code go into the new page's parameters. When a query runs, the criteria's fiscal year and
 * period range go to service call 32110. That call returns a date range, which is added to the
 * grid criteria as a BookDate filter before the rebuilt arguments reach the base query.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa.RP.Adapter;

namespace ZalveZa.RP.Presentation
{
    public class FundBook_Query : PresentationQueryPerm
    {
        public FundBook_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            DateTime dtNow;

            DataTable In_Datatable = new DataTable("IN");
            In_Datatable.Columns.Add("SessionID", typeof(long));
            In_Datatable.Columns.Add("LoginName", typeof(string));

            In_Datatable.Columns.Add("Date", typeof(DateTime));

            DataView dv = null;
            int ierr = 0;
            CYSAREX.Data.Contants.enDataProxyError eerr = default(CYSAREX.Data.Contants.enDataProxyError);
            string errmsg;
            int returncount = 0;
            DataSet dsrecord = null;

            DataRow dr = In_Datatable.NewRow();

            // One timestamp is used both as the service input and as the BookDate parameter, so
            // the fiscal period and the booking date refer to the same moment.
            dtNow = System.DateTime.Now;


            dr["Date"] = dtNow;
            // SessionID and LoginName are not set, so they stay DBNull in the single input row.
            In_Datatable.Rows.Add(dr);
            In_Datatable.AcceptChanges();
            errmsg = "";
            WSSynCaller.Execute(32101, In_Datatable, "", ref dv, ref dsrecord, ref ierr, ref eerr, ref errmsg, ref returncount);
            WinFunction.ParseDBReturn(ierr, eerr, errmsg);

            // The fiscal IDs are read from the first returned row, in output columns whose names
            // start with "@".
            int fiscalYearID = Convert.ToInt32(dv.Table.Rows[0]["@FiscalYearID"]);
            int fiscalPeriodID = Convert.ToInt32(dv.Table.Rows[0]["@FiscalPeriodID"]);
            args.PageParms.Add("FiscalYearID", fiscalYearID.ToString());
            args.PageParms.Add("FiscalPeriodID", fiscalPeriodID.ToString());
            args.PageParms.Add("BookDate", dtNow.ToString());
            string bankNCodeID = this.AdapterCriteria.GetEditorValue("BankNCodeID").ToString();
            args.PageParms.Add("BankNCodeID", bankNCodeID);

            // The base implementation runs only after all four parameters have been added.
            base.OnUICreateEdit(args);
        }

        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            string fieldCriteria = (string)e.FieldsCriteria;
            string gridCriteria = (string)e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            System.Data.DataTable In_Datatable = new System.Data.DataTable("IN");

            In_Datatable.Columns.Add("SessionID", typeof(Int64));
            In_Datatable.Columns.Add("LoginName", typeof(string));
            In_Datatable.Columns.Add("FiscalYearFrom", typeof(int));
            In_Datatable.Columns.Add("FiscalPeriodFrom", typeof(int));
            In_Datatable.Columns.Add("FiscalYearTo", typeof(int));
            In_Datatable.Columns.Add("FiscalPeriodTo", typeof(int));
            In_Datatable.Columns.Add("DateFrom", typeof(DateTime));
            In_Datatable.Columns.Add("DateTo", typeof(DateTime));
            In_Datatable.Columns.Add("LessThanDate", typeof(DateTime));

            DataRow dr = In_Datatable.NewRow();
            // Only the four fiscal range columns are filled; SessionID, LoginName and the three
            // date columns stay DBNull in the request row.
            FundBook_Criteria select = this.AdapterCriteria as FundBook_Criteria;
            dr["FiscalYearFrom"] = Convert.ToInt32(select.FiscalYear);
            dr["FiscalPeriodFrom"] = Convert.ToInt32(select.FiscalPeriod);
            dr["FiscalYearTo"] = Convert.ToInt32(select.FiscalYearTo);
            dr["FiscalPeriodTo"] = Convert.ToInt32(select.FiscalPeriodTo);
            In_Datatable.Rows.Add(dr);
            In_Datatable.AcceptChanges();

            DataView dv = null;
            int ierr = 0;
            CYSAREX.Data.Contants.enDataProxyError eerr = default(CYSAREX.Data.Contants.enDataProxyError);
            string errmsg = "";
            int ireturncount = 0;
            DataSet dsrecord = null;

            WSSynCaller.Execute(32110, In_Datatable, "", ref dv, ref dsrecord, ref ierr, ref eerr, ref errmsg, ref ireturncount);

            WinFunction.ParseDBReturn(ierr, eerr, errmsg);

            string datefrom = "";
            string dateto = "";
            string dateless = "";

            // When the call reports an error, its message is shown and the dates stay empty, so no
            // date filter is added.
            if (ierr != 0 || eerr != default(CYSAREX.Data.Contants.enDataProxyError) || errmsg != "")
            {
                WinFunction.ShowErrorMessage(errmsg);
            }
            else if (dv != null && dv.Count > 0)
            {
                datefrom = dv[0]["@DateFrom"].ToString().TrimEnd();
                dateto = dv[0]["@DateTo"].ToString().TrimEnd();
                dateless = dv[0]["@LessThanDate"].ToString().TrimEnd();

            }
            // The filter is added only when both DateFrom and LessThanDate came back as non-empty
            // strings.
            if (datefrom != "" && dateless != "")
            {
                // The "and" joiner is needed only when grid criteria already exist; with empty
                // criteria the string begins with the range itself.
                if (gridCriteria != "")
                {
                    gridCriteria += " and ";
                }

                // The range is half-open: a record matches when its BookDate is on or after
                // DateFrom and strictly before LessThanDate.
                gridCriteria += " ( BookDate >= '" + datefrom + "' and BookDate < '" + dateless + "' )";
            }

            // The new arguments carry the extended grid criteria and keep the original field
            // criteria, page index and first or last page flags.
            PerformQueryEventArgs args = new PerformQueryEventArgs(fieldCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage);

            base.OnPerformQuery(args);
        }
    }
}
