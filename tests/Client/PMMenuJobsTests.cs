// PM's main job by clicks from its main menu (tests/Client/HostJobTest.cs: the login through FMLogin, against the server
// host): the purchase orders (采购订单, page 39001 over object 10168) list the order lines of the database; their new
// material order button (btnAddMeterial, an image button drawn blank here) opens the order page (39003), whose save
// (AddSubmit) refuses the order without its supplier, then, the supplier picked from its prompt's list, writes the
// order with its line, and its 关闭 then closes it without asking to give up changed input; the list shows it, a double
// click on its line opens it again with its line read back, closed as unchanged as well, and its toolbar's 审核
// approves it. Its glass and fitting order buttons open those orders (39004, 39005), entered and saved so too.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class PMMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PMMenuJobsTests(ServerHostFixture fixture) { }

        [Fact]
        public void APurchaseOrderAddedFromThePurchaseOrdersMenuIsListedAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'S01', N'供应商甲')");
                // the profile made in 系统管理菜单's 原材料
                MakeMaterial(main, "Material", "S60", "型材甲");

                // an order of glass with its line, already in the database
                Sql("insert dbo.PMPurchaseOrderHeader (BillCoding, PurchaseBillType, BillDate) values (N'PO-0100', 2, '" + DateTime.Today.ToString("yyyy-MM-dd") + "')");
                Sql("insert dbo.PMPurchaseOrderDetail (PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus) "
                    + "select PurchaseOrderNo, 0, 3, 1 from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0100'");

                UIQuery list = Assert.IsType<ZalveZa.PM.PurchaseOrderHeader_q>(Open(main, "采购订单"));
                Assert.Contains("PO-0100", Column(Grid(list), "PurchaseOrderCoding"));

                // the order page opens as a dialog (no tab style set), saved there
                string askedSaved = null, askedReopened = null;
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailMeterial_b>(bill =>
                {
                    FindEditor(bill, "PurchaseOrderCoding").Text = "PO-0101";
                    FindEditor(bill, "Description").Text = "加急";
                    FindEditor(bill, "BillDate").Text = DateTime.Today.ToString("yyyy-MM-dd");
                    // the line's item chosen in its cell's list, its length and colour typed, its quantity typed and Return
                    // pressed (on to 长度), then a click on the header
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "型材甲");
                    TypeCell(lines, 0, "ItemAttrib1", "6000");
                    TypeCell(lines, 0, "ItemAttrib4", "白色");
                    // its list headed by the items' captions
                    Assert.Equal("物料编码", Application.OpenForms.OfType<Controls.BindableListControl>().Last().Controls.OfType<ListView>().Single().Columns[0].Text);
                    TypeCell(lines, 0, "PurchaseQty", "6");
                    ClickInto(FindEditor(bill, "Description"));
                    // a quantity typed that is no number: the grid's message, and the grid is left with the quantity it had
                    lines.CurrentCell = lines.Rows[0].Cells["PurchaseQty"];
                    Assert.True(lines.IsCurrentCellInEditMode || lines.BeginEdit(true));
                    lines.EditingControl.Text = "六";
                    Assert.Contains("Decimal", Answered(() => ClickInto(FindEditor(bill, "Description"))));
                    Assert.Equal(6m, lines.Rows[0].Cells["PurchaseQty"].Value);

                    // saved without its supplier: the field check's message, nothing written
                    Assert.Contains("供应商", Answered(() => FindButton(bill, "AddSubmit").PerformClick()));
                    Assert.Equal(0, Sql("select 1 from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0101'").Count);

                    // the supplier picked from its prompt's list, then saved
                    ZalveZa.Controls.TSEditor supplier = (ZalveZa.Controls.TSEditor)FindEditor(bill, "SupplierNCodeID");
                    Pick(supplier, "NCode", "S01");
                    Assert.Equal("供应商甲", supplier.Text);
                    FindButton(bill, "AddSubmit").PerformClick();
                    // the order just saved is closed by its 关闭: nothing left to give up
                    askedSaved = Answered(() => FindButton(bill, "btnClose").PerformClick());
                });
                // pressed and released by the mouse (WM_LBUTTONDOWN, WM_LBUTTONUP); the image button, with no drop-down items,
                // leaves no strip (an empty drop-down; Mono's ToolStripManager lists every strip made) nor any other window shown
                Control add = list.Controls.Find("btnAddMeterial", true).Single(c => Usable(c) && c.Enabled);
                foreach (int message in new[] { 0x201, 0x202 }) typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(add, new object[] { Message.Create(add.Handle, message, (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)(add.Height / 2 << 16 | add.Width / 2)) });
                Check();
                Assert.Null(askedSaved);
                Assert.Empty(Application.OpenForms.Cast<Control>().Where(f => f.Visible && ((Form)f).TopLevel && f != main).Concat(((System.Collections.Generic.List<WeakReference>)typeof(ToolStripManager)
                    .GetField("toolstrips", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).Select(w => w.Target).OfType<ToolStripDropDown>().Where(d => d.Visible)));

                // the list queried again (the order page's data marked dirty), the order's line in it
                DataGridView grid = Grid(list);
                int row = Array.IndexOf(Column(grid, "PurchaseOrderCoding"), "PO-0101");
                Assert.True(row >= 0);
                string description = null, supplierShown = null;
                string[] items = null;
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailMeterial_b>(reopened =>
                {
                    description = FindEditor(reopened, "Description").Text.TrimEnd();
                    supplierShown = FindEditor(reopened, "SupplierNCodeID").Text;
                    items = Column(reopened.Controls.Find("grdChild", true).OfType<DataGridView>().First(), "ItemNCodeName").Where(n => n != "").ToArray();
                    askedReopened = Answered(() => FindButton(reopened, "btnClose").PerformClick());
                });
                grid.CurrentCell = grid.Rows[row].Cells["PurchaseOrderCoding"];
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["PurchaseOrderCoding"].Index, row) });
                Check();
                Assert.Equal("加急", description);
                Assert.Equal("供应商甲", supplierShown);
                Assert.Equal(new[] { "型材甲" }, items);
                Assert.Null(askedReopened);

                // approved from the list by its toolbar's 审核: the order's lines go in transit (out of the list's
                // default filter, lines not in transit)
                string no = Convert.ToString(Scalar("select PurchaseOrderNo from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0101'"));
                grid = Grid(list);
                grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "PurchaseOrderCoding"), "PO-0101")].Cells["PurchaseOrderCoding"];
                FindButton(list, "btnApprove").PerformClick();
                Check();
                Assert.Equal("2", Convert.ToString(Scalar("select ApproveStatus from dbo.PMPurchaseOrderHeader where PurchaseOrderNo = " + no)));
                Assert.DoesNotContain("PO-0101", Column(Grid(list), "PurchaseOrderCoding"));

                // the criteria panel's lists: the supplier picked from its list, the order status chosen from the lines' states
                ZalveZa.Controls.TSEditor criteriaSupplier = (ZalveZa.Controls.TSEditor)FindEditor(list, "txtSupplier");
                Pick(criteriaSupplier, "NCode", "S01");
                Assert.Equal("供应商甲", criteriaSupplier.Text);
                Pick(FindEditor(list, "txtBillStatus"), "ConstText", "未入库");
                Assert.Equal("未入库", FindEditor(list, "txtBillStatus").Text);
                main.Close();
            }
        }

        /// <summary>The list's glass and fitting order buttons (btnAddGlass, btnAddFitting: 39004 over object 10171, 39005 over
        /// 10173) open their orders new: the supplier picked from its list, the line's item chosen in its cell's list, 12 at
        /// 25.5 typed; saved, each stands with its kind (2 glass, 3 fittings) and its line of 306, and the list shows it. A
        /// fitting order saved empty is refused with the supplier's message; reopened from the list, its line changed is saved.</summary>
        [Fact]
        public void GlassAndFittingOrdersAddedFromThePurchaseOrdersListAreListed()
        {
            using (FrmMain main = LogIn())
            {
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                // the supplier added in 编码分类, the glass and the fitting in 系统管理菜单's 原材料
                Control coding = Open(main, "编码分类");
                Control code = AddCode(main, coding, "供应商");
                TypeKeys(FindEditor(code, "NCodeName"), "Acme Glass");
                FindButton(code, "AddSubmitOnly").PerformClick();
                Check();
                MakeMaterial(main, "Glass", "G5", "浮法玻璃");
                MakeMaterial(main, "Parts", "F1", "合页");

                UIQuery list = Assert.IsType<ZalveZa.PM.PurchaseOrderHeader_q>(Open(main, "采购订单"));
                decimal[] shown = new decimal[2];
                string refused = null;
                int before = -1, after = -1;
                Action<UIBill, string, string, int, string> enter = (bill, no, item, index, captions) =>
                {
                    TypeKeys(FindEditor(bill, "PurchaseOrderCoding"), no);
                    TypeKeys(FindEditor(bill, "BillDate"), today);
                    ZalveZa.Controls.TSEditor supplier = (ZalveZa.Controls.TSEditor)FindEditor(bill, "SupplierNCodeID");
                    Pick(supplier, "NCodeName", "Acme Glass");
                    Assert.Equal("Acme Glass", supplier.Text);
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", item);
                    // the cell's list offers the materials of the order's kind only (the class's other tests add fittings too)
                    string[] offered = Application.OpenForms.OfType<Controls.BindableListControl>().Last().ItemList.Cast<System.Data.DataRowView>()
                        .Select(r => Convert.ToString(r["ItemNCodeName"]).TrimEnd()).ToArray();
                    Assert.Contains(item, offered);
                    Assert.DoesNotContain(index == 0 ? "合页" : "浮法玻璃", offered);
                    // the cell's list headed by the items' captions
                    Assert.Equal(captions, string.Join(",", Application.OpenForms.OfType<Controls.BindableListControl>().Last().Controls.OfType<ListView>().Single().Columns.Cast<ColumnHeader>().Select(c => c.Text)));
                    // the glass's length, width, height and sixth attribute
                    if (index == 0) foreach (string attrib in new[] { "ItemAttrib1", "ItemAttrib2", "ItemAttrib3", "ItemAttrib6" }) TypeCell(lines, 0, attrib, "5");
                    TypeCell(lines, 0, "PurchaseQty", "12");
                    TypeCell(lines, 0, "OriginalBillPrice", "25.5");
                    FindButton(bill, "AddSubmit").PerformClick();
                    shown[index] = Convert.ToDecimal(lines.Rows[0].Cells["OriginalTotalAmount"].Value);
                };
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailGlass_b>(bill => enter(bill, "PO-0561", "浮法玻璃", 0, "物料编码,物料名称"));
                Press(list, "btnAddGlass");
                Check();
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailFitting_b>(bill =>
                {
                    // saved with every field empty: the field check's message, nothing written
                    before = Convert.ToInt32(Scalar("select count(*) from dbo.PMPurchaseOrderHeader"));
                    refused = Answered(() => FindButton(bill, "AddSubmit").PerformClick());
                    after = Convert.ToInt32(Scalar("select count(*) from dbo.PMPurchaseOrderHeader"));
                    enter(bill, "PO-0562", "合页", 1, "物料编码,物料名称,型号");
                });
                Press(list, "btnAddFitting");
                Check();
                Assert.Contains("供应商", refused);
                Assert.Equal(before, after);
                Assert.Equal(new[] { 306m, 306m }, shown);
                Assert.Equal(new[] { "PO-0561 2 Acme Glass 浮法玻璃 12 306", "PO-0562 3 Acme Glass 合页 12 306" }, Sql("select h.BillCoding, h.PurchaseBillType, s.NCodeName, "
                    + "i.NCodeName, d.PurchaseQty, d.OriginalTotalAmount from dbo.PMPurchaseOrderHeader h inner join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID "
                    + "inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderNo = h.PurchaseOrderNo inner join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID "
                    + "where h.BillCoding in ( N'PO-0561', N'PO-0562' ) order by h.BillCoding").Cast<System.Data.DataRowView>()
                    .Select(r => string.Join(" ", r[0], r[1], r[2], r[3], Convert.ToDecimal(r[4]).ToString("0"), Convert.ToDecimal(r[5]).ToString("0"))));
                // the list queried again (the order pages' data marked dirty), both orders' lines in it
                Assert.Subset(new System.Collections.Generic.HashSet<string>(Column(Grid(list), "PurchaseOrderCoding")),
                    new System.Collections.Generic.HashSet<string> { "PO-0561", "PO-0562" });

                // the fitting order reopened by a double click on its line, on its own page: its quantity changed to 3 and saved
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailFitting_b>(bill =>
                {
                    TypeCell(bill.Controls.Find("grdChild", true).OfType<DataGridView>().First(), 0, "PurchaseQty", "3");
                    FindButton(bill, "EditSubmit").PerformClick();
                });
                DataGridView grid = Grid(list);
                int row = Array.IndexOf(Column(grid, "PurchaseOrderCoding"), "PO-0562");
                grid.CurrentCell = grid.Rows[row].Cells["PurchaseOrderCoding"];
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["PurchaseOrderCoding"].Index, row) });
                Check();
                Assert.Equal(new[] { "合页 3 76.5" }, Sql("select i.NCodeName, d.PurchaseQty, d.OriginalTotalAmount from dbo.PMPurchaseOrderHeader h inner join dbo.PMPurchaseOrderDetail d "
                    + "on d.PurchaseOrderNo = h.PurchaseOrderNo inner join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID where h.BillCoding = N'PO-0562'").Cast<System.Data.DataRowView>()
                    .Select(r => string.Join(" ", r[0], Convert.ToDecimal(r[1]).ToString("0"), Convert.ToDecimal(r[2]).ToString("0.##"))));
                main.Close();
            }
        }

        /// <summary>A saved fitting order of two lines reopened from the list, its second line chosen by its row
        /// header and removed by the grid's 删除, then saved: the order keeps its first line, in the database and reopened.</summary>
        [Fact]
        public void ASavedFittingOrdersLineRemovedByItsRowHeaderIsGone()
        {
            using (FrmMain main = LogIn())
            {
                Control code = AddCode(main, Open(main, "编码分类"), "供应商");
                TypeKeys(FindEditor(code, "NCodeName"), "Acme Parts");
                FindButton(code, "AddSubmitOnly").PerformClick();
                Check();
                MakeMaterial(main, "Parts", "F96", "F96-01");
                MakeMaterial(main, "Parts", "F96", "F96-02");
                UIQuery list = Assert.IsType<ZalveZa.PM.PurchaseOrderHeader_q>(Open(main, "采购订单"));
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailFitting_b>(bill =>
                {
                    TypeKeys(FindEditor(bill, "PurchaseOrderCoding"), "PO-0961");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    Pick(FindEditor(bill, "SupplierNCodeID"), "NCodeName", "Acme Parts");
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "F96-01");
                    TypeCell(lines, 0, "PurchaseQty", "10");
                    ChooseInCell(lines, 1, "ItemNCode", "ItemNCodeName", "F96-02");
                    TypeCell(lines, 1, "PurchaseQty", "5");
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                Press(list, "btnAddFitting");
                Check();
                string[] items = null;
                foreach (bool remove in new[] { true, false })
                {
                    WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailFitting_b>(bill =>
                    {
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        items = Column(lines, "ItemNCodeName").Where(n => n != "").ToArray();
                        if (!remove) return;
                        ClickRowHeader(lines, 1);
                        DeleteByMenu(lines, 1);
                        FindButton(bill, "EditSubmit").PerformClick();
                    });
                    DataGridView grid = Grid(list);
                    int row = Array.IndexOf(Column(grid, "PurchaseOrderCoding"), "PO-0961");
                    grid.CurrentCell = grid.Rows[row].Cells["PurchaseOrderCoding"];
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["PurchaseOrderCoding"].Index, row) });
                    Check();
                }
                Assert.Equal(new[] { "F96-01" }, items);
                Assert.Equal(new[] { "F96-01 10" }, Sql("select i.NCodeName, d.PurchaseQty from dbo.PMPurchaseOrderHeader h inner join dbo.PMPurchaseOrderDetail d "
                    + "on d.PurchaseOrderNo = h.PurchaseOrderNo inner join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID where h.BillCoding = N'PO-0961'")
                    .Cast<System.Data.DataRowView>().Select(r => r[0] + " " + Convert.ToDecimal(r[1]).ToString("0")));
                main.Close();
            }
        }
    }
}
