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
    /// A door parameter group's parameters (page 30012, as CM's parameter-group tree opens it) against the server host:
    /// the group's lines read from the database into the list and CM's bill parameter panel under it, the parameters
    /// the group does not hold beside them.
    /// </summary>
    public class CMHostJobs4Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CMHostJobs4Tests(ServerHostFixture fixture) { }

        private static long Parm(string code)
        {
            return Convert.ToInt64(Scalar("select max(BOMDoorParmID) from dbo.MMBOMDoorParm where BOMParmCode = '" + code + "'"));
        }

        [Fact]
        public void PageUrl30012ShowsTheGroupsParametersReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'GW-41', N'门宽', 1 ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'GH-41', N'门高', 1 ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'GC-41', N'颜色', 1 ) "
                    + "insert dbo.MMBOMDoorParmGoupHeader ( DoorParmGroupHeaderCode, DoorParmGroupHeaderName ) values ( 'PG-41', N'尺寸' )");
                long group = Convert.ToInt64(Scalar("select max(DoorParmGroupHeaderID) from dbo.MMBOMDoorParmGoupHeader where DoorParmGroupHeaderCode = 'PG-41'"));
                Sql("insert dbo.MMBOMDoorParmGoupDetail ( DoorParmGroupHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth, EditorHeight ) "
                    + "values ( " + group + ", " + Parm("GW-41") + ", 0, 0, 1, 1 ) "
                    + "insert dbo.MMBOMDoorParmGoupDetail ( DoorParmGroupHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth, EditorHeight ) "
                    + "values ( " + group + ", " + Parm("GH-41") + ", 0, 1, 1, 1 )");

                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30012?_BizObjID=10032&DoorParmGroupHeaderID=" + group), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                Control page = main.TabApp.SelectedTab.Controls[0];
                Assert.IsType<ZalveZa.SM.BDParmGoupDetail_q>(page);
                Assert.Equal(new[] { "GW-41", "GH-41" }, Column(Grid(page), "BOMParmCode"));
                ZalveZa.CM.ParmModule.TSBillParmPanelEx panel = Descendants(page).OfType<ZalveZa.CM.ParmModule.TSBillParmPanelEx>().Single();
                Assert.Equal(new[] { "ParmCodeGH-41", "ParmCodeGW-41" }, panel.DictEditors.Keys.OrderBy(k => k).ToArray());
                string[] others = Descendants(page).OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Assert.Contains("GC-41", others);
                Assert.DoesNotContain("GW-41", others);
                main.Close();
            }
        }

        private static Control[] Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
        }
    }
}
