// SM 068 against the server host process (ServerHostFixture): the price-adjust project manager (page 30049) opened by
// its page code as the page factory opens it, listing the schemes the host read from the database and showing the
// selected scheme's sample order values; a scheme renamed from the tree menu's edit (the scheme editor's 1105801,
// BLLMMAdjustPriceProject.Update) is saved and read back into the tree.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.SM.AdjustPriceProject;

namespace Tests.Client
{
    public class SMAdjustPriceProjectManagerTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMAdjustPriceProjectManagerTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl30049ListsTheSchemesAndRenamesOneFromItsMenu()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMAdjustPriceProject ( ProjectName, ProductName, PriceAreaQty, CustomerName ) values ( N'标准门方案', N'实木门', 2.5, N'华美门业' )");
                object id = Scalar("select ProjectID from dbo.MMAdjustPriceProject where ProjectName = N'标准门方案'");

                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30049"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();

                var page = Assert.IsType<AdjustPriceProjectManager>(main.TabApp.SelectedTab.Controls[0]);
                TreeView schemes = (TreeView)page.Controls.Find("tvProject", true)[0];
                Assert.Equal(new[] { "标准门方案" }, Texts(schemes));
                schemes.SelectedNode = schemes.Nodes[0].Nodes[0];
                Check();
                Assert.Equal("实木门", page.Controls.Find("txtProductName", true)[0].Text);

                WhenDialogShows<frmAdjustProjectEditor>(editor =>
                {
                    editor.Controls.Find("txtProjectName", true)[0].Text = "高端门方案";
                    Click((Button)editor.Controls.Find("btnSave", true)[0]);
                });
                ((ToolStripMenuItem)typeof(AdjustPriceProjectManager).GetField("tsmiEditProject", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).PerformClick();
                Check();

                Assert.Equal("高端门方案", Scalar("select ProjectName from dbo.MMAdjustPriceProject where ProjectID = " + id));
                Assert.Equal(new[] { "高端门方案" }, Texts(schemes));
                main.Close();
            }
        }

        private static string[] Texts(TreeView schemes)
        {
            return schemes.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        private static void Click(Button button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }
    }
}
