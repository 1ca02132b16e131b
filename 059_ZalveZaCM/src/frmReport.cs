/*
 * Hosts a TSCMReportPrinter docked to fill pnlMain, hooks its template-factory event in the
 * constructor, and loads report templates when the page loads.
 */
using System;
using System.Windows.Forms;
using ZalveZa.CM.Controls;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIBase;

namespace ZalveZa.CM
{
	/// <summary>
	/// Summary description for frmReport.
	/// </summary>
    public partial class frmReport : UIPageBase
    {

        private TSCMReportPrinter tsceReports;

        private long lInvoiceNo;

        public frmReport()
        {

            InitializeComponent();

            // Created after InitializeComponent so pnlMain exists; as pnlMain's first child, a
            // later factory page lands at index 1, which the back handler removes.
            tsceReports = new TSCMReportPrinter();
            tsceReports.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Controls.Add(tsceReports);

            tsceReports.OnEnterReportTemplateFactory += new System.EventHandler(tsceReports_OnEnterReportTemplateFactory);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            tsceReports.LoadReportTemplate();

        }


    }
}
