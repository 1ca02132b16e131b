using System.Data;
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
    /// template page (1062), the alarm settings page (31061).
    /// </summary>
    public class BDReportTemplateAndAlarmSettingsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDReportTemplateAndAlarmSettingsTests(ServerHostFixture fixture) { }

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

        /// <summary>The alarm settings page (31061, its tabs one per alarm menu the login reads) shows the order
        /// confirmation alarm read from the database (its rate, entries and receivers), and its save (1010001,
        /// BLLAlarm's UpdateAlarm) stores a changed entry and shows its 保存成功 notice, which closes itself.</summary>
        [Fact]
        public void AlarmSettingsAreReadFromTheDatabaseAndSaved()
        {
            // the login reads the shipped main menus, 1-4 of the alarm menus 1-7: each tab follows the tabs before it
            Program.Start();
            Assert.True(new FMLogin(new StringDict()).Login("admin", ""));
            Sql("insert dbo.ACAlarm ( AlarmID, AlarmRateByDayType, AlarmDayRate, AlarmTimePeriod, AlarmDayStartTime, AlarmDayEndTime ) "
                + "values ( 10, 1, '08:30', '02:00', '08:00', '18:00' ) "
                + "insert dbo.ACAlarmObject ( AlarmID, AlarmConfigName, AlarmStartUse, AlarmConfigValue ) values ( 10, N'EnsureOrder', 1, N'3' ) "
                + "insert dbo.ACAlarmObject ( AlarmID, AlarmConfigName, AlarmStartUse, AlarmConfigValue ) values ( 10, N'EnsrueOrder_Approce', 0, N'7' ) "
                + "insert dbo.ACAlarmReceiveUser ( AlarmID, AlarmReceiveUserID ) values ( 10, 1 )");
            using (FrmMain main = LogIn())
            {
                ZalveZa.IUI.IPageApp app = RequestPage.GetPageByURL("31061");
                RequestPage.ShowMainPage(app, true);
                Control page = (Control)app;
                Application.DoEvents();
                Check();
                ZalveZa.BD.Alarm.AlarmPage4EnsureBill ensure = page.Controls.Find("pnlApp", false)[0].Controls.OfType<ZalveZa.BD.Alarm.AlarmPage4EnsureBill>().Single();
                Assert.Equal(10L, ensure.AlarmID);
                Assert.Equal(1, ensure.AlarmRateByDayType);
                Assert.Equal(new object[] { "EnsureOrder", 1, "3" }, ensure.GetAlarmConfigValue().Rows[0].ItemArray);
                Assert.Equal(1, ensure.GetReceiverConfig().Rows.Cast<DataRow>().Single()["UserID"]);

                ensure.Controls.Find("txtDay1", true)[0].Text = "5";
                ((Button)page.Controls.Find("btnSave", true)[0]).PerformClick();
                Check();
                // its 保存成功 notice shown, which closes itself after a moment: waited for, so no window is left to the tests after
                ZalveZa.Controls.frmSuccess notice = Application.OpenForms.OfType<ZalveZa.Controls.frmSuccess>().Single(f => f.Visible);
                Assert.Equal("保存成功", notice.Controls[0].Text);
                for (int i = 0; i < 50 && Application.OpenForms.OfType<ZalveZa.Controls.frmSuccess>().Any(); i++)
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                }
                Assert.Empty(Application.OpenForms.OfType<ZalveZa.Controls.frmSuccess>());
                Assert.Equal("5", Scalar("select AlarmConfigValue from dbo.ACAlarmObject where AlarmID = 10 and AlarmConfigName = N'EnsureOrder'").ToString().TrimEnd());
                Assert.Equal(1, Sql("select * from dbo.ACAlarmReceiveUser where AlarmID = 10 and AlarmReceiveUserID = 1").Count);
                main.Close();
            }
        }
    }
}
