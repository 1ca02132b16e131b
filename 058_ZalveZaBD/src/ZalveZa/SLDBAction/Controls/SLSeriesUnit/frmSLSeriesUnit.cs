// The series' limit pieces dialog (系列极限单支) that DoorGlassMainForm opens with the series' DoorStructSeriesID and
// FactorySeriesID. In no file, nor any server query or table of its rows: written from its caller, it opens for
// the series and shows nothing more.
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.SLDBAction.Controls.SLSeriesUnit
{
    public class frmSLSeriesUnit : UIPageBase
    {
        private long lSeriesUnitID;
        private long lFactorySeriesID;

        public frmSLSeriesUnit(long lSeriesUnitID, long lFactorySeriesID)
        {
            this.lSeriesUnitID = lSeriesUnitID;
            this.lFactorySeriesID = lFactorySeriesID;
            this.PageTitle = "系列极限单支";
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
