// Page 31007 (forbidden codes of a coding class): the framework's query page over NCodeForbidden_Query and its
// result grid NCodeForbidden_Result, built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class NCodeForbidden_q : UIQuery
    {
        public NCodeForbidden_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(NCodeForbidden_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(NCodeForbidden_Result); }
        }
    }
}
