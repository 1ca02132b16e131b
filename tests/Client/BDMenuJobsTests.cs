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
                // (the customers the class's other tests add, such as the door order's in BillCodingRuleSetOnItsPageNumbersTheNextDoorOrder, left out)
                Assert.Equal(new[] { "甲门窗", "乙门窗" }, Column(Grid(list), "NCodeName").Where(n => n.EndsWith("门窗")));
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
                Assert.Equal(new[] { "甲门窗", "乙门窗", "丙门窗" }, Column(Grid(list), "NCodeName").Where(n => n.EndsWith("门窗")));
                Grid(list).CurrentCell = Grid(list).Rows[Array.IndexOf(Column(Grid(list), "NCodeName"), "丙门窗")].Cells["NCodeName"];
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

        /// <summary>单据编码规则 (menu 2008, page 31026): 销售订单's rule (class 11, object 384 with its segments 395) set by the
        /// page's lists and cells, a date (格式 yyMMdd) and a running number 3 long, a day's numbers restarting; saved without
        /// its running number it is refused with its message, a segment row chosen by mistake is removed by its row header and
        /// the grid's 删除, and saved it is written (38400 with its segments 39500), set in place to a month's and saved again (38401),
        /// and shown again when the page is opened anew. The next door order saved with its 订单编号 left empty is numbered by it (BLLSMInvoiceHeader.Insert through
        /// BLLBDBillCodingRule.CreateBillCoding_New): the day's yyMMdd and 001.</summary>
        [Fact]
        public void BillCodingRuleSetOnItsPageNumbersTheNextDoorOrder()
        {
            using (FrmMain main = LogIn())
            {
                Control page = Open(main, "单据编码规则");
                DataGridView classes = page.Controls.Find("grdBillClass", true).OfType<DataGridView>().Single();
                classes.CurrentCell = classes.Rows[Array.IndexOf(Column(classes, "BDBillClassName"), "销售订单")].Cells["BDBillClassName"];
                Application.DoEvents();
                Check();
                Control rule = Rule(page);
                Click(((Control)FindEditor(rule, "UseBillCodingRule")).Controls.OfType<CheckBox>().Single());
                Pick(FindEditor(rule, "CodingCreateType"), "ConstText", "单据保存时生成");
                Pick(FindEditor(rule, "BillNoAddType"), "ConstText", "按日");
                DataGridView segments = Segments(rule);
                ChooseInCell(segments, 0, "ItemSourceID", "ConstText", "日期");
                ChooseInCell(segments, 0, "CodingFormat", "ConstText", "yyMMdd");
                Check();
                Assert.Equal("缺少[流水号]项，请输入！", Answered(() => FindButton(rule, "btnAddSave").PerformClick()).Trim());
                Assert.Equal(0, Sql("select BillCodingRuleHeaderNo from dbo.BDBillCodingRuleHeader").Count);

                ChooseInCell(segments, 1, "ItemSourceID", "ConstText", "日期");
                ChooseInCell(segments, 2, "ItemSourceID", "ConstText", "流水号");
                TypeCell(segments, 2, "CodingLength", "3");
                // the second date, chosen by mistake, selected by a click on its row's header and removed by the grid's menu's 删除
                ClickRowHeader(segments, 1);
                DeleteByMenu(segments, 1);
                Check();
                Assert.Equal(new[] { "日期", "流水号" }, Shown(segments, "ItemSourceID"));
                FindButton(rule, "btnAddSave").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "日期", "流水号" }, Shown(Segments(rule), "ItemSourceID"));
                System.Data.DataView saved = Sql("select h.UseBillCodingRule, h.CodingCreateType, h.BillNoAddType, h.CodingDescription, r.ItemSourceID, r.CodingFormat, r.CodingLength "
                    + "from dbo.BDBillCodingRuleHeader h inner join dbo.BDBillCodingRule r on r.BillCodingRuleHeaderNo = h.BillCodingRuleHeaderNo where h.BDBillClassID = 11 order by r.CodingLevel");
                Assert.Equal(new[] { "True 1 1 日期+流水号 1 7 6", "True 1 1 日期+流水号 2  3" }, saved.Cast<System.Data.DataRowView>().Select(r => string.Join(" ",
                    r["UseBillCodingRule"], r["CodingCreateType"], r["BillNoAddType"], r["CodingDescription"], r["ItemSourceID"], r["CodingFormat"], Convert.ToDecimal(r["CodingLength"]).ToString("0"))));
                // corrected in place and saved again: a month's numbers restarting, the same rule and segments kept
                Pick(FindEditor(rule, "BillNoAddType"), "ConstText", "按月");
                FindButton(rule, "btnEditSave").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "2 2" }, Sql("select h.BillNoAddType, count(*) from dbo.BDBillCodingRuleHeader h inner join dbo.BDBillCodingRule r "
                    + "on r.BillCodingRuleHeaderNo = h.BillCodingRuleHeaderNo group by h.BillCodingRuleHeaderNo, h.BillNoAddType").Cast<System.Data.DataRowView>().Select(r => r[0] + " " + r[1]));

                // the page opened anew shows the saved rule
                CloseByTabMenu(main, main.TabApp.SelectedTab);
                rule = Rule(Open(main, "单据编码规则"));
                Assert.True(((Control)FindEditor(rule, "UseBillCodingRule")).Controls.OfType<CheckBox>().Single().Checked);
                Assert.Equal("单据保存时生成 按月 日期+流水号", string.Join(" ", FindEditor(rule, "CodingCreateType").Text, FindEditor(rule, "BillNoAddType").Text,
                    FindEditor(rule, "CodingDescription").Text.Trim()));
                segments = Segments(rule);
                Assert.Equal(new[] { "日期", "流水号" }, Shown(segments, "ItemSourceID"));
                Assert.Equal(new[] { "yyMMdd", "" }, Shown(segments, "CodingFormat").Take(2));
                Assert.Equal(new[] { "6", "3" }, segments.Rows.Cast<DataGridViewRow>().Take(2).Select(r => Convert.ToDecimal(r.Cells["CodingLength"].Value).ToString("0")));

                // a door order saved with its number left empty, its customer added from the customer list
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                // 门类销售订单 names the menus of 30001, 30036, 30052 and 30065: the first
                main.MenuMain.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "门类销售订单").PerformClick();
                Check();
                Control orders = main.TabApp.SelectedTab.Controls[0];
                WhenDialogShows<ZalveZa.SM.SMInvoiceDetailDoor_b>(bill =>
                {
                    Assert.Equal("", FindEditor(bill, "InvoiceName").Text.Trim());
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    TypeKeys(FindEditor(bill, "Description"), "编码规则订单");
                    ZalveZa.Controls.TSEditor customer = (ZalveZa.Controls.TSEditor)FindEditor(bill, "CustomerNCodeID");
                    TypeKeys(customer, "规则客户");
                    WhenDialogShows<ZalveZa.BD.NCode_d>(customerPage => FindButton(customerPage, "AddSubmitOnly").PerformClick());
                    customer.Controls.OfType<ZalveZa.UIControl.TSTextBox>().Single().Controls.OfType<Button>().Single().PerformClick();
                    Application.OpenForms.OfType<Controls.BindableListControl>().Last(f => f.Visible).Controls.OfType<Button>().Single(b => b.Visible && b.Text == "+").PerformClick();
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(orders, "btnAdd").PerformClick();
                Check();
                string number = DateTime.Today.ToString("yyMMdd") + "001";
                Assert.Equal(number, Convert.ToString(Scalar("select BillCoding from dbo.SMInvoiceHeader where Description = N'编码规则订单'")).Trim());
                Assert.Contains(number, Column(Grid(orders), "InvoiceName"));
                main.Close();
            }
        }

        /// <summary>The rule page of the class chosen on page 31026, in front of the others.</summary>
        private static Control Rule(Control page)
        {
            return page.Controls.Find("gbBillCoding", true).Single().Controls.OfType<ZalveZa.BD.BDBillCodingRule_b>().First();
        }

        /// <summary>The rule page's segment rows.</summary>
        private static DataGridView Segments(Control rule)
        {
            return rule.Controls.Find("grdChild", true).OfType<DataGridView>().Single();
        }

        /// <summary>The texts the grid's cells of that column show, of its rows holding a segment.</summary>
        private static string[] Shown(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells["ItemSourceID"].Value) != "")
                .Select(r => Convert.ToString(r.Cells[column].FormattedValue).Trim()).ToArray();
        }

        /// <summary>A click on the control, as a user clicks a check box.</summary>
        private static void Click(Control control)
        {
            Assert.True(Usable(control) && control.Enabled);
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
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

        /// <summary>单据编码规则's double-click on the row 销售订单 (object 394, whose list has no edit page) gives no box;
        /// the row's selection shows its rule.</summary>
        [Fact]
        public void BillCodingRuleClassDoubleClickGivesNoBox()
        {
            using (FrmMain main = LogIn())
            {
                Control page = Open(main, "单据编码规则");
                DataGridView classes = page.Controls.Find("grdBillClass", true).OfType<DataGridView>().Single();
                int row = Array.IndexOf(Column(classes, "BDBillClassName"), "销售订单");
                classes.CurrentCell = classes.Rows[row].Cells["BDBillClassName"];
                Application.DoEvents();
                Assert.Null(Answered(() => typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(classes, new object[] { new DataGridViewCellEventArgs(classes.Columns["BDBillClassName"].Index, row) })));
                Assert.True(Usable((Control)FindEditor(Rule(page), "UseBillCodingRule")));
                main.Close();
            }
        }
    }
}
