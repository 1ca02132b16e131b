// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the purchase price
// settings (235) list the limit price settings (SP 118) and the purchase settings of category 2200 (4100) from the
// database and save both from the confirm button (108), read back on reopening; the accessory materials (233) tick
// the material categories the database holds, list their configured and unconfigured materials and save the ticks.
// The field and data rights (223/224, 225/226): SBPermissionListFieldAndDataRightsTests; no file holds their saves (226's 3905).
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.MainForm;
using ZalveZa.SBBase;

namespace Tests.Client
{
    public class SBPurchasePriceAndMaterialConfigTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBPurchasePriceAndMaterialConfigTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl235ListsThePurchasePriceSettingsAndSavesThemFromItsConfirmButton()
        {
            using (FrmMain main = LogIn())
            {
                // the not-passing rule saved before
                Sql("insert dbo.SBConfigValue ( ConfigKey, ConfigValue, ConfigSort ) values ( 'PMLimitPriceNotPass', '1', 2 )");

                PurchasePriceConfig page = Open(main);
                TSDataGridViewExt limit = Find(page, "grdLimit"), other = Find(page, "grdOther");
                Assert.Equal(new[] { "限价生效方式", "超限处理", "限价密码" }, Column(limit, "FieldCaption"));
                Assert.Equal(new[] { "0", "1", "" }, Column(limit, "ConfigValue"));
                Assert.Equal(new[] { "取最近价格" }, Column(other, "FieldCaption"));

                // the effect mode changed, the latest price taken: confirmed (108), stored and read back
                limit.Rows[0].Cells["ConfigValue"].Value = "2";
                other.Rows[0].Cells["ConfigValue"].Value = "1";
                Press(page, "btnConfirm");
                Check();
                Assert.Equal("2", Convert.ToString(Scalar("select ConfigValue from dbo.SBConfigValue where ConfigKey = 'PMLimitPriceEffectMode'")).TrimEnd());
                page = Open(main);
                Assert.Equal(new[] { "2", "1", "" }, Column(Find(page, "grdLimit"), "ConfigValue"));
                Assert.Equal(new[] { "1" }, Column(Find(page, "grdOther"), "ConfigValue"));
                main.Close();
            }
        }

        [Fact]
        public void PageUrl233TicksTheStoredMaterialCategoriesAndSavesTheTicksOfItsSaveButton()
        {
            using (FrmMain main = LogIn())
            {
                // the classes' top codes, the materials' the third (code item 3, the page's tree root); glass under it holds
                // film and frame; film is ticked, its film A configured
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeIsLeaf ) values ( 1, 'C', N'客户', 0 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeIsLeaf ) values ( 2, 'S', N'供应商', 0 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeIsLeaf ) values ( 3, 'M', N'物料', 0 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, ParentNCodeItemID, NCodeIsLeaf ) select 3, '01', N'玻璃', NCodeItemID, 0 from dbo.BDNCode where NCode = 'M' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, ParentNCodeItemID, NCodeIsLeaf ) select 3, '0101', N'贴膜', NCodeItemID, 0 from dbo.BDNCode where NCode = '01' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, ParentNCodeItemID, NCodeIsLeaf ) select 3, '0102', N'框', NCodeItemID, 0 from dbo.BDNCode where NCode = '01' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, ParentNCodeItemID, NCodeIsLeaf ) select 3, '010101', N'膜A', NCodeItemID, 1 from dbo.BDNCode where NCode = '0101' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, ParentNCodeItemID, NCodeIsLeaf ) select 3, '010102', N'膜B', NCodeItemID, 1 from dbo.BDNCode where NCode = '0101' "
                    + "insert dbo.SBPutMeterialConfig ( ItemNCodeID ) select NCodeItemID from dbo.BDNCode where NCode = '0101' "
                    + "insert dbo.SBPutMeterialConfig ( ItemNCodeID, MeterialHeadLenght, MeterialLenRange ) select NCodeItemID, 50, '6000' from dbo.BDNCode where NCode = '010101'");

                Assert.Equal(3L, Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'M'")));
                OpenMaterials(main, page =>
                {
                    TreeNode glass = GlassNode(page);
                    Assert.Equal("01(玻璃)", glass.Text);
                    Assert.Equal(new[] { "0101(贴膜)", "0102(框)" }, glass.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new[] { true, false }, glass.Nodes.Cast<TreeNode>().Select(n => n.Checked));
                    // film A configured, film B taken in (the grid keeps a blank row for input)
                    Assert.Equal(new[] { "010101", "010102" }, Column(Grid(page), "ItemNCode").Where(c => c != ""));

                    // the frame ticked too and saved (245400): the store holds both categories, film A's settings kept
                    glass.Nodes[1].Checked = true;
                    FindButton(page, "btnSave").PerformClick();
                });
                Assert.Equal(new[] { "0101", "010101", "0102" }, Sql("select n.NCode from dbo.SBPutMeterialConfig c, dbo.BDNCode n "
                    + "where n.NCodeItemID = c.ItemNCodeID order by n.NCode").Cast<System.Data.DataRowView>().Select(r => r["NCode"].ToString().TrimEnd()));
                bool[] ticks = null;
                OpenMaterials(main, page => ticks = GlassNode(page).Nodes.Cast<TreeNode>().Select(n => n.Checked).ToArray());
                Assert.Equal(new[] { true, true }, ticks);
                main.Close();
            }
        }

        /// <summary>型材配置 (233 over object 2454, a dialog) from the main menu, the action done on it.</summary>
        private void OpenMaterials(FrmMain main, Action<SBConfigMeterial_q> act)
        {
            WhenDialogShows(act);
            main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "型材配置").PerformClick();
            Check();
        }

        private static TreeNode GlassNode(Control page)
        {
            return page.Controls.Find("treeView1", true).OfType<TreeView>().Single().Nodes[0].Nodes.Cast<TreeNode>().Single();
        }

        /// <summary>采购价格设置 (235) from the main menu.</summary>
        private PurchasePriceConfig Open(FrmMain main)
        {
            main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "采购价格设置").PerformClick();
            Check();
            return Assert.IsType<PurchasePriceConfig>(main.TabApp.SelectedTab.Controls[0]);
        }

        private static TSDataGridViewExt Find(Control page, string name)
        {
            return page.Controls.Find(name, true).OfType<TSDataGridViewExt>().Single();
        }
    }
}
