// RP's payment jobs on 026's BLLRPPaymentHeader against the server host process (tests/Host/ServerHostTests.cs), logged in
// as StartTests logs in: an advance made from a stock bill deleted in its page (41010, object 11099), and a payment
// approved from the payments list (41003, object 10202) with the option TSReceiveNot4Invoice on, spread over the
// supplier's stock bills.
using System;
using System.Data;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class RPAdvanceDeleteAndPaymentSpreadTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public RPAdvanceDeleteAndPaymentSpreadTests(ServerHostFixture fixture) { }

        /// <summary>An advance made from a stock bill (the bill's AdvancePaymentNo), reopened in 41010 by its key and deleted
        /// by its delete button (RP's 1020202): the advance is gone and the bill is free again.</summary>
        [Fact]
        public void DeletingAnAdvanceMadeFromAStockBillFreesTheBill()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'AD-S', N'供应商辛') "
                    + "insert dbo.RPPaymentHeader (PaymentType, BillCoding, SupplierNCodeID, BillDate, BDBillClassID, OriginalPaymentAmount, CurrentAdvancePayment) "
                    + "select 2, N'YF-0701', NCodeItemID, getdate(), 9, 40, 0 from dbo.BDNCode where NCode = 'AD-S' "
                    + "insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, SupplierNCodeID, HeaderTotalAmount, AdvancePaymentNo) "
                    + "select N'CGRK-71', getdate(), 102, 3, 2, SupplierNCodeID, -40, PaymentNo from dbo.RPPaymentHeader where BillCoding = N'YF-0701'");
                string key = Convert.ToString(Scalar("select PaymentNo from dbo.RPPaymentHeader where BillCoding = N'YF-0701'"));
                UIDefine page = Assert.IsType<ZalveZa.RP.RPSupplierAdvancePayment_d>(RequestPage.GetPageByURLParams(new[] { "41010", "_PageStatus", "_Edit",
                    "_BizObjID", "11099", "_PKeyValue", key }));
                RequestPage.ShowMainPage(page, true);
                Check();
                FindButton(page, "btnDelete").PerformClick();
                Check();
                Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from dbo.RPPaymentHeader where PaymentNo = " + key)));
                Assert.Equal(DBNull.Value, Scalar("select AdvancePaymentNo from dbo.IMStockBillHeader where StockBillName = N'CGRK-71'"));
                main.Close();
            }
        }

        /// <summary>An advance reopened in 41010 by its key is locked for the session (the host's GetRecord); closing the
        /// page releases the lock (code 7, the locker's id).</summary>
        [Fact]
        public void ClosingTheEditedAdvanceReleasesItsLock()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.RPPaymentHeader (PaymentType, BillCoding, BillDate, BDBillClassID, OriginalPaymentAmount, CurrentAdvancePayment) "
                    + "values (2, N'YF-0703', getdate(), 9, 30, 0)");
                string key = Convert.ToString(Scalar("select PaymentNo from dbo.RPPaymentHeader where BillCoding = N'YF-0703'"));
                UIDefine page = Assert.IsType<ZalveZa.RP.RPSupplierAdvancePayment_d>(RequestPage.GetPageByURLParams(new[] { "41010", "_PageStatus", "_Edit",
                    "_BizObjID", "11099", "_PKeyValue", key }));
                RequestPage.ShowMainPage(page, true);
                Check();
                Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from dbo.SBLocker where LockPKeyValue = N'" + key + "'")));
                page.EditPresentation.CloseUIPage();
                Check();
                Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from dbo.SBLocker where LockPKeyValue = N'" + key + "'")));
                main.Close();
            }
        }

        /// <summary>With TSReceiveNot4Invoice on, approving a payment of 150 (type 1) from the payments list spreads it over
        /// the supplier's approved stock bills, oldest first: 100 to the bill open for 100, the 50 left to the next; each
        /// bill's paid amount grows by its share.</summary>
        [Fact]
        public void ApprovingAPaymentWithTheOptionOnSpreadsItOverTheSuppliersStockBills()
        {
            using (FrmMain main = LogIn())
            {
                Sql("update dbo.SBConfig set DefaultValue = N'1' where ConfigKey = 'TSReceiveNot4Invoice'");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'SP-S', N'供应商壬') "
                    + "insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, SupplierNCodeID, HeaderTotalAmount, GenPaymentTotalAmount) "
                    + "select N'CGRK-72', '2026-01-05', 102, 3, 2, NCodeItemID, 100, 0 from dbo.BDNCode where NCode = 'SP-S' "
                    + "insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, SupplierNCodeID, HeaderTotalAmount, GenPaymentTotalAmount) "
                    + "select N'CGRK-73', '2026-01-06', 102, 3, 2, NCodeItemID, 80, 0 from dbo.BDNCode where NCode = 'SP-S' "
                    + "insert dbo.RPPaymentHeader (PaymentType, BillCoding, SupplierNCodeID, BillDate, BDBillClassID, OriginalPaymentAmount, CurrentAdvancePayment) "
                    + "select 1, N'FK-0701', NCodeItemID, getdate(), 9, 150, 0 from dbo.BDNCode where NCode = 'SP-S'");
                string payment = Convert.ToString(Scalar("select PaymentNo from dbo.RPPaymentHeader where BillCoding = N'FK-0701'"));
                UIQuery list = Assert.IsAssignableFrom<UIQuery>(RequestPage.GetPageByURLParams(new[] { "41003", "_BizObjID", "10202", "_ModuleLog", "",
                    "CustomCriteria", " SupplierNCodeID is not null " }));
                RequestPage.ShowMainPage(list, true);
                Check();
                DataGridView grid = Grid(list);
                grid.Rows[Array.IndexOf(Column(grid, "BillCoding"), "FK-0701")].Selected = true;
                FindButton(list, "btnApprove").PerformClick();
                Check();
                Assert.Equal(2, Convert.ToInt32(Scalar("select ApproveStatus from dbo.RPPaymentHeader where PaymentNo = " + payment)));
                Assert.Equal(2, Convert.ToInt32(Scalar("select count(*) from dbo.RPPaymentDetail where PaymentDetailType = 8 and PaymentNo = " + payment)));
                Assert.Equal("100 100", Share(payment, "CGRK-72"));
                Assert.Equal("50 50", Share(payment, "CGRK-73"));
                main.Close();
            }
        }

        /// <summary>The payment's share of the stock bill (its line's RealPaymentAmount) and the bill's paid amount.</summary>
        private string Share(string payment, string bill)
        {
            return Convert.ToString(Scalar("select convert(nvarchar(20), convert(int, d.RealPaymentAmount)) + ' ' + convert(nvarchar(20), convert(int, s.AddPaymentTotalAmount)) "
                + "from dbo.RPPaymentDetail d inner join dbo.IMStockBillHeader s on s.StockBillNo = d.InvoiceNo where d.PaymentNo = " + payment + " and s.StockBillName = N'" + bill + "'"));
        }
    }
}
