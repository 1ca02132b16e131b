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
    /// BD's further jobs against the server host, each page opened by its URL as its callers open it: the warehouses (31056),
    /// an employee's own page (31002), the doors a BOM door's web-order flags
    /// are applied to (31046), the door parameters of a BOM door picture (31040).
    /// </summary>
    public class BDWarehouseEmployeeAndBomDoorParmTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDWarehouseEmployeeAndBomDoorParmTests(ServerHostFixture fixture) { }

        /// <summary>The warehouses (31056 over business object 304, as the stock coding page opens it for code class 4):
        /// the warehouses read from the database, the forbidden one left out.</summary>
        [Fact]
        public void WarehousesAreListedFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'W1', N'主仓' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeForbidden ) values ( 4, N'W9', N'停用仓', 1 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 5, N'A1', N'一号架' )");

                UIQuery page = Assert.IsType<ZalveZa.BD.IMWarehouse_q>(RequestPage.GetPageByURLParams(
                    new string[] { "31056", "_PageStatus", "_Add", "_BizObjID", "304", "NCodeClassID", "4" }));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "主仓" }, Column(Grid(page), "NCodeName"));
                main.Close();
            }
        }

        /// <summary>An employee's own page (31002 over business object 10011, as an editor's popup adds an employee: class
        /// 9, the typed text as the name): saved by 1001100 (BLLBDEmployee.Insert) and read back by its key.</summary>
        [Fact]
        public void EmployeeAddedFromAnEditorsPopupIsSavedAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                UIDefine page = Assert.IsType<ZalveZa.BD.NCode_d>(RequestPage.GetPageByURL(
                    "31002?_BizObjID=10011&NCodeClassID=9&_PageStatus=_Add&_ShowSeq=0&_OpenFromEditorPopupAdd=1&_InputedText=王五"));
                RequestPage.ShowMainPage(page, true);
                Check();
                Assert.Equal("王五", FindEditor(page, "NCodeName").Text.TrimEnd());
                FindEditor(page, "EmployeeNo").Text = "E007";
                FindButton(page, "AddSubmitOnly").PerformClick();
                Application.DoEvents();
                Check();
                object key = Scalar("select NCodeItemID from dbo.BDNCode where NCodeClassID = 9 and NCodeName = N'王五'");
                Assert.Equal("E007", Convert.ToString(Scalar("select EmployeeNo from dbo.BDEmployee where NCodeItemID = " + key)).TrimEnd());

                UIDefine saved = Assert.IsType<ZalveZa.BD.NCode_d>(RequestPage.GetPageByURL("31002?_BizObjID=10011&NCodeClassID=9&_PageStatus=_View&_PKeyValue=" + key));
                RequestPage.ShowMainPage(saved, true);
                Check();
                Assert.Equal("王五", FindEditor(saved, "NCodeName").Text.TrimEnd());
                Assert.Equal("E007", FindEditor(saved, "EmployeeNo").Text.TrimEnd());
                main.Close();
            }
        }

        /// <summary>The doors a BOM door's web-order flags are applied to (31046, as SM's BOM parameter page opens it for a
        /// door): the series' doors read from the database into the tree; the checked door gets the door's flag a
        /// parameter by 1001216 (BLLMMBOMDoorHeaderParm), read back from the database.</summary>
        [Fact]
        public void WebOrderFlagsOfADoorAreAppliedToTheCheckedDoor()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1009, N'S70', N'70系列' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'D1', N'平开门' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'D2', N'推拉门' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemPropertyNCodeID01 ) select d.NCodeItemID, d.NCodeName, s.NCodeItemID from dbo.BDNCode d, dbo.BDNCode s where d.NCode in ( N'D1', N'D2' ) and s.NCode = N'S70' "
                    + "insert dbo.MMBOMDoorHeader ( ItemNCodeID ) select NCodeItemID from dbo.BDNCode where NCode = N'D1' "
                    + "insert dbo.MMBOMDoorHeader ( ItemNCodeID ) select NCodeItemID from dbo.BDNCode where NCode = N'D2' "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName ) values ( 'W', N'宽' ) "
                    + "insert dbo.MMBOMDoorHeaderParm ( BOMDoorHeaderID, BOMDoorParmID, ForbiddenToNetOrder ) select h.BOMDoorHeaderID, p.BOMDoorParmID, case when d.NCode = N'D1' then 1 else 0 end "
                    + "from dbo.MMBOMDoorHeader h inner join dbo.BDNCode d on d.NCodeItemID = h.ItemNCodeID, dbo.MMBOMDoorParm p");
                object door = Scalar("select h.BOMDoorHeaderID from dbo.MMBOMDoorHeader h inner join dbo.BDNCode d on d.NCodeItemID = h.ItemNCodeID where d.NCode = N'D1'");

                Control page = Assert.IsType<ZalveZa.BD.Controls.TSFactorySeriesAndBOMSelect>(RequestPage.GetPageByURLParams(
                    new string[] { "31046", "BOMDoorHeaderID", door.ToString(), "IsFromWP", "False" }));
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                Check();
                TreeView tree = page.Controls.Find("tvMain", true).OfType<TreeView>().First();
                TreeNode series = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "70系列");
                Assert.Equal(new[] { "平开门", "推拉门" }, series.Nodes.Cast<TreeNode>().Select(n => n.Text.TrimEnd()).ToArray());
                series.Nodes[1].Checked = true;
                FindButton(page, "btnSave").PerformClick();
                Assert.Contains("应用成功", failure.Message);
                failure = null;
                Assert.Equal(1, Convert.ToInt32(Scalar("select p.ForbiddenToNetOrder from dbo.MMBOMDoorHeaderParm p inner join dbo.MMBOMDoorHeader h on h.BOMDoorHeaderID = p.BOMDoorHeaderID "
                    + "inner join dbo.BDNCode d on d.NCodeItemID = h.ItemNCodeID where d.NCode = N'D2'")));
                main.Close();
            }
        }

        /// <summary>The door parameters of a BOM door picture (31040 over business object 20006, as WP's picture window opens
        /// it for a picture): the displayed parameters read from the database, the linked one ticked; the ticked ones
        /// linked to the picture by the toolbar's save (2000600, BLLMMBOMDoorWPPictureParm), read back.</summary>
        [Fact]
        public void DoorParametersOfAPictureAreTickedAndTheTickedOnesLinked()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ColumnName, IsDisplay ) values ( 'W', N'宽', 'Width', 1 ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ColumnName, IsDisplay ) values ( 'H', N'高', 'Height', 1 ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ColumnName, IsDisplay, Forbidden ) values ( 'T', N'厚', 'Thick', 1, 1 ) "
                    + "insert dbo.MMBOMDoorWPPictureParm ( BOMDoorWPPictureID, BOMDoorParmID ) select 77, BOMDoorParmID from dbo.MMBOMDoorParm where BOMParmCode = 'W'");

                UIQuery page = Assert.IsType<ZalveZa.BD.BDParm4BomDoorWPPicture_q>(RequestPage.GetPageByURLParams(
                    new string[] { "31040", "_BizObjID", "20006", "BOMDoorWPPictureID", "77" }));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "宽", "高" }, Column(grid, "BOMParmName"));
                System.Data.DataView rows = (System.Data.DataView)grid.DataSource;
                Assert.Equal(1, Convert.ToInt32(rows[0]["Z_Select"]));
                rows[1]["Z_Select"] = 1;
                FindButton(page, "btnSave").PerformClick();
                Assert.Contains("保存成功", failure.Message);
                failure = null;
                Assert.Equal(new[] { "Height", "Width" }, Sql("select c.ColumnName from dbo.MMBOMDoorWPPictureParm p inner join dbo.MMBOMDoorParm c on c.BOMDoorParmID = p.BOMDoorParmID where p.BOMDoorWPPictureID = 77 order by c.ColumnName")
                    .Cast<System.Data.DataRowView>().Select(r => Convert.ToString(r[0]).TrimEnd()).ToArray());
                main.Close();
            }
        }

        /// <summary>A picture's new detail row, as MMBOMDoorWPPicture's save sends it (2000500, BLLMMBOMDoorWPPictureDetail)
        /// with a value in the column of a parameter linked to the picture (2000600): the row is inserted, read back.</summary>
        [Fact]
        public void NewDetailRowOfAPictureIsSaved()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ColumnName, IsDisplay ) values ( 'DW', N'门宽', 'DoorW', 0 )");
                System.Data.DataTable link = new System.Data.DataTable("IN");
                link.Columns.Add("BOMDoorWPPictureID", typeof(long));
                link.Columns.Add("BOMDoorParms", typeof(string));
                link.Rows.Add(78L, Scalar("select BOMDoorParmID from dbo.MMBOMDoorParm where BOMParmCode = 'DW'") + "+DoorW");
                System.Data.DataView result = null;
                System.Data.DataSet answer = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2000600, link, ref result, ref answer);
                System.Data.DataTable added = new System.Data.DataTable();
                added.Columns.Add("BOMDoorWPPictureDetailID", typeof(long));
                added.Columns.Add("BOMDoorWPPictureID", typeof(long));
                added.Columns.Add("WPPictureSerialize", typeof(byte[]));
                added.Columns.Add("WPPictureImage", typeof(byte[]));
                added.Columns.Add("DoorW_Operator", typeof(int));
                added.Columns.Add("DoorW", typeof(string));
                added.Rows.Add(DBNull.Value, 78L, DBNull.Value, DBNull.Value, 1, "900");
                System.Data.DataTable input = new System.Data.DataTable("IN");
                input.Columns.Add("BOMDoorWPPictureID", typeof(long));
                input.Columns.Add("DTInsert", typeof(System.Data.DataTable));
                input.Columns.Add("DTUpdate", typeof(System.Data.DataTable));
                input.Columns.Add("DTDelete", typeof(System.Data.DataTable));
                input.Rows.Add(78L, added, added.Clone(), added.Clone());
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2000500, input, ref result, ref answer);
                Assert.Equal(new[] { "1:900" }, Sql("select DoorW_Operator, DoorW from dbo.MMBOMDoorWPPictureDetail where BOMDoorWPPictureID = 78")
                    .Cast<System.Data.DataRowView>().Select(r => r[0] + ":" + Convert.ToString(r[1]).TrimEnd()).ToArray());
                main.Close();
            }
        }
    }
}
