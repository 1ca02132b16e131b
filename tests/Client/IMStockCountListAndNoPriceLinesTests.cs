// IM's stock count list (page 38012) against the server host process (tests/Host/ServerHostTests.cs), logged in as
// StartTests logs in, opened as the new stock manager's stock-count-list button opens it (business object 424):
// it lists the counts the host reads from the database. The stock-in lines without a unit price (page 38015) as the
// stock value's btnNotPriceStockBill opens it (business object 10256, its bills dated up to today).
using System;
using System.Linq;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMStockCountListAndNoPriceLinesTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMStockCountListAndNoPriceLinesTests(ServerHostFixture fixture) { }

        [Fact]
        public void Page38012ListsTheStockCountsOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.IMStockCheckHeader (StockCheckName, EndDate, Description) values (N'PD-6001', '2026-05-31 00:00:00.000', N'五月盘点')");
                Sql("insert dbo.IMStockCheckHeader (StockCheckName, EndDate, Description) values (N'PD-6002', '2026-06-30 00:00:00.000', N'六月盘点')");

                UIQuery list = Assert.IsType<ZalveZa.IM.StockCheckHeader_q>(RequestPage.GetPageByURLParams(
                    "38012", "_BizObjID", "424", "_ModuleLog", "", "ButtonType", ""));
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Contains("PD-6001", Column(Grid(list), "StockCheckName"));
                Assert.Equal("六月盘点", Column(Grid(list), "Description")[Array.IndexOf(Column(Grid(list), "StockCheckName"), "PD-6002")]);
                main.Close();
            }
        }

        [Fact]
        public void Page38015ListsTheStockInLinesWithoutAPriceOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'NP-1', N'NP-1')");
                // a receipt with a line of no price and one priced, a receipt canceled, an issue of no price
                Bill("RK-6101", 101, 0, 0m);
                Bill("RK-6101", 101, 0, 12m);
                Bill("RK-6102", 101, 1, 0m);
                Bill("LL-6103", 121, 0, 0m);

                string[] url = { "38015", "_BizObjID", "10256", "STPeriodClose", "true", "DateFrom", "1990-01-01", "LessThanDate", DateTime.Now.ToString("yyyy-MM-dd") };
                UIQuery list = Assert.IsType<ZalveZa.IM.IMStockBillHeaderNoPrice_q>(RequestPage.GetPageByURLParams(url));
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Equal(new[] { "RK-6101" }, Column(Grid(list), "StockBillName"));
                Assert.Equal(new[] { "NP-1" }, Column(Grid(list), "ItemNCode"));
                main.Close();
            }
        }

        /// <summary>A bill of yesterday with one line of item NP-1 at the price given (its header made once).</summary>
        private static void Bill(string name, int billClass, int canceled, decimal price)
        {
            Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, IsCanceled) select N'" + name + "', '"
                + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + " 00:00:00.000', " + billClass + ", " + canceled
                + " where not exists (select 1 from dbo.IMStockBillHeader where StockBillName = N'" + name + "')");
            Sql("insert dbo.IMStockBillDetail (StockBillNo, ItemNCodeID, PureQty, CostPrice) select h.StockBillNo, c.NCodeItemID, 1, " + price
                + " from dbo.IMStockBillHeader h, dbo.BDNCode c where h.StockBillName = N'" + name + "' and c.NCode = 'NP-1'");
        }
    }
}
