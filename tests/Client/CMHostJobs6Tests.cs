using System;
using System.Linq;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// CM's glass sale-order page (46007) does not open yet (its door-drawing pieces are in no file); its parameter
    /// panel does, against the server host: a door's parameters read from the database (by numbered code 34904) into
    /// editors laid out as the door places them, with the door's defaults.
    /// </summary>
    public class CMHostJobs6Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CMHostJobs6Tests(ServerHostFixture fixture) { }

        [Fact]
        public void GlassOrderParmPanelShowsTheDoorsParametersReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, DoorParmDBType, ControlType, NCodeRefMember ) values ( 'GW61', N'宽', 2, 1, 0 ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType, NCodeRefMember ) values ( 'GL61', N'钢化', 3, 0 )");
                Sql("insert dbo.MMBOMDoorHeaderParm ( BOMDoorHeaderID, BOMDoorParmID, EditorRow, EditorColumn, DefaultValue ) "
                    + "select 4601, BOMDoorParmID, 0, case BOMParmCode when 'GW61' then 0 else 1 end, case BOMParmCode when 'GW61' then '1200' else '1' end "
                    + "from dbo.MMBOMDoorParm where BOMParmCode in ( 'GW61', 'GL61' )");
                ZalveZa.CM.Controls.TSCMParmPanel panel = new ZalveZa.CM.Controls.TSCMParmPanel();
                main.Controls.Add(panel);
                panel.ParmPanelInit(4601);
                Check();
                Assert.Equal(new[] { "ParmCodeGL61", "ParmCodeGW61" }, panel.EditorCollection.Select(e => e.Name).OrderBy(n => n).ToArray());
                Assert.Equal("1200", Convert.ToString(panel.EditorCollection.Single(e => e.Name == "ParmCodeGW61").Value4DB));
                Assert.True(panel.EditorCollection.OfType<ZalveZa.UIControl.TSCheckBox>().Single().Checked);
                main.Close();
            }
        }
    }
}
