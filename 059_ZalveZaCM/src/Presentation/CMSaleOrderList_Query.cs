/*
 * Builds SQL filter text for three query pages and then hands the query to the PresentationQuery
 * base. The sale-order list combines two sets of conditions. The first is an invoicing-state
 * condition chosen by the MenuType page parameter, and the second comes from the page's filter
 * controls. The glass-frame page fixes the grid to one invoice detail, and the special-item page
 * restricts rows to one BOM header. Each override rewrites the criteria before calling the base
 * OnPerformQuery.
 */
namespace ZalveZa.CM.Presentation
{
    using System;
    using Adapter;
    using CommonFunction;
    using Controls;
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;

    public partial class CMSaleOrderList_Query : PresentationQuery
    {      
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private CMSaleOrderList_Result saleOrderListResult;
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Criteria and paging are copied out of e so that a new argument object can be built
            // at the end with the extended grid criteria; the paging values pass through
            // unchanged.
            string fieldsCriteria = e.FieldsCriteria;
            string gridCriteria = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            if (this.saleOrderListResult == null)
            {
                // The result is cached on the first query; because of the as cast it stays null if
                // AdapterResult is of another type.
                this.saleOrderListResult = this.AdapterResult as CMSaleOrderList_Result;
            }

            if (PageParms.ContainsKey("MenuType"))
            {
                int mt = Convert.ToInt32(PageParms["MenuType"]);
                string strmt = "";
                // MenuType 0 keeps rows whose InvoiceDetailWPDoorInfoID is null or 0, MenuType 1
                // keeps rows where it is positive, and MenuType -1 adds an always-true condition
                // so no rows are dropped.
                switch (mt)
                {
                    case 0://未成品开票
                        strmt = "ISNULL(InvoiceDetailWPDoorInfoID,0) = 0 ";
                        break;
                    case 1://已成品开票
                        strmt = "InvoiceDetailWPDoorInfoID > 0  ";
                        break;
                    case -1:
                        strmt = " 1=1 ";
                        break;
                }
                // The separator is only added when text already exists, so the criteria never
                // start with " and ".
                if (gridCriteria != "")
                {
                    gridCriteria += " and ";
                }
                gridCriteria += strmt;
            }

            // Control filters are appended last; for example, grid text A with MenuType -1 and
            // filter text B gives "A and  1=1  and B".
            string gfl = GetFilterList();
            if (gridCriteria != "" && gfl != "")
            {
                gridCriteria += " and ";
            }
            gridCriteria += gfl;

            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            // The base configuration is loaded first, and then the shared helper adjusts the same
            // args.
            base.OnGetResultConfigData(args);
            this.CMCommonFunction.GetResultConfigData(args);
        }

        protected override void OnRetrieveSchemaDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveSchemaDataEvent(e);
            // The list's row count is filled in after the base retrieval has run.
            this.CMCommonFunction.GetQueryListRowCount(e);
        }

        /// <summary>
        /// Builds one condition for each non-empty filter control, joined by " and ", and returns
        /// an empty string when all controls are empty; single quotes in text values are doubled,
        /// so ab'c becomes InvoiceName like '%ab''c%'.
        /// </summary>
        public string GetFilterList()
        {
            string FilterList = "";

            if (this.ControlDictionarys.InvoiceName != "")
            {
                FilterList += "InvoiceName like '%" + this.ControlDictionarys.InvoiceName.Replace("'", "''") + "%'";
            }
            if (this.ControlDictionarys.DateStart != "")
            {
                // Convert.ToDateTime throws FormatException on text it cannot parse; the date is
                // then reformatted as yyyy-MM-dd so only the day reaches the SQL.
                DateTime dt = Convert.ToDateTime(this.ControlDictionarys.DateStart);
                if (FilterList != "")
                {
                    FilterList += " and ";
                }
                string d = dt.ToString("yyyy-MM-dd");
                // Style 23 turns BillDate into yyyy-mm-dd text, so the time of day is ignored and
                // the start day itself is included.
                FilterList += "Convert(varchar(100),BillDate,23)>=cast('" + d + "' as datetime)";
            }
            if (this.ControlDictionarys.DateEnd != "")
            {
                DateTime dt = Convert.ToDateTime(this.ControlDictionarys.DateEnd);
                if (FilterList != "")
                {
                    FilterList += " and ";
                }
                string d = dt.ToString("yyyy-MM-dd");
                // The end day is included in the same way, so DateStart and DateEnd set to the
                // same day return that whole day.
                FilterList += "Convert(varchar(100),BillDate,23)<=cast('" + d + "' as datetime)";
            }
            if (this.ControlDictionarys.CustomerNCodeID != "")
            {
                if (FilterList != "")
                {
                    FilterList += " and ";
                }
                // The customer code must match exactly and is compared as quoted text.
                FilterList += "CustomerNCodeID = '" + this.ControlDictionarys.CustomerNCodeID.Replace("'", "''") + "'";
            }

            return FilterList;
        }
    }

    public partial class CMSaleOrderGlassFrame_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Any grid criteria from the caller are replaced, so only rows of this InvoiceDetailID
            // are listed.
            e.GridCriteria = ("InvoiceDetailID=" + this.InvoiceDetailID);
            base.OnPerformQuery(e);
        }
    }


    public partial class CMSpecialItem_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Without a BOMHeaderID page parameter, the field criteria stay empty.
            string sqlWhere = "";
            if (PageParms.ContainsKey("BOMHeaderID"))
            {
                // The parameter value is appended as it is, without quotes.
                sqlWhere = "BOMDoorFormulaType = 3 and BOMHeaderID=" + base.PageParms["BOMHeaderID"];
            }
            e.FieldsCriteria = sqlWhere;
            // Grid criteria are cleared, so no grid filter reaches this query.
            e.GridCriteria = "";
            base.OnPerformQuery(e);
        }
    }
}
