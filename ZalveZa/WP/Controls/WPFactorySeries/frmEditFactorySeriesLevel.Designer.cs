// The designer piece of frmEditFactorySeriesLevel, lost: InitializeComponent as its constructor calls it (its code names none of
// the page's controls).
namespace ZalveZa.WP.Controls.WPFactorySeries
{
    partial class frmEditFactorySeriesLevel
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "frmEditFactorySeriesLevel";
            this.ResumeLayout(false);
        }
    }
}
