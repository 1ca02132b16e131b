// IM's stock bills and stock counts against the server host process (tests/Host/ServerHostTests.cs), logged in as
// StartTests logs in: the stock bill list (38004) as the period close opens it for a period's bills without amounts
// and a stock count (38013) as the count list opens it, each read from the database. A stock bill dated in a closed
// period is refused; a count's header saved from 38013 (42403) is read back (044's DALStockBillHeader and
// DALStockCheckHeader).
using System;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMStockBillsAndCountsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMStockBillsAndCountsTests(ServerHostFixture fixture) { }

        [Fact]
        public void Page38004ListsThePeriodsBillsWithoutAmountsFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                // three bills: one line without an amount in March, one with an amount in March, one without in April
                Bill("SB-0301", "2026-03-05", 0);
                Bill("SB-0302", "2026-03-06", 10);
                Bill("SB-0303", "2026-04-02", 0);

                UIQuery list = Assert.IsType<ZalveZa.IM.IMStockBillHeader_q>(RequestPage.GetPageByURLParams(new[] { "38004", "_BizObjID", "11121",
                    "_PageTitle", "无金额的库存单据序时簿", "FiscalPeriodOperation", "true", "DateFrom", "2026-03-01", "LessThanDate", "2026-04-01", "NoAmountBill", "1" }));
                RequestPage.ShowMainPage(list, true);
                Check();
                // the March bill with a line without an amount; not the one whose lines have amounts, nor April's
                Assert.Equal(new[] { "SB-0301" }, Column(Grid(list), "StockBillName"));
                main.Close();
            }
        }

        [Fact]
        public void Page38013ReadsAStockCountFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.IMStockCheckHeader (StockCheckName, StockCheckType, EndDate, BillDate, Description)"
                    + " values (N'PD-0131', 1, '2026-01-31', '2026-01-31', N'一月盘点')");
                string no = Convert.ToString(Scalar("select StockCheckNo from dbo.IMStockCheckHeader where StockCheckName = N'PD-0131'"));

                UIBill count = Assert.IsType<ZalveZa.IM.StockCheckDetail_b>(RequestPage.GetPageByURLParams("38013", "_PageStatus", "_Edit",
                    "_BizObjID", "11040", "_PKeyValue", no, "StockBillType", "1", "EndDate", "2026-01-31"));
                RequestPage.ShowMainPage(count, true);
                Check();
                Assert.Equal("PD-0131", FindEditor(count, "StockCheckName").Text.TrimEnd());
                Assert.Equal("一月盘点", FindEditor(count, "Description").Text.TrimEnd());

                // the description edited and saved (42403), then the count reopened
                FindEditor(count, "Description").Text = "一月复盘";
                FindButton(count, "EditSubmit").PerformClick();
                Check();
                UIBill reopened = Assert.IsType<ZalveZa.IM.StockCheckDetail_b>(RequestPage.GetPageByURLParams("38013", "_PageStatus", "_Edit",
                    "_BizObjID", "11040", "_PKeyValue", no, "StockBillType", "1", "EndDate", "2026-01-31"));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("一月复盘", FindEditor(reopened, "Description").Text.TrimEnd());
                main.Close();
            }
        }

        [Fact]
        public void ABillDatedInAClosedPeriodIsRefused()
        {
            using (FrmMain main = LogIn())
            {
                Sql("delete dbo.FDFiscalPeriod insert dbo.FDFiscalPeriod (DateFrom, LessThanDate, PeriodStatusIM) values ('2026-04-01', '2026-05-01', 2)");
                System.Data.DataTable header = new System.Data.DataTable();
                header.Columns.Add("BDBillClassID", typeof(int));
                header.Columns.Add("BillDate", typeof(DateTime));
                header.Rows.Add(103, new DateTime(2026, 4, 30));
                System.Data.DataView result = null;
                System.Data.DataSet saved = null;
                Exception refused = Assert.ThrowsAny<Exception>(() => ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1014300, header, ref result, ref saved));
                Assert.Contains("2026-04", refused.Message);
                Assert.Equal("0", Convert.ToString(Scalar("select count(*) from dbo.IMStockBillHeader where BillDate = '2026-04-30'")));
                main.Close();
            }
        }

        private static void Bill(string name, string date, decimal amount)
        {
            Sql("insert dbo.IMStockBillHeader (StockBillName, BDBillClassID, StockBillType, BillDate) values (N'" + name + "', 102, 1, '" + date + "')");
            Sql("insert dbo.IMStockBillDetail (StockBillNo, ItemNCodeID, PureQty, TotalAmount) select StockBillNo, 1, 2, " + amount
                + " from dbo.IMStockBillHeader where StockBillName = N'" + name + "'");
        }
    }
}
