using System;
using System.Windows.Forms;

using ZalveZa.Plugin;
using ZalveZa.Presentation;
using ZalveZa.Resource;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// Query screen for invoices planned for outbound shipping; it adds customer-list and overtime
    /// filters to the grid criteria before the base query runs.
    /// </summary>
    public class SMInvoiceHeader4OutStockPlan_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4OutStockPlan_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        private SMInvoiceHeader4OutStockPlan_Result resultAdapter;

        private string customerCriterial;

        /// <summary>
        /// 可用于客户列表搜索
        /// </summary>
        public string CustomerCriterial
        {
            set { customerCriterial = value; }
        }


        /// <summary>
        /// Occurs whenever the search button is clicked.
        /// Please refer to the PerformQueryEventArgs for details.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldscriteria = e.FieldsCriteria;
            string gridcriteria = e.GridCriteria;
            int topageindex = e.ToPageIndex;
            bool tofirstpage = e.ToFirstPage;
            bool tolastpage = e.ToLastPage;
            //------------------點出貨
            if (this.resultAdapter == null)
            {
                this.resultAdapter = this.AdapterResult as SMInvoiceHeader4OutStockPlan_Result;
            }
            string customerListviewCriteria = this.resultAdapter.CustomerListViewCriteria;
            // An empty or null criteria string from the result adapter falls back to the default
            // outbound-plan customer filter.
            if (customerListviewCriteria == null || customerListviewCriteria == "")
            {
                customerListviewCriteria = ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterString.Filter4OutStockPlanBill;
            }
            if (customerListviewCriteria != "")
            {
                // " And " is inserted only when there is already a criterion, so the combined
                // string never starts with a dangling And.
                if (gridcriteria != "")
                {
                    gridcriteria += " And ";
                }
                gridcriteria += customerListviewCriteria;
            }
            // A DBNull overtime editor means no overtime filter; the query runs with only the user
            // and customer-list criteria.
            if (this.AdapterCriteria.GetEditorValue("IsOvertime") == System.DBNull.Value)
            {
                base.OnPerformQuery(new PerformQueryEventArgs(fieldscriteria, gridcriteria, topageindex, tofirstpage, tolastpage));
                return;
            }
            int iIsOvertime = System.Convert.ToInt32(this.AdapterCriteria.GetEditorValue("IsOvertime"));
            string overtimeCriteria;
            // 0 keeps invoices still inside their time limit, 1 keeps those past it. Finished
            // stock-in (InStockStatus=2) is measured to InvoiceInStockTime, anything else to the
            // current date. A null LimitTime counts as 0 days, so with value 1 an unfinished
            // invoice done 3 days ago matches (3 > 0). A day count exactly equal to the limit
            // counts as still inside the time limit.
            if (iIsOvertime == 0)
            {
                overtimeCriteria = @"( 
                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) <= isnull(LimitTime,0)) 
                                    or 
                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) <= isnull(LimitTime,0))
                                        )";
            }
            else if (iIsOvertime == 1)
            {
                overtimeCriteria = @"(
                                    (InStockStatus=2 and datediff(day,VersionDoneTime,InvoiceInStockTime) > isnull(LimitTime,0)) 
                                    or 
                                    (InStockStatus<>2 and datediff(day,VersionDoneTime,getdate()) > isnull(LimitTime,0))
                                        )";
            }
            else
            {
                // Any other value adds an always-true term, so the query is unchanged apart from
                // the extra And.
                overtimeCriteria = "1=1";
            }
            if (gridcriteria != "")
            {
                gridcriteria += " And ";
            }
            gridcriteria += overtimeCriteria;
            base.OnPerformQuery(new PerformQueryEventArgs(fieldscriteria, gridcriteria, topageindex, tofirstpage, tolastpage));
        }
        /// <summary>
        /// Occurs whenever the criteria section - GridColumns button is clicked. Needs to implement in query component.
        /// Please refer to the GetResultConfigDataArgs for details.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            // Door-parameter columns are added after the base result configuration is built.
            ZalveZa.PageCommon.DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        /// <summary>
        /// Occurs whenever the criteria section - FieldsColumns button is clicked. Needs to implement in query component.
        /// Please refer to the GetCriteriaConfigDataArgs for details.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            ZalveZa.PageCommon.DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }

        /// <summary>
        /// Occurs whenever the criteria section - Project button is clicked. Needs to implement in query component.
        /// Please refer to the GetCriteriaProjectDataEventArgs for details.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            ZalveZa.PageCommon.DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        /// <summary>
        /// Occurs whenever the overview. Overridden when needs.
        /// Please refer to the GetOverviewFieldsEventArgs for details.
        /// </summary>
        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);
            // CustomerNCodeID is always appended to the overview fields, with a comma only when
            // fields already exist.
            e.OverviewFields = e.OverviewFields + (e.OverviewFields == "" ? "" : ",") + "CustomerNCodeID";
        }
    }
}
