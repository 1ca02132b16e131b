// The designer piece of frmWPProduceKnife, lost: InitializeComponent as its constructor calls it (the page lays out no controls of its own that its code names).
namespace ZalveZa.WP.Controls.WPProduce
{
    partial class frmWPProduceKnife
    {

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "frmWPProduceKnife";
            this.ResumeLayout(false);
        }
    }
}
