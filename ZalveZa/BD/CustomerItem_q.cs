// Page 31010 (a customer's item list, opened with CustomerNCodeID): the framework's query page over
// CustomerItem_Query and its result grid CustomerItem_Result, built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class CustomerItem_q : UIQuery
    {
        public CustomerItem_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(CustomerItem_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(CustomerItem_Result); }
        }
    }
}
