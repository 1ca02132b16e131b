// RP's lists against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in, each
// opened by its URL as its callers open it and showing the rows the host reads from the database: the payments
// (41003, object 10202), the other receipts (41007, 11095) and the other payments (41009, 11097), with an other
// payment saved from its bill (41008), an other receipt from its bill with its lines (41006) and a payment from its
// bill (41001, through 048's DALRPPaymentHeader) read back.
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

        [Fact]
        public void OtherReceiptsListTheReceiptsOfTheDatabase()
        {
            string[] seed =
            {
                "insert dbo.RPOtherReceiveHeader (BillCoding, OriginalInvoiceAmount, OriginalGenReceivedAmount) values (N'QS-0001', 200, 50)",
            };
            Assert.Equal(new[] { "QS-0001" }, ListShown(seed, "InvoiceName", "41007", "_BizObjID", "11095"));
        }

        /// <summary>41009 lists the other payments of the database; one saved from the bill its add button opens (41008,
        /// RP's 1109700) is listed by the requery and read back by its key.</summary>
        [Fact]
        public void OtherPaymentsListThePaymentsOfTheDatabaseAndAPaymentSavedFromItsBillIsReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'S01', N'供应商甲')");
                Sql("insert dbo.RPOtherPaymentHeader (BillCoding, OriginalInvoiceAmount) values (N'QF-0001', 70)");
                UIQuery list = Assert.IsAssignableFrom<UIQuery>(RequestPage.GetPageByURLParams(new[] { "41009", "_BizObjID", "11097", "_ModuleLog", "" }));
                RequestPage.ShowMainPage(list, true);
                Check();
                DataGridView grid = Grid(list);
                Assert.Equal(new[] { "QF-0001" }, Column(grid, "InvoiceName"));

                UIBill bill = Assert.IsType<ZalveZa.RP.RPOtherPaymentHeader_b>(RequestPage.GetPageByURLParams(new[] { "41008", "_PageStatus", "_Add", "_BizObjID", "11097" }));
                RequestPage.ShowMainPage(bill, true);
                FindEditor(bill, "InvoiceName").Text = "QF-0002";
                FindEditor(bill, "SupplierNCodeID").Text = Convert.ToString(SupplierID());
                FindEditor(bill, "Description").Text = "运费";
                FindButton(bill, "btnSaveAdd").PerformClick();
                Check();
                list.QueryPresentation.PerformQuery4Refresh();
                Assert.Equal(new[] { "QF-0001", "QF-0002" }, Column(grid, "InvoiceName").OrderBy(c => c).ToArray());
                DataGridViewRow saved = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["InvoiceName"].Value).TrimEnd() == "QF-0002");
                Assert.Equal("供应商甲", Convert.ToString(saved.Cells["SupplierNCodeName"].Value).TrimEnd());
                UIBill reopened = Assert.IsAssignableFrom<UIBill>(RequestPage.GetPageByURLParams(new[] { "41008", "_PageStatus", "_View", "_BizObjID", "11097", "_PKeyValue", Convert.ToString(saved.Cells["OtherPaymentNo"].Value) }));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("运费", FindEditor(reopened, "Description").Text.TrimEnd());
                main.Close();
            }
        }

        /// <summary>An other receipt saved from its bill as the other receipts' add button opens it (41006, with its lines
        /// object 11096 from the relation rows), by RP's 1109500, is read back by its key.</summary>
        [Fact]
        public void AnOtherReceiptSavedFromItsBillIsReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'S01', N'供应商甲')");
                UIBill bill = Assert.IsType<ZalveZa.RP.RPOtherReceiveHeader_b>(RequestPage.GetPageByURLParams(
                    new[] { "41006", "_BizObjID", "11095", "_PageStatus", "_Add", "_ModuleLog", "" }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                FindEditor(bill, "InvoiceName").Text = "QS-0002";
                FindEditor(bill, "CustomerNCodeID").Text = Convert.ToString(SupplierID());
                FindEditor(bill, "Description").Text = "押金";
                FindButton(bill, "btnSaveAdd").PerformClick();
                Check();
                UIBill reopened = Assert.IsAssignableFrom<UIBill>(RequestPage.GetPageByURLParams(new[] { "41006", "_PageStatus", "_View", "_BizObjID", "11095",
                    "_PKeyValue", Convert.ToString(Scalar("select OtherReceiveNo from dbo.RPOtherReceiveHeader where BillCoding = N'QS-0002'")) }));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("QS-0002", FindEditor(reopened, "InvoiceName").Text.TrimEnd());
                Assert.Equal("押金", FindEditor(reopened, "Description").Text.TrimEnd());
                main.Close();
            }
        }

        /// <summary>A payment saved from its bill as the payments list's callers open it (41001, object 10202), by RP's
        /// 1020200 (BLLRPPaymentHeader.Insert over DALRPPaymentHeader), is listed by the payments list (41003).</summary>
        [Fact]
        public void APaymentSavedFromItsBillIsReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'S01', N'供应商甲')");
                UIBill bill = Assert.IsType<ZalveZa.RP.PaymentDetail_b>(RequestPage.GetPageByURLParams(
                    new[] { "41001", "_PageStatus", "_Add", "_BizObjID", "10202", "_ModuleLog", "" }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                FindEditor(bill, "SupplierNCodeID").Text = Convert.ToString(SupplierID());
                FindEditor(bill, "PaymentType").Text = "0";
                FindEditor(bill, "OriginalPaymentAmount").Text = "120";
                FindEditor(bill, "Description").Text = "货款";
                FindButton(bill, "btnSaveAdd").PerformClick();
                Check();
                Assert.Equal(SupplierID(), Convert.ToInt64(Scalar("select SupplierNCodeID from dbo.RPPaymentHeader where Description = N'货款'")));
                Assert.Equal(120m, Convert.ToDecimal(Scalar("select OriginalPaymentAmount from dbo.RPPaymentHeader where Description = N'货款'")));
                UIQuery list = Assert.IsAssignableFrom<UIQuery>(RequestPage.GetPageByURLParams(new[] { "41003", "_BizObjID", "10202", "_ModuleLog", "" }));
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Contains("供应商甲", Column(Grid(list), "SupplierNCodeName"));
                main.Close();
            }
        }

        private static long SupplierID()
        {
            return Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'S01'"));
        }
    }
}
