using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.UIBase;

namespace Tests.Client
{
    /// <summary>
    /// BD's further jobs against the server host, each page opened by its URL as its callers open it: the report
    /// template page's save (1062), the item locations (31029), the forbidden codes (31007), the delivery drivers (31033).
    /// </summary>
    public class BDReportTemplateSaveAndCodeListsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDReportTemplateSaveAndCodeListsTests(ServerHostFixture fixture) { }

        /// <summary>The report template page (1062 over business object 379, opened to edit as the report template
        /// manager opens it): a changed name and description saved by its save button (37901, BLLBDReportTemplateSave)
        /// and read back by reopening the template; its file stays as it was (no new file chosen).</summary>
        [Fact]
        public void ReportTemplateEditIsSavedAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDReportTemplate ( BizObjID, IsQueryPage, ReportTemplateName, ReportTemplateNameExt, Description, TemplateData ) "
                    + "values ( 10, 1, N'订单', N'.frx', N'旧', cast('<Report/>' as varbinary(max)) ) "
                    + "insert dbo.BDReportTemplate ( BizObjID, IsQueryPage, ReportTemplateName, ReportTemplateNameExt, Description ) "
                    + "values ( 10, 1, N'送货单', N'.frx', N'' )");
                const string url = "1062?_BizObjID=379&_PageStatus=_Edit&_PKeyValue=1&BizObjID=10&IsQueryPage=1";

                UIDefine page = Assert.IsType<ZalveZa.BD.ReportTemplate_d>(RequestPage.GetPageByURL(url));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                FindEditor(page, "ReportTemplateName").Text = "订单A4";
                FindEditor(page, "Description").Text = "新";
                FindButton(page, "EditSubmit").PerformClick();
                Application.DoEvents();
                Check();

                UIDefine again = Assert.IsType<ZalveZa.BD.ReportTemplate_d>(RequestPage.GetPageByURL(url));
                RequestPage.ShowMainPage(again, true);
                Application.DoEvents();
                Check();
                Assert.Equal("订单A4", FindEditor(again, "ReportTemplateName").Text.TrimEnd());
                Assert.Equal("新", FindEditor(again, "Description").Text.TrimEnd());
                Assert.Equal("<Report/>", System.Text.Encoding.ASCII.GetString((byte[])Scalar("select TemplateData from dbo.BDReportTemplate where ReportTemplateID = 1")));
                main.Close();
            }
        }

        /// <summary>The item locations (31029 over business object 10216, as SM's simple invoice list opens it): the
        /// locations read from the database, and the selected one deleted by the toolbar's delete (1021602,
        /// BLLBDItemLocation.Delete) is gone from the requery and the database.</summary>
        [Fact]
        public void ItemLocationsAreListedFromTheDatabaseAndTheSelectedOneDeleted()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, Description ) values ( 2063, N'L1', N'A-01', N'一楼' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2063, N'L2', N'A-02' ) "
                    + "insert dbo.BDItemLocation ( ItemLocationID, LocationSNCode ) select NCodeItemID, N'110101300001' + NCode from dbo.BDNCode where NCodeClassID = 2063");

                UIQuery page = Assert.IsType<ZalveZa.BD.BDItemLocation_q>(RequestPage.GetPageByURL("31029?_BizObjID=10216"));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "A-01", "A-02" }, Column(grid, "ItemLocationNCodeName"));
                Assert.Equal("一楼", Column(grid, "Description")[0]);

                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                FindButton(page, "btnDelete").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "A-01" }, Column(grid, "ItemLocationNCodeName"));
                Assert.Equal(1, Sql("select NCodeName from dbo.BDNCode where NCodeClassID = 2063").Count);
                Assert.Equal(1, Sql("select LocationSNCode from dbo.BDItemLocation").Count);
                main.Close();
            }
        }

        /// <summary>The forbidden codes of a class (31007 over business object 375, as the coding tree opens it): the
        /// class's forbidden codes read from the database; all checked and re-enabled by the toolbar (1001707,
        /// BLLBDNCode.UnForbidMulti), they leave the requery and are enabled in the database.</summary>
        [Fact]
        public void ForbiddenCodesOfAClassAreListedAndReEnabled()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeForbidden ) values ( 6, N'C1', N'甲门窗', 1 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeForbidden ) values ( 6, N'C2', N'乙门窗', 0 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeForbidden ) values ( 6, N'C3', N'丙门窗', 1 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeForbidden ) values ( 9, N'E1', N'张三', 1 )");

                UIQuery page = Assert.IsType<ZalveZa.BD.NCodeForbidden_q>(RequestPage.GetPageByURLParams(new string[] { "31007", "_BizObjID", "375", "NCodeClassID", "6" }));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "甲门窗", "丙门窗" }, Column(grid, "NCodeName"));

                FindButton(page, "btnSelectAll").PerformClick();
                FindButton(page, "btnUnForbid").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Empty(Column(grid, "NCodeName"));
                Assert.Equal("E1", Convert.ToString(Scalar("select NCode from dbo.BDNCode where NCodeForbidden = 1")).TrimEnd());
                main.Close();
            }
        }

        /// <summary>The delivery drivers (31033 over business object 11068, as SM's simple invoice list opens it): the
        /// drivers read from the database, and the selected one deleted by the toolbar's delete (1106802,
        /// BLLBDOutStockDriver.Delete) is gone from the requery and the database.</summary>
        [Fact]
        public void DeliveryDriversAreListedFromTheDatabaseAndTheSelectedOneDeleted()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2081, N'D1', N'王师傅' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2081, N'D2', N'李师傅' ) "
                    + "insert dbo.BDOutStockDriver ( OutStockDriverID, OutStockDriverSNCode ) select NCodeItemID, N'120101400001' + NCode from dbo.BDNCode where NCodeClassID = 2081");

                UIQuery page = Assert.IsType<ZalveZa.BD.BDOutStockDriver_q>(RequestPage.GetPageByURL("31033?_BizObjID=11068"));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "王师傅", "李师傅" }, Column(grid, "OutStockDriverNCodeName"));

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                FindButton(page, "btnDelete").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "李师傅" }, Column(grid, "OutStockDriverNCodeName"));
                Assert.Equal("120101400001D2", Convert.ToString(Scalar("select OutStockDriverSNCode from dbo.BDOutStockDriver")).TrimEnd());
                Assert.Equal(1, Sql("select NCode from dbo.BDNCode where NCodeClassID = 2081").Count);
                main.Close();
            }
        }
    }
}
