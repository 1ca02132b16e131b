// SM 068 against the server host process (ServerHostFixture): the orders to confirm back (page 30003) opened by its
// URL as a menu opens it, its object querying on opening, list the orders the host read from the database
// that the page's own filter keeps (version done, not yet approved).
using System;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class SMHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMHostJobTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl30003ListsTheOrdersToConfirmBackReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                SalesOrders();
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30003?_BizObjID=10004"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();

                var page = Assert.IsType<ZalveZa.SM.SMInvoiceHeader4Retrun_q>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal(new[] { "10001" }, Column(Grid(page), "InvoiceNo"));
                main.Close();
            }
        }
    }
}
