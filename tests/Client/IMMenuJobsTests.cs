// IM's main job by clicks from its main menu (tests/Client/HostJobTest.cs: the login through FMLogin, against the server
// host): the stock-in bills (入库清单, page 38004 over object 20054) list the stock-in bills of the database; their
// btnAddFitting opens a new fitting purchase receipt (38005 over object 10164, class 102) whose save (AddSubmit) writes
// the bill with its line, numbered by its class; the list shows it and a double click opens it again; its btnApprove
// approves the chosen bill (1014303: its line posted to the warehouse's balance) and btnUnApprove takes the approval
// back (1014304). Its warehouse is added first in 库存编码 (31057: the class 仓库 of its tree, the warehouses' 新增, its
// item type picked from its list). A profile and a glass made in 原材料 are received directly by the list's btnAddMeterial
// and btnAddGlass (38002 over 10143, 38003 over 10150): their lines take the attributes and second unit the materials use,
// their item lists offer their kind only, and the check of the attributes names the one missing. The server's
// refusals by number (a take-back of a bill not approved, a save of an approved stock-out) show their texts.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMMenuJobsTests(ServerHostFixture fixture) { }

        [Fact]
        public void AFittingReceiptAddedFromTheStockInBillsMenuIsListedApprovedAndTakenBack()
        {
            using (FrmMain main = LogIn())
            {
                // no fiscal period in the database (no page makes one): the receipt is saved, approved and taken back without one.
                // The fittings' warehouse added in 库存编码: its class 仓库 chosen in the tree, the list's 新增, its name typed and its
                // item type picked from its list
                Control codes = Open(main, "库存编码");
                TreeView classes = codes.Controls.Find("tvNCode", true).OfType<TreeView>().Single();
                classes.SelectedNode = classes.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "仓库");
                Check();
                FindButton(codes, "btnAdd").PerformClick();
                Check();
                UIDefine added = Assert.IsAssignableFrom<UIDefine>(main.TabApp.TabPages.Cast<TabPage>().Last().Controls[0]);
                TypeKeys(FindEditor(added, "NCodeName"), "配件仓");
                Pick(FindEditor(added, "WarehouseItemType"), "ConstText", "配件");
                Assert.Equal(new[] { "型材", "玻璃", "配件" }, Application.OpenForms.OfType<Controls.BindableListControl>().Last().ItemList
                    .Cast<System.Data.DataRowView>().Select(r => Convert.ToString(r["ConstText"]).TrimEnd()).ToArray());
                Assert.Equal("配件", FindEditor(added, "WarehouseItemType").Text);
                FindButton(added, "AddSubmit").PerformClick();
                Check();
                string warehouse = Convert.ToString(Scalar("select NCodeItemID from dbo.IMWarehouse where NCodeName = N'配件仓' and WarehouseItemType = 2"));
                main.TabApp.SelectedTab = main.TabApp.TabPages.Cast<TabPage>().Single(t => t.Controls[0] == codes);
                FindButton(codes, "btnRefresh").PerformClick();
                Check();
                Assert.Contains("PJC", Column(Grid(codes), "NCode"));
                // a supplier, a fitting, and a receipt already in the database
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'S01', N'供应商甲')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (3, 'F-1201', N'合页1201')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 3 from dbo.BDNCode where NCode = 'F-1201'");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BDBillClassID, StockBillType, WarehouseNCodeID, BillDate) values (N'CG-0001', 102, 3, "
                    + warehouse + ", '" + DateTime.Today.ToString("yyyy-MM-dd") + "')");

                UIQuery list = Assert.IsType<ZalveZa.IM.IMStockBillHeader_q>(Open(main, "入库清单"));
                Assert.Contains("CG-0001", Column(Grid(list), "StockBillName"));

                // the receipt page opens as a dialog; its supplier typed by its name, its warehouse by its code (each found
                // among its prompt's rows as the editor is left, its name shown); saved first without its date: the field
                // check names it, nothing is written; then dated, with its line, saved
                string supplierShown = null, warehouseShown = null;
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                {
                    // the line's item chosen in its cell's list, its quantity typed and Return pressed (on to the next line's blank
                    // item cell), then a click on the header
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCode", "F-1201");
                    TypeCell(lines, 0, "PureQty", "4");
                    ClickInto(FindEditor(bill, "Description"));
                    TypeKeys(FindEditor(bill, "SupplierNCodeID"), "供应商甲");
                    TypeKeys(FindEditor(bill, "WarehouseNCodeID"), "PJC");
                    TypeKeys(FindEditor(bill, "Description"), "采购到货");
                    supplierShown = FindEditor(bill, "SupplierNCodeID").Text;
                    warehouseShown = FindEditor(bill, "WarehouseNCodeID").Text;
                    Assert.Contains("单据日期", Answered(() => FindButton(bill, "AddSubmit").PerformClick()));
                    Assert.Equal(0, Sql("select StockBillNo from dbo.IMStockBillHeader where Description = N'采购到货'").Count);
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnAddFitting").PerformClick();
                Check();
                string name = Convert.ToString(Scalar("select StockBillName from dbo.IMStockBillHeader where Description = N'采购到货'"));
                Assert.StartsWith("CG" + DateTime.Today.ToString("yyMMdd") + "_00", name);
                string no = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'" + name + "'"));
                Assert.Equal(new[] { "供应商甲", "配件仓" }, new[] { supplierShown, warehouseShown });
                System.Data.DataView saved = Sql("select SupplierNCodeID, WarehouseNCodeID from dbo.IMStockBillHeader where StockBillNo = " + no);
                Assert.Equal(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'S01'").ToString(), saved[0]["SupplierNCodeID"].ToString());
                Assert.Equal(warehouse, saved[0]["WarehouseNCodeID"].ToString());

                // the list queried again, the new bill in it; approved and taken back from the list by its buttons
                DataGridView grid = Grid(list);
                int row = Array.IndexOf(Column(grid, "StockBillName"), name);
                Assert.True(row >= 0);
                grid.CurrentCell = grid.Rows[row].Cells["StockBillName"];
                // read back: a double click on the bill opens it in the fitting bill page (a dialog, as the list's result opens it)
                string[] readBack = null;
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(opened => readBack = new[] { FindEditor(opened, "Description").Text.TrimEnd(),
                    FindEditor(opened, "SupplierNCodeID").Text, FindEditor(opened, "WarehouseNCodeID").Text }
                    .Concat(Column(opened.Controls.Find("grdChild", true).OfType<DataGridView>().First(), "ItemNCode").Where(c => c != "")).ToArray());
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["StockBillName"].Index, row) });
                Check();
                Assert.Equal(new[] { "采购到货", "供应商甲", "配件仓", "F-1201" }, readBack);
                FindButton(list, "btnApprove").PerformClick();
                Check();
                Assert.Equal("2", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(4m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                grid = Grid(list);
                grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "StockBillName"), name)].Cells["StockBillName"];
                FindButton(list, "btnUnApprove").PerformClick();
                Check();
                Assert.Equal("0", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(0m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }

        [Fact]
        public void AProfileMadeInMaterialsIsReceivedDirectlyAndApprovedIntoItsWarehousesBalance()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "型材仓", "型材");
                MakeMaterial(main, "Material", "S60", "S60-01");
                UIQuery list = Assert.IsType<ZalveZa.IM.IMStockBillHeader_q>(Open(main, "入库清单"));
                // 新增型材入库: the profile chosen in its line's list, its length, colour, quantity and piece weight typed
                WhenDialogShows<ZalveZa.IM.StockBillDetailMeterial_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "S60-01");
                    TypeCell(lines, 0, "ItemAttrib1", "6000");
                    TypeCell(lines, 0, "ItemAttrib4", "W");
                    TypeCell(lines, 0, "PureQty", "12");
                    TypeCell(lines, 0, "SndUOMRate", "6");
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "型材仓");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnAddMeterial").PerformClick();
                Check();
                // approved from the list: its line in the warehouse's balance
                DataGridView grid = Grid(list);
                string name = Convert.ToString(Scalar("select StockBillName from dbo.IMStockBillHeader where WarehouseNCodeID = " + warehouse));
                grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "StockBillName"), name)].Cells["StockBillName"];
                FindButton(list, "btnApprove").PerformClick();
                Check();
                Assert.Equal(12m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }

        [Fact]
        public void TheGlassReceiptsItemListOffersGlassOnlyAndALineWithoutItsLengthIsRefusedByTheAttributesName()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "玻璃仓", "玻璃");
                MakeMaterial(main, "Glass", "G5", "G5-01");
                MakeMaterial(main, "Parts", "F1", "F1-01");
                UIQuery list = Assert.IsType<ZalveZa.IM.IMStockBillHeader_q>(Open(main, "入库清单"));
                // 新增玻璃入库: the glass chosen in its line's list, its width and quantity typed, saved without its length
                // (refused), then with it
                string[] offered = null;
                string refused = null;
                WhenDialogShows<ZalveZa.IM.StockBillDetailGlass_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "G5-01");
                    offered = Application.OpenForms.OfType<Controls.BindableListControl>().Last().ItemList.Cast<System.Data.DataRowView>()
                        .Select(r => Convert.ToString(r["ItemNCodeName"]).TrimEnd()).ToArray();
                    TypeCell(lines, 0, "ItemAttrib2", "500");
                    TypeCell(lines, 0, "PureQty", "5");
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "玻璃仓");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    refused = Answered(() => FindButton(bill, "AddSubmit").PerformClick());
                    TypeCell(lines, 0, "ItemAttrib1", "1000");
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnAddGlass").PerformClick();
                Check();
                Assert.Contains("G5-01", offered);
                Assert.DoesNotContain("F1-01", offered);
                Assert.Contains("物料[G5-01]的属性[长度]值不能为空！", refused);
                System.Data.DataView saved = Sql("select d.ItemAttrib1, d.ItemAttrib2, d.PureQty from dbo.IMStockBillDetail d "
                    + "inner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo where h.WarehouseNCodeID = " + warehouse);
                Assert.Equal(new[] { 1000m, 500m, 5m }, new[] { Convert.ToDecimal(saved[0]["ItemAttrib1"]), Convert.ToDecimal(saved[0]["ItemAttrib2"]), Convert.ToDecimal(saved[0]["PureQty"]) });
                main.Close();
            }
        }

        /// <summary>A user given 入库清单 without 审核采购入库单 is refused the list's 审核 of a fitting receipt by the
        /// operation's name (the list's checks run first), and nothing is approved.</summary>
        [Fact]
        public void TheStockInBillsApproveIsRefusedToAUserWithoutItsOperation()
        {
            string warehouse, no;
            using (FrmMain main = LogIn())
            {
                warehouse = AddWarehouse(main, "配件二仓", "配件");
                MakeMaterial(main, "Parts", "F7", "F7-01");
                GiveMenus(main, Open(main, "用户管理"), "clerk2", "审核采购入库单", "入库清单");
                no = AddFittingReceipt(Open(main, "入库清单"), "配件二仓", "F7-01");
                main.Close();
            }
            using (FrmMain main = LogIn("clerk2"))
            {
                Control list = Open(main, "入库清单");
                Choose(Grid(list), no);
                Assert.Contains("该账户没有[审核采购入库单]权限，操作被取消", Answered(() => FindButton(list, "btnApprove").PerformClick()));
                Check();
                Assert.Equal("0", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(0m, Convert.ToDecimal(Scalar("select coalesce(sum(PureQtyBal), 0) from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }

        /// <summary>An approved fitting receipt opened from 入库清单 by a double click is taken back by its page's
        /// 反审核 (its lines carry the item's 规格型号, which the page's stock check reads), its balance back to nothing.</summary>
        [Fact]
        public void AnApprovedFittingReceiptIsTakenBackFromItsPage()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "配件三仓", "配件");
                MakeMaterial(main, "Parts", "F8", "F8-01");
                Control list = Open(main, "入库清单");
                string no = AddFittingReceipt(list, "配件三仓", "F8-01");
                DataGridView grid = Grid(list);
                Choose(grid, no);
                FindButton(list, "btnApprove").PerformClick();
                Check();
                Assert.Equal(20m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                grid = Grid(list);
                // the bill opens as a dialog (the list's result opens it on its kind's page)
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(opened => FindButton(opened, "UnApprove").PerformClick());
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["StockBillName"].Index, Choose(grid, no)) });
                Check();
                Assert.Equal("0", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(0m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }

        /// <summary>A fitting receipt of 20 of the item into the warehouse added by the list's 新增配件入库 and saved: its number.</summary>
        private string AddFittingReceipt(Control list, string warehouse, string item)
        {
            WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
            {
                DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", item);
                TypeCell(lines, 0, "PureQty", "20");
                Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", warehouse);
                TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                FindButton(bill, "AddSubmit").PerformClick();
            });
            FindButton(list, "btnAddFitting").PerformClick();
            Check();
            return Convert.ToString(Scalar("select max(StockBillNo) from dbo.IMStockBillHeader"));
        }

        /// <summary>The list's row of the bill made its current row: its index.</summary>
        private static int Choose(DataGridView grid, string no)
        {
            int row = Array.IndexOf(Column(grid, "StockBillNo"), no);
            grid.CurrentCell = grid.Rows[row].Cells["StockBillName"];
            return row;
        }

        /// <summary>The text of the message box that <paramref name="act"/> shows, the box answered (a timer quicker than
        /// the base class's, which would fail the test on it; the base's ticks first, so that its next comes after ours).</summary>
        private static new string Answered(Action act)
        {
            string said = null;
            System.Threading.Thread.Sleep(150);
            Application.DoEvents();
            using (Timer ok = new Timer { Interval = 10 })
            {
                ok.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    if (box == null || said != null) return;
                    said = string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                    box.Close();
                };
                ok.Start();
                act();
            }
            return said ?? "";
        }

        /// <summary>A count whose line is typed as 8 (book 10), saved by its page's 保存 and then approved on the same
        /// page (Yes to its question, which sends the lines again) makes the gains and losses bill of the count as saved.</summary>
        [Fact]
        public void ACountSavedAndThenApprovedOnItsPageMakesTheGainAndLossOfTheSavedCount()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "盘点仓", "型材");
                MakeMaterial(main, "Material", "S66", "S66-01");
                Control bills = Open(main, "入库清单");
                WhenDialogShows<ZalveZa.IM.StockBillDetailMeterial_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "S66-01");
                    TypeCell(lines, 0, "ItemAttrib1", "6000");
                    TypeCell(lines, 0, "ItemAttrib4", "W");
                    TypeCell(lines, 0, "PureQty", "10");
                    TypeCell(lines, 0, "SndUOMRate", "6");
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "盘点仓");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(bills, "btnAddMeterial").PerformClick();
                Check();
                Choose(Grid(bills), Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where WarehouseNCodeID = " + warehouse)));
                FindButton(bills, "btnApprove").PerformClick();
                Check();

                // the warehouse's count made in 盘点清单 (the page its save opens closed), opened by a double click, its line counted 8
                // and saved; then 审核
                Control counts = Open(main, "盘点清单");
                WhenDialogShows<ZalveZa.IM.StockCheckHeader_add>(add =>
                {
                    Pick(FindEditor(add, "WarehouseNCodeID"), "NCodeName", "盘点仓");
                    WhenDialogShows<ZalveZa.IM.StockCheckDetail_b>(opened => { });
                    FindButton(add, "AddSubmit").PerformClick();
                });
                FindButton(counts, "btnOpenAdd").PerformClick();
                Check();
                string[] asked = null;
                System.Data.DataView gain = null;
                object balance = null;
                WhenDialogShows<ZalveZa.IM.StockCheckDetail_b>(count =>
                {
                    TypeCell(count.Controls.Find("grdChild", true).OfType<DataGridView>().First(), 0, "StockCheckQty", "8");
                    FindButton(count, "EditSubmit").PerformClick();
                    asked = Boxes(() => FindButton(count, "btnApprove").PerformClick(), "Yes");
                    gain = Sql("select d.PureQty from dbo.IMStockBillDetail d inner join dbo.IMStockCheckHeader c on c.ToPlusMinusStockBillNo = d.StockBillNo "
                        + "where c.WarehouseNCodeID = " + warehouse);
                    balance = Scalar("select sum(PureQtyBal) from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse);
                });
                DataGridView grid = Grid(counts);
                int row = Array.IndexOf(Column(grid, "StockCheckName"), Convert.ToString(Scalar("select StockCheckName from dbo.IMStockCheckHeader where WarehouseNCodeID = " + warehouse)).TrimEnd());
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["StockCheckName"].Index, row) });
                Check();
                Assert.StartsWith("成功生成盈亏单，编码：[YK", asked.Last().Trim());
                Assert.Equal(new[] { "-2" }, gain.Cast<System.Data.DataRowView>().Select(r => Convert.ToDecimal(r[0]).ToString("0")).ToArray());
                Assert.Equal(8m, Convert.ToDecimal(balance));
                main.Close();
            }
        }

        /// <summary>January of a fitting receipt closed by 结账, a double click on the item's row of 收发存汇总表 (its
        /// criteria January to January) opens the item's stock book with no error box.</summary>
        [Fact]
        public void ADoubleClickInTheInOutCollectionOpensTheItemsStockBook()
        {
            using (FrmMain main = LogIn())
            {
                AddWarehouse(main, "台账仓", "配件");
                MakeMaterial(main, "Parts", "F9", "F9-01");
                string january = DateTime.Today.Year + "-01-15";
                Control bills = Open(main, "入库清单");
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "F9-01");
                    TypeCell(lines, 0, "PureQty", "20");
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "台账仓");
                    TypeKeys(FindEditor(bill, "BillDate"), january);
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(bills, "btnAddFitting").PerformClick();
                Check();
                Choose(Grid(bills), Convert.ToString(Scalar("select max(StockBillNo) from dbo.IMStockBillHeader")));
                FindButton(bills, "btnApprove").PerformClick();
                Check();
                Control close = Open(main, "结账");
                Assert.Contains("结账操作成功", Boxes(() => FindButton(close, "btnOperation").PerformClick(), "Yes").Last());

                WhenDialogShows<UICriteria>(criteria =>
                {
                    foreach (string field in new[] { "FiscalYear", "FiscalYearTo" }) TypeKeys(FindEditor(criteria, field), DateTime.Today.Year.ToString());
                    foreach (string field in new[] { "FiscalPeriod", "FiscalPeriodTo" }) TypeKeys(FindEditor(criteria, field), "1");
                    Press(criteria, "btnConfirm");
                });
                Control collection = Open(main, "收发存汇总表");
                string[] booked = null;
                WhenDialogShows<ZalveZa.IM.StockDeskBook_q>(book => booked = Column(Grid(book), "InPureQty"));
                DataGridView grid = Grid(collection);
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["ItemNCode"].Index, Array.IndexOf(Column(grid, "ItemNCodeName"), "F9-01")) });
                Check();
                Assert.Contains("20", booked);
                main.Close();
            }
        }

        /// <summary>A fitting stock-out made in 出库清单 (a dialog as 库存管理's button opens it) and approved there is
        /// taken back by its 反审核 (the take-back reads the sales orders the bill's lines come from: none), its balance back.</summary>
        [Fact]
        public void AFittingStockOutApprovedFromTheStockOutBillsIsTakenBackThere()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "配件五仓", "配件");
                MakeMaterial(main, "Parts", "F10", "F10-01");
                Control list = Open(main, "入库清单");
                Choose(Grid(list), AddFittingReceipt(list, "配件五仓", "F10-01"));
                FindButton(list, "btnApprove").PerformClick();
                Check();
                string balance = "select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse, no = null;
                decimal approved = 0m;
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(outBills =>
                {
                    WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                    {
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "F10-01");
                        TypeCell(lines, 0, "PureQty", "2");
                        Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "配件五仓");
                        TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(outBills, "btnAddOutFitting").PerformClick();
                    Check();
                    no = Convert.ToString(Scalar("select max(StockBillNo) from dbo.IMStockBillHeader"));
                    Choose(Grid(outBills), no);
                    FindButton(outBills, "btnApprove").PerformClick();
                    Check();
                    approved = Convert.ToDecimal(Scalar(balance));
                    Choose(Grid(outBills), no);
                    FindButton(outBills, "btnUnApprove").PerformClick();
                    Check();
                });
                FindButton(Open(main, "库存管理"), "btnProduceOutStockList").PerformClick();
                Check();
                Assert.Equal(new[] { 18m, 20m }, new[] { approved, Convert.ToDecimal(Scalar(balance)) });
                Assert.Equal("0", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                main.Close();
            }
        }

        /// <summary>反审核 on a fitting receipt's page right after its first save (the bill not approved; the item's
        /// stock, of an approved receipt, enough for its line) is refused by the bill's status check, whose message (63039)
        /// shows its text, and nothing changed.</summary>
        [Fact]
        public void TheTakeBackOnAReceiptsPageRightAfterItsFirstSaveIsRefusedByItsStatusCheck()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "配件四仓", "配件");
                MakeMaterial(main, "Parts", "F9", "F9-01");
                Control list = Open(main, "入库清单");
                Choose(Grid(list), AddFittingReceipt(list, "配件四仓", "F9-01"));
                FindButton(list, "btnApprove").PerformClick();
                Check();
                string refused = null;
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "F9-01");
                    TypeCell(lines, 0, "PureQty", "1");
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "配件四仓");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(bill, "AddSubmit").PerformClick();
                    refused = Answered(() => FindButton(bill, "UnApprove").PerformClick());
                });
                FindButton(list, "btnAddFitting").PerformClick();
                Check();
                Assert.Contains("单据当前状态不允许更改，操作被取消。", refused);
                Assert.DoesNotContain("  at ", refused);
                Assert.Equal("0", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = (select max(StockBillNo) from dbo.IMStockBillHeader)")));
                Assert.Equal(20m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }

        /// <summary>An approved fitting stock-out of 出库清单, opened by a double click and changed, is refused by
        /// its 保存 with the server's text (60004 and its argument), not a failure to read it.</summary>
        [Fact]
        public void TheSaveOfAChangedApprovedStockOutShowsItsRefusal()
        {
            using (FrmMain main = LogIn())
            {
                AddWarehouse(main, "配件六仓", "配件");
                MakeMaterial(main, "Parts", "F11", "F11-01");
                Control list = Open(main, "入库清单");
                Choose(Grid(list), AddFittingReceipt(list, "配件六仓", "F11-01"));
                FindButton(list, "btnApprove").PerformClick();
                Check();
                string refused = null;
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(outBills =>
                {
                    WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                    {
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "F11-01");
                        TypeCell(lines, 0, "PureQty", "2");
                        Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "配件六仓");
                        TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(outBills, "btnAddOutFitting").PerformClick();
                    Check();
                    string no = Convert.ToString(Scalar("select max(StockBillNo) from dbo.IMStockBillHeader"));
                    Choose(Grid(outBills), no);
                    FindButton(outBills, "btnApprove").PerformClick();
                    Check();
                    DataGridView grid = Grid(outBills);
                    WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                    {
                        TypeKeys(FindEditor(bill, "Description"), "改");
                        refused = Answered(() => FindButton(bill, "EditSubmit").PerformClick());
                    });
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["StockBillName"].Index, Choose(grid, no)) });
                    Check();
                });
                FindButton(Open(main, "库存管理"), "btnProduceOutStockList").PerformClick();
                Check();
                Assert.Contains("该库存单已审核，无法修改。", refused);
                Assert.DoesNotContain("解释错误信息失败", refused);
                main.Close();
            }
        }

        /// <summary>作废 of an approved receipt on 入库清单 is refused by the bill's status check; the bill stays
        /// uncancelled, and its stock stays.</summary>
        [Fact]
        public void CancelOfAnApprovedReceiptIsRefused()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "配件八仓", "配件");
                MakeMaterial(main, "Parts", "F13", "F13-01");
                Control list = Open(main, "入库清单");
                string no = AddFittingReceipt(list, "配件八仓", "F13-01");
                Choose(Grid(list), no);
                FindButton(list, "btnApprove").PerformClick();
                Check();
                Choose(Grid(list), no);
                Assert.Contains("单据当前状态不允许更改，操作被取消。", Answered(() => FindButton(list, "btnCancel").PerformClick()));
                Assert.False(Convert.ToBoolean(Scalar("select IsCanceled from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(20m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }

        /// <summary>A saved 其他收款单 (Cust 102, Service102 50) reopened from its list: 60 typed in its line's 金额, the
        /// grid's last shown column, and left by Tab (under Mono the grid is then left with no current row, the row's edit still
        /// pending), its 保存 stores 60, and the bill closed and reopened shows 60.00.</summary>
        [Fact]
        public void AnAmountLeftByTabInTheLastColumnOfASavedOtherReceiptIsSaved()
        {
            using (FrmMain main = LogIn())
            {
                FindButton(Open(main, "客户"), "btnOpenAdd").PerformClick();
                Control customer = Page<ZalveZa.BD.NCode_d>(main);
                TypeKeys(FindEditor(customer, "NCodeName"), "Cust 102");
                FindButton(customer, "AddSubmitOnly").PerformClick();
                Control item = AddCode(main, Open(main, "编码分类"), "收支项目");
                TypeKeys(FindEditor(item, "NCodeName"), "Service102");
                FindButton(item, "AddSubmitOnly").PerformClick();
                Application.DoEvents();
                Check();
                Control list = Open(main, "其他收款单");
                WhenDialogShows<ZalveZa.RP.RPOtherReceiveHeader_b>(bill =>
                {
                    TypeKeys(FindEditor(bill, "InvoiceName"), "QS-0102");
                    TypeKeys(FindEditor(bill, "CustomerNCodeID"), "Cust 102");
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "OtherReceiveNCode", "NCodeName", "Service102");
                    TypeCell(lines, 0, "OtherReceiveAmount", "50");
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnAdd").PerformClick();
                Check();
                // the list's row chosen, its 修改 opens the bill in a tab
                Func<Control> reopen = () =>
                {
                    main.TabApp.SelectedTab = (TabPage)list.Parent;
                    DataGridView grid = Grid(list);
                    grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "InvoiceName"), "QS-0102")].Cells["InvoiceName"];
                    FindButton(list, "btnEdit").PerformClick();
                    return Page<ZalveZa.RP.RPOtherReceiveHeader_b>(main);
                };
                Control page = reopen();
                DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                Assert.Equal("OtherReceiveAmount", lines.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Last().Name);
                TypeCell(lines, 0, "OtherReceiveAmount", "60", Keys.Tab);
                FindButton(page, "EditSubmit").PerformClick();
                Check();
                Assert.Equal(60m, Convert.ToDecimal(Scalar("select d.OtherReceiveAmount from dbo.RPOtherReceiveDetail d "
                    + "join dbo.RPOtherReceiveHeader h on h.OtherReceiveNo = d.OtherReceiveNo where h.BillCoding = N'QS-0102'")));
                CloseByTabMenu(main, (TabPage)page.Parent);
                Assert.Equal("60.00", Convert.ToString(reopen().Controls.Find("grdChild", true).OfType<DataGridView>().First().Rows[0].Cells["OtherReceiveAmount"].FormattedValue));
                main.Close();
            }
        }
    }
}
