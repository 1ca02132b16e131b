// The material orders to plan out of stock (page 30070, SMInvoiceMaterialPlanOutStock_q), lost with its designer: a
// query page over its presentation SMInvoiceMaterialPlanOutStock_Query, toolbar SMInvoiceMaterialPlanOutStock_Button and
// result SMInvoiceMaterialPlanOutStock_Result, which takes the page's material-sale filter in its plan-out-stock
// scene, as its sibling SMInvoiceMaterialInStock_q builds it.
using System;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon.Controls;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    public partial class SMInvoiceMaterialPlanOutStock_q : UIQueryFast
    {
        private MaterialSellFilter _MSFilter;

        public SMInvoiceMaterialPlanOutStock_q(StringDict pageParms)
            : base(pageParms)
        {
            _MSFilter = new MaterialSellFilter(MaterialSellType.PlanOutStock, grdMain, 7);
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceMaterialPlanOutStock_Query); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceMaterialPlanOutStock_Button); }
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            return new ZalveZa.SM.Adapter.SMInvoiceMaterialPlanOutStock_Result(grdMain, _MSFilter);
        }
    }
}
