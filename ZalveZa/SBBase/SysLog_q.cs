// Page 236 (the system log), lost with its file: a query page of SysLog_Query (the log query, whose clear
// action opens frmSysLogDeleteProcess over the result grid) over the SysLog_Result grid, built as the other
// query pages of 067 are (UserQuery, Operation).
using System;
using ZalveZa.BaseType;
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    public class SysLog_q : UIQuery
    {
        public SysLog_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(SysLog_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(SysLog_Result); }
        }
    }
}
