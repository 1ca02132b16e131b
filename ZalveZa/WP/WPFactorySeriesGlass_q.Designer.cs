// The designer piece of WPFactorySeriesGlass_q, lost: InitializeComponent as its constructor calls it (the page lays out no controls of its own that its code names).
namespace ZalveZa.WP
{
    partial class WPFactorySeriesGlass_q
    {

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "WPFactorySeriesGlass_q";
            this.ResumeLayout(false);
        }
    }
}
