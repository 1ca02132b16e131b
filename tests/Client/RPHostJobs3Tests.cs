// RP's payment from a supplier's invoices against the server host process (tests/Host/ServerHostTests.cs), logged in as
// StartTests logs in: the payment bill (41001, object 10202 with its lines object 10203) opened in add mode by the
// payment manager's (41002) pay button on a chosen invoice of its other payables pane, saved with its lines and read back;
// the same from a chosen purchase stock-in bill of its purchase pane.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class RPHostJobs3Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public RPHostJobs3Tests(ServerHostFixture fixture) { }

        /// <summary>The payment manager's (41002) pay button on a chosen invoice of its other payables pane opens the payment bill
        /// (41001, RPInvoiceNoStr), which lists the invoice as its line (select type 86100); saved
        /// (RP's 1020200 and the lines' 1020300) the payment and its line stand in the database, the invoice's paid amount
        /// grows by the line's, and the bill reopened by its key lists the line.</summary>
        [Fact]
        public void APaymentMadeFromASuppliersInvoiceSavesItsLineAndReadsBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'PI-S', N'供应商丙') "
                    + "insert dbo.RPInvoiceHeader (BillCoding, BillDate, ApproveTime, SupplierNCodeID, BDBillNo, BDBillClassID, InvoiceAmount, OriginalInvoiceAmount, ReceivedAmount, ApproveStatus) "
                    + "select N'FY-0101', getdate(), getdate(), NCodeItemID, 1, 201, 90, 90, 0, 2 from dbo.BDNCode where NCode = 'PI-S'");
                string supplier = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'PI-S'"));
                string invoice = Convert.ToString(Scalar("select InvoiceNo from dbo.RPInvoiceHeader where BillCoding = N'FY-0101'"));
                Control manager = Assert.IsType<ZalveZa.RP.RPPaymentManagerHeader>(RequestPage.GetPageByURL("41002"));
                // the purchase pane it opens with (object 10200) asks for its criteria: the user closes the dialog
                WhenDialogShows<Control>(dialog => { });
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)manager, true);
                Check();
                ((Button)manager.Controls.Find("btnOtherNeedPayment", true)[0]).PerformClick();
                Check();
                Control invoices = manager.Controls.Find("grdMain", true).Single(g => g.Parent != null && Column((DataGridView)g, "InvoiceName").Contains("FY-0101"));
                ((DataView)((DataGridView)invoices).DataSource)[0]["Z_Select"] = 1;
                // its pay button opens the payment bill of the chosen invoice (41001 in add mode, RPInvoiceNoStr)
                WhenDialogShows<ZalveZa.RP.PaymentDetail_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    Assert.Equal(new[] { "FY-0101" }, Column(lines, "InvoiceName").Where(n => n != ""));
                    FindEditor(bill, "PaymentType").Text = "1";
                    FindEditor(bill, "OriginalPaymentAmount").Text = "60";
                    lines.Rows[0].Cells["RealPaymentAmount"].Value = 60m;
                    lines.Rows[0].Cells["OriginalRealPaymentAmount"].Value = 60m;
                    FindButton(bill, "btnSaveAdd").PerformClick();
                });
                ((Button)manager.Controls.Find("btnAddPayment", true)[0]).PerformClick();
                Check();
                string payment = Convert.ToString(Scalar("select PaymentNo from dbo.RPPaymentHeader where SupplierNCodeID = " + supplier));
                Assert.Equal(60m, Convert.ToDecimal(Scalar("select RealPaymentAmount from dbo.RPPaymentDetail where PaymentDetailType = 5 and InvoiceNo = " + invoice + " and PaymentNo = " + payment)));
                Assert.Equal(60m, Convert.ToDecimal(Scalar("select AddPaymentedAmount from dbo.RPInvoiceHeader where InvoiceNo = " + invoice)));
                UIBill reopened = Assert.IsAssignableFrom<UIBill>(RequestPage.GetPageByURLParams(new[] { "41001", "_PageStatus", "_View", "_BizObjID", "10202", "_PKeyValue", payment }));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal(new[] { "FY-0101 60" }, reopened.Controls.Find("grdChild", true).OfType<DataGridView>().First().Rows.Cast<DataGridViewRow>()
                    .Where(r => Convert.ToString(r.Cells["InvoiceName"].Value) != "")
                    .Select(r => Convert.ToString(r.Cells["InvoiceName"].Value).TrimEnd() + " " + Convert.ToDecimal(r.Cells["RealPaymentAmount"].Value).ToString("0")));
                main.Close();
            }
        }

        /// <summary>41002's pay button on a purchase stock-in bill chosen in its purchase pane (object 10200) opens 41001 with
        /// StockBillNoStr: the bill is its line (detail type 8); saved, the line stands and the bill's paid amount grows by it.</summary>
        [Fact]
        public void APaymentMadeFromAPurchaseStockBillSavesItsLine()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'PB-S', N'供应商丁') "
                    + "insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, ApproveTime, SupplierNCodeID, HeaderTotalAmount, GenPaymentTotalAmount, IsApprovePrice) "
                    + "select N'CGRK-11', getdate(), 102, 3, 2, getdate(), NCodeItemID, 300, 0, 1 from dbo.BDNCode where NCode = 'PB-S'");
                string bill = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'CGRK-11'"));
                Control manager = Assert.IsType<ZalveZa.RP.RPPaymentManagerHeader>(RequestPage.GetPageByURL("41002"));
                WhenDialogShows<Control>(dialog => { });
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)manager, true);
                Check();
                ((Button)manager.Controls.Find("btnFilter", true)[0]).PerformClick();
                Check();
                DataGridView pane = manager.Controls.Find("grdMain", true).OfType<DataGridView>().Single(g => Column(g, "BillName").Contains("CGRK-11"));
                ((DataView)pane.DataSource)[0]["Z_Select"] = 1;
                WhenDialogShows<ZalveZa.RP.PaymentDetail_b>(page =>
                {
                    DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    Assert.Equal(new[] { "CGRK-11" }, Column(lines, "InvoiceName").Where(n => n != ""));
                    FindEditor(page, "PaymentType").Text = "1";
                    FindEditor(page, "OriginalPaymentAmount").Text = "100";
                    lines.Rows[0].Cells["RealPaymentAmount"].Value = 100m;
                    lines.Rows[0].Cells["OriginalRealPaymentAmount"].Value = 100m;
                    FindButton(page, "btnSaveAdd").PerformClick();
                });
                ((Button)manager.Controls.Find("btnAddPayment", true)[0]).PerformClick();
                Check();
                Assert.Equal(100m, Convert.ToDecimal(Scalar("select RealPaymentAmount from dbo.RPPaymentDetail where PaymentDetailType = 8 and InvoiceNo = " + bill)));
                Assert.Equal(100m, Convert.ToDecimal(Scalar("select AddPaymentTotalAmount from dbo.IMStockBillHeader where StockBillNo = " + bill)));
                main.Close();
            }
        }
    }
}
