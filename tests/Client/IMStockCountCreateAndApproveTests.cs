// IM's stock counts against the server host process (started as tests/Host/ServerHostTests.cs starts it): a new count
// (38011, object 426, as 盘点清单's 新增 opens it, its warehouse chosen from the 仓库 field's list of the warehouses, its
// items and series those of the warehouse's kind made in 原材料) saved by 42404 (BLLStockCheckHeader.Create), its header
// named by the warehouse's next count and its lines the warehouse's balances that its filters keep, then listed; opened
// from the list (38013), a line changed, the count approved (42405) and taken back (42406); a new material count (38023,
// object 11133) made the same way with the colours ticked in its colour list (1113600), then opened in the material
// count (38022) as the page opens it, its lines by colour; a fitting count (object 11044) of a receipt made in
// 入库清单, counted, approved and taken back on its page, after which 结账 closes its period; a new count's save opens its
// page on it.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class IMStockCountCreateAndApproveTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMStockCountCreateAndApproveTests(ServerHostFixture fixture) { }

        private static System.Windows.Forms.DataGridView Lines(System.Windows.Forms.Control bill)
        {
            return bill.Controls.Find("grdChild", true).OfType<System.Windows.Forms.DataGridView>().First();
        }

        /// <summary>The profiles of the series S60 (型材101, 型材102) and S70 (型材103), a glass and a fitting made in 原材料: a
        /// count of a profile warehouse for the series S60, its item list offering the profiles, gets the lines of S60's
        /// balances there; a glass warehouse's item list offers the glass, a fittings warehouse's the fitting.</summary>
        [Fact]
        public void Page38011CreatesACountOfTheWarehousesBalances()
        {
            using (FrmMain main = LogIn())
            {
                MakeMaterial(main, "Material", "S60", "型材101");
                MakeMaterial(main, "Material", "S60", "型材102");
                MakeMaterial(main, "Material", "S70", "型材103");
                MakeMaterial(main, "Glass", "G5", "白玻5mm");
                MakeMaterial(main, "Parts", "F1", "执手");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'CK-101', N'型材仓101'), (4, 'CK-102', N'型材仓102'), (4, 'CK-103', N'玻璃仓103'), (4, 'CK-104', N'配件仓104')");
                Sql("insert dbo.IMWarehouse (NCodeItemID, NCode, NCodeName, WarehouseItemType, DefaultLocationNCodeID) select NCodeItemID, NCode, NCodeName, case NCode when 'CK-103' then 1 when 'CK-104' then 2 else 0 end, 7 from dbo.BDNCode where NCode like 'CK-10_'");
                // in CK-101 a balance of 型材101 and of 型材103, one of nothing of 型材102 (no occurrence: left out); 型材101 in CK-102 too
                Sql("insert dbo.IMBalWarehouse (WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib4, PureQtyBal) "
                    + "select w.NCodeItemID, i.NCodeItemID, 6000, N'白', case i.NCodeName when N'型材102' then 0 else 12 end "
                    + "from dbo.BDNCode w, dbo.BDNCode i where w.NCode in ('CK-101', 'CK-102') and i.NCodeName like N'型材10_'");
                string warehouse = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'CK-101'"));

                ZalveZa.UIBase.UIQuery list = Assert.IsType<ZalveZa.IM.StockCheckHeader_q>(Open(main, "盘点清单"));
                string[] items = null;
                WhenDialogShows<ZalveZa.IM.StockCheckHeader_add>(add =>
                {
                    Pick(FindEditor(add, "WarehouseNCodeID"), "NCodeName", "型材仓101");
                    Pick(FindEditor(add, "ItemNCode"), "ItemNCodeName", "型材102");
                    items = Application.OpenForms.OfType<Controls.BindableListControl>().Last().ItemList.Cast<System.Data.DataRowView>()
                        .Select(r => Convert.ToString(r["ItemNCodeName"]).TrimEnd()).Where(n => n != "").ToArray();
                    // the item taken out again (a backspace over it): the count is of the series
                    TypeKeys(FindEditor(add, "ItemNCode"), "\b");
                    Pick(FindEditor(add, "MeterialSeriesNCodeID"), "NCodeName", "S60");
                    TypeKeys(FindEditor(add, "Description"), "年中盘点");
                    WhenDialogShows<ZalveZa.IM.StockCheckDetail_b>(opened => { });
                    FindButton(add, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnOpenAdd").PerformClick();
                Check();
                Assert.Equal(new[] { "型材101", "型材102", "型材103" }, items);
                Assert.Contains("CK-101-1", Column(Grid(list), "StockCheckName"));

                System.Data.DataView count = Sql("select StockCheckNo, StockCheckName, StockCheckIndex, Description, StockCheckType from dbo.IMStockCheckHeader where WarehouseNCodeID = " + warehouse);
                Assert.Equal(1, count.Count);
                Assert.Equal("CK-101-1", Convert.ToString(count[0]["StockCheckName"]));
                Assert.Equal("年中盘点", Convert.ToString(count[0]["Description"]));
                Assert.Equal("1", Convert.ToString(count[0]["StockCheckType"]));
                System.Data.DataView lines = Sql("select c.NCodeName, d.ItemAttrib4, d.StockBookQty from dbo.IMStockCheckDetail d "
                    + "inner join dbo.BDNCode c on c.NCodeItemID = d.ItemNCodeID where d.StockCheckNo = " + count[0]["StockCheckNo"]);
                Assert.Equal(new[] { "型材101 白 12" }, lines.Cast<System.Data.DataRowView>()
                    .Select(l => l["NCodeName"] + " " + l["ItemAttrib4"] + " " + Convert.ToDecimal(l["StockBookQty"]).ToString("0")).ToArray());

                // the count (the page its save opens closed) opened from the list by a double click, its line's counted pieces typed,
                // then 审核: asked to save the changed count, Yes saves the line (the profiles have a length and a colour, attributes
                // 1 and 4, as their balances and the count's lines hold them) and the count is approved with no difference to book;
                // 反审核 takes it back
                string[] asked = null;
                string approved = null;
                WhenDialogShows<ZalveZa.IM.StockCheckDetail_b>(opened =>
                {
                    TypeCell(Lines(opened), 0, "SndStockCheckQty", "11");
                    asked = Boxes(() => FindButton(opened, "btnApprove").PerformClick(), "Yes");
                    approved = Convert.ToString(Scalar("select ApproveStatus from dbo.IMStockCheckHeader where StockCheckNo = " + count[0]["StockCheckNo"]));
                    FindButton(opened, "btnUnApprove").PerformClick();
                });
                Action openCount = () =>
                {
                    System.Windows.Forms.DataGridView counts = Grid(list);
                    typeof(System.Windows.Forms.DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(counts, new object[] { new System.Windows.Forms.DataGridViewCellEventArgs(counts.Columns["StockCheckName"].Index,
                            Array.IndexOf(Column(counts, "StockCheckName"), "CK-101-1")) });
                    Check();
                };
                openCount();
                Assert.Equal(new[] { "库存盘点表已被修改，是否进行保存？", "无盈亏单生成" }, asked.Select(t => t.Trim()).ToArray());
                Assert.Equal("11 2 0", string.Join(" ", Convert.ToDecimal(Scalar("select SndStockCheckQty from dbo.IMStockCheckDetail where StockCheckNo = " + count[0]["StockCheckNo"])).ToString("0"),
                    approved, Scalar("select ApproveStatus from dbo.IMStockCheckHeader where StockCheckNo = " + count[0]["StockCheckNo"])));

                // opened again, counted 10 of the book's 12: 审核 makes the count's gains and losses bill (class 223) of the
                // difference, which takes it off the balance; 反审核 takes the bill back and removes its lines
                System.Data.DataView bill = null;
                object balance = null;
                WhenDialogShows<ZalveZa.IM.StockCheckDetail_b>(opened =>
                {
                    TypeCell(Lines(opened), 0, "StockCheckQty", "10");
                    asked = Boxes(() => FindButton(opened, "btnApprove").PerformClick(), "Yes");
                    bill = Sql("select h.BDBillClassID, d.PureQty from dbo.IMStockBillHeader h inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo "
                        + "inner join dbo.IMStockCheckHeader c on c.ToPlusMinusStockBillNo = h.StockBillNo where c.StockCheckNo = " + count[0]["StockCheckNo"]);
                    balance = Scalar("select sum(PureQtyBal) from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse);
                    FindButton(opened, "btnUnApprove").PerformClick();
                });
                openCount();
                Assert.Equal("库存盘点表已被修改，是否进行保存？", asked[0].Trim());
                Assert.StartsWith("成功生成盈亏单，编码：[YK", asked[1].Trim());
                Assert.Equal(new[] { "223 -2" }, bill.Cast<System.Data.DataRowView>().Select(r => r[0] + " " + Convert.ToDecimal(r[1]).ToString("0")).ToArray());
                Assert.Equal("22 24 0", Convert.ToDecimal(balance).ToString("0") + " " + Scalar("select sum(PureQtyBal) from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse) + " "
                    + Scalar("select count(*) from dbo.IMStockBillDetail d inner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo where h.WarehouseNCodeID = " + warehouse));

                // a glass warehouse's item list: its glass; a fittings warehouse's: its fitting
                foreach (string[] kind in new[] { new[] { "玻璃仓103", "白玻5mm", "执手" }, new[] { "配件仓104", "执手", "白玻5mm" } })
                {
                    WhenDialogShows<ZalveZa.IM.StockCheckHeader_add>(add =>
                    {
                        Pick(FindEditor(add, "WarehouseNCodeID"), "NCodeName", kind[0]);
                        Pick(FindEditor(add, "ItemNCode"), "ItemNCodeName", kind[1]);
                        items = Application.OpenForms.OfType<Controls.BindableListControl>().Last().ItemList.Cast<System.Data.DataRowView>()
                            .Select(r => Convert.ToString(r["ItemNCodeName"]).TrimEnd()).Where(n => n != "").ToArray();
                    });
                    FindButton(list, "btnOpenAdd").PerformClick();
                    Check();
                    Assert.Contains(kind[1], items);
                    Assert.DoesNotContain(kind[2], items);
                }
                main.Close();
            }
        }
    
        [Fact]
        public void Page38023CreatesAMaterialCountWithItsColoursAndOpensIt()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'CK-201', N'型材仓201'), (1, 'XC-201', N'型材201'), (1008, 'YS-201', N'香槟')");
                Sql("insert dbo.IMWarehouse (NCodeItemID, NCode, NCodeName, WarehouseItemType) select NCodeItemID, NCode, NCodeName, 0 from dbo.BDNCode where NCode = 'CK-201'");
                Sql("insert dbo.IMBalWarehouse (WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib4, PureQtyBal, SndPureQtyBal) "
                    + "select w.NCodeItemID, i.NCodeItemID, 6000, N'香槟', 36, 6 from dbo.BDNCode w, dbo.BDNCode i where w.NCode = 'CK-201' and i.NCode = 'XC-201'");
                string warehouse = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'CK-201'"));
                string[] shown = null;

                ZalveZa.IUI.IPageApp page = RequestPage.GetPageByURLParams("38023", "_BizObjID", "11133");
                Assert.IsType<ZalveZa.IM.IMMeterialStockCheckHeaderAdd_b>(page);
                WhenDialogShows<ZalveZa.IM.IMMeterialStockCheckHeaderAdd_b>(add =>
                {
                    Pick(FindEditor(add, "WarehouseNCodeID"), "NCodeName", "型材仓201");
                    System.Data.DataRowView colour = ((System.Data.DataView)Lines(add).DataSource).Cast<System.Data.DataRowView>()
                        .First(r => Convert.ToString(r["NCodeName"]) == "香槟");
                    colour["Visible"] = true;
                    WhenDialogShows<ZalveZa.IM.IMMeterialStockCheckDetail_b>(count => shown = ((System.Data.DataView)Lines(count).DataSource).Cast<System.Data.DataRowView>()
                        .Where(r => r["ItemNCodeID"] != DBNull.Value).Select(r => r["Color_香槟"] + "").ToArray());
                    FindButton(add, "AddSubmit").PerformClick();
                });
                RequestPage.ShowDialogPage(page);
                Check();

                string no = Convert.ToString(Scalar("select StockCheckNo from dbo.IMStockCheckHeader where WarehouseNCodeID = " + warehouse));
                Assert.Equal("香槟", Convert.ToString(Scalar("select ColorName from dbo.IMStockCheckColorConfig where StockCheckNo = " + no)));
                Assert.Equal(new[] { "6" }, shown.Select(q => Convert.ToDecimal(q).ToString("0")).ToArray());
                main.Close();
            }
        }

        /// <summary>20 of the fitting received into the fittings warehouse on the day and approved in 入库清单.</summary>
        private void ReceiveTwenty(FrmMain main, string warehouse, string item, DateTime day)
        {
            Control bills = Open(main, "入库清单");
            WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
            {
                ChooseInCell(Lines(bill), 0, "ItemNCode", "ItemNCodeName", item);
                TypeCell(Lines(bill), 0, "PureQty", "20");
                Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", warehouse);
                TypeKeys(FindEditor(bill, "BillDate"), day.ToString("yyyy-MM-dd"));
                FindButton(bill, "AddSubmit").PerformClick();
            });
            FindButton(bills, "btnAddFitting").PerformClick();
            Check();
            string no = Convert.ToString(Scalar("select max(StockBillNo) from dbo.IMStockBillHeader"));
            DataGridView grid = Grid(bills);
            grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "StockBillNo"), no)].Cells["StockBillName"];
            FindButton(bills, "btnApprove").PerformClick();
            Check();
        }

        /// <summary>A count of the warehouse to the end date made in 盘点清单 (its 新增), whose save opens the count's
        /// page (<paramref name="saved"/> run on it, then closed), and with an <paramref name="act"/> opened by a double click on
        /// its row, the act run on the count's page.</summary>
        private void InNewCount(FrmMain main, string warehouse, DateTime end, Action<ZalveZa.IM.StockCheckDetail_b> act, Action<ZalveZa.IM.StockCheckDetail_b> saved = null)
        {
            Control list = Open(main, "盘点清单");
            WhenDialogShows<ZalveZa.IM.StockCheckHeader_add>(add =>
            {
                Pick(FindEditor(add, "WarehouseNCodeID"), "NCodeName", warehouse);
                TypeKeys(FindEditor(add, "EndDate"), end.ToString("yyyy-MM-dd"));
                WhenDialogShows(saved ?? (count => { }));
                FindButton(add, "AddSubmit").PerformClick();
            });
            FindButton(list, "btnOpenAdd").PerformClick();
            Check();
            if (act == null) return;
            WhenDialogShows(act);
            DataGridView counts = Grid(list);
            string name = Convert.ToString(Scalar("select max(StockCheckName) from dbo.IMStockCheckHeader where WarehouseNCodeID = "
                + Scalar("select NCodeItemID from dbo.IMWarehouse where NCodeName = N'" + warehouse + "'"))).TrimEnd();
            typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(counts, new object[] { new DataGridViewCellEventArgs(counts.Columns["StockCheckName"].Index, Array.IndexOf(Column(counts, "StockCheckName"), name)) });
            Check();
        }

        /// <summary>A fitting count (object 11044) of F1-01, book 20, opened from 盘点清单: its line counted 18 and saved
        /// (a double click on the line then opens nothing), approved (its gains and losses bill posts -2: balance 18) and taken back (20,
        /// no bill left).</summary>
        [Fact]
        public void AFittingCountIsCountedApprovedAndTakenBack()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "FW", "配件");
                MakeMaterial(main, "Parts", "F1", "F1-01");
                ReceiveTwenty(main, "FW", "F1-01", DateTime.Today);
                string balance = "select sum(PureQtyBal) from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse;
                string[] asked = null;
                object approved = null;
                InNewCount(main, "FW", DateTime.Today, count =>
                {
                    DataGridView lines = Lines(count);
                    Assert.Equal("20", Convert.ToDecimal(lines.Rows[0].Cells["StockBookQty"].Value).ToString("0"));
                    TypeCell(lines, 0, "StockCheckQty", "18");
                    FindButton(count, "EditSubmit").PerformClick();
                    lines = Lines(count);
                    lines.CurrentCell = lines.Rows[0].Cells["ItemNCode"];
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(lines, new object[] { new DataGridViewCellEventArgs(lines.Columns["ItemNCode"].Index, 0) });
                    asked = Boxes(() => FindButton(count, "btnApprove").PerformClick(), "Yes");
                    approved = Scalar(balance);
                    FindButton(count, "btnUnApprove").PerformClick();
                });
                Assert.StartsWith("成功生成盈亏单，编码：[YK", asked.Last().Trim());
                Assert.Equal("18 20 0", Convert.ToDecimal(approved).ToString("0") + " " + Convert.ToDecimal(Scalar(balance)).ToString("0") + " "
                    + Scalar("select count(*) from dbo.IMStockBillHeader where BDBillClassID = 223"));
                main.Close();
            }
        }

        /// <summary>A fitting count of January (20 received on the 10th, counted 18 to the 20th) approved and taken back
        /// leaves no bill: 结账 of January succeeds.</summary>
        [Fact]
        public void AfterACountIsApprovedAndTakenBackItsPeriodCloses()
        {
            using (FrmMain main = LogIn())
            {
                AddWarehouse(main, "FW2", "配件");
                MakeMaterial(main, "Parts", "F2", "F2-01");
                DateTime january = new DateTime(DateTime.Today.Year, 1, 10);
                ReceiveTwenty(main, "FW2", "F2-01", january);
                string[] asked = null;
                InNewCount(main, "FW2", january.AddDays(10), count =>
                {
                    TypeCell(Lines(count), 0, "StockCheckQty", "18");
                    asked = Boxes(() => FindButton(count, "btnApprove").PerformClick(), "Yes");
                    FindButton(count, "btnUnApprove").PerformClick();
                });
                Assert.StartsWith("成功生成盈亏单，编码：[YK", asked.Last().Trim());
                Control close = Open(main, "结账");
                Assert.Contains("结账操作成功", Boxes(() => FindButton(close, "btnOperation").PerformClick(), "Yes").Last());
                main.Close();
            }
        }

        /// <summary>A new fitting count's 保存 opens the count's page (38013 over object 11044) on that count: its line
        /// shows the book's 20 and is counted 18 there and saved.</summary>
        [Fact]
        public void ANewCountsSaveOpensItsPageOnIt()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "FW3", "配件");
                MakeMaterial(main, "Parts", "F3", "F3-01");
                ReceiveTwenty(main, "FW3", "F3-01", DateTime.Today);
                string shown = null;
                InNewCount(main, "FW3", DateTime.Today, null, count =>
                {
                    shown = FindEditor(count, "StockCheckName").Text.TrimEnd() + " " + Convert.ToDecimal(Lines(count).Rows[0].Cells["StockBookQty"].Value).ToString("0");
                    TypeCell(Lines(count), 0, "StockCheckQty", "18");
                    FindButton(count, "EditSubmit").PerformClick();
                });
                Assert.Equal("FW3-1 20 18", shown + " " + Convert.ToDecimal(Scalar("select d.StockCheckQty from dbo.IMStockCheckDetail d "
                    + "inner join dbo.IMStockCheckHeader h on h.StockCheckNo = d.StockCheckNo where h.WarehouseNCodeID = " + warehouse)).ToString("0"));
                main.Close();
            }
        }

        /// <summary>A new count's 保存 with no warehouse is refused by its field check ("仓库 不能为空") and writes no
        /// count; with the warehouse chosen the save makes the count.</summary>
        [Fact]
        public void ANewCountWithNoWarehouseIsRefused()
        {
            using (FrmMain main = LogIn())
            {
                string warehouse = AddWarehouse(main, "FW4", "配件");
                Control list = Open(main, "盘点清单");
                object before = Scalar("select count(*) from dbo.IMStockCheckHeader");
                WhenDialogShows<ZalveZa.IM.StockCheckDetail_b>(count => { });
                WhenDialogShows<ZalveZa.IM.StockCheckHeader_add>(add =>
                {
                    TypeKeys(FindEditor(add, "EndDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    Assert.Contains("仓库 不能为空", Answered(() => FindButton(add, "AddSubmit").PerformClick()));
                    Assert.Equal(before, Scalar("select count(*) from dbo.IMStockCheckHeader"));
                    Pick(FindEditor(add, "WarehouseNCodeID"), "NCodeName", "FW4");
                    FindButton(add, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnOpenAdd").PerformClick();
                Check();
                Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from dbo.IMStockCheckHeader where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }
    }
}
