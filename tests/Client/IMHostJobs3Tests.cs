// IM's stock value (38016) and fiscal periods (38008, 38014) against the server host process (started as
// tests/Host/ServerHostTests.cs starts it), logged in as StartTests logs in; each page opened by the URL its caller
// in the program uses, over the rows each test puts in the host's database.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class IMHostJobs3Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMHostJobs3Tests(ServerHostFixture fixture) { }

        private static DataGridView GridNamed(Control page, string name)
        {
            return page.Controls.Find(name, true).OfType<DataGridView>().First();
        }

        /// <summary>Items of code class 1 with their type, evaluated price and balance (quantity, amount).</summary>
        private static void Item(string code, int itemType, decimal price, decimal qty, decimal amount)
        {
            Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, '" + code + "', N'" + code + "')");
            Sql("insert dbo.MMItemBase (NCodeItemID, ItemType, ItemEvaluatePrice) select NCodeItemID, " + itemType + ", " + price
                + " from dbo.BDNCode where NCode = '" + code + "'");
            Sql("insert dbo.IMBalItem (ItemNCodeID, RealPureQtyBal, StockAmount) select NCodeItemID, " + qty + ", " + amount
                + " from dbo.BDNCode where NCode = '" + code + "'");
        }

        [Fact]
        public void Page38016ListsEachTypesBalancesOfTheDatabaseAndTotalsTheProfilesValue()
        {
            using (FrmMain main = LogIn())
            {
                Item("P-1", 1, 1200m, 10m, 10000m);
                Item("P-2", 1, 60m, 100m, 5000m);
                Item("P-0", 1, 10m, 0m, 0m);
                Item("G-1", 2, 30m, 50m, 1000m);

                // as the new stock manager's month-end button opens it
                IPageApp page = RequestPage.GetPageByURLParams("38016", "_BizObjID", "10257", "_ModuleLog", "");
                Assert.IsType<ZalveZa.IM.IMBalStockValue_q>(page);
                RequestPage.ShowMainPage(page, true);
                Check();
                // each tab its own type's items with a balance
                Assert.Equal(new[] { "P-1", "P-2" }, Column(GridNamed((Control)page, "grdMeterial"), "ItemNCode").OrderBy(c => c).ToArray());
                Assert.Equal(new[] { "G-1" }, Column(GridNamed((Control)page, "grdGlass"), "ItemNCode"));
                Assert.Empty(Column(GridNamed((Control)page, "grdFitting"), "ItemNCode"));
                // the profiles held 15,000, 18,000 at their evaluated prices
                Assert.Equal("1.50万", ((Control)page).Controls.Find("lblTotalAmount", true)[0].Text);
                Assert.Equal("1.80万", ((Control)page).Controls.Find("lblMarketAmount", true)[0].Text);
                Assert.Equal("0.30万", ((Control)page).Controls.Find("lblDiffAmount", true)[0].Text);
                main.Close();
            }
        }
    }
}
