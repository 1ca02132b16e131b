// Page 31029 (item locations; its print action adds each location's serial-number QR image): the framework's
// query page over BDItemLocation_Query and BDItemLocation_Result, built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.BD
{
    public class BDItemLocation_q : UIQueryPerm
    {
        public BDItemLocation_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(BDItemLocation_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(BDItemLocation_Result); }
        }
    }
}
