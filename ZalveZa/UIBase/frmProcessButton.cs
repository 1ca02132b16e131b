// The wait window the generic pages (UIQuery, UIBill, UIDefine) show while a button's action runs: created with
// the action's message, shown, advanced by UpdateProcess on each server call of the action (WSObject.WSProcess),
// closed when the action is done. Written from those callers, in the form of its sibling frmProcess.
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIBase
{
    public class frmProcessButton : Form
    {
        private Label lblInfo;
        private ProgressBar barProcess;

        public frmProcessButton(string strMsg)
        {
            lblInfo = new Label();
            barProcess = new ProgressBar();
            SuspendLayout();
            lblInfo.AutoSize = true;
            lblInfo.Location = new Point(12, 10);
            lblInfo.Name = "lblInfo";
            lblInfo.Text = strMsg;
            barProcess.Location = new Point(12, 32);
            barProcess.Name = "barProcess";
            barProcess.Size = new Size(335, 12);
            barProcess.Maximum = 20;
            ClientSize = new Size(359, 54);
            ControlBox = false;
            Controls.Add(lblInfo);
            Controls.Add(barProcess);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "frmProcessButton";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>One more server call of the action has gone out: the bar moves a step (round again when full).</summary>
        public void UpdateProcess()
        {
            barProcess.Value = barProcess.Value >= barProcess.Maximum ? 0 : barProcess.Value + 1;
            Update();
        }
    }
}
