// The designer piece of frmGCodeEdit (the G-code display), lost: the read-only text box its GCode property reads and writes, and the menu item whose click handler closes the page.
namespace ZalveZa.WP.Controls.WPMachining
{
    partial class frmGCodeEdit
    {
        private System.Windows.Forms.TextBox readOnlyTxt;
        private System.Windows.Forms.ContextMenuStrip cmsText;
        private System.Windows.Forms.ToolStripMenuItem tsmShowMin;

        private void InitializeComponent()
        {
            this.readOnlyTxt = new System.Windows.Forms.TextBox();
            this.cmsText = new System.Windows.Forms.ContextMenuStrip();
            this.tsmShowMin = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsText.SuspendLayout();
            this.SuspendLayout();
            this.tsmShowMin.Name = "tsmShowMin";
            this.tsmShowMin.Click += new System.EventHandler(this.tsmShowMin_Click);
            this.cmsText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmShowMin });
            this.cmsText.Name = "cmsText";
            this.readOnlyTxt.ContextMenuStrip = this.cmsText;
            this.readOnlyTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readOnlyTxt.Multiline = true;
            this.readOnlyTxt.Name = "readOnlyTxt";
            this.readOnlyTxt.ReadOnly = true;
            this.readOnlyTxt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Controls.Add(this.readOnlyTxt);
            this.Name = "frmGCodeEdit";
            this.cmsText.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
