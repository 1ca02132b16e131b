// IM and RP against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in: the period
// close page's (38007) step two, the current period's unapproved stock bills (38004 over object 430); RP's payment
// manager's (41002) purchase pane (object 10200), its payables and their suppliers; the stock book (38006 over object
// 420) after a period's stock close (32104) wrote its totals.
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
    public class IMRPPeriodClosePayablesAndStockBookTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMRPPeriodClosePayablesAndStockBookTests(ServerHostFixture fixture) { }

        /// <summary>38007's step two (its relation bill list's first entry) shows the stock bills left unapproved in the
        /// current period (38004 over object 430, dated from the period's start to its end): not an approved or canceled
        /// one, nor one of the next period.</summary>
        [Fact]
        public void PeriodClosesStepTwoListsTheCurrentPeriodsUnapprovedStockBills()
        {
            using (FrmMain main = LogIn())
            {
                Periods();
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

        /// <summary>The periods of both IM tests (the class's host is shared; each starts from them): December 2025
        /// closed, then January (the current one) and February 2026; no stock bills or book rows.</summary>
        private static void Periods()
        {
            Sql("delete dbo.FDFiscalPeriod delete dbo.FDFiscalYear delete dbo.IMStockBillDetail delete dbo.IMStockBillHeader delete dbo.IMStockBook "
                + "delete dbo.SBConfigValue where ConfigKey = 'IMCurrentFiscalPeriodID'");
            Sql("insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (1, 2025)");
            Sql("insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (2, 2026)");
            Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate, PeriodStatusIM) "
                + "values (1, 1, 12, '2025-12-01 00:00:00.000', '2025-12-31 00:00:00.000', '2026-01-01 00:00:00.000', 2)");
            Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (2, 2, 1, '2026-01-01 00:00:00.000', '2026-01-31 00:00:00.000', '2026-02-01 00:00:00.000')");
            Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (3, 2, 2, '2026-02-01 00:00:00.000', '2026-02-28 00:00:00.000', '2026-03-01 00:00:00.000')");
        }

        /// <summary>January closed for stock as the period close page sends it (32104): its in and out and the closing
        /// they leave (6 at 10 each) are in the stock book; the stock book page (38006, object 420) opened on February
        /// shows that closing as February's opening, the year's totals with January's in and out read from the book,
        /// and February's receipt.</summary>
        [Fact]
        public void StockBookShowsTheTotalsAPeriodsStockCloseWrote()
        {
            using (FrmMain main = LogIn())
            {
                Periods();
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'SW-1', N'配件仓') "
                    + "insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (5, 'SL-1', N'一号货位') "
                    + "insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (3, 'SF-1', N'滑轮') "
                    + "insert dbo.MMItemBase (NCodeItemID, NCode, NCodeName, ItemType) select NCodeItemID, NCode, NCodeName, 3 from dbo.BDNCode where NCode = 'SF-1'");
                Bill("RK-0105", "2026-01-05", 101, 2, 10, 100);
                Bill("CK-0120", "2026-01-20", 121, 2, 4, 40);
                // a canceled issue, which the book leaves out
                Bill("CK-0125", "2026-01-25", 121, 2, 1, 10);
                Sql("update dbo.IMStockBillHeader set IsCanceled = 1 where StockBillName = N'CK-0125'");
                Bill("RK-0210", "2026-02-10", 101, 2, 5, 60);

                System.Data.DataTable close = new System.Data.DataTable("IN");
                foreach (string column in new[] { "LockerID", "FiscalPeriodID", "FiscalPeriodID_new", "FiscalPeriod_new", "FiscalYear_new" })
                    close.Columns.Add(column, column == "LockerID" ? typeof(long) : typeof(int));
                close.Rows.Add(DBNull.Value, 2);
                close.AcceptChanges();
                System.Data.DataView result = null;
                System.Data.DataSet answer = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(32104, close, ref result, ref answer);
                Assert.Equal("10.00 100.00 4.00 40.00 10.00", string.Join(" ", Sql("select InPureQty, InTotalAmount, OutPureQty, OutTotalAmount, EndCostPrice "
                    + "from dbo.IMStockBook where FiscalYear = 2026 and FiscalPeriod = 1")[0].Row.ItemArray.Select(v => Convert.ToDecimal(v).ToString("0.00")).ToArray()));

                Sql("update dbo.ERP_BizCriteria set DefaultValue = '2026' where BizObjID = 420 and FieldName like 'FiscalYear%' "
                    + "update dbo.ERP_BizCriteria set DefaultValue = '2' where BizObjID = 420 and FieldName like 'FiscalPeriod%'");
                IPageApp book = Assert.IsType<ZalveZa.IM.StockDeskBook_q>(RequestPage.GetPageByURLParams("38006", "_BizObjID", "420", "_ModuleLog", ""));
                // Mono's tree view raises BeforeExpand for an expand before its handle exists (Windows' does not): the item
                // tree's handler would invoke on it, so the page's handles are made first
                ((Control)book).CreateControl();
                RequestPage.ShowMainPage(book, true);
                Check();
                DataGridView grid = Grid((Control)book);
                Assert.Equal(new[] { "期初结存|||6.00|60.00", "生产入库|5.00||11.00|120.00", "本期合计|5.00|0.00|11.00|120.00", "本年累计|15.00|4.00||" },
                    grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(Ledger).ToArray());
                main.Close();
            }
        }

        /// <summary>A stock book row: its entry, in, out, balance quantity and amount.</summary>
        private static string Ledger(DataGridViewRow row)
        {
            return string.Join("|", new[] { "TransactionType", "InPureQty", "OutPureQty", "BalPureQty", "BalTotalAmount" }.Select(c => row.Cells[c].Value is decimal
                ? ((decimal)row.Cells[c].Value).ToString("0.00") : Convert.ToString(row.Cells[c].Value).TrimEnd()).ToArray());
        }

        /// <summary>A stock bill of the class and approval given, with one line of the item SF-1 in warehouse SW-1,
        /// location SL-1.</summary>
        private static void Bill(string name, string date, int billClass, int approve, decimal qty, decimal amount)
        {
            Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, ApproveStatus) values (N'" + name + "', '" + date + " 00:00:00.000', "
                + billClass + ", " + approve + ")");
            Sql("insert dbo.IMStockBillDetail (StockBillNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, PureQty, CostPrice, TotalAmount) "
                + "select h.StockBillNo, w.NCodeItemID, l.NCodeItemID, i.NCodeItemID, " + qty + ", " + (amount / qty) + ", " + amount + " "
                + "from dbo.IMStockBillHeader h, dbo.BDNCode w, dbo.BDNCode l, dbo.BDNCode i where h.StockBillName = N'" + name + "' and w.NCode = 'SW-1' and l.NCode = 'SL-1' and i.NCode = 'SF-1'");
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
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, ApproveTime, SupplierNCodeID, HeaderTotalAmount, AddPaymentTotalAmount) "
                    + "select N'CGRK-01', getdate(), 102, 3, 2, getdate(), NCodeItemID, 300, 100 from dbo.BDNCode where NCode = 'PS-1' "
                    + "insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, ApproveTime, SupplierNCodeID, HeaderTotalAmount, AddPaymentTotalAmount) "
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
