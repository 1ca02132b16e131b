// SB 067's jobs by clicks, as a user meets them: logged in through FMLogin on the shipped database, the page opened by
// its main menu's item and the job done by the page's toolbar and buttons.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.SBBase;

namespace Tests.Client
{
    public class SBMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBMenuJobsTests(ServerHostFixture fixture) { }

        /// <summary>用户管理 (210) lists the users; its 新增用户 opens the user's page (216), whose save refuses an empty
        /// 用户名 with the page's own message and then adds the user with the group moved into it and the employee its 职员's
        /// list adds, and closes: the list shows the user without 刷新, and the user's row opens it again with its name and
        /// group read back.</summary>
        [Fact]
        public void UsersPageAddsAUserThatItListsAndOpensAgain()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBUserGroup ( UserGroup, IsAdminGroup ) values ( N'销售组', 0 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 9, 'E-01', N'王会计' ) "
                    + "insert dbo.BDEmployee ( NCodeItemID ) select NCodeItemID from dbo.BDNCode where NCode = 'E-01'");
                Control list = Open(main, "用户管理");
                Assert.Contains("admin", Column(Grid(list), "LoginNameCurr"));

                FindButton(list, "btnOpenAdd").PerformClick();
                UserDefine user = Page<UserDefine>(main);
                // 保存&关闭 with the name left empty: the page's own check says so, nothing is written, the page stays usable
                int count = Sql("select UserID from dbo.SBUser").Count;
                Assert.Contains("用户名 不能为空", Answer(() => Press(user, "AddSubmit")));
                Assert.Equal(count, Sql("select UserID from dbo.SBUser").Count);
                FindEditor(user, "LoginNameCurr").Text = "clerk";
                // the employee picked from its prompt's list
                ZalveZa.Controls.TSEditor employee = (ZalveZa.Controls.TSEditor)FindEditor(user, "EmployeeNCodeID");
                Pick(employee, "NCodeName", "王会计");
                Assert.Equal("王会计", employee.Text);
                // a new employee instead, by its list's add button: the typed name on the employee's page (31002) in a
                // dialog, saved there and returned into the editor
                employee.Text = "赵六";
                WhenDialogShows<ZalveZa.BD.NCode_d>(page =>
                {
                    Assert.Equal("赵六", FindEditor(page, "NCodeName").Text.TrimEnd());
                    FindEditor(page, "EmployeeNo").Text = "E-02";
                    FindButton(page, "AddSubmitOnly").PerformClick();
                });
                employee.Controls.OfType<ZalveZa.UIControl.TSTextBox>().Single().Controls.OfType<Button>().Single().PerformClick();
                Application.OpenForms.OfType<Controls.BindableListControl>().Last(f => f.Visible).Controls.OfType<Button>()
                    .Single(b => b.Visible && b.Text == "+").PerformClick();
                Check();
                Assert.Equal("赵六", employee.Text);
                // its groups' tab
                TabControl tabs = (TabControl)user.Controls.Find("tabMain", true).Single();
                tabs.SelectedTab = tabs.TabPages["tpUserGroup"];
                ListBox groups = (ListBox)user.Controls.Find("lstRight", true).Single();
                groups.SelectedItem = groups.Items.Cast<System.Data.DataRowView>().Single(r => r["UserGroup"].ToString().TrimEnd() == "销售组");
                Press(user, "btnToLeft");
                Press(user, "AddSubmit");
                Check();
                Assert.Equal("销售组", Convert.ToString(Scalar("select g.UserGroup from dbo.SBUser u, dbo.SBUserRelation r, dbo.SBUserGroup g "
                    + "where r.UserID = u.UserID and g.UserGroupID = r.UserGroupID and u.LoginName = N'clerk'")).TrimEnd());
                Assert.Equal("赵六", Convert.ToString(Scalar("select c.NCodeName from dbo.SBUser u, dbo.BDNCode c where c.NCodeItemID = u.EmployeeNCodeID and u.LoginName = N'clerk'")));
                // 保存&关闭 after the refused save closes the page as a first save does
                Assert.DoesNotContain(user, main.TabApp.TabPages.Cast<TabPage>().SelectMany(t => t.Controls.Cast<Control>()));
                DataGridView users = Grid(list);
                int row = Array.IndexOf(Column(users, "LoginNameCurr"), "clerk");
                Assert.True(row >= 0);

                // the user's row double-clicked: its page again, in edit
                users.CurrentCell = users.Rows[row].Cells["LoginNameCurr"];
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(users, new object[] { new DataGridViewCellEventArgs(users.Columns["LoginNameCurr"].Index, row) });
                user = Page<UserDefine>(main);
                Assert.Equal("clerk", FindEditor(user, "LoginNameCurr").Text.TrimEnd());
                Assert.Equal(new[] { "销售组" }, ((ListBox)user.Controls.Find("lstLeft", true).Single()).Items.Cast<System.Data.DataRowView>()
                    .Select(r => r["UserGroup"].ToString().TrimEnd()));
                main.Close();
            }
        }

        /// <summary>用户管理's 新增用户组 opens the group's page (217) as a dialog, whose save adds the group with the user
        /// moved into it; the groups' list below the users shows it on the dialog's closing, as 用户组 (211) lists it.</summary>
        [Fact]
        public void UsersPageAddsAGroupThatTheGroupListsShow()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'gmember', 0 )");
                Control list = Open(main, "用户管理");
                WhenDialogShows<UserGroupDefine>(group =>
                {
                    MoveIn(group, "gmember");
                    FindEditor(group, "UserGroup").Text = "仓管组";
                    Press(group, "AddSubmit");
                });
                FindButton(list, "btnOpenAddUserGroup").PerformClick();
                Check();
                Assert.Equal("gmember", Convert.ToString(Scalar("select u.LoginName from dbo.SBUserRelation r, dbo.SBUser u, dbo.SBUserGroup g "
                    + "where u.UserID = r.UserID and g.UserGroupID = r.UserGroupID and g.UserGroup = N'仓管组'")).TrimEnd());
                Assert.Contains("仓管组", Column((DataGridView)list.Controls.Find("grdGroup", true).Single(), "UserGroup"));

                Assert.Contains("仓管组", Column(Grid(Open(main, "用户组")), "UserGroup"));
                main.Close();
            }
        }

        /// <summary>用户管理's 新增用户组, with no member yet: a name typed into the members' search box and Enter finds none
        /// and leaves the dialog usable, with no error; the same name in the other users' box selects that user.</summary>
        [Fact]
        public void NewGroupsMemberSearchOnAnEmptyListFindsNone()
        {
            using (FrmMain main = LogIn())
            {
                Control list = Open(main, "用户管理");
                WhenDialogShows<UserGroupDefine>(group =>
                {
                    foreach (string name in new[] { "txtLocLeft", "txtLocRight" })
                    {
                        TextBox box = group.Controls.Find(name, true).OfType<TextBox>().Single();
                        Assert.True(Usable(box) && box.Enabled, name + " is not shown or enabled");
                        box.Focus();
                        foreach (char key in "admin\r")
                            typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                                .Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)key, IntPtr.Zero) });
                    }
                    Assert.Null(((ListBox)group.Controls.Find("lstLeft", true).Single()).SelectedItem);
                    Assert.Equal("admin", ((System.Data.DataRowView)((ListBox)group.Controls.Find("lstRight", true).Single()).SelectedItem)["LoginNameCurr"].ToString().TrimEnd());
                });
                FindButton(list, "btnOpenAddUserGroup").PerformClick();
                Check();
                main.Close();
            }
        }

        /// <summary>用户管理's 权限管理 on a user's row opens the rights dialog (UserPermission) on the user: its menus
        /// with the user's rights read from the database; a menu ticked and 更新 saves the user's right on it.</summary>
        [Fact]
        public void UsersPageGrantsAUserAMenuFromItsRightsDialog()
        {
            using (FrmMain main = LogIn())
            {
                // the user; the users' menu is the schema's M1.M, as the login's menu check names it
                Sql("insert dbo.SBUser ( LoginName, IsForbidLogin ) values ( N'rclerk', 0 )");
                string userID = Convert.ToString(Scalar("select UserID from dbo.SBUser where LoginName = N'rclerk'"));
                Control list = Open(main, "用户管理");
                DataGridView users = Grid(list);
                int row = Array.IndexOf(Column(users, "LoginNameCurr"), "rclerk");
                users.CurrentCell = users.Rows[row].Cells["LoginNameCurr"];
                users.Rows[row].Selected = true;
                WhenDialogShows<UserPermission>(rights =>
                {
                    DataGridView menus = (DataGridView)rights.Controls.Find("grdPerm", true).Single();
                    int menu = Array.IndexOf(Column(menus, "OperationGroup"), "用户管理");
                    Assert.Equal("0", Column(menus, "PermissionType")[menu]);
                    Tick(menus, menu, "PermissionType");
                    FindButton(rights, "btnSubmit").PerformClick();
                });
                FindButton(list, "btnPermissionManage").PerformClick();
                Check();
                Assert.Equal("1", Convert.ToString(Scalar("select PermissionType from dbo.SBPermission where UserID = " + userID + " and OperationCode = 'M1.M'")));
                main.Close();
            }
        }

        /// <summary>系统日志 (236) lists the log lines of the database, its clear button shown.</summary>
        [Fact]
        public void SystemLogListsTheLogLinesOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SB', 'Login', N'登录' ) "
                    + "insert dbo.SBSysLog ( LoginName, LogModule, LogStatusName, LogDescription ) values ( N'admin', 'SM', 'Save', N'SO-1' )");
                Control log = Open(main, "系统日志");
                Assert.Equal(new[] { "登录", "SO-1" }, Column(Grid(log), "LogDescription"));
                // its clear (清空日志, the code's export-and-delete dialog) shown and enabled
                Assert.Equal("清空日志", FindButton(log, "btnClear").Text);
                main.Close();
            }
        }

        /// <summary>权限列表 (220) asks for its filter on opening: after its 确定筛选, and after its 取消筛选 when 筛选 asks again,
        /// the main window takes clicks again (the window system has it enabled). 数据权限设置 (241)'s employees' and regions'
        /// tabs list the accounts with their grants (select types 1028700, 1028900), with no error box.</summary>
        [Fact]
        public void PermissionListGivesTheWindowBackAndDataRightsOpenTheirEmployeesAndRegionsTabs()
        {
            using (FrmMain main = LogIn())
            {
                Control list = null;
                Filter(main, "btnOK", () => list = Open(main, "权限列表"));
                Filter(main, "btnCancel", () => FindButton(list, "btnFilter").PerformClick());

                Control rights = Open(main, "数据权限设置");
                TabControl tabs = (TabControl)rights.Controls.Find("tabControl1", true).Single();
                foreach (string tab in new[] { "tabpEmployee", "tabRegion" })
                {
                    tabs.SelectedTab = tabs.TabPages[tab];
                    Check();
                    TreeView tree = rights.Controls.Find("tvUserGroup", true).OfType<TreeView>().Single();
                    Assert.Contains("admin(授权数:0)", tree.Nodes["所有账户"].Nodes.Cast<TreeNode>().Select(n => n.Text));
                }
                main.Close();
            }
        }

        /// <summary>数据权限设置 (241) grants an ordinary user, made in 用户管理, a customer and an employee made in 客户 and 编码分类,
        /// and takes the employee back: the customer's row chosen by its row header in the customers' list (object
        /// 10129, its row headers shown by the query's QueryOption) and 授权 >> (1010705); the employee chosen in the code cell
        /// of the employees' grid's new row (object 10288) and granted by its prompt's return (1028700), taken back by the row
        /// deleted (1028701). The user's node counts the grants after each. The customers' tab's 地区 (object 10015) shows its
        /// list button within its box and lists the regions, its 查询 by North the customers of North; the
        /// departments' grid's cell lists the departments, its column's class, and not the customers. 字段权限 (223)'s root
        /// 所有字段 clicked takes its root branch (its first field selected, where there is one) with no error box.</summary>
        [Fact]
        public void DataRightsGrantAUserACustomerAndAnEmployeeAndTakeTheEmployeeBack()
        {
            using (FrmMain main = LogIn())
            {
                Control coding = Open(main, "编码分类");
                foreach (string[] code in new[] { new[] { "职员", "数权职员" }, new[] { "部门", "Dept A" }, new[] { "区域", "North" } })
                {
                    Control page = AddCode(main, coding, code[0]);
                    TypeKeys(FindEditor(page, "NCodeName"), code[1]);
                    FindButton(page, "AddSubmitOnly").PerformClick();
                    Application.DoEvents();
                    Check();
                }
                // 数权客户 in North, chosen on its page
                Control customers = Open(main, "客户");
                foreach (string name in new[] { "数权客户", "数权客户乙" })
                {
                    main.TabApp.SelectedTab = (TabPage)customers.Parent;
                    FindButton(customers, "btnOpenAdd").PerformClick();
                    Control customer = Page<ZalveZa.BD.NCode_d>(main);
                    TypeKeys(FindEditor(customer, "NCodeName"), name);
                    if (name == "数权客户")
                        Pick((ZalveZa.UIControl.ITSEditor)FindEditor(customer, "RegionNCodeID"), "fTVItemName", "North");
                    FindButton(customer, "AddSubmitOnly").PerformClick();
                }
                FindButton(Open(main, "用户管理"), "btnOpenAdd").PerformClick();
                UserDefine user = Page<UserDefine>(main);
                TypeKeys(FindEditor(user, "LoginNameCurr"), "dataclerk");
                Press(user, "AddSubmit");
                Check();
                string userID = Convert.ToString(Scalar("select UserID from dbo.SBUser where LoginName = N'dataclerk'"));

                Control rights = Open(main, "数据权限设置");
                TabControl tabs = (TabControl)rights.Controls.Find("tabControl1", true).Single();
                Func<TreeNode> clerk = () => rights.Controls.Find("tvUserGroup", true).OfType<TreeView>().Single()
                    .Nodes["所有账户"].Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("dataclerk("));
                TreeNode node = clerk();
                node.TreeView.SelectedNode = node;
                Check();
                DataGridView all = (DataGridView)tabs.TabPages["tabpCustomer"].Controls.Find("grdAllCustomer", true).Single();
                // 地区's button within its box, North chosen in its list, 查询: the customers of North
                Control region = (Control)FindEditor(tabs.TabPages["tabpCustomer"], "txtRegion");
                Button listButton = region.Controls.OfType<ZalveZa.UIControl.TSTextBox>().Single().Controls.OfType<Button>().Single();
                Assert.True(region.RectangleToScreen(region.ClientRectangle).Contains(listButton.RectangleToScreen(listButton.ClientRectangle)), "地区's list button lies outside it");
                Pick((ZalveZa.UIControl.ITSEditor)region, "fTVItemName", "North");
                Press(tabs.TabPages["tabpCustomer"], "btnSearch");
                Check();
                Assert.Equal(new[] { "数权客户" }, Column(all, "CustomerNCodeName"));
                ClickRowHeader(all, Array.IndexOf(Column(all, "CustomerNCodeName"), "数权客户"));
                ClickLink(tabs.TabPages["tabpCustomer"], "lkAdd");
                Check();
                Assert.Equal(new[] { "数权客户" }, Column((DataGridView)tabs.TabPages["tabpCustomer"].Controls.Find("grdPermission", true).Single(), "CustomerNCodeName"));
                Assert.Equal("数权客户", Convert.ToString(Scalar("select c.NCodeName from dbo.SBPermissionCustomer p, dbo.SBPermissionCustomerRight r, dbo.BDNCode c "
                    + "where r.PermissionCustomerID = p.PermissionCustomerID and c.NCodeItemID = r.CustomerNCodeID and p.UserID = " + userID)).TrimEnd());
                Assert.Equal("dataclerk(授权数:1)", node.Text);

                tabs.SelectedTab = tabs.TabPages["tabpEmployee"];
                Check();
                node = clerk();
                node.TreeView.SelectedNode = node;
                Check();
                DataGridView employees = (DataGridView)tabs.TabPages["tabpEmployee"].Controls.Find("grdPermission", true).Single();
                ChooseInCell(employees, employees.Rows.Count - 1, "EmployeeNCodeID", "NCodeName", "数权职员");
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "数权职员" }, Column(employees, "EmployeeNCodeName").Where(n => n != ""));
                string granted = "select c.NCodeName from dbo.SBPermissionEmployee p, dbo.SBPermissionEmployeeRight r, dbo.BDNCode c "
                    + "where r.PermissionEmployeeID = p.PermissionEmployeeID and c.NCodeItemID = r.EmployeeNCodeID and p.UserID = " + userID;
                Assert.Equal("数权职员", Convert.ToString(Scalar(granted)).TrimEnd());
                Assert.Equal("dataclerk(授权数:1)", node.Text);
                // taken back: the row chosen by its header and deleted by the grid's context menu
                ClickRowHeader(employees, 0);
                DeleteByMenu(employees, 0);
                Application.DoEvents();
                Check();
                Assert.Empty(Sql(granted));
                Assert.Empty(Column(employees, "EmployeeNCodeName").Where(n => n != ""));
                Assert.Equal("dataclerk(授权数:0)", node.Text);

                // the departments' cell lists Dept A, and no customer
                tabs.SelectedTab = tabs.TabPages["tabpDepartment"];
                Check();
                node = clerk();
                node.TreeView.SelectedNode = node;
                Check();
                DataGridView departments = (DataGridView)tabs.TabPages["tabpDepartment"].Controls.Find("grdPermission", true).Single();
                ChooseInCell(departments, departments.Rows.Count - 1, "DepartmentNCodeID", "NCodeName", "Dept A");
                Assert.DoesNotContain("数权客户", Application.OpenForms.OfType<Controls.BindableListControl>().Last().ItemList.Cast<System.Data.DataRowView>()
                    .Select(r => r["NCodeName"].ToString().TrimEnd()));

                // 字段权限's root clicked: no box
                Control fields = Open(main, "字段权限");
                TreeView tree = (TreeView)fields.Controls.Find("tvField", true).Single();
                tree.SelectedNode = tree.Nodes["所有字段"];
                Application.DoEvents();
                Check();
                main.Close();
            }
        }

        /// <summary>用户管理's rights dialog grants the purchase orders: two users made in 用户管理 are each given the
        /// menu 采购订单 there, which ticks its operations, the second's 新增采购订单 unticked again, and 更新. Logged in, the first
        /// adds a glass order from 采购订单 and saves it; the second's 新增 is refused with the operation's name.</summary>
        [Fact]
        public void RightsDialogGrantsAUserThePurchaseOrdersAdd()
        {
            using (FrmMain main = LogIn())
            {
                Control coding = Open(main, "编码分类");
                Control code = AddCode(main, coding, "供应商");
                TypeKeys(FindEditor(code, "NCodeName"), "PO Supplier");
                FindButton(code, "AddSubmitOnly").PerformClick();
                MakeMaterial(main, "Glass", "G1", "权限玻璃");
                Control list = Open(main, "用户管理");
                GiveMenus(main, list, "pobuyer", null, "采购订单");
                GiveMenus(main, list, "pobarred", "新增采购订单", "采购订单");
                main.Close();
            }
            using (FrmMain main = LogIn("pobuyer"))
            {
                Control list = Open(main, "采购订单");
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailGlass_b>(bill =>
                {
                    TypeKeys(FindEditor(bill, "PurchaseOrderCoding"), "PO-R60");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    Pick(FindEditor(bill, "SupplierNCodeID"), "NCodeName", "PO Supplier");
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "权限玻璃");
                    foreach (string attrib in new[] { "ItemAttrib1", "ItemAttrib2", "ItemAttrib3", "ItemAttrib6" }) TypeCell(lines, 0, attrib, "5");
                    TypeCell(lines, 0, "PurchaseQty", "2");
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                Press(list, "btnAddGlass");
                Check();
                Assert.Equal(1, Sql("select 1 from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-R60'").Count);
                main.Close();
            }
            using (FrmMain main = LogIn("pobarred"))
            {
                Control list = Open(main, "采购订单");
                Assert.Contains("该账户没有[新增采购订单]权限，操作被取消", Answer(() => Press(list, "btnAddGlass")));
                main.Close();
            }
        }

        /// <summary>The schema's rights catalogue: two users made in 用户管理 are given 客户 and 门类销售订单 in the
        /// rights dialog, which ticks their operations, the second's 查看门类销售订单 (Q10000_OpenView) unticked again. Logged in,
        /// the first sees those menus only and saves a door order for a customer chosen from the bill's list; the second's 查看
        /// of that order is refused with the operation's name.</summary>
        [Fact]
        public void RightsDialogGrantsAUserTheDoorOrdersAndTheCustomers()
        {
            using (FrmMain main = LogIn())
            {
                FindButton(Open(main, "客户"), "btnOpenAdd").PerformClick();
                Control customer = Page<ZalveZa.BD.NCode_d>(main);
                TypeKeys(FindEditor(customer, "NCodeName"), "Cust One");
                FindButton(customer, "AddSubmitOnly").PerformClick();
                Control list = Open(main, "用户管理");
                GiveMenus(main, list, "doorclerk", null, "客户", "门类销售订单");
                GiveMenus(main, list, "doorbarred", "查看门类销售订单", "客户", "门类销售订单");
                main.Close();
            }
            using (FrmMain main = LogIn("doorclerk"))
            {
                Assert.Equal(new[] { "门类销售订单", "客户" }, main.MenuMain.Items.OfType<ToolStripMenuItem>().Select(i => i.Text));
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                Control orders = Open(main, "门类销售订单");
                WhenDialogShows<ZalveZa.SM.SMInvoiceDetailDoor_b>(bill =>
                {
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    TypeKeys(FindEditor(bill, "Description"), "权限木门订单");
                    Pick(FindEditor(bill, "CustomerNCodeID"), "NCodeName", "Cust One");
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(orders, "btnAdd").PerformClick();
                Check();
                Assert.Equal("Cust One", Convert.ToString(Scalar("select c.NCodeName from dbo.SMInvoiceHeader h inner join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID where h.Description = N'权限木门订单'")).TrimEnd());
                main.Close();
            }
            using (FrmMain main = LogIn("doorbarred"))
            {
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                Control orders = Open(main, "门类销售订单");
                Tick(Grid(orders), Array.IndexOf(Column(Grid(orders), "Description"), "权限木门订单"), "Z_Select");
                Assert.Contains("该账户没有[查看门类销售订单]权限，操作被取消", Answer(() => FindButton(orders, "OpenView").PerformClick()));
                main.Close();
            }
        }

        /// <summary>用户管理's user double-clicked: its page (216) in edit; 另存 with only 说明 changed saves it and
        /// keeps the password (the two password boxes show the same placeholder); with 说明 and the password changed,
        /// a different 确认密码 is refused with the page's message and writes nothing; with the same, it saves them over the
        /// user's row of dbo.SBUser (SB's 1003601 finds it by the page's UserID): the user logs in with the new password and
        /// not the old.</summary>
        [Fact]
        public void UsersPageSavesAnExistingUsersDescriptionAndPassword()
        {
            using (FrmMain main = LogIn())
            {
                Control list = Open(main, "用户管理");
                FindButton(list, "btnOpenAdd").PerformClick();
                UserDefine user = Page<UserDefine>(main);
                TypeKeys(FindEditor(user, "LoginNameCurr"), "eclerk");
                TypeKeys(FindEditor(user, "Description"), "Clerk user");
                Press(user, "AddSubmit");
                Check();
                DataGridView users = Grid(list);
                Action reopen = () =>
                {
                    int row = Array.IndexOf(Column(users, "LoginNameCurr"), "eclerk");
                    users.CurrentCell = users.Rows[row].Cells["LoginNameCurr"];
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(users, new object[] { new DataGridViewCellEventArgs(users.Columns["LoginNameCurr"].Index, row) });
                    user = Page<UserDefine>(main);
                };
                reopen();
                object password = Scalar("select UserPassword from dbo.SBUser where LoginName = N'eclerk'");
                TypeKeys(FindEditor(user, "Description"), "Clerk user 2");
                Press(user, "EditSubmit");
                Check();
                Assert.Equal("Clerk user 2", Convert.ToString(Scalar("select Description from dbo.SBUser where LoginName = N'eclerk'")));
                Assert.Equal(password, Scalar("select UserPassword from dbo.SBUser where LoginName = N'eclerk'"));
                Press(user, "btnClose");
                reopen();
                TypeKeys(FindEditor(user, "Description"), "Clerk user 3");
                TypeKeys(FindEditor(user, "UserPassword"), "pw9");
                Assert.Contains("密码确认与密码不相符", Answer(() => TypeKeys(FindEditor(user, "UserPasswordSnd"), "pw8")));
                Assert.Contains("密码确认与密码不相符", Answer(() => Press(user, "EditSubmit")));
                Assert.Equal("Clerk user 2", Convert.ToString(Scalar("select Description from dbo.SBUser where LoginName = N'eclerk'")));
                TypeKeys(FindEditor(user, "UserPasswordSnd"), "pw9");
                Press(user, "EditSubmit");
                Check();
                Assert.Equal("Clerk user 3", Convert.ToString(Scalar("select Description from dbo.SBUser where LoginName = N'eclerk'")));
                main.Close();
            }
            FMLogin login = new FMLogin(new ZalveZa.BaseType.StringDict());
            Assert.False(login.Login("eclerk", ""));
            Assert.True(login.Login("eclerk", "pw9"));
        }

        /// <summary>用户管理's group double-clicked in its groups' grid: the group's page (217) in edit with its name,
        /// description and members; its 确定 refuses an empty 用户组 and writes nothing, and else saves the changed 说明 and the
        /// user moved in (SB's 1005001), which the group reopened shows. The group is made by 新增用户组, whose 确定 closes it.</summary>
        [Fact]
        public void UsersPageSavesAGroupOpenedFromItsGroupsGrid()
        {
            using (FrmMain main = LogIn())
            {
                Control list = Open(main, "用户管理");
                foreach (string login in new[] { "clerk1", "clerk2" })
                {
                    FindButton(list, "btnOpenAdd").PerformClick();
                    UserDefine user = Page<UserDefine>(main);
                    TypeKeys(FindEditor(user, "LoginNameCurr"), login);
                    Press(user, "AddSubmit");
                    Check();
                }
                WhenDialogShows<UserGroupDefine>(group =>
                {
                    MoveIn(group, "clerk1");
                    TypeKeys(FindEditor(group, "UserGroup"), "Counter");
                    TypeKeys(FindEditor(group, "Description"), "Clerk group");
                    Press(group, "AddSubmit");
                    Assert.False(group.FindForm().Visible, "新增用户组's 确定 left the dialog open");
                });
                FindButton(list, "btnOpenAddUserGroup").PerformClick();
                Check();
                DataGridView groups = (DataGridView)list.Controls.Find("grdGroup", true).Single();
                Func<UserGroupDefine> open = () =>
                {
                    int row = Array.IndexOf(Column(groups, "UserGroup"), "Counter");
                    groups.CurrentCell = groups.Rows[row].Cells["UserGroup"];
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(groups, new object[] { new DataGridViewCellEventArgs(groups.Columns["UserGroup"].Index, row) });
                    return Page<UserGroupDefine>(main);
                };
                Func<UserGroupDefine, string> members = group => string.Join(" ", ((ListBox)group.Controls.Find("lstLeft", true).Single()).Items
                    .Cast<System.Data.DataRowView>().Select(r => r["LoginNameCurr"].ToString().TrimEnd()));
                UserGroupDefine page = open();
                Assert.Equal("Counter", FindEditor(page, "UserGroup").Text.TrimEnd());
                Assert.Equal("Clerk group", FindEditor(page, "Description").Text.TrimEnd());
                Assert.Equal("clerk1", members(page));
                TypeKeys(FindEditor(page, "Description"), "Clerk group 2");
                MoveIn(page, "clerk2");
                // 确定 with the name emptied: the page's own check says so and nothing is written
                TypeKeys(FindEditor(page, "UserGroup"), "\b");
                Assert.Contains("用户组 不能为空", Answer(() => Press(page, "EditSubmit")));
                Assert.Equal("Clerk group", Convert.ToString(Scalar("select Description from dbo.SBUserGroup where UserGroup = N'Counter'")));
                TypeKeys(FindEditor(page, "UserGroup"), "Counter");
                Press(page, "EditSubmit");
                Check();
                Assert.Equal("Clerk group 2", Convert.ToString(Scalar("select Description from dbo.SBUserGroup where UserGroup = N'Counter'")));
                Assert.Equal(new[] { "clerk1", "clerk2" }, Sql("select u.LoginName from dbo.SBUserRelation r, dbo.SBUser u, dbo.SBUserGroup g where u.UserID = r.UserID "
                    + "and g.UserGroupID = r.UserGroupID and g.UserGroup = N'Counter' order by u.LoginName").Cast<System.Data.DataRowView>().Select(r => r[0].ToString().TrimEnd()));
                page = open();
                Assert.Equal("Clerk group 2", FindEditor(page, "Description").Text.TrimEnd());
                Assert.Equal("clerk1 clerk2", members(page));
                main.Close();
            }
        }

        /// <summary>用户管理's groups' list: the group Clerks' 设置权限 cell opens the rights dialog on the group, whose
        /// 门类销售订单 and 其他收款单 ticked and 更新 save the group's rights; the admin group's is refused. gclerk, a member of
        /// Clerks with no rights of its own, logs in to exactly those menus.</summary>
        [Fact]
        public void UsersPageGrantsAGroupMenusFromItsRightsCell()
        {
            using (FrmMain main = LogIn())
            {
                Control list = Open(main, "用户管理");
                FindButton(list, "btnOpenAdd").PerformClick();
                UserDefine user = Page<UserDefine>(main);
                TypeKeys(FindEditor(user, "LoginNameCurr"), "gclerk");
                Press(user, "AddSubmit");
                Check();
                WhenDialogShows<UserGroupDefine>(group =>
                {
                    MoveIn(group, "gclerk");
                    TypeKeys(FindEditor(group, "UserGroup"), "Clerks");
                    Press(group, "AddSubmit");
                });
                FindButton(list, "btnOpenAddUserGroup").PerformClick();
                Check();
                DataGridView groups = (DataGridView)list.Controls.Find("grdGroup", true).Single();
                Assert.Contains("系统预设用户组不需要授权!", Answer(() => ClickCellButton(groups, Array.IndexOf(Column(groups, "UserGroup"), "系统管理员"), "TSButton")));
                WhenDialogShows<UserPermission>(rights =>
                {
                    DataGridView menus = (DataGridView)rights.Controls.Find("grdPerm", true).Single();
                    foreach (string menu in new[] { "门类销售订单", "其他收款单" })
                        Tick(menus, Array.IndexOf(Column(menus, "OperationGroup"), menu), "PermissionType");
                    FindButton(rights, "btnSubmit").PerformClick();
                });
                ClickCellButton(groups, Array.IndexOf(Column(groups, "UserGroup"), "Clerks"), "TSButton");
                Check();
                Assert.NotEmpty(Sql("select 1 from dbo.SBPermission p, dbo.SBUserGroup g where p.UserGroupID = g.UserGroupID and g.UserGroup = N'Clerks'"));
                main.Close();
            }
            using (FrmMain main = LogIn("gclerk"))
            {
                Assert.Equal(new[] { "门类销售订单", "其他收款单" }, main.MenuMain.Items.OfType<ToolStripMenuItem>().Select(i => i.Text));
                main.Close();
            }
        }

        /// <summary>用户管理's 新增用户 under a taken name: its 保存&关闭 refused by the server's message, the lists show each
        /// group once; renamed, the user is added with the password typed before the refusal, not the page's placeholder, and logs in with it.</summary>
        [Fact]
        public void UsersPageAddsAUserRenamedAfterItsNameWasRefused()
        {
            using (FrmMain main = LogIn())
            {
                FindButton(Open(main, "用户管理"), "btnOpenAdd").PerformClick();
                UserDefine user = Page<UserDefine>(main);
                TypeKeys(FindEditor(user, "LoginNameCurr"), "admin");
                TypeKeys(FindEditor(user, "UserPassword"), "pw3");
                TypeKeys(FindEditor(user, "UserPasswordSnd"), "pw3");
                Assert.Contains("输入的用户名已存在", Answer(() => Press(user, "AddSubmit")));
                string[] groups = Listed(user, "UserGroup");
                Assert.Equal(groups.Distinct().Count(), groups.Length);
                TypeKeys(FindEditor(user, "LoginNameCurr"), "refu3");
                Press(user, "AddSubmit");
                Check();
                main.Close();
            }
            FMLogin login = new FMLogin(new ZalveZa.BaseType.StringDict());
            Assert.False(login.Login("refu3", "***************"));
            Assert.True(login.Login("refu3", "pw3"));
        }

        /// <summary>用户管理's 新增用户组 under a taken name: its 确定 refused by the server's message, the lists show each
        /// user once; the user moved in and the group renamed, 确定 saves it with one row of the user in dbo.SBUserRelation.</summary>
        [Fact]
        public void UsersPageAddsAGroupRenamedAfterItsNameWasRefused()
        {
            using (FrmMain main = LogIn())
            {
                Control list = Open(main, "用户管理");
                WhenDialogShows<UserGroupDefine>(group =>
                {
                    MoveIn(group, "admin");
                    TypeKeys(FindEditor(group, "UserGroup"), "系统管理员");
                    Assert.Contains("输入的用户组已存在", Answer(() => Press(group, "AddSubmit")));
                    string[] shown = Listed(group, "LoginNameCurr");
                    Assert.Equal(shown.Distinct().Count(), shown.Length);
                    MoveIn(group, "admin");
                    TypeKeys(FindEditor(group, "UserGroup"), "RefGroup3");
                    Press(group, "AddSubmit");
                });
                FindButton(list, "btnOpenAddUserGroup").PerformClick();
                Check();
                Assert.Single(Sql("select r.UserID from dbo.SBUserRelation r, dbo.SBUserGroup g where g.UserGroupID = r.UserGroupID and g.UserGroup = N'RefGroup3'").Cast<object>());
                main.Close();
            }
        }

        /// <summary>用户管理's 删除 on a user: delu, made there, logs in and closes its client (its session
        /// ended by SB's 1006500); admin, in the admin group, then deletes delu by 删除 answered 是: it leaves the list and
        /// dbo.SBUser.</summary>
        [Fact]
        public void UsersPageDeletesAUserWhoseClientWasClosed()
        {
            using (FrmMain main = LogIn())
            {
                FindButton(Open(main, "用户管理"), "btnOpenAdd").PerformClick();
                UserDefine user = Page<UserDefine>(main);
                TypeKeys(FindEditor(user, "LoginNameCurr"), "delu");
                Press(user, "AddSubmit");
                Check();
                main.Close();
            }
            using (FrmMain main = LogIn("delu"))
                main.Close();
            using (FrmMain main = LogIn())
            {
                Control list = Open(main, "用户管理");
                DataGridView users = Grid(list);
                int row = Array.IndexOf(Column(users, "LoginNameCurr"), "delu");
                users.CurrentCell = users.Rows[row].Cells["LoginNameCurr"];
                users.Rows[row].Selected = true;
                Assert.Equal("是否确认删除该用户", Assert.Single(Boxes(() => FindButton(list, "btnDelete").PerformClick(), "Yes")));
                Check();
                Assert.DoesNotContain("delu", Column(Grid(list), "LoginNameCurr"));
                Assert.Empty(Sql("select UserID from dbo.SBUser where LoginName = N'delu'").Cast<object>());
                main.Close();
            }
        }

        /// <summary>用户管理's admin group 系统管理员 opened from its groups' grid: with sysu moved in, its 确定 saves it
        /// (SB's 1005001 finds the seeded admin, the system's preset user, among its members), and dbo.SBUserRelation holds sysu in it.</summary>
        [Fact]
        public void UsersPageMovesAUserIntoTheAdminGroup()
        {
            using (FrmMain main = LogIn())
            {
                Control list = Open(main, "用户管理");
                FindButton(list, "btnOpenAdd").PerformClick();
                UserDefine user = Page<UserDefine>(main);
                TypeKeys(FindEditor(user, "LoginNameCurr"), "sysu");
                Press(user, "AddSubmit");
                Check();
                DataGridView groups = (DataGridView)list.Controls.Find("grdGroup", true).Single();
                int row = Array.IndexOf(Column(groups, "UserGroup"), "系统管理员");
                groups.CurrentCell = groups.Rows[row].Cells["UserGroup"];
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(groups, new object[] { new DataGridViewCellEventArgs(groups.Columns["UserGroup"].Index, row) });
                UserGroupDefine page = Page<UserGroupDefine>(main);
                MoveIn(page, "sysu");
                Press(page, "EditSubmit");
                Check();
                Assert.Single(Sql("select r.UserID from dbo.SBUserRelation r, dbo.SBUser u where u.UserID = r.UserID and r.UserGroupID = 1 and u.LoginName = N'sysu'").Cast<object>());
                main.Close();
            }
        }

        /// <summary>用户管理 as an ordinary user, made there and given that menu only: its own row opened, a new password alone
        /// is saved; opened again, an employee picked for itself is refused with the page's message and not saved.</summary>
        [Fact]
        public void UsersPageRefusesAnOrdinaryUserAnEmployeeOfItsOwnChoice()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 9, 'E-07', N'自选职员' ) "
                    + "insert dbo.BDEmployee ( NCodeItemID ) select NCodeItemID from dbo.BDNCode where NCode = 'E-07'");
                GiveMenus(main, Open(main, "用户管理"), "selfclerk", null, "用户管理");
                main.Close();
            }
            using (FrmMain main = LogIn("selfclerk"))
            {
                DataGridView users = Grid(Open(main, "用户管理"));
                UserDefine user = null;
                Action reopen = () =>
                {
                    int row = Array.IndexOf(Column(users, "LoginNameCurr"), "selfclerk");
                    users.CurrentCell = users.Rows[row].Cells["LoginNameCurr"];
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(users, new object[] { new DataGridViewCellEventArgs(users.Columns["LoginNameCurr"].Index, row) });
                    user = Page<UserDefine>(main);
                };
                reopen();
                TypeKeys(FindEditor(user, "UserPassword"), "pw7");
                TypeKeys(FindEditor(user, "UserPasswordSnd"), "pw7");
                Press(user, "EditSubmit");
                Check();
                Press(user, "btnClose");
                reopen();
                Pick(FindEditor(user, "EmployeeNCodeID"), "NCodeName", "自选职员");
                Assert.Contains("无权修改除密码以外其他的信息", Answer(() => Press(user, "EditSubmit")));
                Assert.Equal(DBNull.Value, Scalar("select EmployeeNCodeID from dbo.SBUser where LoginName = N'selfclerk'"));
                main.Close();
            }
            Assert.True(new FMLogin(new ZalveZa.BaseType.StringDict()).Login("selfclerk", "pw7"));
        }

        /// <summary>The user of that login chosen in the group's page's list of other users and moved into the group by its button.</summary>
        private static void MoveIn(UserGroupDefine group, string login)
        {
            ListBox others = (ListBox)group.Controls.Find("lstRight", true).Single();
            others.SelectedItem = others.Items.Cast<System.Data.DataRowView>().Single(r => r["LoginNameCurr"].ToString().TrimEnd() == login);
            Press(group, "btnToLeft");
        }

        /// <summary>The values of that column of the items in a page's two lists (lstLeft and lstRight).</summary>
        private static string[] Listed(Control page, string column)
        {
            return new[] { "lstLeft", "lstRight" }.SelectMany(name => ((ListBox)page.Controls.Find(name, true).Single()).Items
                .Cast<System.Data.DataRowView>().Select(r => r[column].ToString().TrimEnd())).ToArray();
        }

        /// <summary>Clicks the middle of the shown, enabled link label of that name with the mouse: its link clicked.</summary>
        private static void ClickLink(Control parent, string name)
        {
            LinkLabel link = parent.Controls.Find(name, true).OfType<LinkLabel>().Single();
            Assert.True(Usable(link) && link.Enabled, "link " + name + " is not shown or enabled");
            foreach (string raise in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(raise, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new MouseEventArgs(MouseButtons.Left, 1, link.Width / 2, link.Height / 2, 0) });
        }

        /// <summary>Runs the click that shows 权限列表's filter dialog, presses the dialog's button and checks that the main
        /// window is enabled again as the window system sees it (a disabled one drops the user's clicks); by a timer of its own, as
        /// WhenDialogShows closes a dialog its action leaves without a result, which the user's button must do.</summary>
        private void Filter(FrmMain main, string button, Action click)
        {
            using (Timer press = new Timer { Interval = 50 })
            {
                press.Tick += delegate
                {
                    Form filter = Application.OpenForms.OfType<frmPermissionListFilter>().FirstOrDefault(f => f.Visible);
                    if (filter == null) return;
                    press.Stop();
                    Press(filter, button);
                };
                press.Start();
                click();
                Application.DoEvents();
                Check();
                Assert.False(press.Enabled, "no filter dialog showed");
                Assert.True((bool)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled",
                    System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { main.Handle }),
                    "the main window is left disabled after " + button);
            }
        }

        /// <summary>Runs the click and answers the message box it shows with its OK: the box's texts.</summary>
        private static string Answer(Action click)
        {
            string said = null;
            // quicker than the base class's timer, which would take the box for a failure; its tick comes first
            System.Threading.Thread.Sleep(150);
            Application.DoEvents();
            using (Timer ok = new Timer { Interval = 10 })
            {
                ok.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    Button answer = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                    if (answer == null) return;
                    said = string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                    answer.PerformClick();
                };
                ok.Start();
                click();
            }
            return said;
        }

        /// <summary>Clicks the main menu's item and returns the page its tab shows.</summary>
        private new Control Open(FrmMain main, string menu)
        {
            main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == menu).PerformClick();
            Application.DoEvents();
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }
    }
}
