// The designer piece of frmLatticeManager, lost: InitializeComponent as its constructor calls it (its code names none of
// the page's controls).
namespace ZalveZa.WP.Controls.WPLattice
{
    partial class frmLatticeManager
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "frmLatticeManager";
            this.ResumeLayout(false);
        }
    }
}
