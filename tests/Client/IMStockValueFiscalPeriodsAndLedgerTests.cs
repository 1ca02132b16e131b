// IM's stock value (38016), fiscal periods (38008, 38014) and an item's daily ledger (38019) against the server host process (started as
// tests/Host/ServerHostTests.cs starts it), logged in as StartTests logs in; each page opened by the URL its caller
// in the program uses, over the rows each test puts in the host's database.
// The item's daily ledger (38019) over the stock bills put in the host's database, its opening balance by SP code 42300.
// The stock close / unclose of a period (32104 / 32105) is in IMStockBillCountLinesAndPeriodCloseTests (page 38007).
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
    public class IMStockValueFiscalPeriodsAndLedgerTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMStockValueFiscalPeriodsAndLedgerTests(ServerHostFixture fixture) { }

        private static DataGridView GridNamed(Control page, string name)
        {
            return page.Controls.Find(name, true).OfType<DataGridView>().First();
        }

        /// <summary>Items of code class 1 with their type, evaluated price and balance (quantity, amount).</summary>
        private static void Item(string code, int itemType, decimal price, decimal qty, decimal amount)
        {
            Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, '" + code + "', N'" + code + "')");
            Sql("insert dbo.MMItemBase (NCodeItemID, ItemType, ItemEvaluatePrice) select NCodeItemID, " + itemType + ", " + price
                + " from dbo.BDNCode where NCode = '" + code + "'");
            Sql("insert dbo.IMBalItem (ItemNCodeID, RealPureQtyBal, StockAmount) select NCodeItemID, " + qty + ", " + amount
                + " from dbo.BDNCode where NCode = '" + code + "'");
        }

        [Fact]
        public void Page38016ListsEachTypesBalancesOfTheDatabaseAndTotalsTheProfilesValue()
        {
            using (FrmMain main = LogIn())
            {
                Item("P-1", 1, 1200m, 10m, 10000m);
                Item("P-2", 1, 60m, 100m, 5000m);
                Item("P-0", 1, 10m, 0m, 0m);
                Item("G-1", 2, 30m, 50m, 1000m);

                // as the new stock manager's month-end button opens it
                IPageApp page = RequestPage.GetPageByURLParams("38016", "_BizObjID", "10257", "_ModuleLog", "");
                Assert.IsType<ZalveZa.IM.IMBalStockValue_q>(page);
                RequestPage.ShowMainPage(page, true);
                Check();
                // each tab its own type's items with a balance
                Assert.Equal(new[] { "P-1", "P-2" }, Column(GridNamed((Control)page, "grdMeterial"), "ItemNCode").OrderBy(c => c).ToArray());
                Assert.Equal(new[] { "G-1" }, Column(GridNamed((Control)page, "grdGlass"), "ItemNCode"));
                Assert.Empty(Column(GridNamed((Control)page, "grdFitting"), "ItemNCode"));
                // the profiles held 15,000, 18,000 at their evaluated prices
                Assert.Equal("1.50万", ((Control)page).Controls.Find("lblTotalAmount", true)[0].Text);
                Assert.Equal("1.80万", ((Control)page).Controls.Find("lblMarketAmount", true)[0].Text);
                Assert.Equal("0.30万", ((Control)page).Controls.Find("lblDiffAmount", true)[0].Text);
                main.Close();
            }
        }

        [Fact]
        public void Page38008ListsTheFiscalPeriodsOfTheDatabaseWithTheBillsLeftInEach()
        {
            using (FrmMain main = LogIn())
            {
                // years 1 and 2 (2025, 2026); December 2025 closed, then January and February 2026
                Sql("delete dbo.FDFiscalPeriod delete dbo.FDFiscalYear insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (1, 2025)");
                Sql("insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (2, 2026)");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate, PeriodStatusIM, PeriodStatusST) "
                    + "values (1, 1, 12, '2025-12-01 00:00:00.000', '2025-12-31 00:00:00.000', '2026-01-01 00:00:00.000', 2, 2)");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (2, 2, 1, '2026-01-01 00:00:00.000', '2026-01-31 00:00:00.000', '2026-02-01 00:00:00.000')");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (3, 2, 2, '2026-02-01 00:00:00.000', '2026-02-28 00:00:00.000', '2026-03-01 00:00:00.000')");
                // in January: an unapproved receipt, an approved one with a line of no amount, a canceled one, an unapproved payment
                Sql("insert dbo.IMStockBillHeader (BillDate, BDBillClassID, ApproveStatus) values ('2026-01-10 00:00:00.000', 101, 0)");
                Sql("insert dbo.IMStockBillHeader (BillDate, BDBillClassID, ApproveStatus) values ('2026-01-20 00:00:00.000', 101, 2)");
                Sql("insert dbo.IMStockBillHeader (BillDate, BDBillClassID, ApproveStatus, IsCanceled) values ('2026-01-21 00:00:00.000', 101, 0, 1)");
                Sql("insert dbo.IMStockBillDetail (StockBillNo, TotalAmount) select StockBillNo, 0 from dbo.IMStockBillHeader where ApproveStatus = 2");
                Sql("insert dbo.RPPaymentHeader (BillCoding, BillDate, ApproveStatus) values (N'FK-1', '2026-01-15 00:00:00.000', 0)");

                // as the new stock manager's settle-account button opens it
                IPageApp page = RequestPage.GetPageByURLParams("38008", "_BizObjID", "10201", "_ModuleLog", "", "FiscalPeriodOperation", "true");
                Assert.IsType<ZalveZa.IM.FDFiscalYear_q>(page);
                RequestPage.ShowMainPage(page, true);
                Check();
                // the years, the current one chosen (January 2026, December 2025 being closed) and its periods, with the bills
                // left unapproved, of no amount and the payments unapproved in each
                ComboBox years = ((Control)page).Controls.Find("cbFiscalYear", true).OfType<ComboBox>().First();
                Assert.Equal(new[] { "2025", "2026" }, years.Items.Cast<object>().Select(years.GetItemText).ToArray());
                Assert.Equal("2026", years.Text);
                DataGridView grid = Grid((Control)page);
                Assert.Equal(new[] { "1", "2" }, Column(grid, "FiscalPeriod"));
                System.Data.DataView rows = (System.Data.DataView)grid.DataSource;
                Assert.Equal(new[] { 1, 0 }, rows.Cast<System.Data.DataRowView>().Select(r => (int)r["UnApproveBillCount"]));
                Assert.Equal(new[] { 1, 0 }, rows.Cast<System.Data.DataRowView>().Select(r => (int)r["NoAmountBillCount"]));
                Assert.Equal(new[] { 1, 0 }, rows.Cast<System.Data.DataRowView>().Select(r => (int)r["UnApprovePaymentCount"]));

                // another year chosen: its closed period
                years.SelectedIndex = 0;
                Check();
                Assert.Equal(new[] { "12" }, Column(grid, "FiscalPeriod"));
                Assert.Equal(new[] { "2" }, Column(grid, "PeriodStatusIM"));
                main.Close();
            }
        }

        [Fact]
        public void Page38014ListsThePaymentsLeftUnapprovedInAPeriodOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.RPPaymentHeader (BillCoding, BillDate, ApproveStatus) values (N'FK-31', '2026-03-05 00:00:00.000', 0)");
                Sql("insert dbo.RPPaymentHeader (BillCoding, BillDate, ApproveStatus) values (N'FK-32', '2026-03-06 00:00:00.000', 2)");
                Sql("insert dbo.RPPaymentHeader (BillCoding, BillDate, ApproveStatus) values (N'FK-33', '2026-04-01 00:00:00.000', 0)");

                // as the fiscal periods' page opens it for March's unapproved payments
                IPageApp page = RequestPage.GetPageByURLParams("38014", "_BizObjID", "899", "STPeriodClose", "true",
                    "DateFrom", "2026-03-01", "LessThanDate", "2026-04-01", "ApproveStatus", "0", "BDBillClassID", "9");
                Assert.IsType<ZalveZa.IM.PeriodCloseBillUnAprove_q>(page);
                RequestPage.ShowMainPage(page, true);
                Check();
                Assert.Equal(new[] { "FK-31" }, Column(Grid((Control)page), "BillCoding"));
                main.Close();
            }
        }

        [Fact]
        public void Page38019RunsTheItemsBalanceOfTheDatabaseThroughItsMovements()
        {
            // the page puts its dates in its criteria as DateTime.ToString() writes them, which the SQL stand-in compares as
            // text (SQL Server converts them): a culture writing them as the database holds them
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Globalization.CultureInfo iso = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
            iso.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            iso.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            using (FrmMain main = LogIn())
            {
                try
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = iso;
                    // March 2030 (a year of its own, taken out again: 38008 lists the years); a receipt of 5 before it,
                    // in it 10 received on the 3rd and 3 returned to the supplier on the 5th, an unapproved receipt left out
                    Sql("insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (30, 2030)");
                    Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (30, 30, 3, '2030-03-01 00:00:00.000', '2030-03-31 00:00:00.000', '2030-04-01 00:00:00.000')");
                    Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'L-1', N'L-1')");
                    Bill("2030-02-20", 101, 2, 5m);
                    Bill("2030-03-03", 101, 2, 10m);
                    Bill("2030-03-05", 102, 2, -3m);
                    Bill("2030-03-06", 101, 0, 7m);

                    // as the item in/out daily report opens it for one of its rows
                    IPageApp page = RequestPage.GetPageByURLParams("38019", "_BizObjID", "10269", "ItemNCode", "L-1",
                        "Attribute", "", "Batch", "", "IMBookDivideAttribute", "0", "IMBookDivideBatch", "0", "ContainUnApprove", "0",
                        "ItemType", "1", "DateStart", "2030-03-01", "DateEnd", "2030-03-31");
                    Assert.IsType<ZalveZa.IM.StockDeskBookDaily_q>(page);
                    RequestPage.ShowMainPage(page, true);
                    Check();
                    System.Data.DataView rows = (System.Data.DataView)GridNamed((Control)page, "grdMain").DataSource;
                    Assert.Equal(new[] { "上日结余", "生产入库", "采购退货", "今日结余" }, rows.Cast<System.Data.DataRowView>().Select(r => (string)r["TransactionType"]));
                    Assert.Equal(new[] { 5m, 15m, 12m, 12m }, rows.Cast<System.Data.DataRowView>().Select(r => Convert.ToDecimal(r["BalPureQty"])));
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                    Sql("delete dbo.FDFiscalPeriod where FiscalPeriodID = 30");
                    Sql("delete dbo.FDFiscalYear where FiscalYearID = 30");
                    main.Close();
                }
            }
        }

        /// <summary>A stock bill of one line of item L-1.</summary>
        private static void Bill(string date, int billClass, int approveStatus, decimal qty)
        {
            Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, ApproveStatus) values (N'L" + date + "', '" + date
                + " 00:00:00.000', " + billClass + ", " + approveStatus + ")");
            Sql("insert dbo.IMStockBillDetail (StockBillNo, ItemNCodeID, PureQty, SndPureQty) select h.StockBillNo, c.NCodeItemID, " + qty + ", 0"
                + " from dbo.IMStockBillHeader h, dbo.BDNCode c where h.StockBillName = N'L" + date + "' and c.NCode = 'L-1'");
        }
    }
}
