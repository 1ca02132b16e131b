// Page 31033 (out-stock drivers; its print action adds each driver's serial-number QR image): the framework's
// query page over BDOutStockDriver_Query and BDOutStockDriver_Result, built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.BD
{
    public class BDOutStockDriver_q : UIQueryPerm
    {
        public BDOutStockDriver_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(BDOutStockDriver_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(BDOutStockDriver_Result); }
        }
    }
}
