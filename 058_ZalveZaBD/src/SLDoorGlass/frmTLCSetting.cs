// The pull-net algorithm dialog (拉网算法) that DoorGlassMainForm opens with the selected series' FactorySeriesID.
// In no file, nor any server query or table of its settings: written from its caller, it opens for the series
// and shows nothing more.
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.BD.SLDoorGlass
{
    public class frmTLCSetting : UIPageBase
    {
        private long lFactorySeriesID;

        public frmTLCSetting(long lFactorySeriesID)
        {
            this.lFactorySeriesID = lFactorySeriesID;
            this.PageTitle = "拉网算法";
            this.DialogSizeAuto = true;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }
    }
}
