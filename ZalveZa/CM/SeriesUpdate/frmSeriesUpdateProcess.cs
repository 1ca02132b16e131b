// A stand-in for the configurator's series-download dialog (CM's frmSeriesUpdateProcess, in no file; BD's
// frmSeriesUpdateProcess is the formula import's and takes ten arguments). Its callers (CMFactorySeries true,
// CMProductSeries false) hand it the series rows chosen from the vendor's series list; the download itself went to
// the vendor's paid formula service (WebServiceHelper, the vendor's web service). That service is not rebuilt: this
// dialog downloads nothing and says so.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.CM.SeriesUpdate
{
    public class frmSeriesUpdateProcess : UIPageBase
    {
        public frmSeriesUpdateProcess(bool bFactorySeries, List<DataRow> lstSeriesRows)
        {
            Label lblMessage = new Label();
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblMessage.Text = "系列更新服务不可用，未下载任何系列。";
            this.Controls.Add(lblMessage);
            this.Size = new System.Drawing.Size(320, 90);
            this.PageTitle = "正在导入";
            this.DialogSizeAuto = true;
        }

        /// <summary>Whether the download is to be logged (frmCMSeriesUpdate's check box).</summary>
        public bool bMarkLog { get; set; }

        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new UIReadyEventArgs());
        }
    }
}
