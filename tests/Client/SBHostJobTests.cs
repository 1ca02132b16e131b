// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in (the system log (236):
// SBMenuJobsTests): the department data rights (240) count each user's departments, list the
// chosen user's and save the all-departments grant taken back; the data rights settings (241) do the same with customers.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.SBBase.CustomerDataPermission;
using ZalveZa.SBBase.DepartmentDataPermission;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class SBHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBHostJobTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl240ListsAUsersDepartmentsAndSavesTheAllDepartmentsGrantTakenBack()
        {
            using (FrmMain main = LogIn())
            {
                // clerk granted the sales department, buyer all departments
                Sql("insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'dclerk', 0 ) insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'dbuyer', 0 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 14, 'D1', N'销售部' ) "
                    + "insert dbo.SBPermissionDepartment ( UserID, HasAllDepartmentRight ) select UserID, 0 from dbo.SBUser where LoginName = N'dclerk' "
                    + "insert dbo.SBPermissionDepartment ( UserID, HasAllDepartmentRight ) select UserID, 1 from dbo.SBUser where LoginName = N'dbuyer' "
                    + "insert dbo.SBPermissionDepartmentRight ( PermissionDepartmentID, DepartmentNCodeID ) select p.PermissionDepartmentID, c.NCodeItemID "
                    + "from dbo.SBPermissionDepartment p, dbo.SBUser u, dbo.BDNCode c where u.UserID = p.UserID and u.LoginName = N'dclerk' and c.NCode = 'D1'");

                DepartmentDataPermission_b page = Assert.IsType<DepartmentDataPermission_b>(RequestPage.GetPageByURL("240"));
                RequestPage.ShowMainPage(page, true);
                Check();
                TreeView tree = page.Controls.Find("tvUserGroup", true).OfType<TreeView>().Single();
                TreeNode admin = User(tree, "admin"), buyer = User(tree, "dbuyer"), clerk = User(tree, "dclerk");
                Assert.Equal(new[] { "admin(授权数:0)", "dbuyer(授权数:所有)", "dclerk(授权数:1)" }, new[] { admin.Text, buyer.Text, clerk.Text });

                tree.SelectedNode = clerk;
                Check();
                DepartmentPermission rights = page.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<DepartmentPermission>()).Single();
                Assert.Equal(new[] { "销售部" }, Column(rights.Controls.Find("grdPermission", true).OfType<DataGridView>().Single(), "DepartmentNCodeName").Where(n => n != ""));

                // buyer's grant of all departments taken back: saved (1021700) and counted again
                tree.SelectedNode = buyer;
                Assert.True(rights.ckbHasAllDepartmentRight.Checked);
                rights.ckbHasAllDepartmentRight.Checked = false;
                Check();
                Assert.Equal("dbuyer(授权数:0)", buyer.Text);
                tree.SelectedNode = clerk;
                tree.SelectedNode = buyer;
                Assert.False(rights.ckbHasAllDepartmentRight.Checked);
                main.Close();
            }
        }

        [Fact]
        public void PageUrl241ListsAUsersCustomersAndSavesTheAllCustomersGrantTakenBack()
        {
            using (FrmMain main = LogIn())
            {
                // clerk granted one customer, buyer all customers
                Sql("insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'cclerk', 0 ) insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'cbuyer', 0 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, 'C1', N'华安门窗' ) insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, 'C2', N'永固铝业' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName ) select NCodeItemID, NCode, NCodeName from dbo.BDNCode where NCodeClassID = 7 "
                    + "insert dbo.SBPermissionCustomer ( UserID, HasAllCustomerRight ) select UserID, 0 from dbo.SBUser where LoginName = N'cclerk' "
                    + "insert dbo.SBPermissionCustomer ( UserID, HasAllCustomerRight ) select UserID, 1 from dbo.SBUser where LoginName = N'cbuyer' "
                    + "insert dbo.SBPermissionCustomerRight ( PermissionCustomerID, CustomerNCodeID ) select p.PermissionCustomerID, c.NCodeItemID "
                    + "from dbo.SBPermissionCustomer p, dbo.SBUser u, dbo.BDNCode c where u.UserID = p.UserID and u.LoginName = N'cclerk' and c.NCode = 'C1'");

                PermissionDataSetting_b page = Assert.IsType<PermissionDataSetting_b>(RequestPage.GetPageByURL("241"));
                RequestPage.ShowMainPage(page, true);
                Check();
                TreeView tree = page.Controls.Find("tvUserGroup", true).OfType<TreeView>().Single();
                TreeNode admin = User(tree, "admin"), buyer = User(tree, "cbuyer"), clerk = User(tree, "cclerk");
                Assert.Equal(new[] { "admin(授权数:0)", "cbuyer(授权数:所有)", "cclerk(授权数:1)" }, new[] { admin.Text, buyer.Text, clerk.Text });

                tree.SelectedNode = clerk;
                Check();
                CustomerPermission rights = page.Controls.Find("tabpCustomer", true).Single().Controls.OfType<CustomerPermission>().Single();
                Assert.Equal(new[] { "华安门窗" }, Column(rights.Controls.Find("grdPermission", true).OfType<DataGridView>().Single(), "CustomerNCodeName"));
                // the customers not granted to clerk (1010704)
                Assert.Equal(new[] { "永固铝业" }, Column(rights.Controls.Find("grdAllCustomer", true).OfType<DataGridView>().Single(), "CustomerNCodeName"));

                // buyer's grant of all customers taken back: saved (1010705) and read back
                tree.SelectedNode = buyer;
                Assert.True(rights.ckbHasAllCustomerRight.Checked);
                rights.ckbHasAllCustomerRight.Checked = false;
                Check();
                tree.SelectedNode = clerk;
                tree.SelectedNode = buyer;
                Check();
                Assert.False(rights.ckbHasAllCustomerRight.Checked);
                Assert.Equal("cbuyer(授权数:0)", buyer.Text);
                main.Close();
            }
        }

        /// <summary>The node of a user in a data rights page's users' tree.</summary>
        private static TreeNode User(TreeView tree, string loginName)
        {
            return tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith(loginName + "("));
        }
    }
}
