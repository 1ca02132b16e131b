/*
 * Hides the toolbar command when the button is created, since isRelease returns a constant true
 * here and so the hiding runs on every creation.
 */
using System.Windows.Forms;

using CYSAREX.DWPUB.Contants;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BLSteel;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// mod refs/R_SM/Document/外部材料-配置组导出.md
    /// </summary>
    public class BDParmGroup_Button : AdapterButtonToolStripPerm
    {
        protected override void OnButtonCreated()
        {
            if (isRelease())
            {
                this.tsCommand.Visible = false;
            }
        }


        /// <summary>
        /// 目前因为联动，所以本控件暂时不可用。
        /// </summary>
        /// <returns></returns>
        private static bool isRelease()
        {
            // Returning false here would skip the hiding step and leave tsCommand visible after
            // creation.
            return true;
        }
    }
}
