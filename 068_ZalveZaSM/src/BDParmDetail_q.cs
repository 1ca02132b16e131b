// The door parameters' list (page 30014, BDParmDetail_q, as the parameter-group tree opens it for "all parameters" on
// business object 10033), lost with its designer: a query page over its presentation BDParmDetail_Query, its result
// BDParmDetail_Result (the grid) and its toolbar BDParmDetail_Button, as the module's query pages name theirs.
using System;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    public partial class BDParmDetail_q : UIQueryPerm
    {
        public BDParmDetail_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SM.Presentation.BDParmDetail_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.SM.Adapter.BDParmDetail_Result); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(ZalveZa.SM.Adapter.BDParmDetail_Button); }
        }
    }
}
