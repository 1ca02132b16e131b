// RP's lists against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in, each
// opened by its URL as its callers open it and showing the rows the host reads from the database: the payments
// (41003, object 10202), with a payment of an invoice saved from its bill (41001, through 048's DALRPPaymentHeader) read back.
using System;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class RPHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public RPHostJobTests(ServerHostFixture fixture) { }

        /// <summary>Logs in, puts the rows in by <paramref name="seed"/> and opens the list by its URL.</summary>
        private string[] ListShown(string[] seed, string column, params string[] url)
        {
            using (FrmMain main = LogIn())
            {
                foreach (string sql in seed) Sql(sql);
                UIQuery list = Assert.IsAssignableFrom<UIQuery>(RequestPage.GetPageByURLParams(url));
                RequestPage.ShowMainPage(list, true);
                Check();
                string[] shown = Column(Grid(list), column).OrderBy(c => c).ToArray();
                main.Close();
                return shown;
            }
        }

        [Fact]
        public void PaymentsListThePaymentsOfTheDatabase()
        {
            string[] seed =
            {
                "insert dbo.RPPaymentHeader (PaymentType, BillCoding, SupplierNCodeID, TotalAmount) values (1, N'FK-0001', 3, 300)",
                "insert dbo.RPPaymentHeader (PaymentType, BillCoding, SupplierNCodeID, TotalAmount) values (2, N'FK-0002', 4, 80)",
                "insert dbo.RPPaymentHeader (PaymentType, BillCoding, TotalAmount) values (1, N'FK-0003', 20)",
            };
            // as the payables list's button opens it: the payments of suppliers only
            Assert.Equal(new[] { "FK-0001", "FK-0002" }, ListShown(seed, "BillCoding", "41003", "_BizObjID", "10202", "_ModuleLog", "",
                "CustomCriteria", " SupplierNCodeID is not null "));
        }

        /// <summary>A payment of a supplier's invoice saved from its bill as the invoices list's pay button opens it (41001,
        /// object 10202, RPInvoiceNoStr): the amount typed and spread over the invoice line by the bill's 分摊, saved by RP's
        /// 1020200 (BLLRPPaymentHeader.Insert over DALRPPaymentHeader), is listed by the payments list (41003).</summary>
        [Fact]
        public void APaymentSavedFromItsBillIsReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'S01', N'供应商甲') "
                    + "insert dbo.RPInvoiceHeader (BillCoding, BillDate, ApproveTime, SupplierNCodeID, BDBillNo, BDBillClassID, InvoiceAmount, OriginalInvoiceAmount, ReceivedAmount, ApproveStatus) "
                    + "select N'FY-0201', getdate(), getdate(), NCodeItemID, 1, 201, 150, 150, 0, 2 from dbo.BDNCode where NCode = 'S01'");
                string invoice = Convert.ToString(Scalar("select InvoiceNo from dbo.RPInvoiceHeader where BillCoding = N'FY-0201'"));
                UIBill bill = Assert.IsType<ZalveZa.RP.PaymentDetail_b>(RequestPage.GetPageByURLParams(new[] { "41001", "_PageStatus", "_Add", "_BizObjID", "10202",
                    "_ModuleLog", "", "RPInvoiceNoStr", invoice, "FromSource", "费用单", "DefaultSupplierNCodeID", Convert.ToString(SupplierID()) }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                Pick(FindEditor(bill, "PaymentType"), "ConstText", "付款单");
                FindEditor(bill, "OriginalPaymentAmount").Text = "120";
                FindEditor(bill, "Description").Text = "货款";
                FindButton(bill, "Apportion").PerformClick();
                Check();
                FindButton(bill, "AddSubmit").PerformClick();
                Check();
                Assert.Equal(SupplierID(), Convert.ToInt64(Scalar("select SupplierNCodeID from dbo.RPPaymentHeader where Description = N'货款'")));
                Assert.Equal(120m, Convert.ToDecimal(Scalar("select OriginalPaymentAmount from dbo.RPPaymentHeader where Description = N'货款'")));
                Assert.Equal(120m, Convert.ToDecimal(Scalar("select RealPaymentAmount from dbo.RPPaymentDetail where InvoiceNo = " + invoice)));
                UIQuery list = Assert.IsAssignableFrom<UIQuery>(RequestPage.GetPageByURLParams(new[] { "41003", "_BizObjID", "10202", "_ModuleLog", "" }));
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Contains("供应商甲", Column(Grid(list), "SupplierNCodeName"));
                main.Close();
            }
        }

        /// <summary>A payment saved by RP's 1020200 (BLLRPPaymentHeader.Insert) answers the bill number it was given
        /// (@PaymentName), the BillCoding stored with it.</summary>
        [Fact]
        public void APaymentSavedAnswersItsBillNumber()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'S05', N'供应商戊')");
                System.Data.DataTable header = new System.Data.DataTable();
                header.Columns.Add("PaymentType", typeof(short));
                header.Columns.Add("SupplierNCodeID", typeof(long));
                header.Columns.Add("OriginalPaymentAmount", typeof(decimal));
                header.Columns.Add("PaymentAmount", typeof(decimal));
                header.Columns.Add("BillDate", typeof(DateTime));
                header.Columns.Add("Description", typeof(string));
                header.Rows.Add((short)1, Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'S05'")), 50m, 50m, DateTime.Today, "定金");
                System.Data.DataView result = null;
                System.Data.DataSet answer = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1020200, header, ref result, ref answer);
                string coding = Convert.ToString(Scalar("select BillCoding from dbo.RPPaymentHeader where Description = N'定金'")).TrimEnd();
                Assert.NotEqual("", coding);
                Assert.Equal(coding, Convert.ToString(answer.Tables[0].Rows[0]["@PaymentName"]).TrimEnd());
                // the other tests' lists show the payments of suppliers
                Sql("delete dbo.RPPaymentHeader where Description = N'定金'");
                main.Close();
            }
        }

        /// <summary>A payment line of a foreign-currency expense invoice (type 5) deleted by RP's 1020302
        /// (BLLRPPaymentDetail.Delete): the invoice's paid amounts fall by the line's local and original amounts.</summary>
        [Fact]
        public void DeletingAPaymentLineTakesItsOriginalAmountOffTheInvoice()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.RPInvoiceHeader (BillCoding, InvoiceAmount, OriginalInvoiceAmount, AddPaymentedAmount, AddOriginalPaymentedAmount) "
                    + "values (N'FY-0301', 70, 10, 70, 10) "
                    + "insert dbo.RPPaymentHeader (PaymentType, BillCoding) values (1, N'FK-0301')");
                Sql("insert dbo.RPPaymentDetail (PaymentNo, PaymentType, PaymentDetailType, InvoiceNo, RealPaymentAmount, OriginalRealPaymentAmount, DetailPaymentedAmount) "
                    + "select p.PaymentNo, 1, 5, i.InvoiceNo, 70, 10, 0 from dbo.RPPaymentHeader p, dbo.RPInvoiceHeader i where p.BillCoding = N'FK-0301' and i.BillCoding = N'FY-0301'");
                System.Data.DataTable line = new System.Data.DataTable();
                line.Columns.Add("PaymentDetailID", typeof(long));
                line.Rows.Add(Convert.ToInt64(Scalar("select max(PaymentDetailID) from dbo.RPPaymentDetail")));
                System.Data.DataView result = null;
                System.Data.DataSet answer = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1020302, line, ref result, ref answer);
                Assert.Equal(0m, Convert.ToDecimal(Scalar("select AddPaymentedAmount from dbo.RPInvoiceHeader where BillCoding = N'FY-0301'")));
                Assert.Equal(0m, Convert.ToDecimal(Scalar("select AddOriginalPaymentedAmount from dbo.RPInvoiceHeader where BillCoding = N'FY-0301'")));
                main.Close();
            }
        }

        private static long SupplierID()
        {
            return Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'S01'"));
        }
    }
}
