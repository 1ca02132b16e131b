// Page 31012 (the items of a coding class with their pictures: import/export images, batch input): the
// framework's query page over NCodePageRight_Query with its criteria NCodePageRight_Criteria and result
// NCodePageRight_Result, built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class NCodePageRight_q : UIQuery
    {
        public NCodePageRight_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(NCodePageRight_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(NCodePageRight_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(NCodePageRight_Result); }
        }
    }
}
