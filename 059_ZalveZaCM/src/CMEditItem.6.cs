using System.Windows.Forms;
using ZalveZa.SLDBAction;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.CM
{
    public partial class CMEditItem : UIPageBase
    {
    }
}
