// Page 246 (the operations list), lost with its file: a permission query page of OperationHeader_Query (whose add
// action opens the operation editor frmAddOperation) over the OperationHeader_Result grid (a row opens the same
// editor for its menu and operation group), built as 067's other permission query pages are (UserManageNew).
using System;
using ZalveZa.BaseType;
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SBBase
{
    public class SBOperation_q : UIQueryPerm
    {
        public SBOperation_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(OperationHeader_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(OperationHeader_Result); }
        }
    }
}
