// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the rights page (218)
// lists a group's operations with a user's rights (219, SP 1003702 in the request form 219 sends) and saves a grant
// from its authorize button (SP 1301, one operation a row), read back by the page's requery.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.SBBase;

namespace Tests.Client
{
    public class SBPermissionAuthorizeTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBPermissionAuthorizeTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl218ListsAGroupsOperationsWithTheUsersRightsAndSavesTheGrantsOfItsAuthorizeButton()
        {
            using (FrmMain main = LogIn())
            {
                // pclerk may add users (M2.A.Add) but not delete them (M2.A.Del); another group's operation stays out of the list
                Sql("insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'pclerk', 0 ) "
                    + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M2.A', N'用户操作', 'M2' ) "
                    + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'M2.Q', N'用户查询', 'M2' ) "
                    + "insert dbo.SBOperation ( ButtonOperationCode, OperationGroupCode, OperationType, OperationName, OperationContent ) values ( 'M2.A.Add', 'M2.A', 0, N'新增用户', 'btnAddUser' ) "
                    + "insert dbo.SBOperation ( ButtonOperationCode, OperationGroupCode, OperationType, OperationName, OperationContent ) values ( 'M2.A.Del', 'M2.A', 1, N'删除用户', 'btnDelUser' ) "
                    + "insert dbo.SBOperation ( ButtonOperationCode, OperationGroupCode, OperationType, OperationName, OperationContent ) values ( 'M2.Q.Find', 'M2.Q', 2, N'查询用户', 'btnFind' ) "
                    + "insert dbo.SBPermission ( UserID, OperationCode, OperationType, PermissionType ) select UserID, 'M2.A.Add', 0, 1 from dbo.SBUser where LoginName = N'pclerk'");
                string userID = Convert.ToString(Scalar("select UserID from dbo.SBUser where LoginName = N'pclerk'"));

                Permission page = Open(userID);
                Operation operations = Operations(page);
                Assert.Equal(new[] { "新增用户", "删除用户" }, Column(Grid(operations), "OperationName"));
                Assert.Equal(new[] { "1", "0" }, Column(Grid(operations), "PermissionType"));

                // all the group's operations granted and saved (1301 a row), the page's requery reads them back
                ((Button)page.Controls.Find("btnAllSelect", true).Single()).PerformClick();
                Button authorize = (Button)page.Controls.Find("btnAuthorize", true).Single();
                Assert.True(authorize.Enabled);
                authorize.PerformClick();
                Check();
                Assert.False(authorize.Enabled);
                Assert.Equal(new[] { "1", "1" }, Column(Grid(operations), "PermissionType"));
                Assert.Equal(new[] { "M2.A.Add", "M2.A.Del" }, Sql("select OperationCode from dbo.SBPermission where UserID = " + userID
                    + " and PermissionType = 1 order by OperationCode").Cast<System.Data.DataRowView>().Select(r => r["OperationCode"].ToString().TrimEnd()));

                // reopened for pclerk: the saved grants
                page = Open(userID);
                Assert.Equal(new[] { "1", "1" }, Column(Grid(Operations(page)), "PermissionType"));
                main.Close();
            }
        }

        /// <summary>218 as the users' page opens it for the user, the menu's operation group (M2.A) chosen.</summary>
        private Permission Open(string userID)
        {
            Permission page = Assert.IsType<Permission>(RequestPage.GetPageByURLParams(new[] { "218", "_BizObjID", "13",
                "SelectedObject", "User", "SelectedObjectName", "pclerk", "SelectedObjectID", userID }));
            RequestPage.ShowMainPage(page, true);
            Check();
            TreeView tree = page.Controls.Find("tvOperationGroup", true).OfType<TreeView>().Single();
            TreeNode menu = tree.Nodes.Cast<TreeNode>().Single(n => n.Name == "M2");
            tree.SelectedNode = menu.Nodes.Cast<TreeNode>().Single(n => n.Name == "M2.A");
            Check();
            return page;
        }

        private static Operation Operations(Permission page)
        {
            return page.Controls.Find("pnlOperation", true).Single().Controls.OfType<Operation>().Single();
        }
    }
}
