// SM 068 against the server host process (ServerHostFixture): the receipt list (page 30015) opened as the order
// lists open it ("30015?_BizObjID=10010"), its object querying on opening, lists the receipts the host read from
// the database (RP's receipt headers).
using System;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMHostJobs8Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMHostJobs8Tests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl30015ListsTheReceiptsReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.RPReceiveHeader ( ReceiveType, BillDate, ReceiveName, OriginalReceiveAmount ) values ( 1, '2026-12-08', N'RC-8001', 120 )");
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30015", "_BizObjID", "10010"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();

                var page = Assert.IsType<ZalveZa.SM.SMInvoiceReceiveAmount_q>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Contains("RC-8001", Column(Grid(page), "ReceiveName"));
                main.Close();
            }
        }
    }
}
