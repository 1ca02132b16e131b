using System;
using System.Linq;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// CM's parameter setting page (46009) against the server host: a door's parameters read from the database (by
    /// view 49804) into the bill parameter panel's editors.
    /// </summary>
    public class CMHostJobs6Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CMHostJobs6Tests(ServerHostFixture fixture) { }

        private static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control c)
            => c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        [Fact]
        public void PageUrl46009ShowsTheDoorsParametersReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, DoorParmDBType, ControlType, NCodeRefMember ) values ( 'GW61', N'宽', 2, 1, 0 ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType, NCodeRefMember ) values ( 'GL61', N'钢化', 3, 0 )");
                Sql("insert dbo.MMBOMDoorHeaderParm ( BOMDoorHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth, EditorHeight, DefaultValue ) "
                    + "select 4601, BOMDoorParmID, 0, case BOMParmCode when 'GW61' then 0 else 1 end, 1, 1, case BOMParmCode when 'GW61' then '1200' else '1' end "
                    + "from dbo.MMBOMDoorParm where BOMParmCode in ( 'GW61', 'GL61' )");
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("46009?BOMDoorHeaderID=4601"), false);
                Check();
                ZalveZa.CM.ParmModule.TSBillParmPanelEx panel = All(main.TabApp.SelectedTab).OfType<ZalveZa.CM.ParmModule.TSBillParmPanelEx>().Single();
                Assert.Equal(new[] { "GL61", "GW61" }, panel.ParmEditorCollection.Select(e => ((System.Windows.Forms.Control)e).Name).OrderBy(n => n).ToArray());
                main.Close();
            }
        }
    }
}
