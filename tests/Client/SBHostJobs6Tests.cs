// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the rights control
// page (221, business object 33 as the users' page opens it) shows the operation groups from the database as a tree
// under the top group T0 (select type 2000; dotted codes left out).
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
    public class SBHostJobs6Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBHostJobs6Tests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl221ShowsTheOperationGroupsTreeFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'T0', N'功能', null ) "
                    + "insert dbo.SBOperationGroup ( OperationGroupCode, OperationGroup, ParentOperationGroupCode ) values ( 'C6', N'销售', 'T0' ) "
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
    }
}
