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
    /// A door parameter group's parameters (page 30012, as CM's parameter-group tree opens it) against the server host:
    /// the group's lines read from the database into the list and CM's bill parameter panel under it, the parameters
    /// the group does not hold beside them.
    /// </summary>
    public class CMDoorParmGroupTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CMDoorParmGroupTests(ServerHostFixture fixture) { }

        private static long Parm(string code)
        {
            return Convert.ToInt64(Scalar("select max(BOMDoorParmID) from dbo.MMBOMDoorParm where BOMParmCode = '" + code + "'"));
        }

        /// <summary>Three parameters, a group holding the first two: the group's page, opened by its URL.</summary>
        private Control OpenGroup(FrmMain main, string suffix)
        {
            Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'GW-" + suffix + "', N'门宽', 1 ) "
                + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'GH-" + suffix + "', N'门高', 1 ) "
                + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'GC-" + suffix + "', N'颜色', 1 ) "
                + "insert dbo.MMBOMDoorParmGoupHeader ( DoorParmGroupHeaderCode, DoorParmGroupHeaderName ) values ( 'PG-" + suffix + "', N'尺寸' )");
            group = Convert.ToInt64(Scalar("select max(DoorParmGroupHeaderID) from dbo.MMBOMDoorParmGoupHeader where DoorParmGroupHeaderCode = 'PG-" + suffix + "'"));
            Sql("insert dbo.MMBOMDoorParmGoupDetail ( DoorParmGroupHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth ) "
                + "values ( " + group + ", " + Parm("GW-" + suffix) + ", 0, 0, 1 ) "
                + "insert dbo.MMBOMDoorParmGoupDetail ( DoorParmGroupHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth ) "
                + "values ( " + group + ", " + Parm("GH-" + suffix) + ", 0, 1, 1 )");
            try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30012?_BizObjID=10032&DoorParmGroupHeaderID=" + group), false); }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        private long group;

        [Fact]
        public void PageUrl30012ShowsTheGroupsParametersReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Control page = OpenGroup(main, "41");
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

        /// <summary>A double-click on a parameter the group does not hold adds it to the group (saved, listed again).</summary>
        [Fact]
        public void DoubleClickedParameterIsAddedToTheGroup()
        {
            using (FrmMain main = LogIn())
            {
                Control page = OpenGroup(main, "42");
                ListView others = Descendants(page).OfType<ListView>().Single();
                others.Items.Cast<ListViewItem>().Single(i => i.Text == "GC-42").Selected = true;
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(others, new object[] { EventArgs.Empty });
                Check();
                Assert.Equal(new[] { "GW-42", "GH-42", "GC-42" }, Column(Grid(page), "BOMParmCode"));
                Assert.Equal(2, Convert.ToInt32(Scalar("select EditorWidth from dbo.MMBOMDoorParmGoupDetail where DoorParmGroupHeaderID = " + group
                    + " and BOMDoorParmID = " + Parm("GC-42"))));
                main.Close();
            }
        }

        /// <summary>The page's save writes the layout editor's cells and sizes of the group's lines.</summary>
        [Fact]
        public void SaveWritesTheGroupsLayout()
        {
            using (FrmMain main = LogIn())
            {
                Control page = OpenGroup(main, "43");
                FindButton(page, "MultiSubmit").PerformClick();
                Check();
                Assert.Equal(new[] { "0:0:1:1", "0:1:1:1" }, Sql("select EditorRow, EditorColumn, EditorWidth, EditorHeight from dbo.MMBOMDoorParmGoupDetail "
                    + "where DoorParmGroupHeaderID = " + group + " order by EditorColumn").Cast<System.Data.DataRowView>()
                    .Select(r => r[0] + ":" + r[1] + ":" + r[2] + ":" + r[3]).ToArray());
                main.Close();
            }
        }

        /// <summary>A door BOM's parameter setting (page 30057, as the program opens it with BOMDoorHeaderID): the door's
        /// parameter panel and the pricing methods read from the database.</summary>
        [Fact]
        public void PageUrl30057ShowsThePricingMethodsReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorHeader ( ItemNCodeID ) values ( null )");
                long header = Convert.ToInt64(Scalar("select max(BOMDoorHeaderID) from dbo.MMBOMDoorHeader"));
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30057?BOMDoorHeaderID=" + header), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                Control page = main.TabApp.SelectedTab.Controls[0];
                Assert.IsType<ZalveZa.SM.SMItemParmSetting>(page);
                Assert.Single(Descendants(page).OfType<ZalveZa.CM.ParmModule.TSBillParmPanelEx>());
                ZalveZa.Controls.TSEditor methods = Descendants(page).OfType<ZalveZa.Controls.TSEditor>().Single(c => c.Name == "txtDoorComputePriceMethod");
                Assert.Equal(new[] { "按面积", "按公式数量" }, ((System.Data.DataView)methods.DataSource).Cast<System.Data.DataRowView>()
                    .Select(r => Convert.ToString(r["ConstText"])).ToArray());
                main.Close();
            }
        }

        /// <summary>A parameter added to a group by MM's 1003200 (BLLMMBOMDoorParmGoupDetail.Insert): its cell, right of the
        /// group's last one, is saved in the row, column and width fields.</summary>
        [Fact]
        public void ParameterInsertedIntoAGroupIsSavedInTheNextCell()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'GW-44', N'门宽', 1 ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ControlType ) values ( 'GH-44', N'门高', 1 ) "
                    + "insert dbo.MMBOMDoorParmGoupHeader ( DoorParmGroupHeaderCode, DoorParmGroupHeaderName ) values ( 'PG-44', N'尺寸' )");
                group = Convert.ToInt64(Scalar("select max(DoorParmGroupHeaderID) from dbo.MMBOMDoorParmGoupHeader where DoorParmGroupHeaderCode = 'PG-44'"));
                Sql("insert dbo.MMBOMDoorParmGoupDetail ( DoorParmGroupHeaderID, BOMDoorParmID, EditorRow, EditorColumn, EditorWidth ) "
                    + "values ( " + group + ", " + Parm("GW-44") + ", 0, 2, 1 )");
                System.Data.DataTable line = new System.Data.DataTable();
                line.Columns.Add("DoorParmGroupHeaderID", typeof(long));
                line.Columns.Add("BOMDoorParmID", typeof(long));
                line.Columns.Add("EditorWidth", typeof(byte));
                line.Columns.Add("BOMDoorParmIsVerify", typeof(byte));
                line.Rows.Add(group, Parm("GH-44"), (byte)1, (byte)0);
                System.Data.DataView result = null;
                System.Data.DataSet answer = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1003200, line, ref result, ref answer);
                Assert.Equal(new[] { "0:3:2" }, Sql("select EditorRow, EditorColumn, EditorWidth from dbo.MMBOMDoorParmGoupDetail where BOMDoorParmID = "
                    + Parm("GH-44")).Cast<System.Data.DataRowView>().Select(r => r[0] + ":" + r[1] + ":" + r[2]).ToArray());
                main.Close();
            }
        }

        private static Control[] Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
        }
    }
}
