// RP's lists against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in, each
// opened by its URL as its callers open it and showing the rows the host reads from the database: the payments
// (41003, object 10202), the other receipts (41007, 11095) and the other payments (41009, 11097).
using System.Linq;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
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
                "insert dbo.RPPaymentHeader (PaymentType, BillCoding, TotalAmount) values (1, N'FK-0001', 300)",
                "insert dbo.RPPaymentHeader (PaymentType, BillCoding, TotalAmount) values (2, N'FK-0002', 80)",
            };
            Assert.Equal(new[] { "FK-0001", "FK-0002" }, ListShown(seed, "BillCoding", "41003", "_BizObjID", "10202", "_ModuleLog", ""));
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

        [Fact]
        public void OtherPaymentsListThePaymentsOfTheDatabase()
        {
            string[] seed =
            {
                "insert dbo.RPOtherPaymentHeader (BillCoding, OriginalInvoiceAmount) values (N'QF-0001', 70)",
            };
            Assert.Equal(new[] { "QF-0001" }, ListShown(seed, "InvoiceName", "41009", "_BizObjID", "11097", "_ModuleLog", ""));
        }
    }
}
