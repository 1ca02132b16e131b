// The purchase flow by clicks from the main menu (tests/Client/HostJobTest.cs: the login through FMLogin, against the
// server host), on data entered through the pages only: the profiles' warehouse in 库存编码 (its type picked from its
// list), a supplier in 编码分类 and a profile in 原材料, and an order of that profile made on the purchase page (采购订单's material
// order, 原材). The order is approved by the list's toolbar 审核, its line, now in transit, listed by the criteria
// panel's 在途入库 是, and the list's purchase receipt button (生成采购入库, btnCreateStockBill: bill relation 1, the
// order lines still to receive of select type 60101) opens IM's profile purchase receipt (38002 over object 10143)
// with that line, whose save, its warehouse picked and its date typed, writes the receipt with the line's quantity
// still to receive, the saved receipt showing its supplier by name; IM's stock-in bills (入库清单) list it and approve it.
// The stock-out bills (出库清单, a dialog that 库存管理's button opens) add production issues of profiles (38002 over
// 10148) and of fittings (38005 over 10166), whose approval takes their lines off the warehouse's balance.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class PMIMMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PMIMMenuJobsTests(ServerHostFixture fixture) { }

        [Fact]
        public void APurchaseOrderMadeOnItsPageIsReceivedIntoAProfileReceiptAndApproved()
        {
            using (FrmMain main = LogIn())
            {
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                string warehouse = AddWarehouse(main, "型材仓", "型材");

                // a supplier in 编码分类 (a class clicked in the tree, its list's 新增, the code's page saved), a profile of the
                // series S60 in 系统管理菜单's 原材料
                Control coding = Open(main, "编码分类");
                Control supplier = AddCode(main, coding, "供应商");
                TypeKeys(FindEditor(supplier, "NCodeName"), "供应商甲");
                FindButton(supplier, "AddSubmitOnly").PerformClick();
                Check();
                MakeMaterial(main, "Material", "S60", "型材甲");

                // the order of 12 at 25.5 made on the purchase page (its material order), its line's item chosen in the cell's list
                UIQuery list = Assert.IsType<ZalveZa.PM.PurchaseOrderHeader_q>(Open(main, "采购订单"));
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailMeterial_b>(bill =>
                {
                    TypeKeys(FindEditor(bill, "PurchaseOrderCoding"), "PO-0200");
                    TypeKeys(FindEditor(bill, "BillDate"), today);
                    DataGridView orderLines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(orderLines, 0, "ItemNCode", "ItemNCodeName", "型材甲");
                    // the profile's length and colour
                    TypeCell(orderLines, 0, "ItemAttrib1", "6000");
                    TypeCell(orderLines, 0, "ItemAttrib4", "白色");
                    // the cell's list reads the items' codes and names
                    Assert.Equal(new[] { "物料编码", "物料名称" }, Application.OpenForms.OfType<Controls.BindableListControl>().Last().Controls.OfType<ListView>().Single().Columns.Cast<ColumnHeader>().Select(c => c.Text));
                    TypeCell(orderLines, 0, "PurchaseQty", "12");
                    TypeCell(orderLines, 0, "OriginalBillPrice", "25.5");
                    // the weight of a piece, no less than its 6 metres of 1 kilogram (as the receipt checks)
                    TypeCell(orderLines, 0, "SndUOMRate", "6");
                    TypeKeys(FindEditor(bill, "SupplierNCodeID"), "供应商甲");
                    FindButton(bill, "AddSubmit").PerformClick();
                    // the saved line's read-only 金额 is its quantity times its price
                    Assert.Equal(306m, Convert.ToDecimal(orderLines.Rows[0].Cells["OriginalTotalAmount"].Value));
                });
                Press(list, "btnAddMeterial");
                Check();
                string line = Convert.ToString(Scalar("select d.PurchaseOrderDetailID from dbo.PMPurchaseOrderDetail d inner join dbo.PMPurchaseOrderHeader h "
                    + "on h.PurchaseOrderNo = d.PurchaseOrderNo where h.BillCoding = N'PO-0200' and h.PurchaseBillType = 1"));
                Assert.Equal(306m, Convert.ToDecimal(Scalar("select OriginalTotalAmount from dbo.PMPurchaseOrderDetail where PurchaseOrderDetailID = " + line)));

                // the order approved from the purchase orders' list by its toolbar's 审核: its line goes in transit
                DataGridView grid = Grid(list);
                grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "PurchaseOrderCoding"), "PO-0200")].Cells["PurchaseOrderCoding"];
                FindButton(list, "btnApprove").PerformClick();
                Check();
                Assert.Equal("2", Convert.ToString(Scalar("select ApproveStatus from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0200'")));

                // the lines in transit listed (在途入库 是, picked from its list, and the panel's search), the order's line
                // chosen, its profile receipt made: its warehouse picked, its date typed, saved
                Pick(FindEditor(list, "txtIsInTransit"), "ConstText", "是");
                Press(list, "btnFilter");
                Check();
                grid = Grid(list);
                int row = Array.IndexOf(Column(grid, "PurchaseOrderCoding"), "PO-0200");
                Assert.True(row >= 0);
                grid.CurrentCell = grid.Rows[row].Cells["PurchaseOrderCoding"];
                grid.Rows[row].Selected = true;
                string[] items = null;
                string supplierShown = null, supplierSaved = null;
                WhenDialogShows<ZalveZa.IM.StockBillDetailMeterial_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    items = Column(lines, "ItemNCode").Where(c => c != "").ToArray();
                    supplierShown = FindEditor(bill, "SupplierNCodeID").Text;
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "型材仓");
                    TypeKeys(FindEditor(bill, "BillDate"), today);
                    FindButton(bill, "AddSubmit").PerformClick();
                    // the saved receipt's supplier still shown by its name
                    supplierSaved = FindEditor(bill, "SupplierNCodeID").Text;
                });
                FindButton(list, "btnCreateStockBill").PerformClick();
                Check();
                Assert.Equal(new[] { Convert.ToString(Scalar("select NCode from dbo.BDNCode where NCodeName = N'型材甲'")).TrimEnd() }, items);
                Assert.Equal(new[] { "供应商甲", "供应商甲" }, new[] { supplierShown, supplierSaved });
                string name = "CG" + DateTime.Today.ToString("yyMMdd") + "_001";
                System.Data.DataView saved = Sql("select h.StockBillNo, h.StockBillType, h.WarehouseNCodeID, s.NCodeName, d.PureQty from dbo.IMStockBillHeader h "
                    + "inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo inner join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID "
                    + "where h.StockBillName = N'" + name + "' and d.PurchaseOrderDetailID = " + line);
                string no = Convert.ToString(saved[0]["StockBillNo"]);
                Assert.Equal(new[] { "1", warehouse, "供应商甲", "12" }, new[] { Convert.ToString(saved[0]["StockBillType"]), Convert.ToString(saved[0]["WarehouseNCodeID"]),
                    Convert.ToString(saved[0]["NCodeName"]).TrimEnd(), Convert.ToDecimal(saved[0]["PureQty"]).ToString("0") });

                // IM's stock-in bills list the receipt and approve it: its line in the warehouse's balance
                Approve(Assert.IsType<ZalveZa.IM.IMStockBillHeader_q>(Open(main, "入库清单")), 102);
                Assert.Equal("2", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(12m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));

                // 3 of them issued by 出库清单's 新增型材出库: its warehouse picked from the list, the line's profile chosen in its
                // cell's list, its length, colour and quantity typed; approved, the balance is 9
                OutBills(main, outBills =>
                {
                    WhenDialogShows<ZalveZa.IM.StockBillDetailMeterial_b>(bill =>
                    {
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "型材仓");
                        TypeKeys(FindEditor(bill, "BillDate"), today);
                        ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "型材甲");
                        TypeCell(lines, 0, "ItemAttrib1", "6000");
                        TypeCell(lines, 0, "ItemAttrib4", "白色");
                        TypeCell(lines, 0, "PureQty", "3");
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(outBills, "btnAddOutMeterial").PerformClick();
                    Check();
                    Approve(outBills, 121);
                });
                Assert.Equal(9m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }

        /// <summary>A fitting made in 原材料, 20 of it received into the fittings' warehouse by 入库清单's 新增配件入库 and approved,
        /// then 5 issued by 出库清单's 新增配件出库 and approved: 15 left in the warehouse's balance.</summary>
        [Fact]
        public void AFittingReceivedAndIssuedByTheStockBillListsLeavesItsBalance()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "配件仓", "配件");
                MakeMaterial(main, "Parts", "F1", "合页甲");
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                Action<UIBill, string> enter = (bill, qty) =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "配件仓");
                    TypeKeys(FindEditor(bill, "BillDate"), today);
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "合页甲");
                    TypeCell(lines, 0, "PureQty", qty);
                    FindButton(bill, "AddSubmit").PerformClick();
                };
                UIQuery inBills = Assert.IsType<ZalveZa.IM.IMStockBillHeader_q>(Open(main, "入库清单"));
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill => enter(bill, "20"));
                FindButton(inBills, "btnAddFitting").PerformClick();
                Check();
                Approve(inBills, 102);
                OutBills(main, outBills =>
                {
                    WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill => enter(bill, "5"));
                    FindButton(outBills, "btnAddOutFitting").PerformClick();
                    Check();
                    Approve(outBills, 121);
                });
                Assert.Equal(15m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }

        /// <summary>The stock-out bills' list (出库清单), a dialog as 库存管理's button opens it, <paramref name="act"/> run on it.</summary>
        private void OutBills(FrmMain main, Action<UIQuery> act)
        {
            WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(act);
            FindButton(Open(main, "库存管理"), "btnProduceOutStockList").PerformClick();
            Check();
        }

        /// <summary>An approved fitting order's line of 10 at 20, received by 生成采购入库 and the receipt approved: the
        /// receipt's line takes the order's price (单价 20, 金额 200, shown and saved) and its header the sum, 200.</summary>
        [Fact]
        public void AReceiptOfAnOrderCarriesTheOrdersPrice()
        {
            using (FrmMain main = LogIn())
            {
                AddWarehouse(main, "FW", "配件");
                MakeMaterial(main, "Parts", "F1", "F1-01");
                string[] shown = null;
                ReceiveOrder(main, "Acme Fittings", "F1-01", "PO-8601", "FW", bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    shown = new[] { "CostPrice", "TotalAmount" }.Select(c => lines.Columns[c].HeaderText + " " + Convert.ToDecimal(lines.Rows[0].Cells[c].Value).ToString("0")).ToArray();
                });
                Approve(Assert.IsType<ZalveZa.IM.IMStockBillHeader_q>(Open(main, "入库清单")), 102);
                Assert.Equal(new[] { "单价 20", "金额 200" }, shown);
                System.Data.DataView saved = Sql("select d.CostPrice, d.TotalAmount, h.HeaderTotalAmount, h.ApproveStatus from dbo.IMStockBillDetail d inner join dbo.IMStockBillHeader h "
                    + "on h.StockBillNo = d.StockBillNo inner join dbo.PMPurchaseOrderHeader o on o.PurchaseOrderNo = d.PurchaseOrderNo where o.BillCoding = N'PO-8601'");
                Assert.Equal(1, saved.Count);
                Assert.Equal(new[] { "20", "200", "200", "2" }, Enumerable.Range(0, 4).Select(i => Convert.ToDecimal(saved[0][i]).ToString("0")));
                main.Close();
            }
        }

        /// <summary>A fitting receipt of 60 at 20 (金额 shown 1,200.00), saved by 保存 with its 金额 cell current, shows
        /// no box and saves 1200: the cell's shown value reads back as its value.</summary>
        [Fact]
        public void AReceiptSavedWithItsAmountCellCurrentReadsTheAmountBack()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "FW90", "配件");
                MakeMaterial(main, "Parts", "F1", "F1-90");
                string[] boxes = null;
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "FW90");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "F1-90");
                    TypeCell(lines, 0, "PureQty", "60");
                    TypeCell(lines, 0, "CostPrice", "20");
                    lines.CurrentCell = lines.Rows[0].Cells["TotalAmount"];
                    Assert.Equal("1,200.00", lines.CurrentCell.FormattedValue);
                    boxes = Boxes(() => FindButton(bill, "AddSubmit").PerformClick(), "OK");
                });
                FindButton(Open(main, "入库清单"), "btnAddFitting").PerformClick();
                Check();
                Assert.Empty(boxes);
                Assert.Equal(1200m, Convert.ToDecimal(Scalar("select sum(d.TotalAmount) from dbo.IMStockBillDetail d inner join dbo.IMStockBillHeader h "
                    + "on h.StockBillNo = d.StockBillNo where h.WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }
    }
}
