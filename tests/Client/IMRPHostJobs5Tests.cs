// IM and RP against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in: the period
// close page's (38007) step two, the current period's unapproved stock bills (38004 over object 430); RP's payment
// manager's (41002) purchase pane (object 10200), its payables and their suppliers.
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
    

        /// <summary>41002's purchase pane (object 10200), its criteria dialog closed, queried by the filter's query button:
        /// the approved purchase stock-in bills and other payments not fully paid, and their suppliers in the manager's
        /// supplier list with their regions (RP's 1020205 over the pane's view).</summary>
        [Fact]
        public void PaymentManagersPurchasePaneListsTheSuppliersPayablesOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'PS-1', N'供应商甲') "
                    + "insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (9, 'PS-R', N'华南') "
                    + "insert dbo.BDSupplier (NCodeItemID, SupplierRegionNCodeID) select s.NCodeItemID, r.NCodeItemID from dbo.BDNCode s, dbo.BDNCode r where s.NCode = 'PS-1' and r.NCode = 'PS-R'");
                // paid in part, paid in full, unapproved, and an other payment
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, ApproveTime, SupplierNCodeID, HeaderTotalAmount, GenPaymentTotalAmount) "
                    + "select N'CGRK-01', getdate(), 102, 3, 2, getdate(), NCodeItemID, 300, 100 from dbo.BDNCode where NCode = 'PS-1' "
                    + "insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, ApproveTime, SupplierNCodeID, HeaderTotalAmount, GenPaymentTotalAmount) "
                    + "select N'CGRK-02', getdate(), 102, 3, 2, getdate(), NCodeItemID, 200, 200 from dbo.BDNCode where NCode = 'PS-1' "
                    + "insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, SupplierNCodeID, HeaderTotalAmount) "
                    + "select N'CGRK-03', getdate(), 102, 3, 0, NCodeItemID, 50 from dbo.BDNCode where NCode = 'PS-1' "
                    + "insert dbo.RPOtherPaymentHeader (BillCoding, BillDate, ApproveStatus, ApproveTime, SupplierNCodeID, OriginalInvoiceAmount, OriginalGenPaymentAmount) "
                    + "select N'QTZC-01', getdate(), 2, getdate(), NCodeItemID, 80, 0 from dbo.BDNCode where NCode = 'PS-1'");
                Control manager = Assert.IsType<ZalveZa.RP.RPPaymentManagerHeader>(RequestPage.GetPageByURL("41002"));
                WhenDialogShows<Control>(dialog => { });
                RequestPage.ShowMainPage((IPageApp)manager, true);
                Check();
                ((Button)manager.Controls.Find("btnFilter", true)[0]).PerformClick();
                Check();
                ZalveZa.RP.RPPaymentInStock_q pane = All(manager).OfType<ZalveZa.RP.RPPaymentInStock_q>().Single();
                DataGridView grid = Grid(pane);
                Assert.Equal(new[] { "CGRK-01", "QTZC-01" }, Column(grid, "BillName").OrderBy(n => n).ToArray());
                Assert.Equal(300m, grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells["BillName"].Value).Trim() == "CGRK-01")
                    .Select(r => Convert.ToDecimal(r.Cells["HeaderTotalAmount"].Value)).Single());
                ListView suppliers = (ListView)manager.Controls.Find("lvList", true)[0];
                Assert.Equal(new[] { "华南 供应商甲" }, suppliers.Items.Cast<ListViewItem>().Select(i => i.Text.TrimEnd() + " " + i.SubItems[1].Text.TrimEnd()));
                main.Close();
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
