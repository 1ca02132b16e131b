// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the pages that query
// their business objects by an SP code: the rights list (220, object 14 as the users' page opens it) lists the rights
// of the user chosen in the filter dialog it opens (1401); a field's rights (224) and data rights (226), opened by the field rights
// (223) and data rights (225) pages on their first field, list the rights of the group picked in their users' tree
// (3601, 3900). No file holds the saves of 224 and 226 (226's 3905).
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
    public class SBPermissionListFieldAndDataRightsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBPermissionListFieldAndDataRightsTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl220ListsTheRightsOfTheUserChosenInItsFilter()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'L0', N'库存', 'T0' ) "
                    + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'L0O', N'入库单', 'L0' ) "
                    + "insert dbo.SBOperation ( ButtonOperationCode, OperationName, OperationGroupCode, OperationType ) values ( 'L0O.A', N'审核入库单', 'L0O', 2 ) "
                    + "insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'plister', 0 ) "
                    + "insert dbo.SBPermission ( UserID, OperationCode, PermissionType, OperationType ) select UserID, 'L0O.A', 1, 2 from dbo.SBUser where LoginName = N'plister'");
                // the page opens its filter dialog once shown: the user picked on its by-user tab, every system ticked
                WhenDialogShows<TabControl>(tabs =>
                {
                    ComboBox users = tabs.Controls.Find("lstUserName1", true).OfType<ComboBox>().Single();
                    users.SelectedIndex = users.Items.Cast<System.Data.DataRowView>().ToList().FindIndex(r => r["Name"].ToString().TrimEnd() == "plister");
                    ((Button)tabs.FindForm().Controls.Find("btnOK", true).Single()).PerformClick();
                });
                PermissionList page = Assert.IsType<PermissionList>(RequestPage.GetPageByURL("220?_BizObjID=14"));
                RequestPage.ShowMainPage(page, false);
                Check();
                Assert.Equal(new[] { "审核入库单" }, Column(Grid(page), "ListOperationName"));
                Assert.Equal(new[] { "库存" }, Column(Grid(page), "ListSystemName"));
                main.Close();
            }
        }

        [Fact]
        public void PageUrl223OpensAFieldsRightsListingThePickedGroupsRightsOnEachLevel()
        {
            using (FrmMain main = LogIn())
            {
                string groupID = SeedField("SBPermissionControlField", "F9", "PriceNet9", "字段组9",
                    "insert dbo.SBPermissionField ( FieldLevel, FieldName, UserGroupID, RightFieldQuery, RightFieldEdit ) select 0, 'PriceNet9', UserGroupID, 1, 0 from dbo.SBUserGroup where UserGroup = N'字段组9'");
                Control page = (Control)RequestPage.GetPageByURLParams(new[] { "223", "_BizObjID", "35" });
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                Check();
                TreeView users = page.Controls.Find("tvUserGroupAndUser", true).OfType<TreeView>().Single();
                users.SelectedNode = users.Nodes["所有用户"].Nodes["UserGroup_" + groupID];
                Check();
                PermissionField rights = page.Controls.Find("pnlPermissionField", true).Single().Controls.OfType<PermissionField>().Single();
                DataGridView grid = Grid(rights);
                Assert.Equal(new[] { "", "销售9", "销售9" }, Column(grid, "ParentOperationGroup"));
                Assert.Equal(new[] { "", "", "订单9" }, Column(grid, "OperationGroup"));
                // the field's own right, inherited by its levels under the operation groups
                Assert.Equal(new[] { "True", "True", "True" }, Column(grid, "RightFieldQuery"));
                Assert.Equal(new[] { "False", "False", "False" }, Column(grid, "RightFieldEdit"));
                main.Close();
            }
        }

        [Fact]
        public void PageUrl225OpensAFieldsDataRightsListingThePickedGroupsRows()
        {
            using (FrmMain main = LogIn())
            {
                string groupID = SeedField("SBPermissionControlData", "D9", "Region9", "数据组9",
                    "insert dbo.SBPermissionData ( FieldLevel, FieldName, UserGroupID, HasAllDataPermission, AuthorizeObject, RightDataQuery ) "
                    + "select 0, 'Region9', UserGroupID, 0, N'华东', 1 from dbo.SBUserGroup where UserGroup = N'数据组9'");
                Control page = (Control)RequestPage.GetPageByURLParams(new[] { "225", "_BizObjID", "38" });
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                Check();
                TreeView users = page.Controls.Find("tvUserGroupAndUser", true).OfType<TreeView>().Single();
                users.SelectedNode = users.Nodes["所有用户"].Nodes["UserGroup_" + groupID];
                Check();
                PermissionData rights = page.Controls.Find("pnlPermissionData", true).Single().Controls.OfType<PermissionData>().Single();
                // the group's row, then the blank line the page adds for a new one
                Assert.Equal(new[] { "华东", "" }, Column(Grid(rights), "AuthorizeObject"));
                Assert.Equal(new[] { "True", "" }, Column(Grid(rights), "RightDataQuery"));
                main.Close();
            }
        }

        /// <summary>字段权限 (223) opened from its menu by an ordinary user, made in 用户管理 and given that menu only: a group
        /// picked in its users' tree is refused with the page's message, and the field's rights list none of the group's rights.</summary>
        [Fact]
        public void PageUrl223RefusesAnOrdinaryUserTheRightsOfAGroup()
        {
            string groupID;
            using (FrmMain main = LogIn())
            {
                groupID = SeedField("SBPermissionControlField", "F8", "PriceNet8", "字段组8",
                    "insert dbo.SBPermissionField ( FieldLevel, FieldName, UserGroupID, RightFieldQuery, RightFieldEdit ) select 0, 'PriceNet8', UserGroupID, 1, 0 from dbo.SBUserGroup where UserGroup = N'字段组8'");
                GiveMenus(main, Open(main, "用户管理"), "fieldclerk", null, "字段权限");
                main.Close();
            }
            using (FrmMain main = LogIn("fieldclerk"))
            {
                Control page = null;
                // the page opens on 所有用户, no user of the login's own, which it refuses alike
                Boxes(() => page = Open(main, "字段权限"), "OK");
                TreeView users = page.Controls.Find("tvUserGroupAndUser", true).OfType<TreeView>().Single();
                string[] refused = Boxes(() => users.SelectedNode = users.Nodes["所有用户"].Nodes["UserGroup_" + groupID], "OK");
                Check();
                PermissionField rights = page.Controls.Find("pnlPermissionField", true).Single().Controls.OfType<PermissionField>().Single();
                Assert.Contains("当前用户没有可以浏览其他用户权限的权限!", Assert.Single(refused));
                Assert.Empty(Column(Grid(rights), "RightFieldQuery"));
                main.Close();
            }
        }

        /// <summary>A field under rights control in an operation group (code+"O") under a system (code) and a group
        /// with the rights <paramref name="rights"/> inserts: the group's ID.</summary>
        private static string SeedField(string controlTable, string code, string field, string group, string rights)
        {
            Sql("insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( '" + code + "', N'销售9', 'T0' ) "
                + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( '" + code + "O', N'订单9', '" + code + "' ) "
                + "insert dbo.ERP_FieldEntity ( FieldName, FieldCaption ) values ( '" + field + "', N'单价9' ) "
                + "insert dbo." + controlTable + " ( FieldName, OperationGroupCode ) values ( '" + field + "', '" + code + "O' ) "
                + "insert dbo.SBUserGroup ( UserGroup ) values ( N'" + group + "' ) " + rights);
            return Convert.ToString(Scalar("select UserGroupID from dbo.SBUserGroup where UserGroup = N'" + group + "'"));
        }
    }
}
