// SM 068 against the server host process (ServerHostFixture): the out-stock page's fact tab (30100 /
// object 10042, as the out-stock page opens its fact query) listing the order lines planned for out-stock and not yet
// out, read from the database.
using System;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMOutStockFactTabTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMOutStockFactTabTests(ServerHostFixture fixture) { }

        /// <summary>Lines planned for out-stock (8701), already out (8702) and not planned (8703): the fact tab keeps the
        /// first (its filter Filter4OutStockFactBill).</summary>
        [Fact]
        public void PageUrl30100ListsTheLinesPlannedForOutStock()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1001, N'P-8701', N'平开门' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '8701', N'SO-F1', '2026-12-05' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '8702', N'SO-F2', '2026-12-05' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '8703', N'SO-F3', '2026-12-05' )");
                Sql("insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockFactQty, OutStockedQty, OutStockStatus ) select '8701', NCodeItemID, 3, 2, 0, 0 from dbo.BDNCode where NCode = N'P-8701' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockFactQty, OutStockedQty, OutStockStatus ) select '8702', NCodeItemID, 3, 3, 3, 2 from dbo.BDNCode where NCode = N'P-8701' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockFactQty, OutStockedQty, OutStockStatus ) select '8703', NCodeItemID, 3, 0, 0, 0 from dbo.BDNCode where NCode = N'P-8701'");
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30100?_BizObjID=10042&_ModuleLog=订单流程_出库"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                Control page = main.TabApp.SelectedTab.Controls[0];

                Assert.IsType<ZalveZa.SM.SMInvoiceHeader4OutStockFact_q>(page);
                Assert.Equal(new[] { "SO-F1" }, Column(Grid(page), "InvoiceName"));
                Assert.Equal(new[] { "平开门" }, Column(Grid(page), "ItemNCodeName"));
                main.Close();
            }
        }
    }
}
