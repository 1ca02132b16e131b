using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.UIBase;

namespace Tests.Client
{
    /// <summary>
    /// BD's further jobs against the server host, each page opened by its URL as its callers open it: a customer's
    /// item list (31010).
    /// </summary>
    public class BDCustomerItemPageTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDCustomerItemPageTests(ServerHostFixture fixture) { }

        /// <summary>A customer's item list (31010 over business object 2226, as the customer page's NCode_Edit opens it
        /// with CustomerNCodeID): only that customer's item codes read from the database (select type 211400).</summary>
        [Fact]
        public void CustomerItemsOfTheCustomerAreListed()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 6, N'K91', N'甲客户' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'I91', N'铝框' ) "
                    + "insert dbo.BDCustomerItem ( CustomerNCodeID, ItemNCodeID, CustomerItemNCode ) "
                    + "select k.NCodeItemID, i.NCodeItemID, N'KX-01' from dbo.BDNCode k, dbo.BDNCode i where k.NCode = N'K91' and i.NCode = N'I91' "
                    + "insert dbo.BDCustomerItem ( CustomerNCodeID, ItemNCodeID, CustomerItemNCode ) "
                    + "select 0, i.NCodeItemID, N'KX-02' from dbo.BDNCode i where i.NCode = N'I91'");
                string customer = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'K91'"));

                UIQuery page = Assert.IsType<ZalveZa.BD.CustomerItem_q>(RequestPage.GetPageByURLParams(new string[] {
                    "31010", "_BizObjID", "2226", "CustomerNCodeID", customer, "CustomerNCode", "K91", "CustomerNCodeName", "甲客户" }));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "KX-01" }, Column(grid, "CustomerItemNCode"));
                Assert.Equal(new[] { "铝框" }, Column(grid, "ItemNCodeName"));
                main.Close();
            }
        }
    }
}
