using TDO.CM;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.UIBase.FrameControl;
using WPCol = ZalveZa.WP.WpCol;
using ZalveZa.WP;
using CM.Common;
using CM.Common.BLL;
using TDO.BaseDocument;
using TDO.CodeTable;

namespace ZalveZa.CM
{
    public partial class CMEditItem : UIPageBase
    {
    }
}
