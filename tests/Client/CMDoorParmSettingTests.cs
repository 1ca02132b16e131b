using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// CM's parameter setting (page 46009, opened by its URL with a door) against the server host: its bill parameter
    /// panel shows the door's parameters read from the database (MM's 34904), each holding the door's default value.
    /// </summary>
    public class CMDoorParmSettingTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CMDoorParmSettingTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl46009ShowsTheDoorsParametersReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'DW-46', N'门宽', 1 ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'DC-46', N'颜色', 1 )");
                Sql("insert dbo.MMBOMDoorHeaderParm ( BOMDoorHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth, EditorHeight, DefaultValue ) "
                    + "select 4601, BOMDoorParmID, 0, 0, 1, 1, N'800' from dbo.MMBOMDoorParm where BOMParmCode = 'DW-46' "
                    + "insert dbo.MMBOMDoorHeaderParm ( BOMDoorHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth, EditorHeight, DefaultValue ) "
                    + "select 4601, BOMDoorParmID, 0, 1, 1, 1, N'白' from dbo.MMBOMDoorParm where BOMParmCode = 'DC-46'");
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("46009?BOMDoorHeaderID=4601"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                ZalveZa.CM.ParmModule.TSBillParmPanelEx panel = Descendants(main.TabApp.SelectedTab)
                    .OfType<ZalveZa.CM.ParmModule.TSBillParmPanelEx>().Single();
                Assert.Equal(new[] { "ParmCodeDC-46:白", "ParmCodeDW-46:800" },
                    panel.ParmEditorCollection.Select(e => e.Name + ":" + e.Value4DB).OrderBy(s => s).ToArray());
                main.Close();
            }
        }

        /// <summary>The panel's layout edit (its 非常规明细 link, then save): the editors' cells and sizes are written
        /// back to the door (MM's 1001207), and the panel reads the door's parameters again (34904) with their values on the door (34901).</summary>
        [Fact]
        public void SavedLayoutIsWrittenBackToTheDoorAndReadAgain()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'LW-46', N'门宽', 1 )");
                Sql("insert dbo.MMBOMDoorHeaderParm ( BOMDoorHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth, EditorHeight, DefaultValue ) "
                    + "select 4602, BOMDoorParmID, 1, 2, 2, 1, N'800' from dbo.MMBOMDoorParm where BOMParmCode = 'LW-46' "
                    + "insert dbo.MMBOMDoorParmValue ( BOMDoorHeaderID, BOMDoorParmID, BOMDoorParmValue ) "
                    + "select 4602, BOMDoorParmID, N'900' from dbo.MMBOMDoorParm where BOMParmCode = 'LW-46'");
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("46009?BOMDoorHeaderID=4602"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                Control[] all = Descendants(main.TabApp.SelectedTab);
                ZalveZa.CM.ParmModule.TSBillParmPanelEx panel = all.OfType<ZalveZa.CM.ParmModule.TSBillParmPanelEx>().Single();
                System.Data.DataRow at = panel.GetParmLocationInfo().Rows[0];
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(all.Single(c => c.Name == "lkChangeToEdit"), new object[] { EventArgs.Empty });
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(all.Single(c => c.Name == "lkSaveEdit"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
                Check();
                Assert.Equal(string.Join(" ", at["RowIndex"], at["ColumnIndex"], at["Width"], at["Height"]), string.Join(" ",
                    Sql("select EditorRow, EditorColumn, EditorWidth, EditorHeight from dbo.MMBOMDoorHeaderParm where BOMDoorHeaderID = 4602")[0].Row.ItemArray));
                Assert.Equal("ParmCodeLW-46:900", panel.ParmEditorCollection.Select(e => e.Name + ":" + e.Value4DB).Single());
                main.Close();
            }
        }

        private static Control[] Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
        }
    }
}
