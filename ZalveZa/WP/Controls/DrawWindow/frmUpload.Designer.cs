// The designer piece of frmUpload, lost: its container and InitializeComponent as the constructor and Dispose use
// them (the controls its handlers were joined to are named nowhere else).
namespace ZalveZa.WP.Controls.DrawWindow
{
    partial class frmUpload
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.Name = "frmUpload";
            this.ResumeLayout(false);
        }
    }
}
