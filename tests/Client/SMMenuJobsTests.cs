// SM 068's jobs as the user does them against the server host process (ServerHostFixture): logged in through FMLogin, a
// main menu item clicked and the page's toolbar buttons pressed. The door sales order list (门类销售订单, page 30001) shows
// the orders read from the database; its add button opens the door order bill (30002) in its add status, whose save
// writes the order (numbered, its 订单编号 left empty), which the list then shows; its delete button deletes the checked
// order. The sales lists close by their tab header's right-click 关闭. SM to IM: the orders to
// dispatch (可发货订单, page 30070) make the checked line's profile stock-out bill (IM's 38002), which saves and the list
// reads back as dispatched. SM to PM: the material orders (型材订单, page 30068) open a direct-shipping order's material
// bill (30073), whose button makes the purchase order of its profiles (PM's 39003), saved there. 系统管理菜单's 原材料
// (30029) makes a series and a material of its kind in each of its lists, and forbids, allows, moves and deletes them;
// its profile list reloads under its settings pane, which saves a profile's preset (length, colour).
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMMenuJobsTests(ServerHostFixture fixture) { }

        /// <summary>Clicks the main menu item of that text; its page (in a tab).</summary>
        private Control OpenMenu(FrmMain main, string text)
        {
            main.MenuMain.Items.OfType<ToolStripMenuItem>().First(i => i.Text == text).PerformClick();
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        /// <summary>Runs the action, answering the message box it shows (a timer quicker than the base class's, which
        /// would fail the test): the box's texts.</summary>
        private static string Answer(Action act)
        {
            string said = null;
            // the base class's timer ticks first (overdue after the page's work), so that its next comes after ours
            System.Threading.Thread.Sleep(150);
            Application.DoEvents();
            using (Timer ok = new Timer { Interval = 10 })
            {
                ok.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    if (box == null) return;
                    said = string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                    box.Controls.OfType<Button>().First().PerformClick();
                };
                ok.Start();
                act();
            }
            return said;
        }

        /// <summary>A customer's order in the list; a new order added from the list's add button, saved in its bill, shows
        /// in the list and reads back from the database. The bill's customer list, under its captions, adds a customer into
        /// its editor.</summary>
        [Fact]
        public void DoorOrderListAddsAnOrder()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'C-M1', N'宏达门业' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName ) select NCodeItemID, NCode, NCodeName from dbo.BDNCode where NCode = N'C-M1'");
                long customer = Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'C-M1'"));
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, CustomerNCodeID, Description ) values ( 8701, N'SO-M1', '2026-12-10', " + customer + ", N'旧订单' )");
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                Control page = Assert.IsType<ZalveZa.SM.SMInvoiceHeaderDoor_q>(OpenMenu(main, "门类销售订单"));
                Assert.Contains("旧订单", Column(Grid(page), "Description"));

                string refused = null, added = null;
                string[] headers = null;
                long unsaved = -1;
                WhenDialogShows<ZalveZa.SM.SMInvoiceDetailDoor_b>(bill =>
                {
                    TypeKeys(FindEditor(bill, "BillDate"), "2026-12-11");
                    TypeKeys(FindEditor(bill, "Description"), "新木门订单");
                    // saved without its customer: the bill's check says so and nothing is written
                    refused = Answer(() => FindButton(bill, "AddSubmit").PerformClick());
                    unsaved = Convert.ToInt64(Scalar("select count(*) from dbo.SMInvoiceHeader where Description = N'新木门订单'"));
                    // the customer's code typed into its editor, left with Tab: the prompt finds the customer
                    TypeKeys(FindEditor(bill, "CustomerNCodeID"), "C-M1");
                    // a new customer by its list's add button: the typed name on the customer's page (31002) in a dialog,
                    // saved there and returned into the editor; then C-M1 chosen again in the list. The list reads in the
                    // captions of its prompt object (10009), without the ID column
                    ZalveZa.Controls.TSEditor customerEditor = (ZalveZa.Controls.TSEditor)FindEditor(bill, "CustomerNCodeID");
                    TypeKeys(customerEditor, "新客户");
                    WhenDialogShows<ZalveZa.BD.NCode_d>(customerPage => FindButton(customerPage, "AddSubmitOnly").PerformClick());
                    customerEditor.Controls.OfType<ZalveZa.UIControl.TSTextBox>().Single().Controls.OfType<Button>().Single().PerformClick();
                    Form customers = Application.OpenForms.OfType<Controls.BindableListControl>().Last(f => f.Visible);
                    headers = customers.Controls.OfType<ListView>().Single().Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();
                    customers.Controls.OfType<Button>().Single(b => b.Visible && b.Text == "+").PerformClick();
                    added = customerEditor.Text;
                    Pick(customerEditor, "NCode", "C-M1");
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(page, "btnAdd").PerformClick();
                Check();

                Assert.Contains("客户", refused);
                Assert.Equal(0L, unsaved);
                Assert.Equal("新客户", added);
                Assert.Equal(new[] { "客户编码", "客户名称" }, headers);
                var saved = Sql("select InvoiceNo, CustomerNCodeID, BillDate from dbo.SMInvoiceHeader where Description = N'新木门订单'");
                Assert.Equal(1, saved.Count);
                Assert.Equal(customer, Convert.ToInt64(saved[0]["CustomerNCodeID"]));
                Assert.Equal(new DateTime(2026, 12, 11), Convert.ToDateTime(saved[0]["BillDate"]).Date);
                DataGridView list = Grid(page);
                int row = Array.IndexOf(Column(list, "Description"), "新木门订单");
                Assert.True(row >= 0);
                Assert.Equal("宏达门业", Column(list, "CustomerNCodeName")[row]);
                // its 订单编号 left empty, the order is numbered by its bill class's (11) coding: BILL, the date, a running number
                Assert.StartsWith("BILL261211_", Column(list, "InvoiceName")[row]);
                Assert.Equal(Column(list, "InvoiceName")[row], Scalar("select BillCoding from dbo.SMInvoiceHeader where Description = N'新木门订单'"));

                // the order read back: its bill opened from the list's view button, the order checked
                Tick(list, row, "Z_Select");
                string description = null, customerShown = null;
                WhenDialogShows<ZalveZa.SM.SMInvoiceDetailDoor_b>(bill => { description = FindEditor(bill, "Description").Text.TrimEnd(); customerShown = FindEditor(bill, "CustomerNCodeID").Text; });
                FindButton(page, "OpenView").PerformClick();
                Check();
                Assert.Equal("新木门订单", description);
                Assert.Equal("宏达门业", customerShown);

                main.Close();
            }
        }

        /// <summary>A new customer added from the order bill's customer list under a name with an '&' in it: the customer's page
        /// (31002) shows the whole typed name, the saved customer comes back into the editor, and the order saved with it
        /// reads back under that name.</summary>
        [Fact]
        public void CustomerAddedFromTheBillsListKeepsTheWholeTypedName()
        {
            using (FrmMain main = LogIn())
            {
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                Control page = Assert.IsType<ZalveZa.SM.SMInvoiceHeaderDoor_q>(OpenMenu(main, "门类销售订单"));
                string shown = null, added = null;
                WhenDialogShows<ZalveZa.SM.SMInvoiceDetailDoor_b>(bill =>
                {
                    TypeKeys(FindEditor(bill, "BillDate"), "2026-12-11");
                    TypeKeys(FindEditor(bill, "Description"), "华美订单");
                    ZalveZa.Controls.TSEditor customerEditor = (ZalveZa.Controls.TSEditor)FindEditor(bill, "CustomerNCodeID");
                    TypeKeys(customerEditor, "华&美门业");
                    WhenDialogShows<ZalveZa.BD.NCode_d>(customerPage =>
                    {
                        shown = FindEditor(customerPage, "NCodeName").Text.TrimEnd();
                        FindButton(customerPage, "AddSubmitOnly").PerformClick();
                    });
                    customerEditor.Controls.OfType<ZalveZa.UIControl.TSTextBox>().Single().Controls.OfType<Button>().Single().PerformClick();
                    Form customers = Application.OpenForms.OfType<Controls.BindableListControl>().Last(f => f.Visible);
                    customers.Controls.OfType<Button>().Single(b => b.Visible && b.Text == "+").PerformClick();
                    added = customerEditor.Text;
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(page, "btnAdd").PerformClick();
                Check();

                Assert.Equal("华&美门业", shown);
                Assert.Equal("华&美门业", added);
                Assert.Equal("华&美门业", Convert.ToString(Scalar("select c.NCodeName from dbo.SMInvoiceHeader h inner join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID "
                    + "where h.Description = N'华美订单'")).TrimEnd());
                main.Close();
            }
        }

        /// <summary>The sales lists (门类销售订单 30001 and 30052, 订单收订, 订单入库, 订单收款), each opened by its menu and clicked
        /// into, close by their tab's header: a right click on it shows 关闭, which closes the tab.</summary>
        [Fact]
        public void SalesListsCloseByTheirTabsMenu()
        {
            using (FrmMain main = LogIn())
            {
                // 门类销售订单 names the menus of 30001, 30036, 30052 and 30065, in that order
                ToolStripMenuItem[] doors = main.MenuMain.Items.OfType<ToolStripMenuItem>().Where(i => i.Text == "门类销售订单").ToArray();
                foreach (ToolStripMenuItem menu in new[] { doors[0], doors[2] }.Concat(main.MenuMain.Items.OfType<ToolStripMenuItem>()
                    .Where(i => i.Text == "订单收订" || i.Text == "订单入库" || i.Text == "订单收款")))
                {
                    if (menu.Text == "门类销售订单") WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                    menu.PerformClick();
                    Check();
                    TabPage tab = main.TabApp.SelectedTab;
                    // the user's click into the list's grid, which takes the focus
                    Assert.True(Grid(tab).Focus() && Grid(tab).Focused);
                    CloseByTabMenu(main, tab);
                }
                main.Close();
            }
        }

        /// <summary>An order checked in the list and 删除 pressed, the question answered Yes: the order is gone from the
        /// table and from the list.</summary>
        [Fact]
        public void DoorOrderListDeletesAnOrder()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, CustomerNCodeID, Description ) values ( 8704, N'SO-M4', '2026-12-10', 55, N'待删订单' )");
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                Control page = OpenMenu(main, "门类销售订单");
                DataGridView list = Grid(page);
                Tick(list, Array.IndexOf(Column(list, "Description"), "待删订单"), "Z_Select");

                // a timer quicker than the base class's, which would close the question unanswered; the base's ticks first
                // (overdue after the page's work), so that its next comes after ours
                System.Threading.Thread.Sleep(150);
                Application.DoEvents();
                using (Timer yes = new Timer { Interval = 10 })
                {
                    yes.Tick += delegate
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                        Button answer = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                        if (answer != null) answer.PerformClick();
                    };
                    yes.Start();
                    FindButton(page, "btnDelete").PerformClick();
                }
                Check();

                Assert.Equal(0, Sql("select InvoiceNo from dbo.SMInvoiceHeader where InvoiceNo = 8704").Count);
                Assert.DoesNotContain("待删订单", Column(Grid(page), "Description"));
                main.Close();
            }
        }

        /// <summary>A double-click on an order's row opens that order's bill (30002) by the list's own handler, its number
        /// shown: one page, with no box (the list's generic edit page, which the order object has none of, not opened).</summary>
        [Fact]
        public void DoorOrderListOpensTheDoubleClickedOrder()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, CustomerNCodeID, Description ) values ( 8705, N'SO-M5', '2026-12-10', 55, N'双击订单' )");
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                Control page = OpenMenu(main, "门类销售订单");
                DataGridView list = Grid(page);
                int row = Array.IndexOf(Column(list, "Description"), "双击订单"), tabs = main.TabApp.TabPages.Count;
                string number = null;
                WhenDialogShows<ZalveZa.SM.SMInvoiceDetailDoor_b>(bill => number = FindEditor(bill, "InvoiceName").Text.TrimEnd());
                list.CurrentCell = list.Rows[row].Cells["Description"];
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(list, new object[] { new DataGridViewCellEventArgs(list.Columns["Description"].Index, row) });
                Check();
                Assert.Equal("SO-M5", number);
                Assert.Equal(tabs, main.TabApp.TabPages.Count);
                main.Close();
            }
        }

        /// <summary>An approved order of a customer allowed out of stock with a profile line: 可发货订单, the line's "all"
        /// checked and 生成型材出库单 pressed, opens the profile stock-out bill as a dialog with the line; saved there, the bill
        /// holds the order's customer and line, and the list reads the line's quantity back as dispatched.</summary>
        [Fact]
        public void DispatchListMakesTheProfileStockOutBill()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'CK-M2', N'备料仓')");
                Sql("insert dbo.IMWarehouse (NCodeItemID, NCode, NCodeName, WarehouseItemType, DefaultLocationNCodeID) select NCodeItemID, NCode, NCodeName, 0, 7 from dbo.BDNCode where NCode = 'CK-M2'");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-M2', N'型材M2')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 1 from dbo.BDNCode where NCode = 'XC-M2'");
                object item = Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'XC-M2'");
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, CustomerNCodeID, PreferenceBill, ApproveStatus, IsAllowOutStock, AllowOutStockTime, IsCompleted ) "
                    + "values ( 8702, N'MO-8702', 55, 0, 2, 1, '" + DateTime.Today.ToString("yyyy-MM-dd") + "', 0 )");
                Sql("insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, SndInvoiceQty, OutStockStatus ) values ( 8702, " + item + ", 5, 0, 0 )");

                Control page = OpenMenu(main, "可发货订单");
                DataGridView list = Grid(page);
                Tick(list, Array.IndexOf(Column(list, "InvoiceName"), "MO-8702"), "IsPlanOutStockAll");
                string[] lines = null;
                WhenDialogShows<ZalveZa.IM.StockBillDetailMeterial_b>(bill =>
                {
                    DataGridView grid = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    lines = Column(grid, "ItemNCode").Where(c => c != "").ToArray();
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    grid.CurrentCell = grid.Rows[0].Cells["PureQty"];
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(page, "btnCreateOutStockOrder").PerformClick();
                Check();

                Assert.Equal(new[] { "XC-M2" }, lines);
                System.Data.DataView saved = Sql("select h.CustomerNCodeID, d.PureQty from dbo.IMStockBillHeader h "
                    + "inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo where d.InvoiceNo = 8702");
                Assert.Equal(55L, Convert.ToInt64(saved[0]["CustomerNCodeID"]));
                Assert.Equal(5m, Convert.ToDecimal(saved[0]["PureQty"]));
                list = Grid(page);
                Assert.Equal("5", Convert.ToDecimal(Column(list, "GenedDispatchQty")[Array.IndexOf(Column(list, "InvoiceName"), "MO-8702")]).ToString("0"));
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }

        /// <summary>A direct-shipping order with a profile line (6000 long, 3 pieces, 18 in all); a supplier and a currency:
        /// 型材订单, the order current and 修改 pressed, opens its material bill, whose 生成型材采购单 opens the purchase
        /// order with the line as a dialog; saved there, the purchase order holds it with its quantity, pieces and order line.</summary>
        [Fact]
        public void MaterialOrdersMakeThePurchaseOrderOfTheirProfiles()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'SP-M3', N'采购供应商' ) "
                    + "insert dbo.FDCurrency ( CurrencyID, Currency, ExchangeRate, ConvertMode, IsNatural ) values ( 14, N'人民币', 1, 1, 1 ) "
                    + "insert dbo.MMUOMGroup ( UOMGroup ) values ( N'支' ) "
                    + "insert dbo.MMUOM ( UOMGroupID, UOM, IsBaseUOM ) select UOMGroupID, N'支', 1 from dbo.MMUOMGroup where UOMGroup = N'支' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1, N'DP-M3', N'型材M3' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemType, UOMGroupID, UseItemAttrib1 ) select n.NCodeItemID, n.NCodeName, 1, g.UOMGroupID, 1 "
                    + "from dbo.BDNCode n, dbo.MMUOMGroup g where n.NCode = N'DP-M3' and g.UOMGroup = N'支' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, CustomerNCodeID, PreferenceBill, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled ) "
                    + "values ( 8703, N'DS-8703', '" + DateTime.Today.ToString("yyyy-MM-dd") + "', 55, 20, 0, 0, 0, 0 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, SndInvoiceQty, ItemAttrib1, DetailIndex ) select 8703, NCodeItemID, 18, 3, 6000, 0 from dbo.BDNCode where NCode = N'DP-M3'");
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                Control page = OpenMenu(main, "型材订单");
                DataGridView list = Grid(page);
                list.CurrentCell = list.Rows[Array.IndexOf(Column(list, "InvoiceName"), "DS-8703")].Cells["InvoiceName"];

                FindButton(page, "btnOpenEdit").PerformClick();
                Check();
                Control bill = Assert.IsType<ZalveZa.SM.MaterialSell.SMInvoiceMaterialDetail_b>(main.TabApp.SelectedTab.Controls[0]);

                string[] lines = null;
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailMeterial_b>(order =>
                {
                    DataGridView grid = order.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    lines = Column(grid, "ItemNCode").Where(c => c != "").ToArray();
                    TypeKeys(FindEditor(order, "PurchaseOrderCoding"), "PO-M3");
                    // the supplier picked from its prompt's list (its "..." button loads the suppliers)
                    Pick(FindEditor(order, "SupplierNCodeID"), "NCode", "SP-M3");
                    TypeKeys(FindEditor(order, "BillDate"), "2026-12-14");
                    grid.CurrentCell = grid.Rows[0].Cells["PurchaseQty"];
                    FindButton(order, "AddSubmit").PerformClick();
                });
                FindButton(bill, "btnCreatePurcharse").PerformClick();
                Check();

                Assert.Equal(new[] { "DP-M3" }, lines);
                System.Data.DataView saved = Sql("select n.NCode, d.PurchaseQty, d.SndPurchaseQty, d.InvoiceDetailID from dbo.PMPurchaseOrderHeader h "
                    + "inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderNo = h.PurchaseOrderNo inner join dbo.BDNCode n on n.NCodeItemID = d.ItemNCodeID "
                    + "where h.BillCoding = N'PO-M3'");
                Assert.Equal("DP-M3 18 3", string.Join(" ", saved[0]["NCode"], Convert.ToDecimal(saved[0]["PurchaseQty"]).ToString("0"), Convert.ToDecimal(saved[0]["SndPurchaseQty"]).ToString("0")));
                Assert.Equal(Scalar("select InvoiceDetailID from dbo.SMInvoiceDetail where InvoiceNo = 8703"), saved[0]["InvoiceDetailID"]);
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }

        /// <summary>系统管理菜单's 原材料: in each of its lists a series made by its tree's add and a material in it, saved as the
        /// list's kind (1 profile, 2 glass, 3 fitting) in that series; a profile's weight typed without its name is not saved.</summary>
        [Fact]
        public void EachListOfTheMaterialsMakesASeriesAndAMaterialOfItsKind()
        {
            using (FrmMain main = LogIn())
            {
                MakeMaterial(main, "Material", "S60", "断桥边框");
                MakeMaterial(main, "Glass", "G5", "白玻5mm");
                MakeMaterial(main, "Parts", "F1", "执手");
                Assert.Equal(new[] { "1 S60 断桥边框", "2 G5 白玻5mm", "3 F1 执手" }, Sql("select i.ItemType, s.NCode, c.NCodeName from dbo.MMItemBase i "
                    + "inner join dbo.BDNCode c on c.NCodeItemID = i.NCodeItemID inner join dbo.BDNCode s on s.NCodeItemID = i.MeterialSeriesNCodeID "
                    + "where s.NCode in ( N'S60', N'G5', N'F1' ) order by i.ItemType")
                    .Cast<System.Data.DataRowView>().Select(r => r[0] + " " + Convert.ToString(r[1]).TrimEnd() + " " + Convert.ToString(r[2]).TrimEnd()).ToArray());

                InMaterials(main, materials =>
                {
                    DataGridView grid = Grid(MaterialSeries(materials, "Material", "S60"));
                    TypeCell(grid, grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["NCodeName"].Value) == "").Index, "ItemSndUOMRate", "1.5");
                    for (int i = 0; i < 20; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                });
                Assert.Equal(1, Sql("select 1 from dbo.MMItemBase i inner join dbo.BDNCode s on s.NCodeItemID = i.MeterialSeriesNCodeID where s.NCode = N'S60'").Count);
                main.Close();
            }
        }

        /// <summary>原材料's buttons on the chosen material of a list: 禁用 takes a fitting out of its list and 取消禁用's list of
        /// forbidden codes gives it back; 移动 moves a glass into another series (made first); 删除, answered, deletes a profile.</summary>
        [Fact]
        public void TheMaterialsForbidAllowMoveAndDeleteTheChosenMaterial()
        {
            using (FrmMain main = LogIn())
            {
                MakeMaterial(main, "Parts", "F2", "合页");
                MakeMaterial(main, "Glass", "G6", "钢化玻璃");
                MakeMaterial(main, "Material", "S70", "平开扇料");
                string[] forbidden = null, allowed = null, moved = null;
                InMaterials(main, materials =>
                {
                    DataGridView fittings = Grid(MaterialSeries(materials, "Parts", "F2"));
                    ClickRowHeader(fittings, 0);
                    Press(materials, "btnForbidNew");
                    forbidden = Column(fittings, "NCodeName");
                    WhenDialogShows<ZalveZa.BD.NCodeForbidden_q>(list =>
                    {
                        FindButton(list, "btnSelectAll").PerformClick();
                        FindButton(list, "btnUnForbid").PerformClick();
                    });
                    Press(materials, "btnUnForbidNew");
                    allowed = Column(fittings, "NCodeName");

                    MaterialSeries(materials, "Glass", "G7");
                    DataGridView glass = Grid(MaterialSeries(materials, "Glass", "G6"));
                    ClickRowHeader(glass, 0);
                    WhenDialogShows<ZalveZa.SM.MaterialConfig.BDTransferMeterial>(move =>
                    {
                        TreeView series = move.Controls.Find("tvSeries", true).OfType<TreeView>().Single();
                        series.SelectedNode = series.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "G7");
                        Assert.Contains("操作成功", Answer(() => FindButton(move, "btnSubmit").PerformClick()));
                    });
                    Press(materials, "btnMove");
                    moved = Column(glass, "NCodeName");

                    DataGridView profiles = Grid(MaterialSeries(materials, "Material", "S70"));
                    ClickRowHeader(profiles, 0);
                    Assert.Contains("确定要删除吗", Answer(() => Press(materials, "btnDeleteNew")));
                });
                Assert.DoesNotContain("合页", forbidden);
                Assert.Contains("合页", allowed);
                Assert.Equal(0, Convert.ToInt32(Scalar("select NCodeForbidden from dbo.BDNCode where NCodeName = N'合页'")));
                Assert.DoesNotContain("钢化玻璃", moved);
                Assert.Equal("G7", Convert.ToString(Scalar("select s.NCodeName from dbo.MMItemBase i inner join dbo.BDNCode s on s.NCodeItemID = i.MeterialSeriesNCodeID where i.NCodeName = N'钢化玻璃'")).TrimEnd());
                Assert.Equal(0, Sql("select 1 from dbo.BDNCode where NCodeName = N'平开扇料'").Count);
                main.Close();
            }
        }

        /// <summary>原材料's profile list reloads under its settings pane: with a profile's row current, 刷新 and 禁用 show no
        /// box as the pane is painted again.</summary>
        [Fact]
        public void TheProfileListReloadsUnderItsSettingsPane()
        {
            using (FrmMain main = LogIn())
            {
                MakeMaterial(main, "Material", "S61", "断桥中梃");
                InMaterials(main, materials =>
                {
                    DataGridView profiles = Grid(MaterialSeries(materials, "Material", "S61"));
                    foreach (string button in new[] { "btnRefreshNew", "btnForbidNew" })
                    {
                        ClickRowHeader(profiles, 0);
                        Press(materials, button);
                        for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        Check();
                    }
                });
                Assert.Equal(1, Convert.ToInt32(Scalar("select NCodeForbidden from dbo.BDNCode where NCodeName = N'断桥中梃'")));
                main.Close();
            }
        }

        /// <summary>原材料's profile settings pane (物料设置): a length and colour typed on the chosen profile's empty line are
        /// saved as its preset in dbo.MMItemCompany, with the profile's metre weight, which the pane shows again.</summary>
        [Fact]
        public void AProfilesPresetIsSavedFromItsSettingsPane()
        {
            using (FrmMain main = LogIn())
            {
                MakeMaterial(main, "Material", "S62", "S62-01");
                InMaterials(main, materials =>
                {
                    ClickRowHeader(Grid(MaterialSeries(materials, "Material", "S62")), 0);
                    DataGridView presets = materials.Controls.Find("grdItemSet", true).OfType<DataGridView>().Single();
                    TypeCell(presets, 0, "ItemAttrib1", "6000");
                    TypeCell(presets, 0, "ItemAttrib4", "W");
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                });
                Assert.Equal("6000 W 1", string.Join(" ", Sql("select convert(int, m.ItemAttrib1), m.ItemAttrib4, convert(int, m.SndUOMRate) from dbo.MMItemCompany m "
                    + "inner join dbo.BDNCode c on c.NCodeItemID = m.ItemNCodeID where c.NCodeName = N'S62-01'")[0].Row.ItemArray));
                InMaterials(main, materials =>
                {
                    ClickRowHeader(Grid(MaterialSeries(materials, "Material", "S62")), 0);
                    Assert.Equal("W", Column(materials.Controls.Find("grdItemSet", true).OfType<DataGridView>().Single(), "ItemAttrib4")[0]);
                });
                main.Close();
            }
        }

        /// <summary>收款单's 预收款 (30025 over object 10104) saved with nothing filled: its field check says its customer is
        /// needed and no receipt is written.</summary>
        [Fact]
        public void AnEmptyAdvanceReceiptIsRefused()
        {
            using (FrmMain main = LogIn())
            {
                Control list = OpenMenu(main, "收款单");
                WhenDialogShows<ZalveZa.SM.SMInvoiceAdvanceReceive_d>(receipt =>
                {
                    Assert.Contains("客户 不能为空", Answered(() => FindButton(receipt, "AddSubmit").PerformClick()));
                    receipt.FindForm().Close();
                });
                FindButton(list, "btnAdvanceGathering").PerformClick();
                Check();
                Assert.Equal(0, Sql("select ReceiveNo from dbo.RPReceiveHeader where CustomerNCodeID is null").Count);
                main.Close();
            }
        }

        /// <summary>原材料 (a dialog of FrmMain's) the active form: its tree's root clicked and a series added by the add-series
        /// dialog's OK leave no query's progress box open, and the dialog closes.</summary>
        [Fact]
        public void TheActiveMaterialsLeaveNoProgressBox()
        {
            using (FrmMain main = LogIn())
            {
                Form add = null;
                InMaterials(main, materials =>
                {
                    ActivateAsAWindowManager(materials.FindForm());
                    ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv tree = materials.Controls.Find("tvList", true).OfType<ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv>().First(t => t.Visible);
                    tree.tvList.SelectedNode = tree.tvList.Nodes[0];
                    WhenDialogShows<ZalveZa.UIBase_Perm.Controls.BDAddNewNCode>(page =>
                    {
                        add = page.FindForm();
                        ActivateAsAWindowManager(add);
                        TextBox name = page.Controls.Find("txtName", true).OfType<TextBox>().Single();
                        name.Focus();
                        foreach (char key in "S63")
                            typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                                .Invoke(name, new object[] { Message.Create(name.Handle, 0x102, (IntPtr)key, IntPtr.Zero) });
                        Press(page, "btnOK");
                    });
                    FindButton(tree, "btnAddChildNode").PerformClick();
                    Check();
                    Assert.Equal("S63", tree.tvList.SelectedNode.Text);
                });
                Assert.False(add.Visible);
                Assert.Empty(Application.OpenForms.OfType<ZalveZa.UIBase.frmProcess>());
                main.Close();
            }
        }

        /// <summary>订单变更 (30023 over object 10099) lists an order saved from 门类销售订单 under 订单编号; a double-click on that
        /// cell opens the order (30002 over 10099) once, with no box, its number shown; its 说明 changed there is saved by 保存.</summary>
        [Fact]
        public void OrderChangeOpensTheDoubleClickedOrder()
        {
            using (FrmMain main = LogIn())
            {
                FindButton(Open(main, "客户"), "btnOpenAdd").PerformClick();
                Control customer = Page<ZalveZa.BD.NCode_d>(main);
                TypeKeys(FindEditor(customer, "NCodeName"), "Cust Change");
                FindButton(customer, "AddSubmitOnly").PerformClick();
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                Control orders = OpenMenu(main, "门类销售订单");
                WhenDialogShows<ZalveZa.SM.SMInvoiceDetailDoor_b>(bill =>
                {
                    TypeKeys(FindEditor(bill, "BillDate"), "2026-12-12");
                    TypeKeys(FindEditor(bill, "Description"), "变更木门订单");
                    Pick(FindEditor(bill, "CustomerNCodeID"), "NCodeName", "Cust Change");
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(orders, "btnAdd").PerformClick();
                Check();
                string coding = Convert.ToString(Scalar("select BillCoding from dbo.SMInvoiceHeader where Description = N'变更木门订单'")).TrimEnd();

                DataGridView list = Grid(OpenMenu(main, "订单变更"));
                DataGridViewColumn number = list.Columns.Cast<DataGridViewColumn>().Single(c => c.Visible && c.HeaderText == "订单编号");
                int row = Array.IndexOf(Column(list, number.Name), coding), tabs = main.TabApp.TabPages.Count, opened = 0;
                Assert.Equal("Cust Change", Column(list, "CustomerNCodeName")[row]);
                string shown = null;
                WhenDialogShows<ZalveZa.SM.SMInvoiceDetailDoor_b>(bill =>
                {
                    opened = Application.OpenForms.Cast<Form>().Count(f => f.Modal && f.Controls.OfType<ZalveZa.SM.SMInvoiceDetailDoor_b>().Any());
                    shown = FindEditor(bill, "InvoiceName").Text.TrimEnd();
                    TypeKeys(FindEditor(bill, "Description"), "已变更订单");
                    FindButton(bill, "EditSubmit").PerformClick();
                });
                list.CurrentCell = list.Rows[row].Cells[number.Index];
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(list, new object[] { new DataGridViewCellEventArgs(number.Index, row) });
                Check();
                Assert.Equal(1, opened);
                Assert.Equal(coding, shown);
                Assert.Equal(tabs, main.TabApp.TabPages.Count);
                Assert.Equal("已变更订单", Convert.ToString(Scalar("select Description from dbo.SMInvoiceHeader where BillCoding = N'" + coding + "'")).TrimEnd());
                main.Close();
            }
        }

        /// <summary>The form's window given the keyboard focus, as a window manager does to the window it makes active: the test
        /// display has none (Form.Activate only asks one), and Mono then takes the focused window's form as the active form.</summary>
        private static void ActivateAsAWindowManager(Form form)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(display, form.Handle, 2, IntPtr.Zero);
            XCloseDisplay(display);
            Assert.Same(form, Form.ActiveForm);
        }

        [System.Runtime.InteropServices.DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);
        [System.Runtime.InteropServices.DllImport("libX11")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [System.Runtime.InteropServices.DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);
    }
}
