using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// CM's pages against the server host, each opened by its number as CM's settings hub (CMSystemSetting) or
    /// its callers open it, through CM's AssemblyStart as the module loader joins it: the rows shown are read from
    /// the database and a save is read back.
    /// </summary>
    public class CMHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CMHostJobTests(ServerHostFixture fixture) { }

        /// <summary>The page's confirmation of a save (a message box, which the base class takes for a fault).</summary>
        private void Confirmed(string text)
        {
            Assert.NotNull(failure);
            Assert.Contains(text, failure.Message);
            failure = null;
        }

        [Fact]
        public void MaterialListShowsTheChosenOrderLinesMaterialsAndItsTypeTreeNarrowsThem()
        {
            using (FrmMain main = LogIn())
            {
                // two order lines' BOMs (7 and 8): line 1's profile and glass, line 2's fitting
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'P-60', N'框料60' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'G-5', N'白玻5mm' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'H-1', N'执手' ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceDetailID, InvoiceNo, BOMHeaderID ) values ( 1, 8401, 7 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceDetailID, InvoiceNo, BOMHeaderID ) values ( 2, 8401, 8 ) "
                    + "insert dbo.MMBOMDoorDetailCustomer ( BOMHeaderID, ChildItemNCodeID, ChildItemQty, BOMDoorFormulaType ) select 7, NCodeItemID, 2, 0 from dbo.BDNCode where NCode = N'P-60' "
                    + "insert dbo.MMBOMDoorDetailCustomer ( BOMHeaderID, ChildItemNCodeID, ChildItemQty, BOMDoorFormulaType ) select 7, NCodeItemID, 1, 1 from dbo.BDNCode where NCode = N'G-5' "
                    + "insert dbo.MMBOMDoorDetailCustomer ( BOMHeaderID, ChildItemNCodeID, ChildItemQty, BOMDoorFormulaType ) select 8, NCodeItemID, 1, 2 from dbo.BDNCode where NCode = N'H-1'");
                // as the sale-order list's queryer opens it for the first line (its material button)
                IPageApp page = RequestPage.GetPageByURLParams(new string[] { "46013", "_BizObjID", "20011", "BOMHeaderIDStr", "7", "InvoiceDetailIDStr", "1", "Action", "btnMeterial" });
                Assert.IsType<ZalveZa.CM.CMMaterialList4SOLRELIA_q>(page);
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid((Control)page);
                Assert.Equal(new[] { "框料60", "白玻5mm" }, Column(grid, "ItemName"));

                // unchecking glass queries the profiles only
                TreeView types = (TreeView)((Control)page).Controls.Find("tvNCode", true)[0];
                types.Nodes[0].Nodes.Cast<TreeNode>().Single(n => (string)n.Tag == "1").Checked = false;
                Check();
                Assert.Equal(new[] { "框料60" }, Column(Grid((Control)page), "ItemName"));
                main.Close();
            }
        }

        [Fact]
        public void PricingPlanIsReadFromTheDatabaseAndItsSaveIsReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'C-05', N'平开窗' ) "
                    + "insert dbo.CMProductionPrice ( ItemNCodeID, IsUseTotalAreaMLYAreaPrice, TotalAreaPrice, MinTotalArea ) "
                    + "select NCodeItemID, 1, 120.5, 1.5 from dbo.BDNCode where NCode = N'C-05' "
                    + "insert dbo.CMProductionAddPriceConfig ( ProductionPriceID, ProductionAddPriceName, ProductionAddPriceQty, ProductionAddPrice, ProductionAddAmount ) values ( 1, N'运费', 1, 30, 30 )");
                string url = "46008?_BizObjID=2551&_PKeyValue=1&_PageStatus=_Edit";
                IPageApp page = RequestPage.GetPageByURL(url);
                Assert.IsType<ZalveZa.CM.CMProgramSetting_b>(page);
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                TextBox areaPrice = (TextBox)((Control)page).Controls.Find("txtAllPrice", true)[0];
                Assert.Equal("120.50", areaPrice.Text);
                // the plan's add/minus items (business object 2552), and the list's line for a new one
                DataGridView items = Grid((Control)page);
                Assert.Equal(new[] { "运费", "" }, Column(items, "ProductionAddPriceName"));

                areaPrice.Text = "150.00";
                FindButton((Control)page, "btnSave").PerformClick();
                Confirmed("保存成功");
                Check();

                IPageApp again = RequestPage.GetPageByURL(url);
                RequestPage.ShowMainPage(again, true);
                Application.DoEvents();
                Check();
                Assert.Equal("150.00", ((Control)again).Controls.Find("txtAllPrice", true)[0].Text);
                Assert.Equal("1.50", ((Control)again).Controls.Find("txtLowestPriceArea", true)[0].Text);
                main.Close();
            }
        }
        [Fact]
        public void PriceItemListShowsTheProductsPricingPlansFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'S-06', N'推拉窗' ) "
                    + "insert dbo.CMProductionPrice ( ItemNCodeID, TotalAreaPrice ) select NCodeItemID, 88 from dbo.BDNCode where NCode = N'S-06'");
                // as the settings hub's price-item icon (148) opens it
                IPageApp page = RequestPage.GetPageByURL("46010?_BizObjID=1261");
                Assert.IsType<ZalveZa.CM.CMProgramSetting_q>(page);
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid((Control)page);
                int row = Array.IndexOf(Column(grid, "ItemNCodeName"), "推拉窗");
                Assert.True(row >= 0);
                Assert.Equal(88m, decimal.Parse(Column(grid, "TotalAreaPrice")[row]));
                main.Close();
            }
        }

    }
}
