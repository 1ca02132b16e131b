using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// CM's pricing pages' saves against the server host, opened as the program opens them: the price-item dialog
    /// from 46010's list, the pricing plan's add/minus items on 46008.
    /// </summary>
    public class CMPricingPageSavesTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CMPricingPageSavesTests(ServerHostFixture fixture) { }

        /// <summary>The page's confirmation of a save (a message box, which the base class takes for a fault).</summary>
        private void Confirmed(string text)
        {
            Assert.NotNull(failure);
            Assert.Contains(text, failure.Message);
            failure = null;
        }

        [Fact]
        public void PriceItemDialogEditsTheCheckedProductsPlanAndItsItemsAndTheSaveIsReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'T-07', N'提升窗' ) "
                    + "insert dbo.CMProductionPrice ( ItemNCodeID, TotalAreaPrice, MinTotalArea ) select NCodeItemID, 66, 1.2 from dbo.BDNCode where NCode = N'T-07' "
                    + "insert dbo.CMProductionAddPriceConfig ( ProductionPriceID, ProductionAddPriceName, ProductionAddPriceQty, ProductionAddPrice, ProductionAddAmount ) "
                    + "select ProductionPriceID, N'包装', 2, 5, 10 from dbo.CMProductionPrice p inner join dbo.BDNCode b on b.NCodeItemID = p.ItemNCodeID where b.NCode = N'T-07'");
                string plan = Convert.ToString(Scalar("select p.ProductionPriceID from dbo.CMProductionPrice p inner join dbo.BDNCode b on b.NCodeItemID = p.ItemNCodeID where b.NCode = N'T-07'"));

                IPageApp page = RequestPage.GetPageByURL("46010?_BizObjID=1261");
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid((Control)page);
                DataView rows = (DataView)grid.DataSource;
                rows[Array.IndexOf(Column(grid, "ItemNCodeName"), "提升窗")]["Z_Select"] = 1;

                string shownPrice = null;
                string[] shownItems = null;
                WhenDialogShows<ZalveZa.CM.frmProgramSetting>(dialog =>
                {
                    TextBox price = (TextBox)dialog.Controls.Find("txtAllPrice", true)[0];
                    shownPrice = price.Text;
                    DataView items = (DataView)((DataGridView)dialog.Controls.Find("grdMain", true)[0]).DataSource;
                    shownItems = items.Cast<DataRowView>().Select(r => Convert.ToString(r["ProductionAddPriceName"])).ToArray();
                    price.Text = "70.00";
                    items[0]["ProductionAddPriceName"] = "木箱包装";
                    // the list's new line, named, is a second item
                    items[1]["ProductionAddPriceName"] = "运费";
                    items[1]["ProductionAddPriceQty"] = 1;
                    items[1]["ProductionAddPrice"] = items[1]["ProductionAddAmount"] = 20;
                    ((Button)dialog.Controls.Find("btnSave", true)[0]).PerformClick();
                    Confirmed("保存成功");
                });
                FindButton((Control)page, "btnEdit").PerformClick();
                Check();
                Assert.Equal("66.00", shownPrice);
                // its item, and the list's line for a new one
                Assert.Equal(new[] { "包装", "" }, shownItems);

                Assert.Equal(70m, Convert.ToDecimal(Scalar("select TotalAreaPrice from dbo.CMProductionPrice where ProductionPriceID = " + plan)));
                Assert.Equal(new[] { "木箱包装|10.0000", "运费|20.0000" }, Sql("select ProductionAddPriceName, ProductionAddAmount from dbo.CMProductionAddPriceConfig where ProductionPriceID = " + plan + " order by ProductionAddPriceID")
                    .Cast<DataRowView>().Select(r => r[0] + "|" + Convert.ToDecimal(r[1]).ToString("0.0000")).ToArray());
                main.Close();
            }
        }

        [Fact]
        public void PriceItemDialogAddsAPlanForAProductItListsAndTheListShowsIt()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'B-09', N'百叶窗' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName ) select NCodeItemID, NCodeName from dbo.BDNCode where NCode = N'B-09'");
                IPageApp page = RequestPage.GetPageByURL("46010?_BizObjID=1261");
                RequestPage.ShowMainPage(page, true);
                Check();

                WhenDialogShows<ZalveZa.CM.frmProgramSetting>(dialog =>
                {
                    // the product picked from the items the product box lists
                    ZalveZa.Controls.TSEditor product = (ZalveZa.Controls.TSEditor)dialog.Controls.Find("txtItemNCodeName", true)[0];
                    product.Value4DB = ((DataView)product.DataSource).Cast<DataRowView>().Single(r => (string)r["ItemNCodeName"] == "百叶窗")["ItemNCodeID"];
                    dialog.Controls.Find("txtAllPrice", true)[0].Text = "95.00";
                    DataView items = (DataView)((DataGridView)dialog.Controls.Find("grdMain", true)[0]).DataSource;
                    // the list's first line, and the new line after it, named as two items
                    items[0]["ProductionAddPriceName"] = "纱窗";
                    items[0]["ProductionAddAmount"] = 15;
                    items[1]["ProductionAddPriceName"] = "安装";
                    items[1]["ProductionAddPriceQty"] = items[1]["ProductionAddPrice"] = items[1]["ProductionAddAmount"] = 0;
                    ((Button)dialog.Controls.Find("btnSave", true)[0]).PerformClick();
                    Confirmed("保存成功");
                });
                FindButton((Control)page, "btnAdd").PerformClick();
                Check();

                DataGridView grid = Grid((Control)page);
                int row = Array.IndexOf(Column(grid, "ItemNCodeName"), "百叶窗");
                Assert.True(row >= 0);
                Assert.Equal(95m, decimal.Parse(Column(grid, "TotalAreaPrice")[row]));
                Assert.Equal(new[] { "纱窗", "安装" }, Sql("select a.ProductionAddPriceName from dbo.CMProductionAddPriceConfig a inner join dbo.CMProductionPrice p on p.ProductionPriceID = a.ProductionPriceID "
                    + "inner join dbo.BDNCode b on b.NCodeItemID = p.ItemNCodeID where b.NCode = N'B-09' order by a.ProductionAddPriceID").Cast<DataRowView>().Select(r => (string)r[0]).ToArray());
                main.Close();
            }
        }

        [Fact]
        public void PricingPlanSavesItsAddMinusItemsAndTheyAreReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'Z-08', N'折叠门' ) "
                    + "insert dbo.CMProductionPrice ( ItemNCodeID, TotalAreaPrice ) select NCodeItemID, 200 from dbo.BDNCode where NCode = N'Z-08' "
                    + "insert dbo.CMProductionAddPriceConfig ( ProductionPriceID, ProductionAddPriceName, ProductionAddPriceQty, ProductionAddPrice, ProductionAddAmount ) "
                    + "select ProductionPriceID, N'运费', 1, 30, 30 from dbo.CMProductionPrice p inner join dbo.BDNCode b on b.NCodeItemID = p.ItemNCodeID where b.NCode = N'Z-08'");
                string plan = Convert.ToString(Scalar("select p.ProductionPriceID from dbo.CMProductionPrice p inner join dbo.BDNCode b on b.NCodeItemID = p.ItemNCodeID where b.NCode = N'Z-08'"));
                string url = "46008?_BizObjID=2551&_PKeyValue=" + plan + "&_PageStatus=_Edit";
                IPageApp page = RequestPage.GetPageByURL(url);
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                // the loaded item's amount changed, and the list's new line named as a second item
                DataView items = (DataView)Grid((Control)page).DataSource;
                items[0]["ProductionAddAmount"] = 45;
                items[1]["ProductionAddPriceName"] = "安装";
                items[1]["ProductionAddAmount"] = 60;
                FindButton((Control)page, "btnSave").PerformClick();
                Confirmed("保存成功");
                Check();

                Assert.Equal(new[] { "运费|45", "安装|60" }, Sql("select ProductionAddPriceName, ProductionAddAmount from dbo.CMProductionAddPriceConfig where ProductionPriceID = " + plan + " order by ProductionAddPriceID")
                    .Cast<DataRowView>().Select(r => r[0] + "|" + Convert.ToDecimal(r[1]).ToString("0.##")).ToArray());
                IPageApp again = RequestPage.GetPageByURL(url);
                RequestPage.ShowMainPage(again, true);
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "运费", "安装", "" }, Column(Grid((Control)again), "ProductionAddPriceName"));
                main.Close();
            }
        }
    }
}
