/*
 * Builds extra SQL filter text for an invoice-header query screen and then hands the query to the
 * base class. OnPerformQuery adds clauses to the grid criteria in this order: a customer filter
 * (skipped for business object 20050), an overtime filter taken from the IsOvertime criteria
 * editor, and, when the SMInvoiceHeader4OutStockType setting is 1 and the business object is
 * 20050, a clause that leaves out invoice detail IDs already present in SMInvoiceOutStockDetail.
 * GetInvoiceDetailIDStr finds those IDs with two database calls. The remaining overrides extend
 * column configuration through DoorParmColumnHelper and add CustomerNCodeID to the overview
 * fields.
 */
using System;
using System.Linq;
using ZalveZa.AppConfig;
using ZalveZa.Presentation;
using ZalveZa.Plugin;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.Helper;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using System.Data;


namespace ZalveZa.SM.Presentation
{
    public class SMInvoiceHeader4OutStockFact_Query : PresentationQueryPerm
    { 
        public SMInvoiceHeader4OutStockFact_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Taken from AdapterResult on the first query and kept for later queries.
        /// </summary>
        private SMInvoiceHeader4OutStockFact_Result AQueryFilter;

        private string CustomerListViewCriteria;

        /// <summary>
        /// Write-only; a non-empty value takes precedence over the result object's customer
        /// criteria.
        /// </summary>
        public string CustomerCriterial
        {
            set
            {
                this.CustomerListViewCriteria = value;
            }
        }


        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string sFieldsCriteria = (string)e.FieldsCriteria;
            string sGridCriteria = (string)e.GridCriteria;
            int iToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;

            if (this.AQueryFilter == null)
            {
                this.AQueryFilter = this.AdapterResult as SMInvoiceHeader4OutStockFact_Result;
            }

            string sWhere = "";

            // Customer filter precedence: the value set through CustomerCriterial, then
            // AQueryFilter's CustomerListViewCriteria, then the default Filter4OutStockFactBill.
            if (this.BizObjID != 20050)
            {
                sWhere = this.AQueryFilter.CustomerListViewCriteria;

                if (this.CustomerListViewCriteria != "" && this.CustomerListViewCriteria != null)
                {
                    sWhere = this.CustomerListViewCriteria;
                }

                if (sWhere == null || sWhere == "")
                {
                    sWhere = ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterString.Filter4OutStockFactBill;
                }

                if (sWhere != "")
                {
                    if (sGridCriteria != "")
                    {
                        sGridCriteria += " And ";
                    }
                    sGridCriteria += sWhere;
                }
            }

