// SM 068 against the server host process (ServerHostFixture): the receipt list (page 30015) opened as the order
// lists open it ("30015?_BizObjID=10010"), its object querying on opening, lists the receipts the host read from
// the database (RP's receipt headers); a receipt (30009) opened by its number shows the header read.
using System;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMReceiptListTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMReceiptListTests(ServerHostFixture fixture) { }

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

        /// <summary>A receipt (30009) opened by its number as the list opens it: the bill shows the header read.</summary>
        [Fact]
        public void PageUrl30009ReadsTheReceiptFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.RPReceiveHeader ( ReceiveType, BillDate, ReceiveName, OriginalReceiveAmount ) values ( 1, '2026-12-09', N'RC-8002', 80 )");
                string receiveNo = Convert.ToString(Scalar("select max(ReceiveNo) from dbo.RPReceiveHeader"));
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30009", "_BizObjID", "10010", "_PKeyValue", receiveNo, "_PageStatus", "_Edit", "ReceiveNo", receiveNo), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();

                var page = Assert.IsType<ZalveZa.SM.SMInvoiceReceiveAmount_b>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal("RC-8002", FindEditor(page, "ReceiveName").Text);
                main.Close();
            }
        }
    }
}
