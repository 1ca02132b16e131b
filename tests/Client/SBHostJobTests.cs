// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the system log (236)
// lists the log lines of the database; the department data rights (240) count each user's departments, list the
// chosen user's and save the all-departments grant taken back.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.SBBase.DepartmentDataPermission;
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

        [Fact]
        public void PageUrl240ListsAUsersDepartmentsAndSavesTheAllDepartmentsGrantTakenBack()
        {
            using (FrmMain main = LogIn())
            {
                // clerk (2) granted the sales department, buyer (3) all departments
                Sql("insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'clerk', 0 ) insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'buyer', 0 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 14, 'D1', N'销售部' ) "
                    + "insert dbo.SBPermissionDepartment ( UserID, HasAllDepartmentRight ) values ( 2, 0 ) "
                    + "insert dbo.SBPermissionDepartment ( UserID, HasAllDepartmentRight ) values ( 3, 1 ) "
                    + "insert dbo.SBPermissionDepartmentRight ( PermissionDepartmentID, DepartmentNCodeID ) select 1, NCodeItemID from dbo.BDNCode where NCode = 'D1'");

                DepartmentDataPermission_b page = Assert.IsType<DepartmentDataPermission_b>(RequestPage.GetPageByURL("240"));
                RequestPage.ShowMainPage(page, true);
                Check();
                TreeView tree = page.Controls.Find("tvUserGroup", true).OfType<TreeView>().Single();
                TreeNodeCollection users = tree.Nodes[0].Nodes;
                Assert.Equal(new[] { "admin(授权数:0)", "buyer(授权数:所有)", "clerk(授权数:1)" }, users.Cast<TreeNode>().Select(n => n.Text));

                tree.SelectedNode = users[2];
                Check();
                DepartmentPermission rights = page.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<DepartmentPermission>()).Single();
                Assert.Equal(new[] { "销售部" }, Column(rights.Controls.Find("grdPermission", true).OfType<DataGridView>().Single(), "DepartmentNCodeName"));

                // buyer's grant of all departments taken back: saved (1021700) and counted again
                tree.SelectedNode = users[1];
                Assert.True(rights.ckbHasAllDepartmentRight.Checked);
                rights.ckbHasAllDepartmentRight.Checked = false;
                Check();
                Assert.Equal("buyer(授权数:0)", users[1].Text);
                tree.SelectedNode = users[2];
                tree.SelectedNode = users[1];
                Assert.False(rights.ckbHasAllDepartmentRight.Checked);
                main.Close();
            }
        }
    }
}
