using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    /// <summary>
    /// BD's further jobs against the server host, each page opened by its URL as its callers open it: the system log (31034).
    /// </summary>
    public class BDHostJobs4Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDHostJobs4Tests(ServerHostFixture fixture) { }

        /// <summary>The system log (31034 over business object 6004, as BD's page tests open it): the log read from the
        /// database; the toolbar's Clear (6004, BLLSBSysLog.Clear) with the first two entries selected removes the log up
        /// to the later of them, the third entry stays.</summary>
        [Fact]
        public void SystemLogIsListedFromTheDatabaseAndClearedUpToTheSelectedEntries()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SB', 'Login', N'登录' ) "
                    + "insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SM', 'Save', N'SO-1' ) "
                    + "insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SB', 'Logout', N'退出' )");

                UIQuery page = Assert.IsType<ZalveZa.BD.SBSysLog_q>(RequestPage.GetPageByURL("31034?_BizObjID=6004"));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "登录", "SO-1", "退出" }, Column(grid, "LogDescription"));

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                grid.Rows[1].Selected = true;
                FindButton(page, "btnClear").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal(1, Sql("select SysLogID from dbo.SBSysLog").Count);
                Assert.Equal("退出", (string)Scalar("select LogDescription from dbo.SBSysLog"));
                main.Close();
            }
        }
    }
}
