// SB 067's jobs by clicks, as a user meets them: logged in through FMLogin on the shipped database, the page opened by
// its main menu's item and the job done by the page's toolbar and buttons.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.SBBase;

namespace Tests.Client
{
    public class SBMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBMenuJobsTests(ServerHostFixture fixture) { }

        /// <summary>用户管理 (210) lists the users; its 新增用户 opens the user's page (216), whose save adds the user
        /// with the group moved into it: the list shows the user on the page's closing, and the user's row opens it
        /// again with its name and group read back.</summary>
        [Fact]
        public void UsersPageAddsAUserThatItListsAndOpensAgain()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBUserGroup ( UserGroup, IsAdminGroup ) values ( N'销售组', 0 )");
                Control list = Open(main, "用户管理");
                Assert.Contains("admin", Column(Grid(list), "LoginNameCurr"));

                FindButton(list, "btnOpenAdd").PerformClick();
                UserDefine user = Page<UserDefine>(main);
                FindEditor(user, "LoginNameCurr").Text = "clerk";
                // its groups' tab
                TabControl tabs = (TabControl)user.Controls.Find("tabMain", true).Single();
                tabs.SelectedTab = tabs.TabPages["tpUserGroup"];
                ListBox groups = (ListBox)user.Controls.Find("lstRight", true).Single();
                groups.SelectedItem = groups.Items.Cast<System.Data.DataRowView>().Single(r => r["UserGroup"].ToString().TrimEnd() == "销售组");
                ((Button)user.Controls.Find("btnToLeft", true).Single()).PerformClick();
                ((Button)user.Controls.Find("AddSubmit", true).Single()).PerformClick();
                Check();
                Assert.Equal("销售组", Convert.ToString(Scalar("select g.UserGroup from dbo.SBUser u, dbo.SBUserRelation r, dbo.SBUserGroup g "
                    + "where r.UserID = u.UserID and g.UserGroupID = r.UserGroupID and u.LoginName = N'clerk'")).TrimEnd());
                ((Button)user.Controls.Find("btnClose", true).Single()).PerformClick();
                FindButton(list, "btnRefresh").PerformClick();
                Check();
                DataGridView users = Grid(list);
                int row = Array.IndexOf(Column(users, "LoginNameCurr"), "clerk");
                Assert.True(row >= 0);

                // the user's row double-clicked: its page again, in edit
                users.CurrentCell = users.Rows[row].Cells["LoginNameCurr"];
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(users, new object[] { new DataGridViewCellEventArgs(users.Columns["LoginNameCurr"].Index, row) });
                user = Page<UserDefine>(main);
                Assert.Equal("clerk", FindEditor(user, "LoginNameCurr").Text.TrimEnd());
                Assert.Equal(new[] { "销售组" }, ((ListBox)user.Controls.Find("lstLeft", true).Single()).Items.Cast<System.Data.DataRowView>()
                    .Select(r => r["UserGroup"].ToString().TrimEnd()));
                main.Close();
            }
        }

        /// <summary>用户管理's 新增用户组 opens the group's page (217) as a dialog, whose save adds the group with the user
        /// moved into it; the groups' list below the users shows it on the dialog's closing, as 用户组 (211) lists it.</summary>
        [Fact]
        public void UsersPageAddsAGroupThatTheGroupListsShow()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'gmember', 0 )");
                Control list = Open(main, "用户管理");
                WhenDialogShows<UserGroupDefine>(group =>
                {
                    ListBox others = (ListBox)group.Controls.Find("lstRight", true).Single();
                    others.SelectedItem = others.Items.Cast<System.Data.DataRowView>().Single(r => r["LoginNameCurr"].ToString().TrimEnd() == "gmember");
                    ((Button)group.Controls.Find("btnToLeft", true).Single()).PerformClick();
                    FindEditor(group, "UserGroup").Text = "仓管组";
                    ((Button)group.Controls.Find("AddSubmit", true).Single()).PerformClick();
                });
                FindButton(list, "btnOpenAddUserGroup").PerformClick();
                Check();
                Assert.Equal("gmember", Convert.ToString(Scalar("select u.LoginName from dbo.SBUserRelation r, dbo.SBUser u, dbo.SBUserGroup g "
                    + "where u.UserID = r.UserID and g.UserGroupID = r.UserGroupID and g.UserGroup = N'仓管组'")).TrimEnd());
                Assert.Contains("仓管组", Column((DataGridView)list.Controls.Find("grdGroup", true).Single(), "UserGroup"));

                Assert.Contains("仓管组", Column(Grid(Open(main, "用户组")), "UserGroup"));
                main.Close();
            }
        }

        /// <summary>用户管理's 权限管理 on a user's row opens the rights dialog (UserPermission) on the user: its menus
        /// with the user's rights read from the database; a menu ticked and 更新 saves the user's right on it.</summary>
        [Fact]
        public void UsersPageGrantsAUserAMenuFromItsRightsDialog()
        {
            using (FrmMain main = LogIn())
            {
                // the user, the users' menu and its menu operation (M1.M, as the login's menu check names it)
                Sql("insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'rclerk', 0 ) "
                    + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1', N'用户管理', null ) "
                    + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M1.M', N'用户管理菜单', 'M1' ) "
                    + "insert dbo.SBOperation ( ButtonOperationCode, OperationGroupCode, OperationType, OperationName ) values ( 'M1.M', 'M1.M', 0, N'用户管理' )");
                string userID = Convert.ToString(Scalar("select UserID from dbo.SBUser where LoginName = N'rclerk'"));
                Control list = Open(main, "用户管理");
                DataGridView users = Grid(list);
                int row = Array.IndexOf(Column(users, "LoginNameCurr"), "rclerk");
                users.CurrentCell = users.Rows[row].Cells["LoginNameCurr"];
                users.Rows[row].Selected = true;
                WhenDialogShows<UserPermission>(rights =>
                {
                    DataGridView menus = (DataGridView)rights.Controls.Find("grdPerm", true).Single();
                    Assert.Equal(new[] { "用户管理菜单" }, Column(menus, "OperationGroup"));
                    Assert.Equal(new[] { "0" }, Column(menus, "PermissionType"));
                    menus.Rows[0].Cells["PermissionType"].Value = 1;
                    FindButton(rights, "btnSubmit").PerformClick();
                });
                FindButton(list, "btnPermissionManage").PerformClick();
                Check();
                Assert.Equal("1", Convert.ToString(Scalar("select PermissionType from dbo.SBPermission where UserID = " + userID + " and OperationCode = 'M1.M'")));
                main.Close();
            }
        }

        /// <summary>系统日志 (236) lists the log lines of the database.</summary>
        [Fact]
        public void SystemLogListsTheLogLinesOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SB', 'Login', N'登录' ) "
                    + "insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SM', 'Save', N'SO-1' )");
                Assert.Equal(new[] { "登录", "SO-1" }, Column(Grid(Open(main, "系统日志")), "LogDescription"));
                main.Close();
            }
        }

        /// <summary>Clicks the main menu's item and returns the page its tab shows.</summary>
        private Control Open(FrmMain main, string menu)
        {
            main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == menu).PerformClick();
            Application.DoEvents();
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        /// <summary>The page of the selected tab, as the last click opened it.</summary>
        private T Page<T>(FrmMain main) where T : Control
        {
            Application.DoEvents();
            Check();
            return Assert.IsType<T>(main.TabApp.SelectedTab.Controls[0]);
        }
    }
}
