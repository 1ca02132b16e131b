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
    /// template page's save (1062).
    /// </summary>
    public class BDHostJobs3Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDHostJobs3Tests(ServerHostFixture fixture) { }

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
                FindButton(page, "btnSaveEdit").PerformClick();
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
    }
}
