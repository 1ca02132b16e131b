// SM 068 against the server host process (ServerHostFixture): the advance receipt bill (30024 over object
// 10102, as the receipt lists open a receipt when advance gathering is on) opened by its number: its order's line read
// from the database, the receipt's amount and the advance it uses edited and saved (the bill's sum check, then 1001003
// for the header and 1002601 for the line), read back from the database.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMAdvanceReceiptBillTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMAdvanceReceiptBillTests(ServerHostFixture fixture) { }

        /// <summary>An order's receipt opened on the advance receipt bill: its line shows the order and the customer's advance
        /// balance shows; the line's and the receipt's amounts raised, part of it taken from the customer's advance, saved and read back.</summary>
        [Fact]
        public void PageUrl30024SavesTheAdvanceReceiptWithItsLine()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'C1524', N'预收客户' )");
                long customer = Convert.ToInt64(Scalar("select max(NCodeItemID) from dbo.BDNCode where NCode = N'C1524'"));
                Sql("insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName, CreditApproveAmount, CustomerAdvanceReceived, CustomerPaymentAmount ) "
                    + "values ( " + customer + ", N'C1524', N'预收客户', 0, 100, 20 ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceName, BillCoding, BillDate, CustomerNCodeID, OriginalInvoiceAmount, OriginalGenReceivedAmount ) "
                    + "values ( N'SO-1524', 'SO-1524', '2026-12-14', " + customer + ", 500, 100 ) "
                    + "insert dbo.RPReceiveHeader ( ReceiveType, ReceiveName, BillDate, CustomerNCodeID, OriginalReceiveAmount, OriginalShouldReceiveAmount, CurrentAdvanceAmount, CurrentShouldReceiveAmount ) "
                    + "values ( 1, N'SK-1524', '2026-12-14', " + customer + ", 100, 100, 0, 100 )");
                string receiveNo = Convert.ToString(Scalar("select ReceiveNo from dbo.RPReceiveHeader where ReceiveName = N'SK-1524'"));
                string invoiceNo = Convert.ToString(Scalar("select InvoiceNo from dbo.SMInvoiceHeader where InvoiceName = N'SO-1524'"));
                Sql("insert dbo.RPReceiveDetail ( ReceiveNo, InvoiceNo, ReceiveType, OriginalRealReceiveAmount, OriginalDetailReceivedAmount ) "
                    + "values ( " + receiveNo + ", '" + invoiceNo + "', 1, 100, 0 )");
                try
                {
                    RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30024", "_BizObjID", "10102", "_PKeyValue", receiveNo, "_PageStatus", "_Edit",
                        "FunctionKeyItem", "订单完款", "ReceiveNo", receiveNo, "IsIngoreModify", "0"), false);
                }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                Control page = Assert.IsType<ZalveZa.SM.SMInvoiceReceiveAdvance_b>(main.TabApp.SelectedTab.Controls[0]);
                DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                Assert.Equal(new[] { "SO-1524" }, Column(lines, "InvoiceName").Where(n => n != "").ToArray());
                // the customer's advance balance read from the database (100 received less 20 used)
                Assert.Equal(80m, Convert.ToDecimal(FindEditor(page, "CustomerAdvanceReceived").Value4DB));

                // the line's real amount as the bill's apportion leaves it in the row
                var line = (System.Data.DataRowView)lines.Rows[0].DataBoundItem;
                line["OriginalRealReceiveAmount"] = 150m;
                line.EndEdit();
                FindEditor(page, "OriginalReceiveAmount").Text = "150";
                FindEditor(page, "CurrentAdvanceAmount").Text = "50";
                FindEditor(page, "CurrentShouldReceiveAmount").Text = "100";
                FindButton(page, "EditSubmit").PerformClick();
                Check();
                Assert.Equal(150m, Convert.ToDecimal(Scalar("select OriginalRealReceiveAmount from dbo.RPReceiveDetail where ReceiveNo = " + receiveNo)));
                Assert.Equal(new[] { 150m, 50m, 100m }, new[] { "OriginalReceiveAmount", "CurrentAdvanceAmount", "CurrentShouldReceiveAmount" }
                    .Select(c => Convert.ToDecimal(Scalar("select " + c + " from dbo.RPReceiveHeader where ReceiveNo = " + receiveNo))).ToArray());
                Assert.Equal(150m, Convert.ToDecimal(Scalar("select OriginalGenReceivedAmount from dbo.SMInvoiceHeader where InvoiceNo = " + invoiceNo)));
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }

        /// <summary>An order's receipt opened on the advance receipt bill, the customer's advance balance 80: its amount typed 60
        /// uses 60 of the advance, typed again as 150 it uses the whole balance of 80, and 70 is left due.</summary>
        [Fact]
        public void PageUrl30024TakesTheWholeAdvanceBalanceForAnAmountAboveIt()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'C1525', N'预收客户二' )");
                long customer = Convert.ToInt64(Scalar("select max(NCodeItemID) from dbo.BDNCode where NCode = N'C1525'"));
                Sql("insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName, CreditApproveAmount, CustomerAdvanceReceived, CustomerPaymentAmount ) "
                    + "values ( " + customer + ", N'C1525', N'预收客户二', 0, 100, 20 ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceName, BillCoding, BillDate, CustomerNCodeID, OriginalInvoiceAmount, OriginalGenReceivedAmount ) "
                    + "values ( N'SO-1525', 'SO-1525', '2026-12-14', " + customer + ", 500, 100 ) "
                    + "insert dbo.RPReceiveHeader ( ReceiveType, ReceiveName, BillDate, CustomerNCodeID, OriginalReceiveAmount, OriginalShouldReceiveAmount, CurrentAdvanceAmount, CurrentShouldReceiveAmount ) "
                    + "values ( 1, N'SK-1525', '2026-12-14', " + customer + ", 100, 100, 0, 100 )");
                string receiveNo = Convert.ToString(Scalar("select ReceiveNo from dbo.RPReceiveHeader where ReceiveName = N'SK-1525'"));
                string invoiceNo = Convert.ToString(Scalar("select InvoiceNo from dbo.SMInvoiceHeader where InvoiceName = N'SO-1525'"));
                Sql("insert dbo.RPReceiveDetail ( ReceiveNo, InvoiceNo, ReceiveType, OriginalRealReceiveAmount, OriginalDetailReceivedAmount ) "
                    + "values ( " + receiveNo + ", '" + invoiceNo + "', 1, 100, 0 )");
                try
                {
                    RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30024", "_BizObjID", "10102", "_PKeyValue", receiveNo, "_PageStatus", "_Edit",
                        "FunctionKeyItem", "订单完款", "ReceiveNo", receiveNo, "IsIngoreModify", "0"), false);
                }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                Control page = Assert.IsType<ZalveZa.SM.SMInvoiceReceiveAdvance_b>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal(80m, Convert.ToDecimal(FindEditor(page, "CustomerAdvanceReceived").Value4DB));
                Func<decimal[]> split = () => new[] { "CurrentAdvanceAmount", "CurrentShouldReceiveAmount" }
                    .Select(f => Convert.ToDecimal(FindEditor(page, f).Value4DB)).ToArray();

                TypeKeys(FindEditor(page, "OriginalReceiveAmount"), "60");
                Check();
                Assert.Equal(new[] { 60m, 0m }, split());
                TypeKeys(FindEditor(page, "OriginalReceiveAmount"), "150");
                Check();
                Assert.Equal(new[] { 80m, 70m }, split());
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }
    }
}
