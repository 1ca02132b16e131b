// AM's (056) order work-process pages against the server host process (ServerHostFixture), opened by their URLs
// through AM's PageRouter as the program opens them: the order, its lines and their status read from the database.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.AM;
using ZalveZa.AM.FollowBill;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class AMInvoiceWorkProcessQuickQueryTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public AMInvoiceWorkProcessQuickQueryTests(ServerHostFixture fixture) { }

        /// <summary>Page 32005 opens the quick query window; its filter button asks for an order number and shows the
        /// order's lines (object 1551) with their labels (select type 1013300), the order's status and the first line's
        /// (its BOM's calculated materials, 55300).</summary>
        [Fact]
        public void Page32005QuickQueryShowsTheOrdersLinesAndStatus()
        {
            using (FrmMain main = LogIn())
            {
                Seed(8642);
                Sql("insert dbo.IMSN ( SNName, InvoiceDetailID, InStockTime ) select N'D-1/1', InvoiceDetailID, '2026-12-09' from dbo.SMInvoiceDetail where CustomBrand = N'D-1'");
                Sql("update dbo.SMInvoiceDetail set BOMHeaderID = 8642 where CustomBrand = N'D-1' "
                    + "insert dbo.MMBOMDoorDetailCustomer ( BOMHeaderID, BOMDoorFormulaType ) values ( 8642, 1 )");
                RequestPage.GetPageByURL("32005");
                Form window = Application.OpenForms.OfType<frmAMInvoiceWorkProcess4QuickQuery>().Single();
                WhenDialogShows<frmInvoiceWorkProcessFilter>(filter =>
                {
                    FindEditor(filter, "txtInvoiceName").Value4DB = "8642";
                    ((Button)filter.Controls.Find("btnSubmit", true)[0]).PerformClick();
                });
                FindButton(window, "btnFilter").PerformClick();
                Check();
                AssertShown(window);
                Assert.Equal("1块", window.Controls.Find("tsDetailStatus4Plan", true).OfType<DetailStatusFollowItem>().Single()
                    .TSLstDetailFollowItem.Single(i => i.TSCaption == "已算料玻璃行数").TSValue);
                ListView labels = window.Controls.Find("listView1", true).OfType<ListView>().Single();
                Assert.Equal("D-1/1 26-12-09 未发货", string.Join(" ", labels.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text)));
                window.Close();
                main.Close();
            }
        }

        private static void Seed(long invoiceNo)
        {
            Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillVersionDone, ApproveStatus, IsAllowProduce, AllowProduceBy, OriginalInvoiceAmount, OriginalReceivedAmount ) "
                + "values ( " + invoiceNo + ", N'WP-" + invoiceNo + "', 1, 1, 1, N'pmc', 300, 100 ) "
                + "insert dbo.SMInvoiceDetail ( InvoiceNo, CustomBrand, InvoiceQty, SNQty, InStockedQty, FramOutStockFactQty, FanOutStockFactQty ) values ( " + invoiceNo + ", N'D-1', 1, 4, 3, 1, 1 ) "
                + "insert dbo.SMInvoiceDetail ( InvoiceNo, CustomBrand, InvoiceQty, SNQty, InStockedQty, GlassOutStockFactQty ) values ( " + invoiceNo + ", N'D-2', 1, 2, 2, 1 )");
        }

        private static void AssertShown(Control page)
        {
            DataGridView grid = page.Controls.Find("grdDetail", true).OfType<DataGridView>().First();
            Assert.Equal(new[] { "D-1", "D-2" }, Column(grid, "CustomBrand").OrderBy(b => b));
            Assert.Equal("入库情况:5/6", Item(page, "followItemInStock").TSFollowDescription);
            Assert.Equal("已发货件数:3\r未发货件数:3", Item(page, "followItemOutStock").TSFollowDescription);
            Assert.StartsWith("应收款:300.00\r已收款:100.00\r允许生产人:pmc", Item(page, "followItemSubGathering").TSFollowDescription);
        }

        private static BillStatusFollowItem Item(Control page, string name)
        {
            return page.Controls.Find(name, true).OfType<BillStatusFollowItem>().First();
        }
    }
}
