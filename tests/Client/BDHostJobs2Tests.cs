using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    /// <summary>
    /// BD's further jobs against the server host, each page opened by its URL as its callers open it: the report
    /// template page (1062).
    /// </summary>
    public class BDHostJobs2Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDHostJobs2Tests(ServerHostFixture fixture) { }

        /// <summary>The report template page (1062 over business object 379, as the report template manager opens a
        /// template to edit) shows the template read from the database, and its download reads the template's file (37903).</summary>
        [Fact]
        public void ReportTemplateIsReadFromTheDatabaseWithItsFile()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDReportTemplate ( BizObjID, IsQueryPage, ReportTemplateName, ReportTemplateNameExt, Description, TemplateData ) "
                    + "values ( 10, 1, N'他页', N'.frx', N'', null ) "
                    + "insert dbo.BDReportTemplate ( BizObjID, IsQueryPage, ReportTemplateName, ReportTemplateNameExt, Description, TemplateData ) "
                    + "values ( 10, 1, N'订单', N'.frx', N'订单模板', cast('<Report/>' as varbinary(max)) )");

                UIDefine page = Assert.IsType<ZalveZa.BD.ReportTemplate_d>(
                    RequestPage.GetPageByURL("1062?_BizObjID=379&_PageStatus=_Edit&_PKeyValue=2&BizObjID=10&IsQueryPage=1"));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                Assert.Equal("订单", FindEditor(page, "ReportTemplateName").Text.TrimEnd());
                Assert.Equal("订单模板", FindEditor(page, "Description").Text.TrimEnd());

                ZalveZa.BD.Adapter.ReportTemplate_Field field = (ZalveZa.BD.Adapter.ReportTemplate_Field)page.EditPresentation.AdapterField;
                Assert.Equal(System.Text.Encoding.ASCII.GetBytes("<Report/>"), field.GetTemplateData());
                Check();
                main.Close();
            }
        }
    }
}
