using System.Windows.Forms;

namespace ZalveZa.UIBase_Perm.Controls
{
    /// <summary>
    /// 代表带有单编码表树的页面的基类。
    /// </summary>
    public partial class BDNCodePage_tv : UserControl
    {
    }
}
