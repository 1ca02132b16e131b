// SM 068 against the server host process (ServerHostFixture), each page opened as the program opens it: a new
// door order (30002) saved with the door line put in before its first save; the customers' mobile numbers of the chosen
// orders (30019, object 10040, as the order lists' SMS button opens it); a door parameter group edited (30013, object 10031);
// the replenishment material list of chosen order lines (30055, object 10070); a receipt with its line edited and saved
// (30009, object 10010 with its lines 10012 and source details 10267).
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMOrderSmsParameterGroupReplenishmentAndReceiptTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMOrderSmsParameterGroupReplenishmentAndReceiptTests(ServerHostFixture fixture) { }

        private Control Open(FrmMain main, string url)
        {
            try { RequestPage.ShowMainPage(RequestPage.GetPageByURL(url), true); }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        /// <summary>A new door order with its door line put in before the first save: one press of the save button
        /// (1000000, BLLSMInvoiceHeader.Insert, then 10001's 1000104 for the line) writes both.</summary>
        [Fact]
        public void PageUrl30002SavesANewOrderWithItsLine()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'C-101', N'门店客户' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID ) select NCodeItemID from dbo.BDNCode where NCode = N'C-101' "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName ) values ( 1031, N'木门' ) insert dbo.MMBOMHeader ( BOMDoorHeaderID ) values ( 1033 )");
                long customer = Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'C-101'"));
                Control page = Open(main, "30002?_BizObjID=10000&_PageStatus=_Add&_ModuleLog=订单流程_订单接单");
                FindEditor(page, "BillDate").Text = "2026-12-14";
                FindEditor(page, "Description").Text = "带明细新订单";
                FindEditor(page, "CustomerNCodeID").Value4DB = customer;
                DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                var line = (System.Data.DataRowView)lines.Rows[0].DataBoundItem;
                line["ItemNCodeID"] = 1031L;
                line["BOMDoorHeaderID"] = 1033L;
                line["InvoiceQty"] = 4m;
                line["CustomBrand"] = "B-1";
                FindButton(page, "AddSubmit").PerformClick();
                Check();

                long invoiceNo = Convert.ToInt64(Scalar("select InvoiceNo from dbo.SMInvoiceHeader where Description = N'带明细新订单'"));
                var saved = Sql("select CustomBrand, InvoiceQty from dbo.SMInvoiceDetail where InvoiceNo = " + invoiceNo);
                Assert.Equal(1, saved.Count);
                Assert.Equal("B-1", Convert.ToString(saved[0]["CustomBrand"]).TrimEnd());
                Assert.Equal(4m, Convert.ToDecimal(saved[0]["InvoiceQty"]));
                main.Close();
            }
        }

        /// <summary>The chosen orders' customers, as the order lists' SMS button opens the page: each customer read from the
        /// database with its mobile number and its chosen orders' numbers.</summary>
        [Fact]
        public void PageUrl30019ListsTheChosenOrdersCustomersWithTheirMobileNumbers()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'C-191', N'短信客户' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID, MobilePhoneNo ) select NCodeItemID, N'13800000191' from dbo.BDNCode where NCode = N'C-191'");
                long customer = Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'C-191'"));
                Sql("insert dbo.SMInvoiceHeader ( InvoiceName, BillDate, CustomerNCodeID ) values ( 'SO-191', '2026-12-14', " + customer + " )");
                long invoiceNo = Convert.ToInt64(Scalar("select InvoiceNo from dbo.SMInvoiceHeader where InvoiceName = 'SO-191'"));

                Control page = Open(main, "30019?_BizObjID=10040&SendMsgType=ReceivePart&InvoiceNostr=" + invoiceNo + "&CustomerNCodeIDStr=" + customer);
                Assert.IsType<ZalveZa.SM.SetMobileNoAndSendSMS_q>(page);
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "短信客户" }, Column(grid, "CustomerNCodeName"));
                Assert.Equal(new[] { "13800000191" }, Column(grid, "MobilePhoneNo"));
                Assert.Equal(new[] { invoiceNo.ToString() }, Column(grid, "InvoiceNoStr"));
                main.Close();
            }
        }

        /// <summary>A door parameter group opened as CM's group tree opens it to edit one: its name read from the database,
        /// edited and saved from the save button (39702, BLLMMBOMDoorParmGoupHeader.Update: the code follows the name).</summary>
        [Fact]
        public void PageUrl30013SavesTheEditedParameterGroup()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParmGoupHeader ( DoorParmGroupHeaderCode, DoorParmGroupHeaderName ) values ( 'G-13', N'平开门参数' )");
                string id = Convert.ToString(Scalar("select DoorParmGroupHeaderID from dbo.MMBOMDoorParmGoupHeader where DoorParmGroupHeaderCode = 'G-13'"));
                Control page = Open(main, "30013?_BizObjID=10031&_PKeyValue=" + id + "&_PageStatus=_Edit");
                Assert.IsType<ZalveZa.SM.BDDoorParmGoup_b>(page);
                Assert.Equal("平开门参数", FindEditor(page, "DoorParmGroupHeaderName").Text.TrimEnd());
                FindEditor(page, "DoorParmGroupHeaderName").Text = "推拉门参数";
                FindButton(page, "EditSubmit").PerformClick();
                Check();
                var saved = Sql("select DoorParmGroupHeaderCode, DoorParmGroupHeaderName from dbo.MMBOMDoorParmGoupHeader where DoorParmGroupHeaderID = " + id)[0];
                Assert.Equal("推拉门参数", Convert.ToString(saved["DoorParmGroupHeaderName"]).TrimEnd());
                Assert.Equal("推拉门参数", Convert.ToString(saved["DoorParmGroupHeaderCode"]).TrimEnd());
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }

        /// <summary>An order line's BOM with a profile and a glass pane: the replenishment material list opened for the line
        /// with the parameters the line's child-item bill gives it lists both materials read from the database.</summary>
        [Fact]
        public void PageUrl30055ListsTheMaterialsOfTheChosenLines()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1001, N'M-551', N'补料型材' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1001, N'M-552', N'补料玻璃' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceName, BillDate ) values ( N'SO-551', '2026-12-14' )");
                Sql("insert dbo.SMInvoiceDetail ( InvoiceNo, BOMHeaderID, InvoiceQty ) select InvoiceNo, 90551, 1 from dbo.SMInvoiceHeader where InvoiceName = N'SO-551' "
                    + "insert dbo.MMBOMDoorDetailCustomer ( BOMHeaderID, ChildItemNCodeID, ChildItemQty, BOMDoorFormulaType ) "
                    + "select 90551, NCodeItemID, 2, 0 from dbo.BDNCode where NCode = N'M-551' "
                    + "insert dbo.MMBOMDoorDetailCustomer ( BOMHeaderID, ChildItemNCodeID, ChildItemQty, BOMDoorFormulaType ) "
                    + "select 90551, NCodeItemID, 1, 1 from dbo.BDNCode where NCode = N'M-552'");
                string detail = Convert.ToString(Scalar("select InvoiceDetailID from dbo.SMInvoiceDetail where BOMHeaderID = 90551"));
                Control page = Open(main, "30055?_BizObjID=10070&BOMHeaderIDStr=90551&InvoiceDetailIDStr=" + detail);
                Assert.IsType<ZalveZa.SM.SMInvoiceMeterialList4Replenish_q>(page);
                Assert.Equal(new[] { "补料型材", "补料玻璃" }, Column(Grid(page), "ItemName").OrderBy(n => n).ToArray());
                main.Close();
            }
        }

        /// <summary>A receipt of an order opened by its number as the receipt list opens it: its line read from the database,
        /// the line's and the receipt's amounts raised and saved from the save button (the bill's sum check, then 1001003 for
        /// the header and the lines' 1002601, BLLSMReceiveAmountDetail.Update: the order's received amount follows).</summary>
        [Fact]
        public void PageUrl30009SavesTheEditedReceiptWithItsLine()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName, CreditApproveAmount ) values ( 909, N'C909', N'收款客户', 0 ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceName, BillCoding, BillDate, CustomerNCodeID, OriginalInvoiceAmount, OriginalGenReceivedAmount ) "
                    + "values ( N'SO-0909', 'SO-0909', '2026-12-14', 909, 500, 100 ) "
                    + "insert dbo.RPReceiveHeader ( ReceiveType, ReceiveName, BillDate, CustomerNCodeID, OriginalReceiveAmount, OriginalShouldReceiveAmount ) "
                    + "values ( 1, N'SK-0909', '2026-12-14', 909, 100, 100 )");
                string receiveNo = Convert.ToString(Scalar("select ReceiveNo from dbo.RPReceiveHeader where ReceiveName = N'SK-0909'"));
                string invoiceNo = Convert.ToString(Scalar("select InvoiceNo from dbo.SMInvoiceHeader where InvoiceName = N'SO-0909'"));
                Sql("insert dbo.RPReceiveDetail ( ReceiveNo, InvoiceNo, ReceiveType, OriginalRealReceiveAmount, OriginalDetailReceivedAmount ) "
                    + "values ( " + receiveNo + ", '" + invoiceNo + "', 1, 100, 0 )");
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30009", "_BizObjID", "10010", "_PKeyValue", receiveNo, "_PageStatus", "_Edit", "ReceiveNo", receiveNo), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                Control page = Assert.IsType<ZalveZa.SM.SMInvoiceReceiveAmount_b>(main.TabApp.SelectedTab.Controls[0]);
                DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                Assert.Equal(new[] { "SO-0909" }, Column(lines, "InvoiceName").Where(n => n != "").ToArray());

                // the line's real amount as the bill's apportion leaves it in the row
                var line = (System.Data.DataRowView)lines.Rows[0].DataBoundItem;
                line["OriginalRealReceiveAmount"] = 150m;
                line.EndEdit();
                FindEditor(page, "OriginalReceiveAmount").Text = "150";
                FindButton(page, "EditSubmit").PerformClick();
                Check();
                Assert.Equal(150m, Convert.ToDecimal(Scalar("select OriginalRealReceiveAmount from dbo.RPReceiveDetail where ReceiveNo = " + receiveNo)));
                Assert.Equal(150m, Convert.ToDecimal(Scalar("select OriginalReceiveAmount from dbo.RPReceiveHeader where ReceiveNo = " + receiveNo)));
                Assert.Equal(150m, Convert.ToDecimal(Scalar("select OriginalGenReceivedAmount from dbo.SMInvoiceHeader where InvoiceNo = " + invoiceNo)));
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }
    }
}
