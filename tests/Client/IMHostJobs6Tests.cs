// IM's stock count list (page 38012) against the server host process (tests/Host/ServerHostTests.cs), logged in as
// StartTests logs in, opened as the new stock manager's stock-count-list button opens it (business object 424):
// it lists the counts the host reads from the database.
using System;
using System.Linq;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMHostJobs6Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMHostJobs6Tests(ServerHostFixture fixture) { }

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
    }
}
