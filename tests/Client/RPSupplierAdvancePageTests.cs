// RP's supplier advance payment page against the server host process (tests/Host/ServerHostTests.cs), logged in as
// StartTests logs in: the advance page (41010, object 11099) as the payment manager's (41002) add-advance button opens it.
using System;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class RPSupplierAdvancePageTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public RPSupplierAdvancePageTests(ServerHostFixture fixture) { }

        /// <summary>An advance added from 41002's add-advance button (41010 in add mode) saves by RP's 1020200 as payment
        /// type 2 (the page's field adapter), reads back in the page reopened by its key (as the payments list opens it),
        /// and is the advance left the supplier's next payment bill (41001) shows.</summary>
        [Fact]
        public void AnAdvanceAddedFromThePaymentManagerSavesAsType2AndIsTheAdvanceLeft()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'AP-S', N'供应商己')");
                string supplier = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'AP-S'"));
                Control manager = Assert.IsType<ZalveZa.RP.RPPaymentManagerHeader>(RequestPage.GetPageByURL("41002"));
                // the purchase pane it opens with asks for its criteria: the user closes the dialog
                WhenDialogShows<Control>(dialog => { });
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)manager, true);
                Check();
                WhenDialogShows<ZalveZa.RP.RPSupplierAdvancePayment_d>(page =>
                {
                    RPMenuJobsTests.Type(page, "SupplierNCodeID", "AP-S");
                    FindEditor(page, "OriginalPaymentAmount").Text = "80";
                    FindEditor(page, "Description").Text = "预付定金";
                    FindButton(page, "AddSubmit").PerformClick();
                });
                ((Button)manager.Controls.Find("btnAddAdvancePayment", true)[0]).PerformClick();
                Check();
                string key = Convert.ToString(Scalar("select PaymentNo from dbo.RPPaymentHeader where PaymentType = 2 and OriginalPaymentAmount = 80 and SupplierNCodeID = " + supplier));

                UIDefine reopened = Assert.IsType<ZalveZa.RP.RPSupplierAdvancePayment_d>(RequestPage.GetPageByURLParams(new[] { "41010", "_PageStatus", "_Edit",
                    "_BizObjID", "11099", "_PKeyValue", key }));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("预付定金", FindEditor(reopened, "Description").Text.TrimEnd());

                UIBill bill = Assert.IsType<ZalveZa.RP.PaymentDetail_b>(RequestPage.GetPageByURLParams(new[] { "41001", "_PageStatus", "_Add", "_BizObjID", "10202",
                    "_ModuleLog", "", "StockBillNoStr", "", "OtherPaymentNoStr", "", "DefaultSupplierNCodeID", supplier }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                Assert.Equal(80m, Convert.ToDecimal(FindEditor(bill, "SupplierAdvancePayment").Value4DB));
                main.Close();
            }
        }
    }
}
