// The designer piece of WPFactorySeriesMaterial_q, lost: InitializeComponent as its constructor calls it (the page lays out no controls of its own that its code names).
namespace ZalveZa.WP
{
    partial class WPFactorySeriesMaterial_q
    {

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "WPFactorySeriesMaterial_q";
            this.ResumeLayout(false);
        }
    }
}