            // DBNull means no choice was made, so no clause is added; 1 selects overtime rows, 0
            // selects rows within the limit, and any other value adds the neutral 1=1.
            if (this.AdapterCriteria.GetEditorValue("IsOvertime") != DBNull.Value)
            {
                int iIsOvertime = Convert.ToInt32(this.AdapterCriteria.GetEditorValue("IsOvertime"));
                if (iIsOvertime == 1)
                {
                    // Rows with InStockStatus 2 count days from VersionDoneTime to
                    // InvoiceInStockTime; other rows count days up to now. A missing LimitTime
                    // counts as 0. For example, a row done 10 days ago, not in stock, with limit 7
                    // gives 10 > 7, so it is overtime.
                    sWhere = @"(
                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) 
                                    or 
                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))
                                        )";
                }
                else if (iIsOvertime == 0)
                {
                    // An item whose day count equals the limit counts as not overtime.
                    sWhere = @"( 
                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) 
                                    or 
                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))
                                        )";
                }
                else
                {
                    sWhere = "1=1";
                }

                if (sGridCriteria != "")
                {
                    sGridCriteria += " And ";
                }
                sGridCriteria += sWhere;
            }

            // The value starts at 0, so the exclusion below only applies when the setting is read
            // as 1.
            long value = 0;
            AppConfig.Settings.GetConfigValue("SMInvoiceHeader4OutStockType", ref value);

            if (value == 1 && this.BizObjID == 20050)
            {
                // The ID list is built from the criteria assembled so far, including any customer
                // and overtime clauses.
                string sInvoiceDetailIDs = GetInvoiceDetailIDStr(sFieldsCriteria, sGridCriteria);
                // The helper returns "0" when nothing is found, so the list is never empty, for
                // example "InvoiceDetailID not in ( 0 )".
                string sNotIn = "InvoiceDetailID not in ( " + sInvoiceDetailIDs + " )";
                if (sGridCriteria != "")
                {
                    sGridCriteria += " and ";
                }
                sGridCriteria += "(" + sNotIn + ")";
            }

            base.OnPerformQuery(new PerformQueryEventArgs(sFieldsCriteria, sGridCriteria, iToPageIndex, bToFirstPage, bToLastPage));
        }

        /// <summary>
        /// Returns a comma-separated list of the InvoiceDetailIDs that match the criteria and also
        /// appear in SMInvoiceOutStockDetail, or "0" if there are none.
        /// </summary>
        private string GetInvoiceDetailIDStr(string sFieldsCriteria, string sGridCriteria)
        {
            string sInvoiceDetailIDs = "";
            string sWhere = sFieldsCriteria;
            if (sGridCriteria != "")
            {
                sWhere = sWhere + (sWhere == "" ? "" : " and ") + sGridCriteria;
            }

            int TotalCount = 0;
            CYSAREX.Data.Contants.enDataProxyError err = CYSAREX.Data.Contants.enDataProxyError.None;
            string ExceptionStr = "";
            int iRowCount = 0;

            // Fetches InvoiceDetailID for up to 1,000,000 matching rows as a single page.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1000000, "InvoiceDetailID", sWhere, ref TotalCount, ref err, ref ExceptionStr);

            WinFunction.ParseDBReturn(TotalCount, err, ExceptionStr);

            if (dv != null)
            {
                foreach (DataRow dr in dv.Table.Rows)
                {
                    // Null or blank IDs are skipped. The rest are joined with commas, so IDs 5 and
                    // 8 give "5,8".
                    string sInvoiceDetailID = dr["InvoiceDetailID"] == DBNull.Value ? "" : dr["InvoiceDetailID"].ToString().Trim();

                    if (sInvoiceDetailID.Equals(""))
                        continue;

                    sInvoiceDetailIDs += sInvoiceDetailIDs.Equals("") ? "" : ",";
                    sInvoiceDetailIDs += sInvoiceDetailID;
                }
            }

            if (!sInvoiceDetailIDs.Equals(""))
            {
                // The second query keeps only the IDs found in the out-stock detail table, and
                // distinct removes duplicates.
                string sSql = @"
select distinct InvoiceDetailID from SMInvoiceOutStockDetail
where InvoiceDetailID in( " + sInvoiceDetailIDs + " ) ";

                DataView img = ZalveZa.Data.WSSynCaller.DirectQuery(sSql, "", ref TotalCount, ref err, ref ExceptionStr, ref iRowCount);

                WinFunction.ParseDBReturn(TotalCount, err, ExceptionStr);
                // The list is cleared so that it ends up holding only the IDs the second query
                // returns.
                sInvoiceDetailIDs = "";
                if (img != null)
                foreach (DataRow dr in img.Table.Rows)
                {
                    string sInvoiceDetailID = dr["InvoiceDetailID"] == DBNull.Value ? "" : dr["InvoiceDetailID"].ToString().Trim();

                    if (sInvoiceDetailID.Equals(""))
                        continue;

                    sInvoiceDetailIDs += sInvoiceDetailIDs.Equals("") ? "" : ",";
                    sInvoiceDetailIDs += sInvoiceDetailID;
                }
            }

            if (sInvoiceDetailIDs.Equals(""))
            {
                return "0";
            }

            return sInvoiceDetailIDs;
        }


        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);

            // DoorParm columns are added after the base configuration is built.
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);

            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }

        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {

            base.OnGetCriteriaProjectData(args);

            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);
            // A comma is added only when the list is not empty, so "A" becomes "A,CustomerNCodeID"
            // and "" becomes "CustomerNCodeID".
            e.OverviewFields = e.OverviewFields + (e.OverviewFields.Equals("") ? "" : ",")  + "CustomerNCodeID";
        }



    }
}
