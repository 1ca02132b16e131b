// IM's warehouse locations (page 38032, business object 305) against the server host process (started as
// tests/Host/ServerHostTests.cs starts it), logged in as StartTests logs in: the page, opened as BD's stock coding
// page opens it for code class 5, lists the locations the host reads from the database (select type 30503); a
// location saved from the object's edit page (101, IM's 30500) is listed by the requery and read back by its key. The
// year's twelve periods closed by 结账 (38007), then 会计期间 (38008) and 反结账.
using System;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Tests.Host;
using Xunit;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;

namespace Tests.Client
{
    public class IMWarehouseLocationAndPeriodCloseTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMWarehouseLocationAndPeriodCloseTests(ServerHostFixture fixture) { }

        [Fact]
        public void Page38032ListsTheLocationsOfTheDatabaseAndALocationSavedFromItsEditPageIsReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'W1', N'主仓')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (5, 'A1', N'一号架')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName, NCodeForbidden) values (5, 'A9', N'停用架', 1)");
                Sql("insert dbo.IMLocation (NCodeItemID, WarehouseItemID) select NCodeItemID, 1 from dbo.BDNCode where NCodeClassID = 5");

                UIQuery page = Assert.IsAssignableFrom<UIQuery>(RequestPage.GetPageByURLParams(
                    new string[] { "38032", "_PageStatus", "_Add", "_BizObjID", "305", "NCodeClassID", "5" }));
                Assert.IsType<ZalveZa.IM.IMLocation_q>(page);
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid(page);
                // the forbidden location is left out
                Assert.Equal(new[] { "一号架" }, Column(grid, "NCodeName"));
                Assert.Equal("主仓", Convert.ToString(grid.Rows[0].Cells["WarehouseName"].Value).TrimEnd());

                UIDefine bill = Assert.IsAssignableFrom<UIDefine>(RequestPage.GetPageByURL("101?_BizObjID=305&_PageStatus=_Add"));
                RequestPage.ShowMainPage(bill, true);
                FindEditor(bill, "NCode").Text = "B2";
                FindEditor(bill, "NCodeName").Text = "二号架";
                FindEditor(bill, "WarehouseItemID").Text = "1";
                FindButton(bill, "AddSubmit").PerformClick();
                Check();
                page.QueryPresentation.PerformQuery4Refresh();
                Assert.Equal(new[] { "一号架", "二号架" }, Column(grid, "NCodeName").OrderBy(n => n).ToArray());
                DataGridViewRow saved = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["NCodeName"].Value).TrimEnd() == "二号架");
                Assert.Equal("主仓", Convert.ToString(saved.Cells["WarehouseName"].Value).TrimEnd());
                UIDefine reopened = Assert.IsAssignableFrom<UIDefine>(RequestPage.GetPageByURL("101?_BizObjID=305&_PageStatus=_View&_PKeyValue=" + saved.Cells["NCodeItemID"].Value));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("B2", FindEditor(reopened, "NCode").Text.TrimEnd());
                Assert.Equal("二号架", FindEditor(reopened, "NCodeName").Text.TrimEnd());
                main.Close();
            }
        }

        /// <summary>结账 of the year's twelve periods makes the next year's January current: 会计期间 opens with no box,
        /// on the next year, and 结账's 反结账 reopens December.</summary>
        [Fact]
        public void AfterTheYearsTwelveClosesTheFiscalYearPageOpensAndDecemberIsReopened()
        {
            using (FrmMain main = LogIn())
            {
                Control close = Open(main, "结账");
                for (int month = 1; month <= 12; month++)
                    Assert.Contains("结账操作成功", Boxes(() => FindButton(close, "btnOperation").PerformClick(), "Yes").Last());
                Control periods = Open(main, "会计期间");
                Assert.Equal((DateTime.Today.Year + 1).ToString(), periods.Controls.Find("cbFiscalYear", true).Single().Text);
                main.TabApp.SelectedTab = (TabPage)close.Parent;
                Press(close, "radUnClose");
                Assert.Contains("反结账操作成功", Boxes(() => FindButton(close, "btnOperation").PerformClick(), "Yes").Last());
                Assert.Equal("0", Convert.ToString(Scalar("select PeriodStatusIM from dbo.FDFiscalPeriod where FiscalPeriod = 12 and FiscalYearID = "
                    + "(select FiscalYearID from dbo.FDFiscalYear where FiscalYear = " + DateTime.Today.Year + ")")));
                main.Close();
            }
        }
    }
}
