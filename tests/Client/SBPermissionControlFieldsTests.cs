// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the fields under
// rights control of an operation group (222, FieldControl), opened by the rights control page (221) with business
// object 35 when a group whose operations name a business object is picked, list that group's fields.
// Deleting a user group from 210 is SBUserGroupDeleteTests' job.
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
    public class SBPermissionControlFieldsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBPermissionControlFieldsTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl222ListsTheControlledFieldsOfTheOperationGroupPickedIn221()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'C7', N'采购', 'T0' ) "
                    + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'C7O', N'采购单', 'C7' ) "
                    + "insert dbo.SBOperation ( ButtonOperationCode, OperationGroupCode, OperationBizObjID ) values ( 'C7O_btnSave', 'C7O', 10036 ) "
                    + "insert dbo.ERP_FieldEntity ( FieldName, FieldCaption ) values ( 'PurPrice7', N'采购价' ) "
                    + "insert dbo.SBPermissionControlField ( FieldName, OperationGroupCode ) values ( 'PurPrice7', 'C7O' ) "
                    + "insert dbo.SBPermissionControlField ( FieldName, OperationGroupCode ) values ( 'PurPrice7', 'C7R' )");
                PermissionControl page = Assert.IsType<PermissionControl>(RequestPage.GetPageByURLParams(new[] { "221", "_BizObjID", "33" }));
                RequestPage.ShowMainPage(page, true);
                Check();
                TreeView tree = page.Controls.Find("tvOperationGroup", true).OfType<TreeView>().Single();
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "采购").Nodes.Cast<TreeNode>().Single(n => n.Text == "采购单");
                Check();
                FieldControl fields = page.Controls.Find("pnlFieldControl", true).Single().Controls.OfType<FieldControl>().Single();
                DataGridView grid = Grid(fields);
                Assert.Equal(new[] { "PurPrice7" }, Column(grid, "FieldName"));
                Assert.Equal(new[] { "字段", "字段名称", "操作组" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
                Assert.Equal(new[] { "C7O" }, Column(grid, "OperationGroupCode"));
                main.Close();
            }
        }
    }
}
