// IM's stock bill approved against the server host process (started as tests/Host/ServerHostTests.cs starts it): a saved
// fitting stock-in bill (38005 over object 10237, class 103) approved from its page (its approve button: 1014303,
// BLLStockBillHeader.IMStockBillHeader_Approve, which posts the line to the warehouse's balance), then taken back
// (UnApprove: 1014304, the line taken off the balance again). The stock lists' 删除 and 作废 (1014302, 1014308,
// BLLStockBillHeader.IMStockBillHeader_Delete and Cancel, after the list's check of the operation of the bill's class): an
// unapproved receipt deleted from 入库清单, an empty stock-out saved by mistake cancelled from 出库清单, after which 结账
// of its period is no longer refused for it.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMStockBillApproveDeleteAndCancelTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMStockBillApproveDeleteAndCancelTests(ServerHostFixture fixture) { }

        [Fact]
        public void Page38005ApprovesABillIntoTheWarehousesBalanceAndTakesItBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.IMWarehouse (NCodeItemID, NCode, NCodeName, WarehouseItemType, DefaultLocationNCodeID) values (1201, 'W1', N'配件仓', 2, 7)");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (3, 'F-1201', N'合页1201')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 3 from dbo.BDNCode where NCode = 'F-1201'");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BDBillClassID, WarehouseNCodeID, BillDate, StockBillType, IsRedBill, IsApprovePrice) values (N'PY-1201', 103, 1201, '"
                    + DateTime.Today.ToString("yyyy-MM-dd") + "', 3, 0, 0)");
                string no = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'PY-1201'"));
                Sql("insert dbo.IMStockBillDetail (StockBillNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, PureQty, SndPureQty) select " + no
                    + ", 1201, 7, NCodeItemID, 4, 0 from dbo.BDNCode where NCode = 'F-1201'");

                UIBill bill = Assert.IsType<ZalveZa.IM.StockBillDetailFitting_b>(RequestPage.GetPageByURLParams("38005", "_PageStatus", "_Edit",
                    "_BizObjID", "10237", "_PKeyValue", no));
                RequestPage.ShowMainPage(bill, true);
                Check();
                FindButton(bill, "btnApprove").PerformClick();
                Check();
                Assert.Equal("2", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(4m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse b inner join dbo.BDNCode i on i.NCodeItemID = b.ItemNCodeID "
                    + "where b.WarehouseNCodeID = 1201 and i.NCode = 'F-1201'")));
                FindButton(bill, "UnApprove").PerformClick();
                Check();
                Assert.Equal("0", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(0m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse b inner join dbo.BDNCode i on i.NCodeItemID = b.ItemNCodeID "
                    + "where b.WarehouseNCodeID = 1201 and i.NCode = 'F-1201'")));
                main.Close();
            }
        }

        /// <summary>A line sent to an approved bill (the stock line's insert, 1014400) is refused, and the bill keeps no line.</summary>
        [Fact]
        public void ALineSentToAnApprovedBillIsRefused()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.IMWarehouse (NCodeItemID, NCode, NCodeName, WarehouseItemType, DefaultLocationNCodeID) values (1202, 'W2', N'审核仓', 2, 7)");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (3, 'F-1202', N'合页1202')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 3 from dbo.BDNCode where NCode = 'F-1202'");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BDBillClassID, WarehouseNCodeID, BillDate, StockBillType, IsRedBill, IsApprovePrice, ApproveStatus) values (N'PY-1202', 103, 1202, '"
                    + DateTime.Today.ToString("yyyy-MM-dd") + "', 3, 0, 0, 2)");
                string no = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'PY-1202'"));
                System.Data.DataTable input = new System.Data.DataTable("IN");
                input.Columns.Add("StockBillNo", typeof(long));
                input.Columns.Add("LocationNCodeID", typeof(long));
                input.Columns.Add("ItemNCodeID", typeof(long));
                input.Columns.Add("PureQty", typeof(decimal));
                input.Rows.Add(Convert.ToInt64(no), 7L, Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'F-1202'")), 2m);
                System.Data.DataView outParm = null;
                System.Data.DataSet result = null;
                int errorDataBase = 0, errorRow = 0;
                CYSAREX.Data.Contants.enDataProxyError errorProxy = default(CYSAREX.Data.Contants.enDataProxyError);
                string message = null;
                ZalveZa.Data.WSSynCaller.Execute(1014400, input, "", ref outParm, ref result, ref errorDataBase, ref errorProxy, ref message, ref errorRow);
                Assert.Contains("当前单据已审核不允许修改", message);
                Assert.Equal(0, Sql("select StockBillNo from dbo.IMStockBillDetail where StockBillNo = " + no).Count);
                main.Close();
            }
        }

        /// <summary>An unapproved fitting receipt chosen on 入库清单 is deleted by its 删除: the bill and its line are
        /// gone, and the list no longer shows it.</summary>
        [Fact]
        public void DeleteOnTheStockInBillsRemovesAnUnapprovedReceipt()
        {
            using (FrmMain main = LogIn())
            {
                AddWarehouse(main, "删除仓", "配件");
                MakeMaterial(main, "Parts", "F12", "F12-01");
                Control list = Open(main, "入库清单");
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "F12-01");
                    TypeCell(lines, 0, "PureQty", "3");
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "删除仓");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnAddFitting").PerformClick();
                Check();
                string no = Convert.ToString(Scalar("select max(StockBillNo) from dbo.IMStockBillHeader"));
                Choose(Grid(list), no);
                FindButton(list, "btnDelete").PerformClick();
                Check();
                Assert.Equal(0, Sql("select StockBillNo from dbo.IMStockBillHeader where StockBillNo = " + no + " union all select StockBillNo from dbo.IMStockBillDetail where StockBillNo = " + no).Count);
                Assert.DoesNotContain(no, Column(Grid(list), "StockBillNo"));
                main.Close();
            }
        }

        /// <summary>A fitting stock-out of January saved by mistake with no line, on 出库清单 (a dialog as 库存管理's button
        /// opens it), is cancelled there by its 作废; 结账 of January then succeeds.</summary>
        [Fact]
        public void AnEmptyStockOutCancelledOnTheStockOutBillsNoLongerStopsTheClose()
        {
            using (FrmMain main = LogIn())
            {
                AddWarehouse(main, "作废仓", "配件");
                string no = null;
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(outBills =>
                {
                    WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                    {
                        Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "作废仓");
                        TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.Year + "-01-20");
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(outBills, "btnAddOutFitting").PerformClick();
                    Check();
                    no = Convert.ToString(Scalar("select max(StockBillNo) from dbo.IMStockBillHeader"));
                    Choose(Grid(outBills), no);
                    FindButton(outBills, "btnCancel").PerformClick();
                    Check();
                });
                FindButton(Open(main, "库存管理"), "btnProduceOutStockList").PerformClick();
                Check();
                Assert.True(Convert.ToBoolean(Scalar("select IsCanceled from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Control close = Open(main, "结账");
                Assert.Contains("结账操作成功", Boxes(() => FindButton(close, "btnOperation").PerformClick(), "Yes").Last());
                main.Close();
            }
        }

        /// <summary>The list's row of the bill made its current row.</summary>
        private static void Choose(DataGridView grid, string no)
        {
            grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "StockBillNo"), no)].Cells["StockBillName"];
        }

    }
}
