// IM's stock bill approved against the server host process (started as tests/Host/ServerHostTests.cs starts it): a saved
// fitting stock-in bill (38005 over object 10237, class 103) approved from its page (its approve button: 1014303,
// BLLStockBillHeader.IMStockBillHeader_Approve, which posts the line to the warehouse's balance), then taken back
// (UnApprove: 1014304, the line taken off the balance again).
using System;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMHostJobs12Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMHostJobs12Tests(ServerHostFixture fixture) { }

        [Fact]
        public void Page38005ApprovesABillIntoTheWarehousesBalanceAndTakesItBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.IMWarehouse (NCodeItemID, NCode, NCodeName, WarehouseItemType, DefaultLocationNCodeID) values (1, 'W1', N'配件仓', 2, 7)");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (3, 'F-1201', N'合页1201')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 3 from dbo.BDNCode where NCode = 'F-1201'");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BDBillClassID, WarehouseNCodeID, BillDate, StockBillType, IsRedBill, IsApprovePrice) values (N'PY-1201', 103, 1, '"
                    + DateTime.Today.ToString("yyyy-MM-dd") + "', 3, 0, 0)");
                string no = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'PY-1201'"));
                Sql("insert dbo.IMStockBillDetail (StockBillNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, PureQty, SndPureQty) select " + no
                    + ", 1, 7, NCodeItemID, 4, 0 from dbo.BDNCode where NCode = 'F-1201'");

                UIBill bill = Assert.IsType<ZalveZa.IM.StockBillDetailFitting_b>(RequestPage.GetPageByURLParams("38005", "_PageStatus", "_Edit",
                    "_BizObjID", "10237", "_PKeyValue", no));
                RequestPage.ShowMainPage(bill, true);
                Check();
                FindButton(bill, "btnApprove").PerformClick();
                Check();
                Assert.Equal("2", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(4m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse b inner join dbo.BDNCode i on i.NCodeItemID = b.ItemNCodeID "
                    + "where b.WarehouseNCodeID = 1 and i.NCode = 'F-1201'")));
                FindButton(bill, "UnApprove").PerformClick();
                Check();
                Assert.Equal("0", Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockBillHeader where StockBillNo = " + no)));
                Assert.Equal(0m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse b inner join dbo.BDNCode i on i.NCodeItemID = b.ItemNCodeID "
                    + "where b.WarehouseNCodeID = 1 and i.NCode = 'F-1201'")));
                main.Close();
            }
        }
    }
}
