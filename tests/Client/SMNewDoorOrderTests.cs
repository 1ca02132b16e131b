// SM 068 against the server host process (ServerHostFixture): a new door sales order on the door sales order bill
// (page 30002) opened as the door order list (30001) opens it for a new order, saved from the bill's own save button
// (AddSubmit: BLLSMInvoiceHeader.Insert, 1000000, the order number the header's identity), read back from the
// database and reopened by the new number, where a door line is added and saved (BLLSMInvoiceDetail.Insert, 1000104).
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMNewDoorOrderTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMNewDoorOrderTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl30002SavesANewOrder()
        {
            using (FrmMain main = LogIn())
            {
                SalesOrders();
                // a customer (BD's code items and customers, as AM's tests seed them)
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'C-N', N'新客户' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID ) select NCodeItemID from dbo.BDNCode where NCode = N'C-N'");
                long customer = Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'C-N'"));
                object before = Scalar("select count(*) from dbo.SMInvoiceHeader");
                var page = Open(main, "30002?_BizObjID=10000&_PageStatus=_Add&_ModuleLog=订单流程_订单接单");
                FindEditor(page, "BillDate").Text = "2026-12-07";
                // the customer's code typed, then the next editor clicked: the prompt finds the customer
                Type(page, "CustomerNCodeID", "C-N");
                Type(page, "Description", "新木门订单");
                FindButton(page, "AddSubmit").PerformClick();
                Check();

                Assert.Equal(Convert.ToInt32(before) + 1, Convert.ToInt32(Scalar("select count(*) from dbo.SMInvoiceHeader")));
                // the order number is the header's identity, past the orders put in
                long invoiceNo = Convert.ToInt64(Scalar("select max(InvoiceNo) from dbo.SMInvoiceHeader"));
                Assert.True(invoiceNo > 10003);
                var header = Sql("select Description, BillDate, CustomerNCodeID from dbo.SMInvoiceHeader where InvoiceNo = " + invoiceNo)[0];
                Assert.Equal("新木门订单", Convert.ToString(header["Description"]).TrimEnd());
                Assert.Equal(new DateTime(2026, 12, 7), Convert.ToDateTime(header["BillDate"]).Date);
                Assert.Equal(customer, Convert.ToInt64(header["CustomerNCodeID"]));
                // the saved record's output ("OUT": @InvoiceNo) reaches the page's order number editor (hidden: the number is the
                // header's identity, not typed)
                Assert.Equal(invoiceNo, Convert.ToInt64(((ZalveZa.UIControl.ITSEditor)page.Controls.Find("InvoiceNo", true).Single()).Value4DB));

                // reopened as the order list opens an order (a page of its own), a door line added and saved from the bill's save
                // button (BLLSMInvoiceDetail.Insert by 10001's 1000104, the line taking the order number from the bill's number)
                var reopened = Open(main, "30002?_BizObjID=10000&_PKeyValue=" + invoiceNo + "&_PageStatus=_Edit&_ModuleLog=订单流程");
                Assert.NotSame(page, reopened);
                Assert.Equal("新木门订单", FindEditor(reopened, "Description").Text.TrimEnd());
                Assert.Equal(customer, Convert.ToInt64(FindEditor(reopened, "CustomerNCodeID").Value4DB));
                Sql("insert dbo.MMItemBase ( NCodeItemID, NCodeName ) values ( 631, N'木门' ) insert dbo.MMBOMHeader ( BOMDoorHeaderID ) values ( 33 )");
                // the lines grid is read-only to the user (the program fills a line from its line dialog, 30026, not driven
                // here): the door line's values go into the grid's first row as that dialog leaves them
                DataGridView lines = reopened.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                var line = (System.Data.DataRowView)lines.Rows[0].DataBoundItem;
                line["ItemNCodeID"] = 631L;
                line["BOMDoorHeaderID"] = 33L;
                line["InvoiceQty"] = 2m;
                line["CustomBrand"] = "A-1";
                FindButton(reopened, "EditSubmit").PerformClick();
                Check();
                var saved = Sql("select CustomBrand, InvoiceQty, ItemNCodeID from dbo.SMInvoiceDetail where InvoiceNo = " + invoiceNo);
                Assert.Equal(1, saved.Count);
                Assert.Equal("A-1", Convert.ToString(saved[0]["CustomBrand"]).TrimEnd());
                Assert.Equal(2m, Convert.ToDecimal(saved[0]["InvoiceQty"]));
                Assert.Equal(631L, Convert.ToInt64(saved[0]["ItemNCodeID"]));
                main.Close();
            }
        }

        private static void Type(Control page, string field, string text)
        {
            ZalveZa.UIControl.ITSEditor editor = FindEditor(page, field);
            TextBox((Control)editor).Select();
            editor.Text = text;
        }

        private static Control TextBox(Control c)
        {
            return c is TextBoxBase ? c : c.Controls.Cast<Control>().Select(TextBox).FirstOrDefault(t => t != null);
        }

        private ZalveZa.SM.SMInvoiceDetailDoor_b Open(FrmMain main, string url)
        {
            try { RequestPage.ShowMainPage(RequestPage.GetPageByURL(url), true); }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return Assert.IsType<ZalveZa.SM.SMInvoiceDetailDoor_b>(main.TabApp.SelectedTab.Controls[0]);
        }
    }
}
