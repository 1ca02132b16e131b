// The designer piece of WPFactorySeriesSN, lost: InitializeComponent as its constructor calls it (the page lays out no controls of its own that its code names).
namespace ZalveZa.WP
{
    partial class WPFactorySeriesSN
    {

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "WPFactorySeriesSN";
            this.ResumeLayout(false);
        }
    }
}
