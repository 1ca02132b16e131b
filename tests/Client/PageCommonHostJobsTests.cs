// 063's pages (302-307, opened by their URLs through PageCommon's page factory as the program opens them) and its
// system-value helper against the server host process (ServerHostFixture): what they show is read from the database,
// and the picture page's save is read back.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class PageCommonHostJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PageCommonHostJobsTests(ServerHostFixture fixture) { }

        /// <summary>Page 302 (ItemAttribRefSource_q) opened as a bill's source prompt opens its relation's page type (the
        /// purchase order lines, object 20056, with the relation's filter): it lists the filtered lines of the database and
        /// its select button returns the chosen one to the prompting bill.</summary>
        [Fact]
        public void Page302ListsTheSourceLinesAndReturnsTheChosenOne()
        {
            using (FrmMain main = LogIn())
            {
                PurchaseOrders();
                ZalveZa.UIBase.UIQuery page = Assert.IsType<ZalveZa.PageCommon.ItemAttribRefSource_q>(RequestPage.GetPageByURLParams(new[] { "302",
                    "_BizObjID", "20056", "_SourceBillFilter", "PurchaseBillType = 1", "_FiltSourceFields", "" }));
                ZalveZa.UIControl.PromptReturnArgs returned = null;
                page.PromptReturn += (sender, e) => returned = e;
                DataTable relations = new DataTable();
                foreach (string column in new[] { "SourceFieldName", "TargetFieldName", "SourceFieldCaption", "DataType" })
                    relations.Columns.Add(column);
                relations.Columns.Add("IsExclusive", typeof(int));
                relations.Columns.Add("IsReturnToTarget", typeof(int));
                relations.Rows.Add("PurchaseOrderNo", "SourceBillNo", "采购单", "t_BigID", 1, 1);
                ((ZalveZa.Presentation.PresentationRefSourceQuery)page.QueryPresentation).SetRelationSrcHeaderData(relations.DefaultView);
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "PO-0001", "PO-0001" }, Column(grid, "PurchaseOrderCoding"));
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToDecimal(r.Cells["PurchaseQty"].Value) == 10m).Cells["PurchaseOrderCoding"];
                FindButton(page, "btnSelect").PerformClick();
                Check();
                Assert.Equal(10m, Convert.ToDecimal(Assert.Single(returned.DTMultiSelect.Rows.Cast<DataRow>())["PurchaseQty"]));
                Assert.Equal(Scalar("select PurchaseOrderNo from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0001'").ToString(), returned.SelectedDataRow["SourceBillNo"].ToString());
                main.Close();
            }
        }

        /// <summary>Page 305 (CommonRefSource_q), the page type a bill's source prompt opens when its relation names none:
        /// it lists the source lines of the database that the relation's filter keeps.</summary>
        [Fact]
        public void Page305ListsTheFilteredSourceLines()
        {
            using (FrmMain main = LogIn())
            {
                PurchaseOrders();
                ZalveZa.UIBase.UIQuery page = Assert.IsType<ZalveZa.PageCommon.CommonRefSource_q>(RequestPage.GetPageByURLParams(new[] { "305",
                    "_BizObjID", "20056", "_SourceBillFilter", "PurchaseBillType = 3", "_FiltSourceFields", "" }));
                ((ZalveZa.Presentation.PresentationRefSourceQuery)page.QueryPresentation).SetRelationSrcHeaderData(new DataView(new DataTable()));
                RequestPage.ShowMainPage(page, true);
                Check();
                Assert.Equal(new[] { "PO-0003" }, Column(Grid(page), "PurchaseOrderCoding"));
                main.Close();
            }
        }

        /// <summary>Page 304 (ImagePage_d) opened for editing as CommonHelper opens a direct material template's picture
        /// (bill type 9, file "1"): the chosen picture is saved under the template (49904) into the database, and the page
        /// opened again reads it back (49802).</summary>
        [Fact]
        public void Page304SavesThePictureUnderItsBillAndReadsItBack()
        {
            using (FrmMain main = LogIn())
            {
                WhenDialogShows<ZalveZa.PageCommon.ImagePage_d>(page =>
                {
                    Picture(page).Image = new System.Drawing.Bitmap(4, 7);
                    page.Controls.Find("tsButton", true).OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "保存图片").PerformClick();
                });
                ZalveZa.PageCommon.CommonHelper.OpenImagePageByDirectTemplet(8801, "T-1", true);
                Check();
                Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from dbo.BDAccessory where AccessoryBillID = 8801 and AccessoryBillType = 9 and AccessoryFileName = N'1'")));

                System.Drawing.Size shown = System.Drawing.Size.Empty;
                WhenDialogShows<ZalveZa.PageCommon.ImagePage_d>(page => shown = Picture(page).Image.Size);
                ZalveZa.PageCommon.CommonHelper.OpenImagePageByDirectTemplet(8801, "T-1", false);
                Check();
                Assert.Equal(new System.Drawing.Size(4, 7), shown);
                main.Close();
            }
        }

        /// <summary>Page 306 (UIQueryFast), the quick query, over the purchase order lines (object 20055): it lists the
        /// lines of the database.</summary>
        [Fact]
        public void Page306ListsTheLinesOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                PurchaseOrders();
                Control page = Assert.IsType<ZalveZa.UIBase_Perm.UIQueryFast>(RequestPage.GetPageByURL("306?_BizObjID=20055"));
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                Check();
                Assert.Contains("PO-0003", Column(Grid(page), "PurchaseOrderCoding"));
                main.Close();
            }
        }

        /// <summary>Page 307 (UIQueryPromptReturn) opened as a bill's grid opens it to pick its source lines
        /// (PresentationEditPerm.SelectSourceMT: the grid's validating object, here the purchase order lines, 20055):
        /// it lists the lines of the database.</summary>
        [Fact]
        public void Page307ListsTheSourceLinesOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                PurchaseOrders();
                ZalveZa.UIBase_Perm.UIQueryPromptReturn page = Assert.IsType<ZalveZa.UIBase_Perm.UIQueryPromptReturn>(RequestPage.GetPageByURLParams(new[] { "307",
                    "_PageStatus", "_View", "_SelectMultiType", "_btnGridSelectSourceMT", "_BizObjID", "20055" }));
                RequestPage.ShowMainPage(page, true);
                Check();
                Assert.Contains("PO-0003", Column(Grid(page), "PurchaseOrderCoding"));
                main.Close();
            }
        }

        /// <summary>The cutting optimisation's settings form (069's frmOptimizeConfig, as the optimised BOM report creates it)
        /// reads its settings through 063's SBSystemValue from the database's system values.</summary>
        [Fact]
        public void TheCuttingSettingsAreReadFromTheSystemValues()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBSystemValue ( SBSystemKey, SBSystemValue ) values ( 'TSCuttingSew', N'5' ) "
                    + "insert dbo.SBSystemValue ( SBSystemKey, SBSystemValue ) values ( 'TSOptimizeRange', N'6000,6500' ) "
                    + "insert dbo.SBSystemValue ( SBSystemKey, SBSystemValue ) values ( 'TSConsiderLenStep', N'1' )");
                using (Control form = new ZalveZa.SM_Rpt.Controls.frmOptimizeConfig(new DataTable()))
                {
                    Assert.Equal("5 6000,6500 True", form.Controls.Find("txtCuttingSew", true)[0].Text + " " + form.Controls.Find("txtRange", true)[0].Text
                        + " " + ((CheckBox)form.Controls.Find("cbConsiderLenStep", true)[0]).Checked);
                }
                Check();
                main.Close();
            }
        }

        private static ZalveZa.UIControl.TSPicture Picture(Control page)
        {
            return page.Controls.Find("picMain", true).OfType<ZalveZa.UIControl.TSPicture>().Single();
        }

        /// <summary>Page 303 (ItemAttribQuery_q, through its ItemAttribQueryPage adapters) over the purchase order lines
        /// (object 20055): it lists the lines of the database with their items.</summary>
        [Fact]
        public void Page303ListsTheLinesWithTheirItems()
        {
            using (FrmMain main = LogIn())
            {
                PurchaseOrders();
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1, N'IA-1', N'属性物料' ) "
                    + "insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus ) select h.PurchaseOrderNo, i.NCodeItemID, 12, 1 from dbo.PMPurchaseOrderHeader h, dbo.BDNCode i where h.BillCoding = N'PO-0002' and i.NCode = N'IA-1'");
                Control page = Assert.IsType<ZalveZa.PageCommon.ItemAttribQuery_q>(RequestPage.GetPageByURL("303?_BizObjID=20055"));
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                Check();
                Assert.IsType<ZalveZa.PageCommon.Adapter.ItemAttribQueryPage_Result>(((ZalveZa.UIBase.UIQuery)page).QueryPresentation.AdapterResult);
                DataGridView grid = Grid(page);
                int row = Array.IndexOf(Column(grid, "ItemNCodeName"), "属性物料");
                Assert.Equal("PO-0002 12", Column(grid, "PurchaseOrderCoding")[row] + " " + Convert.ToDecimal(grid.Rows[row].Cells["PurchaseQty"].Value).ToString("0"));
                main.Close();
            }
        }
    }
}
