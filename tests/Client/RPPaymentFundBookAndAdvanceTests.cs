// RP's payment jobs on 048's DALRPPaymentHeader against the server host process (tests/Host/ServerHostTests.cs), logged in
// as StartTests logs in: a payment approved and unapproved from the payments list (41003, object 10202) with its fund
// book entry, a saved advance edited in its page (41010, object 11099), and an advance made from a ticked stock bill of
// the payment manager's (41002) purchase pane.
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
    public class RPPaymentFundBookAndAdvanceTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public RPPaymentFundBookAndAdvanceTests(ServerHostFixture fixture) { }

        /// <summary>The payments list's approve button on a ticked payment with an account (RP's 1020203) writes the amount it
        /// paid to the account's fund book, on the credit side and for query only; its unapprove button (1020204) takes the
        /// entry away.</summary>
        [Fact]
        public void ApprovingAPaymentWritesItsFundBookEntryAndUnapprovingTakesItAway()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.FDAccount (NCodeItemID, AccountType, CurrencyID) values (12, 1, 1)");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'FB-S', N'供应商戊') "
                    + "insert dbo.RPPaymentHeader (PaymentType, BillCoding, SupplierNCodeID, AccountNCodeID, BillDate, BDBillClassID, OriginalPaymentAmount, OriginalDiscountAmount, CurrentAdvancePayment) "
                    + "select 1, N'FK-0601', NCodeItemID, 12, '" + DateTime.Today.ToString("yyyy-MM-dd") + "', 9, 60, 60, 0 from dbo.BDNCode where NCode = 'FB-S'");
                string payment = Convert.ToString(Scalar("select PaymentNo from dbo.RPPaymentHeader where BillCoding = N'FK-0601'"));
                UIQuery list = Assert.IsAssignableFrom<UIQuery>(RequestPage.GetPageByURLParams(new[] { "41003", "_BizObjID", "10202", "_ModuleLog", "",
                    "CustomCriteria", " SupplierNCodeID is not null " }));
                RequestPage.ShowMainPage(list, true);
                Check();
                Tick(list, "btnApprove");
                Assert.Equal(2, Convert.ToInt32(Scalar("select ApproveStatus from dbo.RPPaymentHeader where PaymentNo = " + payment)));
                // in the schema's period of this month (its ID the month's)
                Assert.Equal("60 1 " + DateTime.Today.Month, Convert.ToString(Scalar("select convert(nvarchar(20), convert(int, b.CreditAmount)) + ' ' + convert(nvarchar(20), b.QueryOnly) + ' ' + convert(nvarchar(20), b.FiscalPeriodID) "
                    + "from dbo.CMFundBook b inner join dbo.RPPaymentHeader h on h.FundBookID = b.FundBookID where h.PaymentNo = " + payment)));

                Tick(list, "btnUnApprove");
                Assert.Equal(0, Convert.ToInt32(Scalar("select ApproveStatus from dbo.RPPaymentHeader where PaymentNo = " + payment)));
                Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from dbo.CMFundBook where AccountNCodeID = 12")));
                Assert.Equal(DBNull.Value, Scalar("select FundBookID from dbo.RPPaymentHeader where PaymentNo = " + payment));
                main.Close();
            }
        }

        /// <summary>A saved advance reopened in 41010 by its key (as the payments list opens it) and saved with a new amount
        /// (RP's 1020201, its supplier's advance checked and kept) reads back with it.</summary>
        [Fact]
        public void ASavedAdvanceEditedInItsPageSavesItsNewAmount()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'AE-S', N'供应商己') "
                    + "insert dbo.RPPaymentHeader (PaymentType, BillCoding, SupplierNCodeID, BillDate, BDBillClassID, OriginalPaymentAmount, CurrentAdvancePayment, Description) "
                    + "select 2, N'YF-0601', NCodeItemID, getdate(), 9, 80, 0, N'预付定金' from dbo.BDNCode where NCode = 'AE-S'");
                string key = Convert.ToString(Scalar("select PaymentNo from dbo.RPPaymentHeader where BillCoding = N'YF-0601'"));
                UIDefine page = Assert.IsType<ZalveZa.RP.RPSupplierAdvancePayment_d>(RequestPage.GetPageByURLParams(new[] { "41010", "_PageStatus", "_Edit",
                    "_BizObjID", "11099", "_PKeyValue", key }));
                RequestPage.ShowMainPage(page, true);
                Check();
                FindEditor(page, "OriginalPaymentAmount").Text = "50";
                FindButton(page, "EditSubmit").PerformClick();
                Check();
                Assert.Equal(50m, Convert.ToDecimal(Scalar("select OriginalPaymentAmount from dbo.RPPaymentHeader where PaymentNo = " + key)));
                main.Close();
            }
        }

        /// <summary>41002's make-advance button on a ticked purchase stock-in bill owed back (negative) opens 41010 with the
        /// bill (StockBillNoStr) and its amount: saved (RP's 1020200), the advance stands and the bill is marked made into it
        /// (its AdvancePaymentNo).</summary>
        [Fact]
        public void AnAdvanceMadeFromATickedStockBillMarksTheBill()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'AS-S', N'供应商庚') "
                    + "insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, ApproveTime, SupplierNCodeID, HeaderTotalAmount, GenPaymentTotalAmount, IsApprovePrice) "
                    + "select N'CGRK-61', getdate(), 102, 3, 2, getdate(), NCodeItemID, -40, 0, 1 from dbo.BDNCode where NCode = 'AS-S'");
                string bill = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'CGRK-61'"));
                Control manager = Assert.IsType<ZalveZa.RP.RPPaymentManagerHeader>(RequestPage.GetPageByURL("41002"));
                WhenDialogShows<Control>(dialog => { });
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)manager, true);
                Check();
                ((Button)manager.Controls.Find("btnFilter", true)[0]).PerformClick();
                Check();
                DataGridView pane = manager.Controls.Find("grdMain", true).OfType<DataGridView>().Single(g => Column(g, "BillName").Contains("CGRK-61"));
                ((DataView)pane.DataSource)[Array.IndexOf(Column(pane, "BillName"), "CGRK-61")]["Z_Select"] = 1;
                WhenDialogShows<ZalveZa.RP.RPSupplierAdvancePayment_d>(page => FindButton(page, "AddSubmit").PerformClick());
                ((Button)manager.Controls.Find("btnGenAdvancePayment", true)[0]).PerformClick();
                Check();
                object advance = Scalar("select AdvancePaymentNo from dbo.IMStockBillHeader where StockBillNo = " + bill);
                Assert.Equal(40m, Convert.ToDecimal(Scalar("select OriginalPaymentAmount from dbo.RPPaymentHeader where PaymentType = 2 and PaymentNo = " + Convert.ToString(advance))));
                main.Close();
            }
        }

        /// <summary>The list's payment FK-0601 chosen alone by a click in its cell, then the list's button of that name pressed.</summary>
        private void Tick(UIQuery list, string button)
        {
            DataGridView grid = Grid(list);
            int row = Array.IndexOf(Column(grid, "BillCoding"), "FK-0601");
            grid.CurrentCell = grid.Rows[row].Cells["BillCoding"];
            FindButton(list, button).PerformClick();
            Check();
        }
    }
}
