// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the rights control
// page (221, business object 33 as the users' page opens it) shows the operation groups from the database as a tree
// under the top group T0 (select type 2000; dotted codes left out); the field rights (223, object 35) and data
// rights (225, object 38) pages show the users from the database under the groups they are in (select type 3600).
// A field's rights (224) and data rights (226), which 223 and 225 open on their first controlled field, and the rights
// list (220): SBPermissionListFieldAndDataRightsTests.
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
    public class SBOperationGroupAndUserTreesTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBOperationGroupAndUserTreesTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl221ShowsTheOperationGroupsTreeFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'C6', N'销售', 'T0' ) "
                    + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'C6O', N'订单', 'C6' ) "
                    + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'C6.A', N'订单操作', 'C6' )");
                PermissionControl page = Assert.IsType<PermissionControl>(RequestPage.GetPageByURLParams(new[] { "221", "_BizObjID", "33" }));
                RequestPage.ShowMainPage(page, true);
                Check();
                TreeView tree = page.Controls.Find("tvOperationGroup", true).OfType<TreeView>().Single();
                TreeNode sales = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "销售");
                Assert.Equal(new[] { "订单" }, sales.Nodes.Cast<TreeNode>().Select(n => n.Text));
                main.Close();
            }
        }

        [Fact]
        public void PageUrl223ShowsTheUsersUnderTheirGroupsFromTheDatabase()
        {
            AssertUsersTree("223", "35", "字段组6", "pcf6");
        }

        [Fact]
        public void PageUrl225ShowsTheUsersUnderTheirGroupsFromTheDatabase()
        {
            AssertUsersTree("225", "38", "数据组6", "pcd6");
        }

        /// <summary>The page as the users' page opens it: the group seeded with its user, the user under the group.</summary>
        private void AssertUsersTree(string pageType, string bizObjID, string group, string user)
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBUserGroup ( UserGroup ) values ( N'" + group + "' ) "
                    + "insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'" + user + "', 0 ) "
                    + "insert dbo.SBUserRelation ( UserID, UserGroupID ) select u.UserID, g.UserGroupID from dbo.SBUser u, dbo.SBUserGroup g "
                    + "where u.LoginName = N'" + user + "' and g.UserGroup = N'" + group + "'");
                string groupID = Convert.ToString(Scalar("select UserGroupID from dbo.SBUserGroup where UserGroup = N'" + group + "'"));
                string userID = Convert.ToString(Scalar("select UserID from dbo.SBUser where LoginName = N'" + user + "'"));
                Control page = (Control)RequestPage.GetPageByURLParams(new[] { pageType, "_BizObjID", bizObjID });
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                Check();
                TreeView tree = page.Controls.Find("tvUserGroupAndUser", true).OfType<TreeView>().Single();
                TreeNode groupNode = tree.Nodes["所有用户"].Nodes["UserGroup_" + groupID];
                Assert.Equal(group + "(用户组)", groupNode.Text);
                Assert.Equal(new[] { user }, groupNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("User_" + userID, groupNode.Nodes[0].Name);
                main.Close();
            }
        }
    }
}
