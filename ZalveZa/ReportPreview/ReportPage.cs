// The report host the pages' print and preview buttons reach through RequestReport.ShowReport (071's edit and
// query presentations): its GetReportEvent handler runs the template the request's config row holds (a
// BDReportTemplate row, its TemplateData packed as BD and CM store it) the way BD's report list and CM's report
// printer run one: RequestReport's PrepareReportEvent lets the report module prepare the page's data, and
// HelperFast.BuildParmsAndData hands parameters and tables to the Fast report. A print request prints at once; a
// preview answers with this page (IPageReport), which the program shows through ShowReportEvent. Written from
// RequestReport's contract and those two callers; only Fast-report (.frx) templates are run.
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.ReportExt;
using ZalveZa.UIBase;

namespace ZalveZa.ReportPreview
{
    public class ReportPage : UIPageBase
    {
        private readonly FastReport.Preview.PreviewControl previewControl = new FastReport.Preview.PreviewControl();
        private readonly FastReport.Report report;

        public ReportPage(RequestReportArgs args, FastReport.Report report)
        {
            this.report = report;
            PageTitle = args.PageTitle;
            previewControl.Dock = DockStyle.Fill;
            Controls.Add(previewControl);
            report.Preview = previewControl;
        }

        /// <summary>The report the page previews.</summary>
        public FastReport.Report Report
        {
            get { return report; }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            report.Show();
            OnPageReady(new UIReadyEventArgs());
        }

        /// <summary>GetReportEvent: prepares the request's template and prints it, or answers with the page that previews it.</summary>
        public static void GetReport(RequestReportArgs e)
        {
            DataRow config = e.ReportTemplateConfig;
            if (e.IPageReport != null || config == null || e.TemplateType != enReportTemplateType.FastReport
                || !config.Table.Columns.Contains("TemplateData") || config["TemplateData"] == DBNull.Value)
                return;

            RequestReport.RaisePrepareReportEvent(e);

            string reportDir = Path.Combine(Application.StartupPath, "RDLC" + Path.DirectorySeparatorChar + "FRFactory");
            Directory.CreateDirectory(reportDir);
            string reportFile = Path.Combine(reportDir, config["ReportTemplateName"].ToString().Trim() + ".frx");
            ZalveZa.ReportExt.Helper.UnZip((byte[])config["TemplateData"], reportFile);

            FastReport.Report report = ((ReportFastParms)e.ReportParms).Report4PreviewContinuously ?? new FastReport.Report();
            report.Load(reportFile);
            HelperFast.BuildParmsAndData(e, report, HelperFast.enBuildParmsAndDataActionType.Normal);

            switch (e.ActionType)
            {
                case enRequestReportActionType.DirectPrint:
                case enRequestReportActionType.DirectPrintContinuously:
                    if (e.ForbidPrint)
                        return;
                    if (e.BeginPrintHandler != null)
                        e.BeginPrintHandler(e, EventArgs.Empty);
                    report.Print();
                    e.HandledPrint = true;
                    if (e.EndPrintHandler != null)
                        e.EndPrintHandler(e, EventArgs.Empty);
                    break;
                case enRequestReportActionType.Preview:
                case enRequestReportActionType.PrintReportTemplate:
                    e.IPageReport = new ReportPage(e, report);
                    break;
            }
        }
    }
}
