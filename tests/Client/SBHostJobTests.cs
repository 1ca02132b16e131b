// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the system log (236)
// lists the log lines of the database.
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
    public class SBHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBHostJobTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl236ListsTheLogLinesOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SB', 'Login', N'登录' ) "
                    + "insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SM', 'Save', N'SO-1' )");

                UIQuery page = Assert.IsType<SysLog_q>(RequestPage.GetPageByURL("236?_BizObjID=2360"));
                RequestPage.ShowMainPage(page, true);
                Check();
                Assert.Equal(new[] { "登录", "SO-1" }, Column(Grid(page), "LogDescription"));
                main.Close();
            }
        }
    }
}
