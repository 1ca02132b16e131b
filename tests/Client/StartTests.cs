// The client's start as ZalveZa.MainForm.exe runs it, against the server host process (started as
// tests/Host/ServerHostTests.cs starts it): Main's first form, the login page FMLogin, shown by the main form
// as a dialog page; then the main form hosting a page that RequestPage opens.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Tests.Host;
using CYSAREX.RMT.Base;
using Xunit;
using ZalveZa.Client;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIBase_Perm.MenuTab;

namespace Tests.Client
{
    public class StartTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public StartTests(ServerHostFixture fixture) { }

        [Fact]
        public void LoginFromTheFirstFormThenTheMainFormHostsPagesFromTheServer()
        {
            Program.Start();
            using (FrmMain main = new FrmMain())
            {
                Assert.Same(main, RequestPage.AppMainForm);

                string refusal = null;
                WhenDialogShows<FMLogin>(login =>
                {
                    Assert.False(login.Login("admin", "WRONG"));
                    refusal = login.LoginMessage;
                    Assert.True(login.Login("admin", ""));
                });
                bool loggedIn = main.LogIn();
                Check();
                Assert.True(loggedIn);
                Assert.Equal("用户名或密码错误。", refusal);
                Assert.Equal("admin", Settings.LoginName);
                Assert.Equal(1, Settings.LoginUserID);
                Assert.True(Settings.SessionID > 0);
                Assert.Equal(FMLogin.PermissionMenu.Count, main.MenuMain.Items.Count);
                main.Show();

                // A dialog page, opened as its callers open it (RequestPage.ShowDialogPage), hosted by the main form's
                // dialog; its Cancel closes the dialog with Cancel.
                bool shown = false;
                WhenDialogShows<BDAddNewNCode>(page =>
                {
                    shown = page.FindForm().Owner == main;
                    page.Controls.OfType<Button>().Single(b => b.Name == "btnCancel").PerformClick();
                });
                DialogResult result = RequestPage.ShowDialogPage(new BDAddNewNCode(0, 0, 0));
                Check();
                Assert.Equal(DialogResult.Cancel, result);
                Assert.True(shown);

                // A main page goes into a tab of its own; closed, the tab goes and the opener's tab is back.
                BDAddNewNCode first = new BDAddNewNCode(0, 0, 0) { PageTitle = "one" };
                RequestPage.ShowMainPage(first, true);
                BDAddNewNCode second = new BDAddNewNCode(0, 0, 0) { PageTitle = "two" };
                RequestPage.ShowMainPage(second, true);
                Assert.Equal(new[] { "one", "two" }, main.TabApp.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
                Assert.Same(second, ((MainTabPage)main.TabApp.SelectedTab).IPage);
                RequestPage.ShowMainPage(new BDAddNewNCode(0, 0, 0) { PageTitle = "three" }, false);
                Assert.Equal(2, main.TabApp.TabCount);
                second.Close();
                Assert.Same(first, ((MainTabPage)main.TabApp.SelectedTab).IPage);
                Assert.Equal(1, main.TabApp.TabCount);

                RequestPage.ShowStatusMessage("saved", StatusMessageType.Normal);
                Assert.Equal("saved", main.StatusText);

                // Logout closes the pages and shows the login again; cancelled, the program ends.
                WhenDialogShows<FMLogin>(login => login.Controls.OfType<Button>().Single(b => b.Text == "取消").PerformClick());
                RequestPage.SystemLogout();
                Check();
                Assert.Equal(0, main.TabApp.TabCount);
                Assert.Null(RequestPage.AppMainForm);
            }
        }

        [Fact]
        public void AMenuItemOpensItsQueryPageOverTheDatabaseAndABillSavedFromItsEditPageIsReadBack()
        {
            using (FrmMain main = LogIn())
            {
                main.MenuMain.Items.Cast<ToolStripItem>().Single(i => i.Text == "用户组").PerformClick();
                Check();
                UIQuery page = Assert.IsAssignableFrom<UIQuery>(Assert.Single(main.TabApp.TabPages.Cast<TabPage>()).Controls[0]);
                DataGridView grid = page.Controls.Find("grdMain", true).OfType<DataGridView>().Single();
                Assert.Equal(new[] { "系统管理员" }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["UserGroup"].Value).TrimEnd()).ToArray());

                // A bill: a new group saved from the object's edit page (the generic UIDefine, 101), reopened by its key.
                UIDefine bill = Assert.IsAssignableFrom<UIDefine>(RequestPage.GetPageByURL("101?_BizObjID=15&_PageStatus=_Add"));
                RequestPage.ShowMainPage(bill, true);
                FindEditor(bill, "UserGroup").Text = "质检组";
                FindButton(bill, "AddSubmit").PerformClick();
                Check();
                page.QueryPresentation.PerformQuery4Refresh();
                DataGridViewRow saved = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["UserGroup"].Value).TrimEnd() == "质检组");
                UIDefine reopened = Assert.IsAssignableFrom<UIDefine>(RequestPage.GetPageByURL("101?_BizObjID=15&_PageStatus=_View&_PKeyValue=" + saved.Cells["UserGroupID"].Value));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("质检组", FindEditor(reopened, "UserGroup").Text.TrimEnd());

                // The users' menu item: page 210 lists the users the host read from the database.
                main.MenuMain.Items.Cast<ToolStripItem>().Single(i => i.Text == "用户管理").PerformClick();
                Check();
                UIQuery users = Assert.IsAssignableFrom<UIQuery>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal(new[] { "admin" }, users.Controls.Find("grdMain", true).OfType<DataGridView>().First().Rows.Cast<DataGridViewRow>()
                    .Select(r => Convert.ToString(r.Cells["LoginNameCurr"].Value).TrimEnd()).ToArray());
                main.Close();
            }
        }
    }

    /// <summary>With no server where Remoting.Config points, the login page says so and nothing is logged in.</summary>
    public class StartWithoutServerTests : IDisposable
    {
        public void Dispose()
        {
            ClientHelper.ClientStop();
            ConfigHelper.Port = 8085;
            WSSynCaller.Transport = null;
        }

        [Fact]
        public void LoginReportsThatTheServerCannotBeReached()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            ConfigHelper.Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ClientHelper.ClientStart();
            Program.Start();
            Settings.SessionID = 0;
            FMLogin login = new FMLogin(new StringDict());
            Assert.False(login.Login("admin", ""));
            Assert.StartsWith("无法连接服务器", login.LoginMessage);
            Assert.Equal(0L, Settings.SessionID);
        }
    }
}
