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
    /// BD's further jobs against the server host, each page opened by its URL: the units of measure (1022).
    /// </summary>
    public class BDHostJobs7Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDHostJobs7Tests(ServerHostFixture fixture) { }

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
                // no cell to commit: Mono's grid would write its untouched current cell back on the save's commit
                units.CurrentCell = null;
                FindButton(bill, "btnSaveEdit").PerformClick();
                Check();

                Assert.Equal("新", Convert.ToString(Scalar("select Description from dbo.MMUOMGroup where UOMGroupID = " + group)).TrimEnd());
                Assert.Equal(new[] { "厘米:0", "米:1" }, Sql("select UOM, IsBaseUOM from dbo.MMUOM where UOMGroupID = " + group + " order by UOM")
                    .Cast<System.Data.DataRowView>().Select(r => Convert.ToString(r[0]).TrimEnd() + ":" + Convert.ToInt32(r[1])).ToArray());
                Assert.Equal(new[] { "厘米", "米" }, Column(units, "UOM").Where(u => u != "").OrderBy(u => u).ToArray());
                main.Close();
            }
        }
    }
}
