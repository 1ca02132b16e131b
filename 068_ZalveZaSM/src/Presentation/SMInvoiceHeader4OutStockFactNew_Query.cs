using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4OutStockFactNew_Query : PresentationQueryPerm
    {
        public SMInvoiceHeader4OutStockFactNew_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        // 提交Condition补充字段
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            var sCondition = e.FieldsCriteria;
            var sFilter = (string)e.GridCriteria;
            var iToPageIndex = e.ToPageIndex;
            var bToFirstPage = e.ToFirstPage;
            var bToLastPage = e.ToLastPage;
            // The adapter result is cast once and cached; if the cast fails, the next line throws
            // on null.
            if (invoiceResult == null)
            {
                invoiceResult = AdapterResult as SMInvoiceHeader4OutStockFactNew_Result;
            }
            var sOrderCustomerCriteria = (string)invoiceResult.CustomerListViewCriteria;
            // The customer's allowed-order criteria go into the grid filter only when they are
            // non-empty.
            if (sOrderCustomerCriteria != "")
            {
                if (sFilter != "")
                {
                    sFilter = sFilter + " And ";
                }
                sFilter = sFilter + sOrderCustomerCriteria;
            }
            // The approval clause is always added, so only approved final bill versions are
            // listed.
            if (sFilter != "")
            {
                sFilter = sFilter + " And ";
            }
            sFilter = sFilter + " BillVersionDone=1 and ApproveStatus = 2";

            base.OnPerformQuery(new PerformQueryEventArgs(sCondition, sFilter, iToPageIndex, bToFirstPage, bToLastPage));
        }

        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }

        protected override void OnGetCriteriaProjectData(ZalveZa.Plugin.GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);
            // CustomerNCodeID is added to the overview fields so the customer criteria can match
            // against it, with a comma only when fields already exist.
            e.OverviewFields = e.OverviewFields + (e.OverviewFields == "" ? "" : ",") + "CustomerNCodeID";
        }
    }
}
