// The short notice the parameter pages show over their parent after a save, written from its callers
// (SMParamDetail_d, SMItemParam_d: new frmSuccess(this.Parent).Show()). It closes itself after a moment.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.Controls
{
    public class frmSuccess : Form
    {
        private readonly Control owner;
        private readonly Timer timer;

        public frmSuccess(Control parent)
        {
            this.owner = parent;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(160, 40);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "保存成功";
            this.Controls.Add(label);
            this.timer = new Timer();
            this.timer.Interval = 1500;
            this.timer.Tick += delegate { this.timer.Stop(); this.Close(); };
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this.owner != null)
            {
                Rectangle area = this.owner.RectangleToScreen(this.owner.ClientRectangle);
                this.Location = new Point(area.Left + (area.Width - this.Width) / 2, area.Top + (area.Height - this.Height) / 2);
            }
            this.timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
