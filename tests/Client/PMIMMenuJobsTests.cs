// The purchase flow by clicks from the main menu (tests/Client/HostJobTest.cs: the login through FMLogin, against the
// server host): an order of fittings in the purchase orders (采购订单, page 39001 over object 10168) is approved by the
// list's toolbar 审核, its line, now in transit, listed by the criteria panel's 在途入库 是, and the list's purchase
// receipt button (生成采购入库, btnCreateStockBill: bill relation 1, the order lines still to receive of select type
// 60101) opens IM's fitting purchase receipt (38005 over object 10164) with that line, whose save writes the receipt
// with the line's quantity still to receive; IM's stock-in bills (入库清单) list it and approve it.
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
        public void AnApprovedPurchaseOrdersLineIsReceivedIntoStockByThePurchaseOrdersButton()
        {
            using (FrmMain main = LogIn())
            {
                // the fittings' warehouse, a supplier, a fitting and its order of 5 (this month's period is the schema's)
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'W1', N'配件仓')");
                string warehouse = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'W1'"));
                Sql("insert dbo.IMWarehouse (NCodeItemID, NCode, NCodeName, WarehouseItemType, DefaultLocationNCodeID) values (" + warehouse + ", 'W1', N'配件仓', 2, 7)");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'S01', N'供应商甲')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (3, 'F-1201', N'合页1201')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 3 from dbo.BDNCode where NCode = 'F-1201'");
                Sql("insert dbo.PMPurchaseOrderHeader (BillCoding, PurchaseBillType, BDBillClassID, CurrencyID, ExchangeRate, BillDate, SupplierNCodeID) "
                    + "select N'PO-0200', 3, 3, 1, 1, '" + today + "', NCodeItemID from dbo.BDNCode where NCode = 'S01'");
                Sql("insert dbo.PMPurchaseOrderDetail (PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus) "
                    + "select h.PurchaseOrderNo, i.NCodeItemID, 5, 1 from dbo.PMPurchaseOrderHeader h, dbo.BDNCode i where h.BillCoding = N'PO-0200' and i.NCode = 'F-1201'");
                string line = Convert.ToString(Scalar("select PurchaseOrderDetailID from dbo.PMPurchaseOrderDetail"));

                // the order approved from the purchase orders' list by its toolbar's 审核: its line goes in transit
                UIQuery list = Assert.IsType<ZalveZa.PM.PurchaseOrderHeader_q>(Open(main, "采购订单"));
                DataGridView grid = Grid(list);
                grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "PurchaseOrderCoding"), "PO-0200")].Cells["PurchaseOrderCoding"];
                FindButton(list, "btnApprove").PerformClick();
                Check();
                Assert.Equal("2", Convert.ToString(Scalar("select ApproveStatus from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0200'")));

                // the lines in transit listed (在途入库 是, picked from its list, and the panel's search), the order's line
                // chosen, its receipt made and saved
                ZalveZa.Controls.TSEditor inTransit = list.Controls.Find("txtIsInTransit", true).OfType<ZalveZa.Controls.TSEditor>().Single();
                Assert.True(Usable(inTransit));
                Pick(inTransit, "ConstText", "是");
                Press(list, "btnFilter");
                Check();
                grid = Grid(list);
                int row = Array.IndexOf(Column(grid, "PurchaseOrderCoding"), "PO-0200");
                Assert.True(row >= 0);
                grid.CurrentCell = grid.Rows[row].Cells["PurchaseOrderCoding"];
                grid.Rows[row].Selected = true;
                string[] items = null;
                string supplierShown = null;
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    items = Column(lines, "ItemNCode").Where(c => c != "").ToArray();
                    supplierShown = FindEditor(bill, "SupplierNCodeID").Text;
                    FindEditor(bill, "BillDate").Text = today;
                    lines.CurrentCell = lines.Rows[0].Cells["PureQty"];
                    FindButton(bill, "btnSaveAdd").PerformClick();
                });
                FindButton(list, "btnCreateStockBill").PerformClick();
                Check();
                Assert.Equal(new[] { "F-1201" }, items);
                Assert.Equal("供应商甲", supplierShown);
                string name = "CG" + DateTime.Today.ToString("yyMMdd") + "_001";
                string no = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'" + name + "'"));
                Assert.Equal(5m, Convert.ToDecimal(Scalar("select PureQty from dbo.IMStockBillDetail where StockBillNo = " + no + " and PurchaseOrderDetailID = " + line)));
                Assert.Equal(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'S01'").ToString(), Scalar("select SupplierNCodeID from dbo.IMStockBillHeader where StockBillNo = " + no).ToString());

                // IM's stock-in bills list the receipt and approve it: its line in the warehouse's balance
                UIQuery bills = Assert.IsType<ZalveZa.IM.IMStockBillHeader_q>(Open(main, "入库清单"));
                grid = Grid(bills);
                grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "StockBillName"), name)].Cells["StockBillName"];
                FindButton(bills, "btnApprove").PerformClick();
                Check();
                Assert.Equal("2", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(5m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }
    }
}
