// IM and RP against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in: the period
// close page's (38007) step two, the current period's unapproved stock bills (38004 over object 430).
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class IMRPHostJobs5Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMRPHostJobs5Tests(ServerHostFixture fixture) { }

        /// <summary>38007's step two (its relation bill list's first entry) shows the stock bills left unapproved in the
        /// current period (38004 over object 430, dated from the period's start to its end): not an approved or canceled
        /// one, nor one of the next period.</summary>
        [Fact]
        public void PeriodClosesStepTwoListsTheCurrentPeriodsUnapprovedStockBills()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (1, 2025)");
                Sql("insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (2, 2026)");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate, PeriodStatusIM) "
                    + "values (1, 1, 12, '2025-12-01 00:00:00.000', '2025-12-31 00:00:00.000', '2026-01-01 00:00:00.000', 2)");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (2, 2, 1, '2026-01-01 00:00:00.000', '2026-01-31 00:00:00.000', '2026-02-01 00:00:00.000')");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (3, 2, 2, '2026-02-01 00:00:00.000', '2026-02-28 00:00:00.000', '2026-03-01 00:00:00.000')");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, ApproveStatus) values (N'RK-0110', '2026-01-10 00:00:00.000', 101, 0)");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, ApproveStatus) values (N'RK-0111', '2026-01-11 00:00:00.000', 101, 2)");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, ApproveStatus, IsCanceled) values (N'RK-0112', '2026-01-12 00:00:00.000', 101, 0, 1)");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, ApproveStatus) values (N'CK-0131', '2026-01-31 00:00:00.000', 121, 0)");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, ApproveStatus) values (N'RK-0201', '2026-02-01 00:00:00.000', 101, 0)");

                IPageApp page = Assert.IsType<ZalveZa.IM.FiscalPeriodOperation>(RequestPage.GetPageByURLParams("38007", "_BizObjID", "10201", "_ModuleLog", ""));
                RequestPage.ShowMainPage(page, true);
                Check();
                ((Control)page).Controls.Find("comboBoxRelationBill", true).OfType<ComboBox>().First().SelectedIndex = 0;
                Check();
                ZalveZa.IM.IMStockBillHeader_q bills = ((Control)page).Controls.Find("pnlOperationResult", true)[0].Controls
                    .OfType<ZalveZa.IM.IMStockBillHeader_q>().Single();
                Assert.True(bills.Visible);
                Assert.Equal(new[] { "CK-0131", "RK-0110" }, Column(Grid(bills), "StockBillName").OrderBy(n => n).ToArray());
                main.Close();
            }
        }
    }
}
