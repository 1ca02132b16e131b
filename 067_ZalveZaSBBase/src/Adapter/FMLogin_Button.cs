/*
 * Login form toolbar adapter whose PerformButtonClick triggers the toolbar button named "Cancel"
 * as if it were clicked.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 登录窗体Adapter
    /// 增加默认ESC按钮
    /// </summary>
    public class FMLogin_Button:AdapterButtonToolStrip
    {
        /// <summary>
        /// 默认撤销按钮
        /// </summary>
        public void PerformButtonClick()
        {
            GetButton("Cancel").PerformClick();
        }
    }
}
