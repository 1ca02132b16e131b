// A stock bill's source button against the server host process (tests/Host/ServerHostTests.cs): a fitting stock bill
// (38005 over object 10237) whose relation to the source stock bills (object 11180, page 38018) filters the source by the
// bill's warehouse under the source's own name for it (TargetWarehouseNCodeID, the warehouse a source bill sends to).
using System;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMStockBillSourceButtonTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMStockBillSourceButtonTests(ServerHostFixture fixture) { }

        /// <summary>The bill's source button opens 38018 listing only the source lines sent to the bill's warehouse.</summary>
        [Fact]
        public void Page38005SourceButtonListsTheSourceLinesOfItsRelationsFilterFields()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (3, 'PJ-1301', N'配件1301')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 3 from dbo.BDNCode where NCode = 'PJ-1301'");
                // the bill (warehouse 1) and two source bills sending to warehouses 1 and 2, a fitting line each
                Sql("insert dbo.IMStockBillHeader (StockBillName, BDBillClassID, StockBillType, WarehouseNCodeID, BillDate) values (N'PY-1301', 103, 3, 1, '2026-05-03')");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BDBillClassID, WarehouseNCodeID, TargetWarehouseNCodeID, BillDate) values (N'DB-1301', 104, 9, 1, '2026-05-01')");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BDBillClassID, WarehouseNCodeID, TargetWarehouseNCodeID, BillDate) values (N'DB-1302', 104, 9, 2, '2026-05-02')");
                Sql("insert dbo.IMStockBillDetail (StockBillNo, WarehouseNCodeID, ItemNCodeID, PureQty) select h.StockBillNo, 9, c.NCodeItemID, 2 "
                    + "from dbo.IMStockBillHeader h cross join dbo.BDNCode c where h.StockBillName like N'DB-130%' and c.NCode = 'PJ-1301'");
                string no = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'PY-1301'"));

                UIBill bill = Assert.IsType<ZalveZa.IM.StockBillDetailFitting_b>(RequestPage.GetPageByURLParams("38005", "_PageStatus", "_Edit",
                    "_BizObjID", "10237", "_PKeyValue", no));
                RequestPage.ShowMainPage(bill, true);
                Check();
                string[] listed = null;
                WhenDialogShows<ZalveZa.IM.IMStockBillHeaderRef_q>(picker => listed = Column(Grid(picker), "StockBillName"));
                ((ZalveZa.Controls.ERPToolStripMenuItem)((ToolStripDropDownItem)FindButton(bill, "RefSource")).DropDownItems["RefSource5"]).PerformClick();
                Check();
                Assert.Equal(new[] { "DB-1301" }, listed);
                main.Close();
            }
        }
    }
}
