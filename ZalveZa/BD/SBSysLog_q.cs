// Page 31034 (the system log; its Clear button clears up to the selected entries): the framework's query page over
// SBSysLog_Query, built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class SBSysLog_q : UIQuery
    {
        public SBSysLog_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(SBSysLog_Query); }
        }
    }
}
