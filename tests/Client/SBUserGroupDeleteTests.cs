// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the users' page
// (210, UserManageNew, as the menu opens it) lists the user groups in its groups' list, and its toolbar's delete
// removes a group picked there (1005002, BLLSBUserGroup.Delete) when no user is picked in the users' list.
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.SBBase;

namespace Tests.Client
{
    public class SBUserGroupDeleteTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBUserGroupDeleteTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl210ListsTheUserGroupsAndDeletesOnePickedInTheGroupsList()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBUserGroup ( UserGroup, IsAdminGroup ) values ( N'质检', 0 )");
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("210?_BizObjID=10036"), false);
                UserManageNew page = Assert.IsType<UserManageNew>(main.TabApp.SelectedTab.Controls[0]);
                Check();
                DataGridView groups = page.Controls.Find("grdGroup", true).OfType<DataGridView>().Single();
                Assert.Equal(new[] { "系统管理员", "质检" }, Column(groups, "UserGroup"));

                Grid(page).ClearSelection();
                groups.ClearSelection();
                groups.Rows[1].Selected = true;
                // the question answered yes by a timer quicker than the base class's (which closes it unanswered), once
                // the base's overdue tick is past
                System.Threading.Thread.Sleep(150);
                Application.DoEvents();
                using (Timer yes = new Timer { Interval = 10 })
                {
                    yes.Tick += delegate
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                        Button answer = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                        if (answer != null) answer.PerformClick();
                    };
                    yes.Start();
                    FindButton(page, "btnDelete").PerformClick();
                }
                Check();
                Assert.Equal(new[] { "系统管理员" }, Column(groups, "UserGroup"));
                Assert.Equal(0, Sql("select UserGroupID from dbo.SBUserGroup where UserGroup = N'质检'").Count);
                main.Close();
            }
        }
    }
}
