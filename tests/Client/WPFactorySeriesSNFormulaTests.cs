using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// WP's series server (030's BLLWPFactorySeries) against the server host, through BD's series tree (31041, its main
    /// menu 系列流水号公式) that embeds the serial-number formulas of the checked series (31043).
    /// </summary>
    public class WPFactorySeriesSNFormulaTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public WPFactorySeriesSNFormulaTests(ServerHostFixture fixture) { }

        /// <summary>A formula edited in 31043's grid is saved by its btnSave through 1231211 (WPFactorySeries_UpdateRouteAndSN)
        /// and read back; the series' formulas the grid does not show keep their values, and the change is logged.</summary>
        [Fact]
        public void EditedSerialNumberFormulaIsSaved()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.WPDoorStructSeries ( DoorStructSeriesName ) values ( N'平开' ) "
                    + "insert dbo.WPFactorySeries ( FactorySeriesName, DoorStructSeriesID, DoorFrameCountFormula, DoorWaistFormula ) select N'S90', DoorStructSeriesID, 'B24', 'B05' from dbo.WPDoorStructSeries where DoorStructSeriesName = N'平开'");

                main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "系列流水号公式").PerformClick();
                Application.DoEvents();
                Control page = main.TabApp.SelectedTab.Controls[0];
                TreeView tree = page.Controls.Find("tvFactorySeries", true).OfType<TreeView>().First();
                IntPtr handle = tree.Handle;
                tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == "S90").Checked = true;
                Application.DoEvents();
                Check();
                // the formula's cell clicked (the grid edits a cell on entering it) and typed into
                DataGridView grid = Grid(page);
                grid.CurrentCell = grid.Rows[0].Cells["DoorFrameCountFormula"];
                grid.EditingControl.Text = "B24*3";
                Assert.True(grid.EndEdit());
                FindButton(page, "btnSave").PerformClick();
                Application.DoEvents();
                Check();
                System.Data.DataView saved = Sql("select DoorFrameCountFormula, DoorWaistFormula from dbo.WPFactorySeries where FactorySeriesName = N'S90'");
                Assert.Equal("B24*3", Convert.ToString(saved[0]["DoorFrameCountFormula"]).TrimEnd());
                Assert.Equal("B05", Convert.ToString(saved[0]["DoorWaistFormula"]).TrimEnd());
                Assert.Contains("[B24*3]", Convert.ToString(Scalar("select LogMoreInfo from dbo.SBSysLog where LogDescription like N'%更多信息设置_修改'")));
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main).ToArray()) f.Close();
                main.Close();
            }
        }
    }
}
