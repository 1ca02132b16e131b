// RP's supplier advance payment against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests
// logs in: the payment bill (41001, object 10202) as the payment manager's pay button opens it for a supplier
// (DefaultSupplierNCodeID) shows the supplier's advance left (select type 31200). An advance (payment type 2, "预付款",
// as the bill's type picker and the advance page 41010 save it) paid from it saves and reads back and is the advance the
// next bill shows; a normal payment (type 1) drawing on it saves (the server's ValidateAdvanceReceipt checks it against
// 048's GetSupplierById) and the next bill shows what is left.
using System;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class RPHostJobs4Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public RPHostJobs4Tests(ServerHostFixture fixture) { }

        [Fact]
        public void AnAdvancePaidToASupplierIsTheAdvanceLeftItsNextPaymentBillShows()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'AD-S', N'供应商戊')");
                string supplier = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'AD-S'"));
                Func<UIBill> bill = () =>
                {
                    // as the payment manager's pay button opens it for the supplier's chosen bills
                    UIBill page = Assert.IsType<ZalveZa.RP.PaymentDetail_b>(RequestPage.GetPageByURLParams(new[] { "41001", "_PageStatus", "_Add", "_BizObjID", "10202",
                        "_ModuleLog", "", "StockBillNoStr", "", "OtherPaymentNoStr", "", "DefaultSupplierNCodeID", supplier }));
                    RequestPage.ShowMainPage(page, true);
                    Check();
                    return page;
                };
                UIBill advance = bill();
                FindEditor(advance, "PaymentType").Text = "2";
                FindEditor(advance, "OriginalPaymentAmount").Text = "100";
                FindEditor(advance, "Description").Text = "预付货款";
                FindButton(advance, "btnSaveAdd").PerformClick();
                Check();
                Assert.Equal(100m, Convert.ToDecimal(Scalar("select OriginalPaymentAmount from dbo.RPPaymentHeader where PaymentType = 2 and Description = N'预付货款' and SupplierNCodeID = " + supplier)));
                // a normal payment draws 30 of the advance it shows (the server checks it against GetSupplierById's)
                UIBill payment = bill();
                Assert.Equal(100m, Convert.ToDecimal(FindEditor(payment, "SupplierAdvancePayment").Value4DB));
                FindEditor(payment, "PaymentType").Text = "1";
                FindEditor(payment, "OriginalPaymentAmount").Text = "50";
                FindEditor(payment, "CurrentAdvancePayment").Text = "30";
                FindEditor(payment, "Description").Text = "货款";
                FindButton(payment, "btnSaveAdd").PerformClick();
                Check();
                Assert.Equal(30m, Convert.ToDecimal(Scalar("select CurrentAdvancePayment from dbo.RPPaymentHeader where PaymentType = 1 and SupplierNCodeID = " + supplier)));
                Assert.Equal(70m, Convert.ToDecimal(FindEditor(bill(), "SupplierAdvancePayment").Value4DB));
                main.Close();
            }
        }
    }
}
