using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    /// <summary>
    /// BD's further jobs against the server host, each page opened by its URL: the units of measure (1022), the production
    /// routes (31028).
    /// </summary>
    public class BDUnitGroupAndProductionRouteTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDUnitGroupAndProductionRouteTests(ServerHostFixture fixture) { }

        /// <summary>A unit group (1022 over business object 10170, its units the child object 10175): its units read from
        /// the database; a unit added to the group's lines and the group's description changed are saved by its save
        /// button (MM's 1017002, the unit by 1017006 as a further, not base, unit) and read back from the database.</summary>
        [Fact]
        public void UnitGroupsUnitsAreListedAndAnAddedUnitIsSavedAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMUOMGroup ( UOMGroup, Description ) values ( N'长度', N'旧' ) "
                    + "insert dbo.MMUOM ( UOMGroupID, UOM, IsBaseUOM ) select UOMGroupID, N'米', 1 from dbo.MMUOMGroup where UOMGroup = N'长度'");
                int group = Convert.ToInt32(Scalar("select UOMGroupID from dbo.MMUOMGroup where UOMGroup = N'长度'"));

                UIBill bill = Assert.IsType<ZalveZa.BD.MMUOM_b>(RequestPage.GetPageByURLParams(
                    new[] { "1022", "_BizObjID", "10170", "_PageStatus", "_Edit", "_PKeyValue", group.ToString() }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                DataGridView units = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                Assert.Equal(new[] { "米" }, Column(units, "UOM").Where(u => u != "").ToArray());
                FindEditor(bill, "Description").Text = "新";
                System.Data.DataTable unit = new System.Data.DataTable();
                unit.Columns.Add("UOMGroupID", typeof(int));
                unit.Columns.Add("UOM", typeof(string));
                unit.Rows.Add(group, "厘米");
                bill.EditPresentation.PresentationChildren[0].AdapterResult.ImportMultiInputData(unit);
                FindButton(bill, "EditSubmit").PerformClick();
                Application.DoEvents();
                Check();

                Assert.Equal("新", Convert.ToString(Scalar("select Description from dbo.MMUOMGroup where UOMGroupID = " + group)).TrimEnd());
                Assert.Equal(new[] { "厘米:0", "米:1" }, Sql("select UOM, IsBaseUOM from dbo.MMUOM where UOMGroupID = " + group + " order by UOM")
                    .Cast<System.Data.DataRowView>().Select(r => Convert.ToString(r[0]).TrimEnd() + ":" + Convert.ToInt32(r[1])).ToArray());
                Assert.Equal(new[] { "厘米", "米" }, Column(units, "UOM").Where(u => u != "").OrderBy(u => u).ToArray());
                main.Close();
            }
        }

        /// <summary>The production routes (31028 over business object 31028): the route tree read from the database (select
        /// type 98299); selecting a route lists its work procedures, and a procedure's note changed in the grid is saved at
        /// once (PT's 98201, BLLPTRouteDetail.Update) and read back when the route is selected again.</summary>
        [Fact]
        public void RoutesAreListedAndARouteProceduresEditIsSavedAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2024, N'R1', N'平开线' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2024, N'R2', N'推拉线' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 90, N'P1', N'下料' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 90, N'P2', N'组装' ) "
                    + "insert dbo.PTRouteDetail ( RouteNCodeID, WorkProcedureNCodeID, WorkProcedureSeq, WorkDays ) "
                    + "select r.NCodeItemID, p.NCodeItemID, case p.NCode when N'P1' then 1 else 2 end, 1 from dbo.BDNCode r, dbo.BDNCode p where r.NCode = N'R2' and p.NCodeClassID = 90");

                UIQuery page = Assert.IsType<ZalveZa.BD.PTRoute.BDPTRoute_q>(RequestPage.GetPageByURL("31028?_BizObjID=31028"));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                TreeView tree = page.Controls.Find("tvNCode", true).OfType<TreeView>().First();
                TreeNode[] routes = Assert.Single(tree.Nodes.Cast<TreeNode>()).Nodes.Cast<TreeNode>().ToArray();
                Assert.Equal(new[] { "平开线", "推拉线" }, routes.Select(n => n.Text));
                tree.SelectedNode = routes[1];
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "下料", "组装" }, Column(grid, "WorkProcedureNCodeName"));
                grid.Rows[1].Cells["Description"].Value = "质检后";
                Check();

                Assert.Equal("质检后", Convert.ToString(Scalar("select d.Description from dbo.PTRouteDetail d inner join dbo.BDNCode p on p.NCodeItemID = d.WorkProcedureNCodeID where p.NCode = N'P2'")).TrimEnd());
                tree.SelectedNode = routes[0];
                tree.SelectedNode = routes[1];
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "", "质检后" }, Column(grid, "Description"));
                main.Close();
            }
        }
    }
}
