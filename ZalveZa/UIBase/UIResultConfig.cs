// Members of 071's UIResultConfig that its pieces use and none declares: the obfuscated names of the designer's
// controls (UIResultConfig.5) and of the query's result info, the list-config table, the handlers the designer wires
// under the names the other pieces give them, the start-up steps the constructor calls, the message helpers.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Presentation;

namespace ZalveZa.UIBase
{
    public partial class UIResultConfig : UserControl
    {
        /// <summary>The list's column configuration (one row a result column) the list grid edits.</summary>
        private DataTable bpb;

        private QueryResultInfo boz { get { return resultInfo; } }
        private DataTable bpa { get { return dtOrder; } }
        private IContainer bpd { get { return components; } }
        private NumericUpDown bpo { get { return txtFrozenColCount; } }
        private CheckBox bpr { get { return chkListUseDefault; } }
        private CheckBox bpg { get { return chkOrderUseDefault; } }
        private NumericUpDown bqa { get { return txtMoveNum; } }
        private ToolTip bqc { get { return toolTip1; } }
        // The list tab's editing buttons (hidden while the list uses the default).
        private Button bpp { get { return btnListUp; } }
        private Button bpt { get { return btnListDown; } }
        private Button bps { get { return btnListDefault; } }

        // Start-up: the list config and its saved settings, the order tab's lock state; after load the list's.
        private void InitData()
        {
            InitListStyle();
            InitializeResultConfig();
        }

        private void InitState()
        {
            chkLock_CheckedChanged(this, EventArgs.Empty);
        }

        private void AfterLoad()
        {
            InitButtonEnableByVarConfigCheck();
        }

        /// <summary>Commits the list grid's pending edit into bpb.</summary>
        private void EndGridEdit()
        {
            grdList.EndEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>The list grid keeps its place across rebinding itself (RememberLocation); the files show nothing more.</summary>
        private void SaveLocationFormat(TSDataGridViewExt grid, bool remember)
        {
        }

        private void RestoreLocationFormat(TSDataGridViewExt grid, string keyColumnName)
        {
        }

        // Handlers the designer wires, under the names the other pieces declare them.
        private void btnFindSort_Click(object sender, EventArgs e) { btnFind_Click(sender, e); }
        private void chkOrderUseDefault_CheckedChanged(object sender, EventArgs e) { chkLock_CheckedChanged(sender, e); }
        private void btnOrderDelete_Click(object sender, EventArgs e) { btnOrderRemove_Click(sender, e); }
        private void lstOrderFields_DoubleClick(object sender, EventArgs e) { lstField_DoubleClick(sender, e); }
        private void txtMoveNum_ValueChanged(object sender, EventArgs e) { nudShowSeq_Enter(sender, e); }
        private void txtMoveNum_KeyDown(object sender, KeyEventArgs e) { nudShowSeq_KeyDown(sender, e); }
        private void txtMoveNum_Leave(object sender, EventArgs e) { nudShowSeq_Leave(sender, e); }
        private void btnClearSysDefault_Click(object sender, EventArgs e) { btnClearDefault_Click(sender, e); }
        private void btnListSetDft_Click(object sender, EventArgs e) { btnSaveAsDefault_Click(sender, e); }
        private void btnListDefault_Click(object sender, EventArgs e) { frmResultEdit_Shown(sender, e); }
        private void chkListUseDefault_CheckedChanged(object sender, EventArgs e) { Show(sender, e); }
        private void btnListDown_Click(object sender, EventArgs e) { btnDown_Click(sender, e); }
        private void btnListUp_Click(object sender, EventArgs e) { btnUp_Click(sender, e); }

        private void uiError(Exception ex) { WinFunction.DealWithError(ex); }
        private void ShowError(Exception ex) { WinFunction.DealWithError(ex); }
        private void ShowInfo(string msg) { WinFunction.ShowNormalMessage(msg); }
        private DialogResult AskYesNoQuestion(string msg) { return WinFunction.ShowConfirmMessage(msg); }
    }
}
