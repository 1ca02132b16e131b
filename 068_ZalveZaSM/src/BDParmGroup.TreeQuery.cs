// What SM's parameter-group page BDParmGroup uses and no piece declares, from its use: its tree query (frmEditItem
// hooks its Prompt) and the layout it begins before building its controls, resumed at the constructor's end.
using System.Windows.Forms;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM
{
    public partial class BDParmGroup
    {
        internal BDParmGroup_Query mPresentationtvQuery;

        private static void BeginPageLayout(Control page)
        {
            page.SuspendLayout();
        }
    }
}
