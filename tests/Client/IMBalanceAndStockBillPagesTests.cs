// IM's pages against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in: the
// stock balances by warehouse (38021) as a bill line's F12 opens it (063's multi-unit result, multi-prompt over the
// profiles' object 10145), the balances the host reads from the database; the balances by location (38033, object 306);
// an outer flow's stock-in bills (38031, object 447) as PT's outer-flow page opens them; a profile
// stock bill (38002, object 10233) and a glass one (38003, object 10235) as the stock book opens them, edited and read back;
// a material stock count (38022, object 11135) as the new material count opens it, one row an item with its colours;
// the material in-stock and stock-out bills (38030, 38025) their material-sale filter lists;
// the new stock manager (38029, object 11139), the balances with stock its filter lists;
// the outer orders' stock-in bills (38028) over the outer flow's object 447, its profile bills of the class.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.IUI;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMBalanceAndStockBillPagesTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMBalanceAndStockBillPagesTests(ServerHostFixture fixture) { }

        private static bool warehousesMade;

        /// <summary>A profiles' warehouse (71, default location 7) and a fittings' one (72), made once for the class's host.</summary>
        private static void Warehouses()
        {
            if (warehousesMade) return;
            Sql("insert dbo.IMWarehouse (NCodeItemID, WarehouseItemType, DefaultLocationNCodeID) values (71, 0, 7)");
            Sql("insert dbo.IMWarehouse (NCodeItemID, WarehouseItemType, DefaultLocationNCodeID) values (72, 2, 7)");
            warehousesMade = true;
        }

        [Fact]
        public void Page38021ListsTheWarehouseBalancesOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'CK-7', N'七号仓')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-7', N'七号型材')");
                Sql("insert dbo.IMBalWarehouse (WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib4, PureQtyBal) select w.NCodeItemID, i.NCodeItemID, 6000, N'白', 12 "
                    + "from dbo.BDNCode w, dbo.BDNCode i where w.NCode = 'CK-7' and i.NCode = 'XC-7'");

                string[] shown = null;
                IPageApp page = RequestPage.GetPageByURLParams(new[] { "38021", "_BizObjID", "10145", "_MultiPromptMode", "1", "ItemNCode", "",
                    "ItemAttrib1", "", "ItemAttrib2", "", "ItemAttrib3", "", "ItemAttrib4", "", "ItemAttrib5", "", "ItemAttrib6", "",
                    "ItemBatch", "", "ItemModel", "", "FromBillF12", "1", "ItemType", "1" });
                Assert.IsType<ZalveZa.IM.IMBalWarehouse_q>(page);
                WhenDialogShows<ZalveZa.IM.IMBalWarehouse_q>(list => shown = Column(Grid(list), "WarehouseNCodeName"));
                RequestPage.ShowDialogPage(page);
                Check();
                Assert.Equal(new[] { "七号仓" }, shown);
                main.Close();
            }
        }

        [Fact]
        public void Page38033ListsTheLocationBalancesOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (5, 'HW-7', N'七号货位')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-73', N'型材73')");
                Sql("insert dbo.IMBalLocation (LocationNCodeID, ItemNCodeID, ItemAttrib4, PureQtyBal, SndPureQtyBal) select l.NCodeItemID, i.NCodeItemID, N'银', 30, 5 "
                    + "from dbo.BDNCode l, dbo.BDNCode i where l.NCode = 'HW-7' and i.NCode = 'XC-73'");

                UIQuery list = Assert.IsType<ZalveZa.IM.IMLocationBalStock_q>(RequestPage.GetPageByURLParams("38033", "_BizObjID", "306", "_ModuleLog", ""));
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Equal(new[] { "七号货位" }, Column(Grid(list), "LocationNCodeName"));
                Assert.Equal("重量", Grid(list).Columns["PureQtyBal"].HeaderText);
                main.Close();
            }
        }

        [Fact]
        public void Page38031ListsTheOuterFlowsStockInBillsOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Warehouses();
                // a profile bill of the class, a fittings' one and one of another class
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, WarehouseNCodeID) values (N'WW-7101', '2026-05-01 00:00:00.000', 108, 71)");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, WarehouseNCodeID) values (N'WW-7102', '2026-05-01 00:00:00.000', 108, 72)");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, WarehouseNCodeID) values (N'WW-7103', '2026-05-01 00:00:00.000', 128, 71)");

                string[] shown = null;
                IPageApp page = RequestPage.GetPageByURLParams("38031", "_BizObjID", "447", "WarehouseItemType", "0", "BDBillClassID", "108", "_ModuleLog", "");
                Assert.IsType<ZalveZa.IM.StockBillHeaderFast_q>(page);
                WhenDialogShows<ZalveZa.IM.StockBillHeaderFast_q>(list => shown = Column(Grid(list), "StockBillName"));
                RequestPage.ShowDialogPage(page);
                Check();
                Assert.Equal(new[] { "WW-7101" }, shown.Where(n => n.StartsWith("WW-71")).ToArray());
                main.Close();
            }
        }

        [Fact]
        public void Page38002SavesAProfileBillsEditAndReadsItBack()
        {
            using (FrmMain main = LogIn())
            {
                Warehouses();
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-74', N'型材74')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 1 from dbo.BDNCode where NCode = 'XC-74'");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, WarehouseNCodeID, BillVersionDone, Description) "
                    + "values (N'PY-7401', '2026-05-03 00:00:00.000', 103, 1, 71, 0, N'盘盈')");
                string no = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'PY-7401'"));
                Sql("insert dbo.IMStockBillDetail (StockBillNo, ItemNCodeID, PureQty, LocationNCodeID) select " + no + ", NCodeItemID, 2, 7 from dbo.BDNCode where NCode = 'XC-74'");

                UIBill bill = Assert.IsType<ZalveZa.IM.StockBillDetailMeterial_b>(RequestPage.GetPageByURLParams("38002", "_PageStatus", "_Edit", "_BizObjID", "10233", "_PKeyValue", no));
                RequestPage.ShowMainPage(bill, true);
                Check();
                Assert.Equal("盘盈", FindEditor(bill, "Description").Text.TrimEnd());
                Assert.Equal(new[] { "XC-74" }, Column(bill.Controls.Find("grdChild", true).OfType<DataGridView>().First(), "ItemNCode").Where(c => c != "").ToArray());
                FindEditor(bill, "Description").Text = "盘盈复核";
                FindButton(bill, "EditSubmit").PerformClick();
                Check();
                Assert.Equal("盘盈复核", Convert.ToString(Scalar("select Description from dbo.IMStockBillHeader where StockBillNo = " + no)));
                main.Close();
            }
        }

        [Fact]
        public void Page38003SavesAGlassBillsEditAndReadsItBack()
        {
            using (FrmMain main = LogIn())
            {
                Warehouses();
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (2, 'BL-75', N'玻璃75')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 2 from dbo.BDNCode where NCode = 'BL-75'");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, WarehouseNCodeID, BillVersionDone, Description) "
                    + "values (N'PY-7501', '2026-05-04 00:00:00.000', 103, 2, 71, 0, N'玻璃盘盈')");
                string no = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'PY-7501'"));
                Sql("insert dbo.IMStockBillDetail (StockBillNo, ItemNCodeID, PureQty, LocationNCodeID) select " + no + ", NCodeItemID, 3, 7 from dbo.BDNCode where NCode = 'BL-75'");

                UIBill bill = Assert.IsType<ZalveZa.IM.StockBillDetailGlass_b>(RequestPage.GetPageByURLParams("38003", "_PageStatus", "_Edit", "_BizObjID", "10235", "_PKeyValue", no));
                RequestPage.ShowMainPage(bill, true);
                Check();
                Assert.Equal(new[] { "BL-75" }, Column(bill.Controls.Find("grdChild", true).OfType<DataGridView>().First(), "ItemNCode").Where(c => c != "").ToArray());
                FindEditor(bill, "Description").Text = "玻璃复核";
                FindButton(bill, "EditSubmit").PerformClick();
                Check();
                Assert.Equal("玻璃复核", Convert.ToString(Scalar("select Description from dbo.IMStockBillHeader where StockBillNo = " + no)));
                main.Close();
            }
        }

        [Fact]
        public void Page38022ShowsAMaterialCountsColoursAndSavesItsEdit()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-76', N'型材76')");
                Sql("insert dbo.IMStockCheckHeader (StockCheckName, StockCheckType, EndDate, BillDate, Description) values (N'PD-7601', 1, '2026-05-31', '2026-05-31', N'五月物料盘点')");
                string no = Convert.ToString(Scalar("select StockCheckNo from dbo.IMStockCheckHeader where StockCheckName = N'PD-7601'"));
                Sql("insert dbo.IMStockCheckColorConfig (StockCheckNo, ColorName) values (" + no + ", N'白'), (" + no + ", N'银')");
                Sql("insert dbo.IMStockCheckDetail (StockCheckNo, ItemNCodeID, ItemAttrib1, ItemAttrib4, SndStockCheckQty) select " + no + ", NCodeItemID, 6000, N'白', 5 from dbo.BDNCode where NCode = 'XC-76'");
                Sql("insert dbo.IMStockCheckDetail (StockCheckNo, ItemNCodeID, ItemAttrib1, ItemAttrib4, SndStockCheckQty) select " + no + ", NCodeItemID, 6000, N'银', 3 from dbo.BDNCode where NCode = 'XC-76'");

                UIBill count = Assert.IsType<ZalveZa.IM.IMMeterialStockCheckDetail_b>(RequestPage.GetPageByURLParams("38022", "_BizObjID", "11135",
                    "_PageStatus", "_Edit", "_PKeyValue", no, "ColorName", "白,银"));
                RequestPage.ShowMainPage(count, true);
                Check();
                // one row for the item (the grid's empty rows after it), its colours' counted quantities in their columns
                System.Data.DataRowView[] lines = ((System.Data.DataView)count.Controls.Find("grdChild", true).OfType<DataGridView>().First().DataSource)
                    .Cast<System.Data.DataRowView>().Where(r => r["ItemNCodeID"] != DBNull.Value).ToArray();
                Assert.Equal(new[] { "5", "3" }, lines.Select(r => r["Color_白"] + "").Concat(lines.Select(r => r["Color_银"] + "")).ToArray());
                FindEditor(count, "Description").Text = "五月复盘";
                FindButton(count, "EditSubmit").PerformClick();
                Check();
                Assert.Equal("五月复盘", Convert.ToString(Scalar("select Description from dbo.IMStockCheckHeader where StockCheckNo = " + no)));
                main.Close();
            }
        }

        [Theory]
        [InlineData("38030", "11137", typeof(ZalveZa.IM.IMMaterialInStockBill_q), "CL-7701")]
        [InlineData("38025", "11138", typeof(ZalveZa.IM.MaterialSell.IMMaterialOutStockBill_q), "CL-7702")]
        public void MaterialBillListsShowThePastWeeksUnconfirmedBillsOfTheirClass(string url, string bizObj, Type pageType, string listed)
        {
            using (FrmMain main = LogIn())
            {
                string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
                // unconfirmed bills of the two classes, one confirmed and one of a month ago
                Sql("delete dbo.IMStockBillHeader where StockBillName like N'CL-77%'");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID) values (N'CL-7701', '" + yesterday + "', 101), (N'CL-7702', '" + yesterday + "', 122)");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, ApproveStatus) values (N'CL-7703', '" + yesterday + "', 101, 2), (N'CL-7704', '" + yesterday + "', 122, 2)");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID) values (N'CL-7705', '" + DateTime.Today.AddMonths(-1).ToString("yyyy-MM-dd") + "', 101)");

                UIQuery list = (UIQuery)RequestPage.GetPageByURLParams(url, "_BizObjID", bizObj);
                Assert.IsType(pageType, list);
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Equal(new[] { listed }, Column(Grid(list), "StockBillName").Where(n => n.StartsWith("CL-77")).ToArray());
                main.Close();
            }
        }

        [Fact]
        public void Page38029ListsTheStockOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-781', N'框料78'), (1, 'XC-782', N'扇料78')");
                Sql("insert dbo.IMBalWarehouse (WarehouseNCodeID, ItemNCodeID, PureQtyBal, SndPureQtyBal) select 71, NCodeItemID, case NCode when 'XC-781' then 12 else 0 end, 0 "
                    + "from dbo.BDNCode where NCode in ('XC-781', 'XC-782')");

                UIQuery list = Assert.IsType<ZalveZa.IM.IMStockBillManagerNew_q>(RequestPage.GetPageByURLParams("38029", "_BizObjID", "11139"));
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Equal(new[] { "框料78" }, Column(Grid(list), "MeterialItemNCodeName").Where(n => n.EndsWith("78")).ToArray());
                main.Close();
            }
        }

        [Fact]
        public void Page38028ListsTheOuterOrdersProfileStockInBillsOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Warehouses();
                // a profile bill of the class, a fittings' one and one of another class
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, WarehouseNCodeID) values (N'WW-7901', '2026-05-01 00:00:00.000', 108, 71), "
                    + "(N'WW-7902', '2026-05-01 00:00:00.000', 108, 72), (N'WW-7903', '2026-05-01 00:00:00.000', 128, 71)");

                UIQuery list = Assert.IsType<ZalveZa.IM.OuterOrder.IMOuterOrderInStock_q>(RequestPage.GetPageByURLParams("38028", "_BizObjID", "447", "BDBillClassID", "108"));
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Equal(new[] { "WW-7901" }, Column(Grid(list), "StockBillName").Where(n => n.StartsWith("WW-79")).ToArray());
                main.Close();
            }
        }
    }
}
