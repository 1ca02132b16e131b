using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// BD's jobs as a user does them: logged in through FMLogin, the page opened by its main menu item's click, the
    /// rest by the page's toolbar buttons.
    /// </summary>
    public class BDMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDMenuJobsTests(ServerHostFixture fixture) { }

        /// <summary>Clicks the main menu item of that text; the page it opened in a tab.</summary>
        private new Control Open(FrmMain main, string menu)
        {
            main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == menu).PerformClick();
            Application.DoEvents();
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        /// <summary>The texts of the message box that <paramref name="act"/> shows, the box closed.</summary>
        private new string Answered(Action act)
        {
            string texts = null;
            // a timer quicker than the base class's, which would fail the test on the box
            System.Threading.Thread.Sleep(150);
            Application.DoEvents();
            using (Timer answer = new Timer { Interval = 10 })
            {
                answer.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    if (box == null) return;
                    texts = string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                    box.Close();
                };
                answer.Start();
                act();
            }
            Check();
            return texts;
        }

        /// <summary>历史价格 (31021 over object 10062): its own toolbar's 查询 opens the criteria dialog, whose 确定 reads the
        /// prices again; its 关闭 closes the page.</summary>
        [Fact]
        public void HistoryPricesAreQueriedAndThePageClosedByItsToolbar()
        {
            using (FrmMain main = LogIn())
            {
                Control page = Open(main, "历史价格");
                object shown = Grid(page).DataSource;
                bool asked = false;
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria =>
                {
                    asked = true;
                    Button ok = (Button)criteria.FindForm().AcceptButton;
                    Assert.True(ok.Text == "确定" && Usable(ok));
                    ok.PerformClick();
                });
                Press(page, "btnFilterNew");
                Check();
                Assert.True(asked);
                System.Data.DataView read = Assert.IsType<System.Data.DataView>(Grid(page).DataSource);
                Assert.NotSame(shown, read);
                Assert.Equal(Convert.ToInt32(Scalar("select count(*) from dbo.SMInvoiceHistoryPrice")), read.Count);

                Press(page, "btnCloseNew");
                Application.DoEvents();
                Check();
                Assert.True(page.IsDisposed);
                Assert.DoesNotContain(main.TabApp.TabPages.Cast<TabPage>(), t => t.Controls.Contains(page));
                main.Close();
            }
        }

        /// <summary>The customers (客户: page 31001 over business object 10003): listed beside the customer-region tree that
        /// 1000300 reads, each region with the number of its customers; the add button (OA) opens the customer's page (31002),
        /// whose save (BLLBDCustomer.Insert, 1000306) stores the customer; the list shows it when its tab is shown again, without
        /// 刷新, and the edit button (OE) reads it back on its page; the list's 关闭 closes its tab.</summary>
        [Fact]
        public void CustomerAddedFromTheListIsSavedListedAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1005, N'N', N'华北' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1005, N'S', N'华南' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName, RegionNCodeID ) select 501, N'C1', N'甲门窗', NCodeItemID from dbo.BDNCode where NCode = N'N' "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName, RegionNCodeID ) select 502, N'C2', N'乙门窗', NCodeItemID from dbo.BDNCode where NCode = N'N'");

                Control list = Open(main, "客户");
                TabPage listTab = main.TabApp.SelectedTab;
                Assert.IsType<ZalveZa.BD.BDCustomer_q>(list);
                Assert.Equal(new[] { "甲门窗", "乙门窗" }, Column(Grid(list), "NCodeName"));
                TreeView regions = list.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TreeView>()).Single();
                Assert.Equal(new[] { "客户区域", "华北(2)", "华南(0)" }, regions.Nodes.Cast<TreeNode>().Select(n => n.Text));

                FindButton(list, "btnOpenAdd").PerformClick();
                Application.DoEvents();
                Check();
                Control added = Assert.IsType<ZalveZa.BD.NCode_d>(main.TabApp.SelectedTab.Controls[0]);
                // saved without its name: the page's check (VF) says so and nothing is written; saved again with it
                FindEditor(added, "ContactMan").Text = "张三";
                Assert.Contains("客户名称 不能为空", Answered(() => FindButton(added, "AddSubmitOnly").PerformClick()));
                Assert.Equal(0, Sql("select NCodeItemID from dbo.BDCustomer where ContactMan = N'张三'").Count);
                TypeKeys(FindEditor(added, "NCodeName"), "丙门窗");
                FindButton(added, "AddSubmitOnly").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal("张三", Convert.ToString(Scalar("select ContactMan from dbo.BDCustomer where NCodeName = N'丙门窗'")).TrimEnd());

                main.TabApp.SelectedTab = listTab;
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "甲门窗", "乙门窗", "丙门窗" }, Column(Grid(list), "NCodeName"));
                Grid(list).CurrentCell = Grid(list).Rows[2].Cells["NCodeName"];
                FindButton(list, "btnOpenEdit").PerformClick();
                Application.DoEvents();
                Check();
                Control opened = Assert.IsType<ZalveZa.BD.NCode_d>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal("丙门窗", FindEditor(opened, "NCodeName").Text.TrimEnd());
                Assert.Equal("张三", FindEditor(opened, "ContactMan").Text.TrimEnd());
                main.TabApp.SelectedTab = listTab;
                FindButton(list, "btnClose").PerformClick();
                Application.DoEvents();
                Check();
                Assert.DoesNotContain(listTab, main.TabApp.TabPages.Cast<TabPage>());
                main.Close();
            }
        }

        /// <summary>The coding tree (编码分类: page 31011 over business object 31011): the class 物料's codes read from the
        /// database into the tree on its expansion, a code's children (the forbidden one too), and the selected code's child codes not forbidden
        /// listed beside the tree (31012).</summary>
        [Fact]
        public void CodingTreeShowsTheClassCodesAndTheSelectedCodesChildren()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeLevel, NCodeIsLeaf ) values ( 3, N'PF', N'型材', 0, 0 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeLevel, ParentNCodeItemID ) select 3, N'FR', N'框料', 1, NCodeItemID from dbo.BDNCode where NCode = N'PF' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeLevel, ParentNCodeItemID, NCodeForbidden ) select 3, N'SA', N'扇料', 1, NCodeItemID, 1 from dbo.BDNCode where NCode = N'PF' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeLevel ) values ( 4, N'GL', N'玻璃', 0 )");

                Control page = Open(main, "编码分类");
                TreeView tree = page.Controls.Find("tvNCode", true).OfType<TreeView>().Single();
                TreeNode items = Assert.Single(tree.Nodes.Cast<TreeNode>()).Nodes.Cast<TreeNode>().Single(n => n.Text == "物料");
                items.Expand();
                Application.DoEvents();
                Check();
                TreeNode profiles = Assert.Single(items.Nodes.Cast<TreeNode>());
                Assert.Equal("PF(型材)", profiles.Text);
                profiles.Expand();
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "FR(框料)", "SA(扇料)" }, profiles.Nodes.Cast<TreeNode>().Select(n => n.Text));
                tree.SelectedNode = profiles;
                Application.DoEvents();
                Check();
                Control codes = Assert.IsType<ZalveZa.BD.NCodePageRight_q>(page.Controls.Find("pnlSubPage", true).Single().Controls[0]);
                Assert.Equal(new[] { "框料" }, Column(Grid(codes), "NCodeName"));
                main.Close();
            }
        }
    }
}
