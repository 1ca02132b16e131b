// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the customer data
// rights (239) count each user's customers, tick the chosen user's automatic grant from the database and save it
// taken back (1010709). The user group's own edit page (217) saves from the users' page in SBMenuJobsTests.
// The rights query 238 runs against the host in SBPermissionQueryTests (237: no criteria adapter in any file). Not against the host: the user and group copies
// (244/245) save a copy of another's rights that no server file does; 212 has no opener or object in any
// file but the pending UserManage, nor 229-231 but the pending SBConfig_Result, nor 246 any.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.SBBase.CustomerDataPermission;

namespace Tests.Client
{
    public class SBCustomerDataPermissionTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBCustomerDataPermissionTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl239TicksAUsersAutomaticCustomerGrantAndSavesItTakenBack()
        {
            using (FrmMain main = LogIn())
            {
                // the seller is granted customers automatically, with one customer granted
                Sql("insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'aseller', 0 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, 'A1', N'金城门窗' ) "
                    + "insert dbo.SBPermissionCustomer ( UserID, HasAllCustomerRight, IsAutoAddCustomerRight ) select UserID, 0, 1 from dbo.SBUser where LoginName = N'aseller' "
                    + "insert dbo.SBPermissionCustomerRight ( PermissionCustomerID, CustomerNCodeID ) select p.PermissionCustomerID, c.NCodeItemID "
                    + "from dbo.SBPermissionCustomer p, dbo.SBUser u, dbo.BDNCode c where u.UserID = p.UserID and u.LoginName = N'aseller' and c.NCode = 'A1'");

                CustomerDataPermission_b page = Assert.IsType<CustomerDataPermission_b>(RequestPage.GetPageByURL("239"));
                RequestPage.ShowMainPage(page, true);
                Check();
                TreeView tree = page.Controls.Find("tvUserGroup", true).OfType<TreeView>().Single();
                TreeNode seller = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("aseller("));
                Assert.Equal("aseller(授权数:1)", seller.Text);

                tree.SelectedNode = seller;
                Check();
                CustomerPermission rights = page.Controls.Find("pnlSetting", true).Single().Controls.OfType<CustomerPermission>().Single();
                Assert.True(rights.ckbHasAutoAddCustomerRight.Checked);

                // the automatic grant taken back: saved (1010709) and read back on the user's reselection
                rights.ckbHasAutoAddCustomerRight.Checked = false;
                Check();
                Assert.False(Convert.ToBoolean(Scalar("select IsAutoAddCustomerRight from dbo.SBPermissionCustomer p, dbo.SBUser u where u.UserID = p.UserID and u.LoginName = N'aseller'")));
                tree.SelectedNode = tree.Nodes[0];
                tree.SelectedNode = seller;
                Check();
                Assert.False(rights.ckbHasAutoAddCustomerRight.Checked);
                main.Close();
            }
        }
    }
}
