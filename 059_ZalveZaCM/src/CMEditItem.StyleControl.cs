/*
 * Toggles this page's panel controls between a panel-name combo and a panel-section combo,
 * depending on isBox.
 */
using TDO.CM;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.UIBase.FrameControl;
using WPCol = ZalveZa.WP.WpCol;
using ZalveZa.WP;
using CM.Common;
using TDO.BaseDocument;
using TDO.CodeTable;

namespace ZalveZa.CM {
    public partial class CMEditItem {

        private void SetPanelVisible()
        {
            // Defaults are set first so every call resets the controls, whatever layout was shown
            // before.
            uComboPanelName.Visible = true;
            uLblPanelSec.Visible = false;
            uComboPanelSection.Visible = false;
            uLblPanelName.Text = "板样式(&A)";
            // Only the exact string "1" selects the section layout; any other value, null
            // included, keeps the defaults.
            if (isBox == "1")
            {
                uComboPanelName.Visible = false;
                uComboPanelSection.Visible = true;
                uLblPanelSec.Visible = true;
                uLblPanelName.Text = "板名称(&A)";
            }
        }
    }
}
