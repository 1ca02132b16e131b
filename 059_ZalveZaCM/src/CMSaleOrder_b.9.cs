using System.Windows.Forms;
using FastReport;
using ZalveZa.UIBase;
using CYSAREX.CM;
using CYSAREX.CM.BLL;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.WP;
using UIControl.Helpers;
using ZalveZa.CM.Controls;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.IArgs;

namespace ZalveZa.CM
{
    public partial class CMSaleOrder_b : UIPageBase
    {
    }
}
