// The order alarms' page (page 30020, SMInvoiceHeader4Alarm_q), lost with its designer: a query page over its
// presentation SMInvoiceHeader4Alarm_Query, criteria SMInvoiceHeader4Alarm_Criteria and result
// SMInvoiceHeader4Alarm_Result, as its siblings build them.
using System;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4Alarm_q : UIQueryPerm
    {
        public SMInvoiceHeader4Alarm_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceHeader4Alarm_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4Alarm_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceHeader4Alarm_Result); }
        }
    }
}
