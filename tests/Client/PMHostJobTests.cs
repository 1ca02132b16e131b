using System;
using System.Linq;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    /// <summary>
    /// PM's purchase order list (page 39007, business object 20055) opened as IM's stock bill manager opens it, with
    /// the chosen items (NCodeItemIDstr), against the server host: it lists the order lines of those items still to
    /// be received, read from the database.
    /// </summary>
    public class PMHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PMHostJobTests(ServerHostFixture fixture) { }

        [Fact]
        public void PurchaseOrderListShowsTheChosenItemsLinesToReceiveFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                PurchaseOrders();
                UIQuery list = Assert.IsType<ZalveZa.PM.PurchaseOrderList_q>(RequestPage.GetPageByURLParams(
                    new[] { "39007", "_BizObjID", "20055", "_ModuleLog", "", "NCodeItemIDstr", "5,7" }));
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Equal(new[] { "PO-0001", "PO-0002" }, Column(Grid(list), "PurchaseOrderCoding").OrderBy(c => c).ToArray());
                main.Close();
            }
        }
    }
}
