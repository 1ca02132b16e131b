// The constructors of pages 228 and 229 (the accounting periods, and the periods of CM) that the page factory
// calls and no piece declares: the framework's edit page, then their designer code (the piece named
// WindowsFormsApplication1_Form1_New in their Designer files).
using ZalveZa.BaseType;

namespace ZalveZa.SBBase
{
    public partial class SBConfigPeriod_d
    {
        public SBConfigPeriod_d(StringDict pageParms)
            : base(pageParms)
        {
            WindowsFormsApplication1_Form1_New();
        }
    }

    public partial class SBConfigPeriodCM_d
    {
        public SBConfigPeriodCM_d(StringDict pageParms)
            : base(pageParms)
        {
            WindowsFormsApplication1_Form1_New();
        }
    }
}
