// Page 219 (operations of a permission group) that Permission opens inside its operation panel: a query page
// of Operation_Query (its query presentation, which Permission reads as the page's QueryPresentation) over
// the Operation_Result grid.
using System;
using ZalveZa.BaseType;
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    public class Operation : UIQuery
    {
        public Operation(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(Operation_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Operation_Result); }
        }
    }
}
