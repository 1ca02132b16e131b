// Page 222 (the fields of an operation group under rights control), lost with its file: a query page of
// FieldControl_Query (the fields of the chosen operation group) over the FieldControl_Result grid, built as
// 067's other query pages are (UserQuery, Operation).
using System;
using ZalveZa.BaseType;
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    public class FieldControl : UIQuery
    {
        public FieldControl(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(FieldControl_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(FieldControl_Result); }
        }
    }
}
