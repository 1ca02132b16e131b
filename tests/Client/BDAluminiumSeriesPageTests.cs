using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// BD's further jobs against the server host, each page opened by its URL: the aluminium series (31032).
    /// </summary>
    public class BDAluminiumSeriesPageTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDAluminiumSeriesPageTests(ServerHostFixture fixture) { }

        /// <summary>The aluminium series page (31032, DoorGlassMainForm): its series tree read from the database (select
        /// type 1102100, the series' window items by 1001600); selecting a series item shows the series' aluminium settings
        /// and materials (object 11039); the tree's item rename (frmEditItemName) saves by MM's 1001811 and a factory's rename
        /// (frmEditFactorySeries) by BD's 1102101, the rebuilt tree reading the new names back.</summary>
        [Fact]
        public void SeriesTreeIsReadASelectedSeriesShowsItsSettingsAndRenamesAreReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SLFactorySeries ( FactorySeriesName ) values ( N'铝门厂' ) "
                    + "insert dbo.SLFactorySeries ( FactorySeriesName, ParentFactorySeriesID, FactorySeriesIsLeaf, FanYTType, IsContainShaShan ) "
                    + "select N'90平开', FactorySeriesID, 1, 2, 1 from dbo.SLFactorySeries where FactorySeriesName = N'铝门厂' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1009, N'W90', N'90平开' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCode, NCodeName, ItemType ) select NCodeItemID, NCode, NCodeName, 30 from dbo.BDNCode where NCode = N'W90' "
                    + "insert dbo.MMBOMDoorHeader ( ItemNCodeID, FactorySeriesID ) select c.NCodeItemID, s.FactorySeriesID from dbo.BDNCode c, dbo.SLFactorySeries s "
                    + "where c.NCode = N'W90' and s.FactorySeriesName = N'90平开' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'L01', N'边框料' ) "
                    + "insert dbo.SLMaterial ( FactorySeriesID, ChildItemNCodeID ) select s.FactorySeriesID, c.NCodeItemID from dbo.BDNCode c, dbo.SLFactorySeries s "
                    + "where c.NCode = N'L01' and s.FactorySeriesName = N'90平开'");

                Control page = (Control)RequestPage.GetPageByURL("31032?_PageTitle=铝型材系列");
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, false);
                Application.DoEvents();
                Check();
                TreeView tree = page.Controls.Find("tvFactorySeries", true).OfType<TreeView>().First();
                TreeNode factory = Assert.Single(Assert.Single(tree.Nodes.Cast<TreeNode>()).Nodes.Cast<TreeNode>());
                Assert.Equal("铝门厂", factory.Text);
                TreeNode series = Assert.Single(factory.Nodes.Cast<TreeNode>());
                Assert.Equal("90平开", series.Text);
                tree.SelectedNode = series;
                Application.DoEvents();
                Check();
                Assert.Equal(2, page.Controls.Find("cbFanYT", true).OfType<ComboBox>().First().SelectedIndex);
                Assert.True(page.Controls.Find("cbIsContainShaShan", true).OfType<CheckBox>().First().Checked);
                DataGridView materials = page.Controls.Find("grdMaterial", true).OfType<DataGridView>().First();
                Assert.Equal(new[] { "边框料" }, Column(materials, "ChildItemNCodeName"));

                WhenDialogShows<ZalveZa.BD.SLDoorGlass.frmEditItemName>(dialog =>
                {
                    TextBox name = dialog.Controls.OfType<TextBox>().First();
                    Assert.Equal("90平开", name.Text);
                    name.Text = "90平开窗";
                    dialog.Controls.OfType<Button>().First(b => b.Text == "保存").PerformClick();
                });
                Control seriesTree = page.Controls.Find("tsFactorySeries_tv1", true).First();
                ContextMenuStrip menu = (ContextMenuStrip)seriesTree.GetType().GetField("cms_MarsFactorySeries",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(seriesTree);
                menu.Items["btnEditItem"].PerformClick();
                Check();
                Assert.Equal("90平开窗", tree.Nodes[0].Nodes[0].Nodes[0].Text);
                Assert.Equal("90平开窗", Convert.ToString(Scalar("select NCodeName from dbo.BDNCode where NCode = N'W90'")).TrimEnd());

                // the factory renamed in the series dialog (frmEditFactorySeries, 1102101 with its name only): its settings stay
                WhenDialogShows<ZalveZa.BD.SLDoorGlass.frmEditFactorySeries>(dialog =>
                {
                    dialog.Controls.Find("txtDoorStructSeriesName", true)[0].Text = "铝门二厂";
                    dialog.Controls.Find("btnSave", true).OfType<Button>().First().PerformClick();
                });
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                menu.Items["btnMSEdit"].PerformClick();
                Check();
                Assert.Equal("铝门二厂", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal("2:1", Sql("select FanYTType, IsContainShaShan from dbo.SLFactorySeries where FactorySeriesName = N'90平开窗'")
                    .Cast<System.Data.DataRowView>().Select(r => Convert.ToInt32(r[0]) + ":" + Convert.ToInt32(r[1])).Single());
                main.Close();
            }
        }
    }
}
