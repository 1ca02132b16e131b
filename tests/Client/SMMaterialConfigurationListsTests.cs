// SM 068 against the server host process (ServerHostFixture), each page opened as the program opens it:
// the material configuration's profile list (30030, object 10130): a series chosen in its tree lists the profiles of
// that series read from the database (MMItemBase); a profile's name edited in the list is saved. The glass (30031,
// object 10131) and fitting (30032, object 10132) lists the same way by their own series trees and item kinds; the
// configuration (30029) shows the three as tabs, each list made when its tab is first chosen.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMMaterialConfigurationListsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMMaterialConfigurationListsTests(ServerHostFixture fixture) { }

        private Control Open(FrmMain main, string url)
        {
            try { RequestPage.ShowMainPage(RequestPage.GetPageByURL(url), false); }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        private static long Id(string code)
        {
            return Convert.ToInt64(Scalar("select max(NCodeItemID) from dbo.BDNCode where NCode = N'" + code + "'"));
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }

        /// <summary>A series (code class <paramref name="seriesClass"/>) with an item of the kind in it: the series' id.</summary>
        private static long Seed(int seriesClass, string series, int itemType, string item)
        {
            Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( " + seriesClass + ", N'" + series + "', N'" + series + "' ) "
                + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'" + item + "', N'" + item + "' )");
            Sql("insert dbo.MMItemBase ( NCodeItemID, NCode, NCodeName, ItemType, MeterialSeriesNCodeID ) values ( "
                + Id(item) + ", N'" + item + "', N'" + item + "', " + itemType + ", " + Id(series) + " )");
            return Id(series);
        }

        /// <summary>The codes a material list shows once the series is chosen in its tree.</summary>
        private string[] Choose(Control page, long series)
        {
            TreeView tree = page.Controls.Find("tvList", true).OfType<ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv>().Single().tvList;
            tree.SelectedNode = Nodes(tree.Nodes).Single(n => n.Tag is System.Data.DataRow && Convert.ToInt64(((System.Data.DataRow)n.Tag)["fTVItemID"]) == series);
            Check();
            return Column(Grid(page), "NCode").Where(c => c != "").ToArray();
        }

        private static void CloseAll(FrmMain main)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) form.Dispose(); // the docked panes cancel their closing
            main.Close();
        }

        /// <summary>Two profile series, a profile in each: choosing one series lists its profile only; its name edited is saved.</summary>
        [Fact]
        public void PageUrl30030ListsTheChosenSeriesProfilesAndSavesAnEditedName()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2061, N'SR-131', N'断桥131系列' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2061, N'SR-132', N'平开132系列' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'AL-131', N'断桥边框' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'AL-132', N'平开扇料' )");
                long series = Id("SR-131"), other = Id("SR-132");
                Sql("insert dbo.MMItemBase ( NCodeItemID, NCode, NCodeName, ItemType, MeterialSeriesNCodeID, ItemSndUOMRate ) values ( " + Id("AL-131") + ", N'AL-131', N'断桥边框', 1, " + series + ", 1.25 ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCode, NCodeName, ItemType, MeterialSeriesNCodeID, ItemSndUOMRate ) values ( " + Id("AL-132") + ", N'AL-132', N'平开扇料', 1, " + other + ", 0.8 )");

                Sql("insert dbo.MMItemCompany ( ItemNCodeID, ItemAttrib1, ItemAttrib4, SndUOMRate ) values ( " + Id("AL-131") + ", 6000, N'香槟色', 1.25 )");
                Sql("update dbo.MMItemBaseMeterialPrice set IsBasePrice = 0 "
                    + "insert dbo.MMItemBaseMeterialPrice ( MeterialPrice, IsBasePrice ) values ( 18500, 1 )");

                Control page = Open(main, "30030?_BizObjID=10130");
                Assert.IsType<ZalveZa.SM.MaterialConfig.BDMaterialDetail_q>(page);
                // the ingot price box shows the base price (object 1013000)
                Assert.Equal("18500.00", page.Controls.Find("lblMeterialPrice", true).Single().Text);
                TreeView tree = page.Controls.Find("tvList", true).OfType<ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv>().Single().tvList;
                tree.SelectedNode = Nodes(tree.Nodes).Single(n => n.Tag is System.Data.DataRow && Convert.ToInt64(((System.Data.DataRow)n.Tag)["fTVItemID"]) == series);
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "AL-131", "" }, Column(grid, "NCode"));
                Assert.Equal(new[] { "1.25", "" }, Column(grid, "ItemSndUOMRate"));
                // the settings pane lists the chosen profile's presets (object 10160)
                grid.CurrentCell = grid.Rows[0].Cells["NCodeName"];
                Check();
                DataGridView pane = page.Controls.Find("grdItemSet", true).OfType<DataGridView>().Single();
                Assert.Contains("香槟色", Column(pane, "ItemAttrib4"));

                // a name edited in the grid is saved at once (MM's 1001906, BLLMMItemBase.UpdateMaterial), on the page's
                // thread through the result's worker
                grid.Rows[0].Cells["NCodeName"].Value = "断桥边框B";
                for (int i = 0; i < 100 && Convert.ToString(Scalar("select NCodeName from dbo.BDNCode where NCode = N'AL-131'")) != "断桥边框B"; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Check();
                Assert.Equal("断桥边框B", Convert.ToString(Scalar("select NCodeName from dbo.BDNCode where NCode = N'AL-131'")));
                Assert.Equal(series, Convert.ToInt64(Scalar("select MeterialSeriesNCodeID from dbo.MMItemBase where NCodeItemID = " + Id("AL-131"))));
                CloseAll(main);
            }
        }

        /// <summary>A profile with a preset of no colour surcharge: a metre weight typed in the list, which the chosen
        /// profile's presets in the settings pane take, shows no error and is saved.</summary>
        [Fact]
        public void PageUrl30030SavesATypedWeightOfAProfileWhosePresetHasNoColourSurcharge()
        {
            using (FrmMain main = LogIn())
            {
                long series = Seed(2061, "SR-135", 1, "AL-135");
                Sql("update dbo.MMItemBase set ItemSndUOMRate = 1.25 where NCode = N'AL-135' "
                    + "insert dbo.MMItemCompany ( ItemNCodeID, ItemAttrib1, ItemAttrib4, SndUOMRate ) values ( " + Id("AL-135") + ", 6000, N'白', 1.25 )");
                Control page = Open(main, "30030?_BizObjID=10130");
                Assert.Equal(new[] { "AL-135" }, Choose(page, series));
                DataGridView grid = Grid(page);
                ClickRowHeader(grid, 0);
                Check();
                Assert.Contains("白", Column(page.Controls.Find("grdItemSet", true).OfType<DataGridView>().Single(), "ItemAttrib4"));
                TypeCell(grid, 0, "ItemSndUOMRate", "1.5");
                for (int i = 0; i < 100 && Convert.ToDecimal(Scalar("select ItemSndUOMRate from dbo.MMItemBase where NCode = N'AL-135'")) != 1.5m; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Check();
                Assert.Equal(1.5m, Convert.ToDecimal(Scalar("select ItemSndUOMRate from dbo.MMItemBase where NCode = N'AL-135'")));
                CloseAll(main);
            }
        }

        /// <summary>A glass series with a pane of glass, a profile series beside it: the glass series lists its glass.</summary>
        [Fact]
        public void PageUrl30031ListsTheChosenSeriesGlass()
        {
            using (FrmMain main = LogIn())
            {
                long series = Seed(2068, "GS-131", 2, "GL-131");
                Seed(2061, "SR-133", 1, "AL-133");
                Control page = Open(main, "30031?_BizObjID=10131");
                Assert.IsType<ZalveZa.SM.MaterialConfig.BDGlassDetail_q>(page);
                Assert.Equal(new[] { "GL-131" }, Choose(page, series));
                CloseAll(main);
            }
        }

        /// <summary>A fitting class with a fitting: the class lists it.</summary>
        [Fact]
        public void PageUrl30032ListsTheChosenClassFittings()
        {
            using (FrmMain main = LogIn())
            {
                long series = Seed(2067, "PC-131", 3, "PJ-131");
                Control page = Open(main, "30032?_BizObjID=10132");
                Assert.IsType<ZalveZa.SM.MaterialConfig.BDPartsDetail_q>(page);
                Assert.Equal(new[] { "PJ-131" }, Choose(page, series));
                CloseAll(main);
            }
        }

        /// <summary>The configuration opens on its profile tab; choosing the glass tab makes the glass list, which lists a
        /// chosen series' glass.</summary>
        [Fact]
        public void PageUrl30029ShowsTheGlassListOnItsTab()
        {
            using (FrmMain main = LogIn())
            {
                // the profile tab it opens on has a series (an empty tree is reported)
                Seed(2061, "SR-134", 1, "AL-134");
                long series = Seed(2068, "GS-132", 2, "GL-132");
                Control page = Open(main, "30029");
                Assert.IsType<ZalveZa.SM.MaterialConfig.BDMaterialConfig>(page);
                Assert.Single(page.Controls.Find("BDMaterialDetail_q", true));
                Assert.Empty(page.Controls.Find("BDGlassDetail_q", true));
                RadioButton glassTab = page.Controls.Find("Glass", true).OfType<RadioButton>().Single();
                glassTab.PerformClick();
                Check();
                Control glass = Assert.IsType<ZalveZa.SM.MaterialConfig.BDGlassDetail_q>(page.Controls.Find("BDGlassDetail_q", true).Single());
                Assert.Equal(new[] { "GL-132" }, Choose(glass, series));
                CloseAll(main);
            }
        }
    }
}
