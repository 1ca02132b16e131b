// IM's item in/out daily report (38017, object 423 as the new stock manager's btnItemInOutDailyReport opens it) against
// the server host process (started as tests/Host/ServerHostTests.cs starts it): the stock bills' lines in the dates
// summed per item and bill class by the framework's summary query, beside each item's opening balance (procedure 42300).
// 库存管理's (38029 over 11139) toolbar: its stock book, the ticked items' in/out and purchase records, the
// delete of ticked lines of no stock (41001), the clear of balances of no bill (1014314), the ticked profiles' settings
// and the count template; warehouses, items, receipts and orders made through their pages.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class IMStockManagerToolbarTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMStockManagerToolbarTests(ServerHostFixture fixture) { }

        /// <summary>A stock bill of one line of an item.</summary>
        private static void Bill(string date, int billClass, int approveStatus, string item, decimal qty)
        {
            string name = item + date + billClass;
            Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, ApproveStatus) values (N'" + name + "', '" + date
                + " 00:00:00.000', " + billClass + ", " + approveStatus + ")");
            Sql("insert dbo.IMStockBillDetail (StockBillNo, ItemNCodeID, PureQty, PureQtyReal) select h.StockBillNo, c.NCodeItemID, " + qty + ", " + qty
                + " from dbo.IMStockBillHeader h, dbo.BDNCode c where h.StockBillName = N'" + name + "' and c.NCode = '" + item + "'");
        }

        [Fact]
        public void Page38017SumsEachItemsBillsByClassBesideItsOpeningBalance()
        {
            using (FrmMain main = LogIn())
            {
                // March 2031, February closed; an item received and issued in March, another only received before it
                Sql("insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (31, 2031)");
                Sql("insert dbo.FDFiscalPeriod (FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate, PeriodStatusIM) values "
                    + "(31, 2, '2031-02-01 00:00:00.000', '2031-02-28 00:00:00.000', '2031-03-01 00:00:00.000', 2)");
                Sql("insert dbo.FDFiscalPeriod (FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values "
                    + "(31, 3, '2031-03-01 00:00:00.000', '2031-03-31 00:00:00.000', '2031-04-01 00:00:00.000')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) select 1, 'D-' + convert(nvarchar(1), n), N'料' + convert(nvarchar(1), n) "
                    + "from (select 1 as n union all select 2) a");
                Sql("insert dbo.MMItemBase (NCodeItemID, ItemType) select NCodeItemID, 1 from dbo.BDNCode where NCode like 'D-%'");
                Bill("2031-02-10", 101, 2, "D-1", 8m);
                Bill("2031-02-11", 101, 2, "D-2", 3m);
                Bill("2031-03-03", 101, 2, "D-1", 10m);
                Bill("2031-03-04", 121, 2, "D-1", 4m);
                Bill("2031-03-05", 101, 0, "D-1", 7m);

                // the user's criteria: March 2031, confirmed as they stand
                Sql("update dbo.ERP_BizCriteria set DefaultValue = '2031-03-01', DefaultValueTo = '2031-03-31' where BizObjID = 423 and FieldName = 'BillDate'");
                Timer user = new Timer { Interval = 100 };
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f.AcceptButton != null);
                    if (dialog == null) return;
                    user.Dispose();
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                user.Start();
                IPageApp page = RequestPage.GetPageByURLParams("38017", "_BizObjID", "423", "_ModuleLog", "");
                Assert.IsType<ZalveZa.IM.ItemInOutDailyReport_q>(page);
                try { RequestPage.ShowMainPage(page, true); }
                finally { ZalveZa.PageCommon.CommonHelper.ResetItemAttribConfig(); }
                Check();
                // each item's opening, in (class 101), out (class 121), in and out totals and closing; the unapproved receipt left out
                Assert.Equal(new[] { "D-1 8 10 4 10 4 14", "D-2 3 - - - - 3" }, ((DataView)Grid((Control)page).DataSource).Cast<DataRowView>().Where(r => r["ItemNCode"].ToString().StartsWith("D-"))
                    .Select(r => r["ItemNCode"] + " " + string.Join(" ", new[] { "PureQty4PreviousDaySummation", "101数量", "121数量",
                        "PureQty4InputSummation", "PureQty4OutputSummation", "PureQty4TodaySummation" }
                        .Select(c => r[c] == DBNull.Value ? "-" : Convert.ToDecimal(r[c]).ToString("0")))).ToArray());
                main.Close();
            }
        }

        /// <summary>A fitting (made in 原材料) received by 入库清单's 新增配件入库 into a new fittings' warehouse, 20 of it, and the
        /// receipt approved there (its stock in the warehouse's balance) unless <paramref name="approve"/> is false; with the list
        /// already open, into its warehouse made before: the list.</summary>
        private Control Received(FrmMain main, string warehouse, string item, bool approve = true, Control bills = null)
        {
            if (bills == null) AddWarehouse(main, warehouse, "配件");
            MakeMaterial(main, "Parts", item.Split('-')[0], item);
            if (bills != null) main.TabApp.SelectedTab = (TabPage)bills.Parent;
            bills = bills ?? Open(main, "入库清单");
            WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
            {
                DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", item);
                TypeCell(lines, 0, "PureQty", "20");
                Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", warehouse);
                TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                FindButton(bill, "AddSubmit").PerformClick();
            });
            FindButton(bills, "btnAddFitting").PerformClick();
            Check();
            if (approve) Approve(bills, "btnApprove");
            return bills;
        }

        /// <summary>The list's newest bill made its current row and the list's button of that name pressed.</summary>
        private void Approve(Control bills, string button)
        {
            DataGridView grid = Grid(bills);
            grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "StockBillNo"), Convert.ToString(Scalar("select max(StockBillNo) from dbo.IMStockBillHeader")))].Cells["StockBillName"];
            FindButton(bills, button).PerformClick();
            Check();
        }

        /// <summary>库存管理 opened from the main menu, the item's line ticked in its column 选择.</summary>
        private Control Ticked(FrmMain main, string item)
        {
            Control stock = Open(main, "库存管理");
            Tick(Grid(stock), Array.IndexOf(Column(Grid(stock), "MeterialItemNCode"), item), "Z_Select");
            return stock;
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>库存管理's 库存台账 (btnStockBookDesk: 38006 over 420, opened without a period) shows the current
        /// month's book: the ticked fitting's receipt of 20.</summary>
        [Fact]
        public void TheStockManagersStockBookShowsTheItemsReceipt()
        {
            using (FrmMain main = LogIn())
            {
                Received(main, "台账仓82", "F1-01");
                Control stock = Ticked(main, "F1-01");
                string[] booked = null;
                WhenDialogShows<ZalveZa.IM.StockDeskBook_q>(book => booked = Column(Grid(book), "InPureQty"));
                FindButton(stock, "btnStockBookDesk").PerformClick();
                Check();
                Assert.Contains("20", booked);
                main.Close();
            }
        }

        /// <summary>库存管理's 入库记录 and 出库记录 (38004 over the fittings' records, 11065 and 11067) list the ticked
        /// item's receipt and stock-out; with no line ticked each asks for one.</summary>
        [Fact]
        public void TheStockManagersRecordsListTheTickedItemsBills()
        {
            using (FrmMain main = LogIn())
            {
                Received(main, "记录仓82", "F2-01");
                string receipt = Convert.ToString(Scalar("select max(StockBillName) from dbo.IMStockBillHeader"));
                // 5 of it taken out by a stock-out made in 出库清单 (as 库存管理's button opens it) and approved there
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(outBills =>
                {
                    WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                    {
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "F2-01");
                        TypeCell(lines, 0, "PureQty", "5");
                        Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "记录仓82");
                        TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(outBills, "btnAddOutFitting").PerformClick();
                    Check();
                    Approve(outBills, "btnApprove");
                });
                Control stock = Open(main, "库存管理");
                FindButton(stock, "btnProduceOutStockList").PerformClick();
                Check();
                string issue = Convert.ToString(Scalar("select max(StockBillName) from dbo.IMStockBillHeader"));
                Assert.Equal(new[] { "请勾选需要查看入库记录的物料", "请勾选需要查看出库记录的物料" }, new[] { "btnInStockRecord", "btnOutStockRecord" }
                    .Select(b => Answered(() => FindButton(stock, b).PerformClick()).Trim()).ToArray());

                Tick(Grid(stock), Array.IndexOf(Column(Grid(stock), "MeterialItemNCode"), "F2-01"), "Z_Select");
                string[][] listed = new string[2][];
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(records => listed[0] = Column(Grid(records), "StockBillName"));
                FindButton(stock, "btnInStockRecord").PerformClick();
                Check();
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(records => listed[1] = Column(Grid(records), "StockBillName"));
                FindButton(stock, "btnOutStockRecord").PerformClick();
                Check();
                Assert.Equal(new[] { new[] { receipt }, new[] { issue } }, listed);
                main.Close();
            }
        }

        /// <summary>库存管理's 删除 (41001) of the ticked line of a fitting whose receipt was approved and taken back (its
        /// balance 0) removes the line; the line of a fitting in stock is refused.</summary>
        [Fact]
        public void TheStockManagersDeleteRemovesATickedLineOfNoStock()
        {
            using (FrmMain main = LogIn())
            {
                Approve(Received(main, "删除仓82", "F3-01"), "btnUnApprove");
                // the lines of no stock shown: the filter pane opened by its splitter's button, its 显示 of them ticked, queried
                Control stock = Open(main, "库存管理");
                ZalveZa.PageCommon.Controls.TSSplitterExt splitter = All(stock).OfType<ZalveZa.PageCommon.Controls.TSSplitterExt>().Single();
                System.Drawing.Rectangle button = (System.Drawing.Rectangle)typeof(ZalveZa.PageCommon.Controls.TSSplitterExt)
                    .GetField("rectButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(splitter);
                typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(splitter,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, button.X + button.Width / 2, button.Y + button.Height / 2, 0) });
                CheckBox zero = All(stock.Controls.Find("cbDisplayZeroStock", true).First()).OfType<CheckBox>().Single();
                Assert.True(Usable(zero) && zero.Checked);
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(zero, new object[] { EventArgs.Empty });
                Press(stock, "btnSelect");
                Check();
                Tick(Grid(stock), Array.IndexOf(Column(Grid(stock), "MeterialItemNCode"), "F3-01"), "Z_Select");
                Assert.Equal("删除完成", Answered(() => FindButton(stock, "btnDelete").PerformClick()).Trim());
                Check();
                Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from dbo.IMBalWarehouse b inner join dbo.BDNCode c on c.NCodeItemID = b.ItemNCodeID where c.NCode = 'F3-01'")));
                Assert.DoesNotContain("F3-01", Column(Grid(stock), "MeterialItemNCode"));
                main.Close();
            }
        }

        /// <summary>库存管理's 清零 asks its question and, answered Yes, clears (1014314) the balances of no approved stock
        /// bill or count: a fitting's whose receipt was taken back goes, the one of an approved receipt stays.</summary>
        [Fact]
        public void TheStockManagersClearAsksAndClearsOnlyTheBalancesOfNoBill()
        {
            using (FrmMain main = LogIn())
            {
                Approve(Received(main, "清零仓82", "F5-01", true, Received(main, "清零仓82", "F4-01")), "btnUnApprove");
                Control stock = Open(main, "库存管理");
                string[] said = Boxes(() => FindButton(stock, "btnClearZero").PerformClick(), "Yes");
                Check();
                Assert.Equal(new[] { "将清空所有仓库不存在【出入库单】【盘点表】的即时库存数据\n\n是否确认？", "校对完成" }, said);
                Assert.Equal(new[] { "F4-01 20" }, Sql("select c.NCode, b.PureQtyBal from dbo.IMBalWarehouse b inner join dbo.BDNCode c on c.NCodeItemID = b.ItemNCodeID "
                    + "where c.NCode in ('F4-01', 'F5-01')").Cast<DataRowView>().Select(r => r[0] + " " + Convert.ToDecimal(r[1]).ToString("0")));
                main.Close();
            }
        }

        /// <summary>库存管理's 盘点模板 reads the count template (select type 1103400, none here) and says it is missing.</summary>
        [Fact]
        public void TheStockManagersCountTemplateSaysNoneIsFound()
        {
            using (FrmMain main = LogIn())
            {
                Control stock = Open(main, "库存管理");
                string[] said = Boxes(() => FindButton(stock, "btnExportExcel").PerformClick(), "No");
                Check();
                Assert.Equal("获取不到Excel模板，请与客服人员联系！", said.First());
                main.Close();
            }
        }
        /// <summary>库存管理's 采购记录 (39007 over 20055) lists the purchase orders of the ticked item: a fitting's order
        /// made in 采购订单.</summary>
        [Fact]
        public void TheStockManagersPurchaseRecordListsTheTickedItemsOrders()
        {
            using (FrmMain main = LogIn())
            {
                Ordered(main, "82", "F6-01");
                Control stock = Ticked(main, "F6-01");
                string[] listed = null;
                WhenDialogShows<ZalveZa.PM.PurchaseOrderList_q>(list => listed = Column(Grid(list), "PurchaseOrderCoding"));
                FindButton(stock, "btnPurchaseRecord").PerformClick();
                Check();
                Assert.Equal(new[] { "PO-8201" }, listed);
                main.Close();
            }
        }

        /// <summary>A supplier 供应商<paramref name="n"/> made in 编码分类, the fitting received into 采购仓<paramref name="n"/>, and
        /// its order PO-<paramref name="n"/>01 of 12 saved by 采购订单's 新增配件采购单.</summary>
        private void Ordered(FrmMain main, string n, string item)
        {
            Control code = AddCode(main, Open(main, "编码分类"), "供应商");
            TypeKeys(FindEditor(code, "NCodeName"), "供应商" + n);
            FindButton(code, "AddSubmitOnly").PerformClick();
            Check();
            Received(main, "采购仓" + n, item);
            Control orders = Open(main, "采购订单");
            WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailFitting_b>(bill =>
            {
                TypeKeys(FindEditor(bill, "PurchaseOrderCoding"), "PO-" + n + "01");
                TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                Pick(FindEditor(bill, "SupplierNCodeID"), "NCodeName", "供应商" + n);
                DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", item);
                TypeCell(lines, 0, "PurchaseQty", "12");
                FindButton(bill, "AddSubmit").PerformClick();
            });
            Press(orders, "btnAddFitting");
            Check();
        }

        /// <summary>库存管理's 物料设置 asks for the ticked profiles and, answered Yes, makes each one's setting (1016003)
        /// with its stock as its safety stock.</summary>
        [Fact]
        public void TheStockManagersMaterialSettingMakesTheTickedProfilesSetting()
        {
            using (FrmMain main = LogIn())
            {
                AddWarehouse(main, "型材仓82", "型材");
                MakeMaterial(main, "Material", "S60", "S60-01");
                Control bills = Open(main, "入库清单");
                WhenDialogShows<ZalveZa.IM.StockBillDetailMeterial_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "S60-01");
                    TypeCell(lines, 0, "ItemAttrib1", "6000");
                    TypeCell(lines, 0, "ItemAttrib4", "W");
                    TypeCell(lines, 0, "PureQty", "12");
                    TypeCell(lines, 0, "SndUOMRate", "6");
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "型材仓82");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(bills, "btnAddMeterial").PerformClick();
                Check();
                Approve(bills, "btnApprove");
                Control stock = Ticked(main, "S60-01");
                string[] said = Boxes(() => FindButton(stock, "btnMaterialInstall").PerformClick(), "Yes");
                Check();
                Assert.Equal("已选择行1行型材，是否继续？", said.First());
                Assert.Equal(new[] { "6000 W 12" }, Sql("select m.ItemAttrib1, m.ItemAttrib4, m.SaftyStorage from dbo.MMItemCompany m inner join dbo.BDNCode c on c.NCodeItemID = m.ItemNCodeID "
                    + "where c.NCode = 'S60-01'").Cast<DataRowView>().Select(r => Convert.ToDecimal(r[0]).ToString("0") + " " + r[1] + " " + Convert.ToDecimal(r[2]).ToString("0")));
                main.Close();
            }
        }

        /// <summary>A double click on 采购记录's row (39007's PurchaseOrderList_Result) opens its order's page, with no box.</summary>
        [Fact]
        public void TheStockManagersPurchaseRecordsRowOpensItsOrder()
        {
            using (FrmMain main = LogIn())
            {
                Ordered(main, "86", "F7-01");
                Control stock = Ticked(main, "F7-01");
                string opened = null, asked = "";
                WhenDialogShows<ZalveZa.PM.PurchaseOrderList_q>(list =>
                {
                    DataGridView grid = Grid(list);
                    WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailFitting_b>(order => opened = FindEditor(order, "PurchaseOrderCoding").Text.Trim());
                    asked = Answered(() => typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["PurchaseOrderCoding"].Index, Array.IndexOf(Column(grid, "PurchaseOrderCoding"), "PO-8601")) }));
                });
                FindButton(stock, "btnPurchaseRecord").PerformClick();
                Check();
                Assert.Null(asked);
                Assert.Equal("PO-8601", opened);
                main.Close();
            }
        }

        /// <summary>A fitting sale stock-out made by 库存管理's 销售出库 (38005 over 11105, its lines 配件编码) from the
        /// ticked fitting, its warehouse picked: its 保存 with no date is refused by its field check and writes no bill; with the
        /// date it saves a bill of kind 3 (fittings), which 出库清单's double click opens again on 11105, and whose 审核 there takes
        /// its line out of the 20.</summary>
        [Fact]
        public void TheStockManagersSaleStockOutChecksItsDateAndOpensAgainOnItsPage()
        {
            using (FrmMain main = LogIn())
            {
                Received(main, "销售仓90", "F8-01");
                Control stock = Ticked(main, "F8-01");
                object before = Scalar("select count(*) from dbo.IMStockBillHeader");
                string caption = null, refused = null;
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                {
                    caption = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First().Columns["ItemNCode"].HeaderText;
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "销售仓90");
                    refused = Answered(() => FindButton(bill, "AddSubmit").PerformClick());
                    Assert.Equal(before, Scalar("select count(*) from dbo.IMStockBillHeader"));
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(stock, "btnSaleOutStock").PerformClick();
                Check();
                Assert.Contains("单据日期 不能为空", refused);
                Assert.Equal("配件编码", caption);
                string no = Convert.ToString(Scalar("select max(StockBillNo) from dbo.IMStockBillHeader"));
                Assert.Equal("122 3", Convert.ToString(Scalar("select convert(nvarchar, BDBillClassID) + ' ' + convert(nvarchar, StockBillType) from dbo.IMStockBillHeader where StockBillNo = " + no)));
                int opened = 0;
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(outBills =>
                {
                    DataGridView grid = Grid(outBills);
                    WhenDialogShows<ZalveZa.UIBase.UIBill>(page => opened = page.EditPresentation.BizObjID);
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["StockBillName"].Index, Array.IndexOf(Column(grid, "StockBillNo"), no)) });
                    Check();
                    Approve(outBills, "btnApprove");
                });
                FindButton(stock, "btnProduceOutStockList").PerformClick();
                Check();
                Assert.Equal(11105, opened);
                Assert.Equal(20m - Convert.ToDecimal(Scalar("select sum(PureQty) from dbo.IMStockBillDetail where StockBillNo = " + no)),
                    Convert.ToDecimal(Scalar("select sum(PureQtyBal) from dbo.IMBalWarehouse b join dbo.BDNCode w on w.NCodeItemID = b.WarehouseNCodeID where w.NCodeName = N'销售仓90'")));
                main.Close();
            }
        }

        /// <summary>The fitting sale stock-out's 出库数量 (11106's line, 1 as 库存管理 gives it) typed 5: the bill saves 5,
        /// and its 审核 in 出库清单 takes 5 out of the 20.</summary>
        [Fact]
        public void TheStockManagersSaleStockOutTakesItsTypedQuantity()
        {
            using (FrmMain main = LogIn())
            {
                Received(main, "销售仓93", "F9-01");
                Control stock = Ticked(main, "F9-01");
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                {
                    TypeCell(bill.Controls.Find("grdChild", true).OfType<DataGridView>().First(), 0, "PureQty", "5");
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "销售仓93");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(stock, "btnSaleOutStock").PerformClick();
                Check();
                Assert.Equal(5m, Convert.ToDecimal(Scalar("select sum(PureQty) from dbo.IMStockBillDetail where StockBillNo = (select max(StockBillNo) from dbo.IMStockBillHeader)")));
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(outBills => Approve(outBills, "btnApprove"));
                FindButton(stock, "btnProduceOutStockList").PerformClick();
                Check();
                Assert.Equal(15m, Convert.ToDecimal(Scalar("select sum(PureQtyBal) from dbo.IMBalWarehouse b join dbo.BDNCode w on w.NCodeItemID = b.WarehouseNCodeID where w.NCodeName = N'销售仓93'")));
                main.Close();
            }
        }

        /// <summary>On the fitting sale stock-out (11106's lines) a second line whose item is picked in its cell's list,
        /// 出库数量 2: the bill saves both lines, and its 审核 takes 1 and 2 out of the items' 20 each.</summary>
        [Fact]
        public void TheStockManagersSaleStockOutSavesALinePickedInItsGrid()
        {
            using (FrmMain main = LogIn())
            {
                Control bills = Received(main, "销售仓96", "F10-01");
                Received(main, "销售仓96", "F10-02", true, bills);
                Control stock = Ticked(main, "F10-01");
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 1, "ItemNCode", "ItemNCodeName", "F10-02");
                    TypeCell(lines, 1, "PureQty", "2");
                    Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", "销售仓96");
                    TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(stock, "btnSaleOutStock").PerformClick();
                Check();
                Assert.Equal(2, Convert.ToInt32(Scalar("select count(*) from dbo.IMStockBillDetail where StockBillNo = (select max(StockBillNo) from dbo.IMStockBillHeader)")));
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(outBills => Approve(outBills, "btnApprove"));
                FindButton(stock, "btnProduceOutStockList").PerformClick();
                Check();
                Assert.Equal(37m, Convert.ToDecimal(Scalar("select sum(PureQtyBal) from dbo.IMBalWarehouse b join dbo.BDNCode w on w.NCodeItemID = b.WarehouseNCodeID where w.NCodeName = N'销售仓96'")));
                main.Close();
            }
        }

        /// <summary>A user given 库存管理 and 入库清单 without 查看出库清单 is refused 库存管理's 出库记录 of the ticked item by
        /// the operation's name, and no record list opens.</summary>
        [Fact]
        public void TheStockManagersOutStockRecordIsRefusedToAUserWithoutItsOperation()
        {
            using (FrmMain main = LogIn())
            {
                Received(main, "权限仓82", "F11-01");
                GiveMenus(main, Open(main, "用户管理"), "recordclerk", "查看出库清单", "库存管理", "入库清单");
                main.Close();
            }
            using (FrmMain main = LogIn("recordclerk"))
            {
                Control stock = Ticked(main, "F11-01");
                bool opened = false;
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(records => opened = true);
                Assert.Contains("该账户没有[查看出库清单]权限，操作被取消", Answered(() => FindButton(stock, "btnOutStockRecord").PerformClick()));
                Check();
                Assert.False(opened);
                main.Close();
            }
        }
    }
}
