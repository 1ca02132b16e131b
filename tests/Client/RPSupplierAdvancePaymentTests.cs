// RP's supplier advance payment against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests
// logs in: the payment bill (41001, object 10202) as the invoices list's pay button opens it for a supplier's invoice
// (RPInvoiceNoStr, DefaultSupplierNCodeID) shows the supplier's advance left (select type 31200): an advance paid before
// (payment type 2, as the advance page 41010 saves it). A normal payment (type 1) drawing on it, its amount spread over
// the invoice line by the bill's 分摊, saves (the server's ValidateAdvanceReceipt checks it against 048's
// GetSupplierById) and the next bill shows what is left.
using System;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class RPSupplierAdvancePaymentTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public RPSupplierAdvancePaymentTests(ServerHostFixture fixture) { }

        [Fact]
        public void AnAdvancePaidToASupplierIsTheAdvanceLeftItsNextPaymentBillShows()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'AD-S', N'供应商戊')");
                string supplier = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'AD-S'"));
                Sql("insert dbo.RPPaymentHeader (PaymentType, SupplierNCodeID, OriginalPaymentAmount, Description) values (2, " + supplier + ", 100, N'预付货款') "
                    + "insert dbo.RPInvoiceHeader (BillCoding, BillDate, ApproveTime, SupplierNCodeID, BDBillNo, BDBillClassID, InvoiceAmount, OriginalInvoiceAmount, ReceivedAmount, ApproveStatus) "
                    + "values (N'FY-0301', getdate(), getdate(), " + supplier + ", 1, 201, 90, 90, 0, 2)");
                string invoice = Convert.ToString(Scalar("select InvoiceNo from dbo.RPInvoiceHeader where BillCoding = N'FY-0301'"));
                Func<UIBill> bill = () =>
                {
                    UIBill page = Assert.IsType<ZalveZa.RP.PaymentDetail_b>(RequestPage.GetPageByURLParams(new[] { "41001", "_PageStatus", "_Add", "_BizObjID", "10202",
                        "_ModuleLog", "", "RPInvoiceNoStr", invoice, "FromSource", "费用单", "DefaultSupplierNCodeID", supplier }));
                    RequestPage.ShowMainPage(page, true);
                    Check();
                    return page;
                };
                // a normal payment draws 30 of the advance it shows (the server checks it against GetSupplierById's)
                UIBill payment = bill();
                Assert.Equal(100m, Convert.ToDecimal(FindEditor(payment, "SupplierAdvancePayment").Value4DB));
                Pick(FindEditor(payment, "PaymentType"), "ConstText", "付款单");
                FindEditor(payment, "OriginalPaymentAmount").Text = "50";
                FindEditor(payment, "CurrentAdvancePayment").Text = "30";
                FindEditor(payment, "Description").Text = "货款";
                FindButton(payment, "Apportion").PerformClick();
                Check();
                FindButton(payment, "AddSubmit").PerformClick();
                Check();
                Assert.Equal(30m, Convert.ToDecimal(Scalar("select CurrentAdvancePayment from dbo.RPPaymentHeader where PaymentType = 1 and SupplierNCodeID = " + supplier)));
                Assert.Equal(70m, Convert.ToDecimal(FindEditor(bill(), "SupplierAdvancePayment").Value4DB));
                main.Close();
            }
        }
    }
}
