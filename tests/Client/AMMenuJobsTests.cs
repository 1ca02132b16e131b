// AM's statistics as a user opens them, against the server host process (ServerHostFixture): logged in through FMLogin,
// each page opened by its main menu item's click shows figures the host computed from the rows of the database.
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
    public class AMMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public AMMenuJobsTests(ServerHostFixture fixture) { }

        private static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
        private static readonly DateTime LastMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);

        /// <summary>Page 32001 (business object 10044): each customer's sales amounts summed from the order lines a month
        /// a column (the criteria's aggregate settings group by customer and turn the bill months into columns) with
        /// their total, the totals row (合计) and the customer's mobile phone; its filter button's criteria confirmed, the
        /// page reads them again.</summary>
        [Fact]
        public void Page32001ShowsTheCustomersSalesAmountsSummedFromTheOrderLines()
        {
            using (FrmMain main = LogIn())
            {
                // the order lines the other tests add are taken out first
                Sql("delete dbo.SMInvoiceDetail "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'C-A', N'甲客户' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'C-B', N'乙客户' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID, MobilePhoneNo ) select NCodeItemID, N'139' + NCode from dbo.BDNCode where NCode like N'C-%' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select 8101, '2026-11-05', NCodeItemID from dbo.BDNCode where NCode = N'C-A' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select 8102, '2026-11-05', NCodeItemID from dbo.BDNCode where NCode = N'C-B' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select 8103, '2026-12-05', NCodeItemID from dbo.BDNCode where NCode = N'C-A' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, OriginalTotalAmount ) values ( 8101, 100 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, OriginalTotalAmount ) values ( 8101, 50 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, OriginalTotalAmount ) values ( 8103, 30 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, OriginalTotalAmount ) values ( 8102, 80 )");

                IPageApp page = Open<ZalveZa.AM.CustomerSalesAmount4Month_q>(main, "客户月度销售额统计表");
                DataView rows = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource);
                Assert.Equal(new[] { "乙客户 80.00  80.00 139C-B", "合计 230.00 30.00 260.00 ", "甲客户 150.00 30.00 180.00 139C-A" }, rows.Cast<DataRowView>()
                    .Select(r => r["CustomerNCodeName"] + " " + Amount(r["2026-11"]) + " " + Amount(r["2026-12"]) + " " + Amount(r["合计"]) + " " + r["MobilePhoneNo"]).OrderBy(s => s, StringComparer.Ordinal));

                // another line, then the page's filter button: its criteria confirmed, the page queries again
                Sql("insert dbo.SMInvoiceDetail ( InvoiceNo, OriginalTotalAmount ) values ( 8102, 20 )");
                bool asked = false;
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria =>
                {
                    asked = true;
                    Confirm(criteria);
                });
                FindButton((Control)page, "btnFilter").PerformClick();
                Check();
                Assert.True(asked);
                rows = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource);
                Assert.Contains("乙客户 100.00", rows.Cast<DataRowView>().Select(r => r["CustomerNCodeName"] + " " + Amount(r["合计"])));
                main.Close();
            }
        }

        /// <summary>Page 32001's chart settings (its button btnSetMSChartNew performs SetMSChart, opening ChartSetting): a
        /// pie chart that gathers small shares under "其余", saved by BD's 1009809 (dbo.BDMSChart, the user's row), is read
        /// back when the dialog opens again.</summary>
        [Fact]
        public void ChartSettingsSavedFromPage32001AreReadBack()
        {
            using (FrmMain main = LogIn())
            {
                IPageApp page = Open<ZalveZa.AM.CustomerSalesAmount4Month_q>(main, "客户月度销售额统计表");
                ToolStripItem chart = FindButton((Control)page, "SetMSChart");
                WhenDialogShows<ZalveZa.AM.ChartSetting>(dialog =>
                {
                    Assert.False(Collect(dialog).Checked);
                    Collect(dialog).Checked = true;
                    FindEditor(dialog, "txtCollectName").Text = "其余";
                    FindButton(dialog, "btnSave").PerformClick();
                });
                chart.PerformClick();
                // the dialog's "保存成功！" is the message box expected
                Assert.Contains("保存成功", failure.Message);
                failure = null;
                bool collect = false;
                string collectName = null;
                WhenDialogShows<ZalveZa.AM.ChartSetting>(dialog =>
                {
                    collect = Collect(dialog).Checked;
                    collectName = FindEditor(dialog, "txtCollectName").Text;
                });
                chart.PerformClick();
                Check();
                Assert.True(collect);
                Assert.Equal("其余", collectName);
                main.Close();
            }
        }

        /// <summary>Page 32002 (business object 10048, SP code 1004800): a customer's current account lists the opening
        /// balance, the approved sales orders' amounts summed from their lines with what a receipt paid of them, the
        /// totals and the closing balance.</summary>
        [Fact]
        public void Page32002ListsTheCustomersCurrentAccountFromTheOrdersAndReceipts()
        {
            using (FrmMain main = LogIn())
            {
                // the ledger keeps the orders' numbers as numbers (BLLRPCurrent's InvoiceNo column): the lettered orders of SM's
                // demo rows and of the other tests go
                Sql("delete dbo.SMInvoiceHeader where InvoiceNo like '%-%' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'RC-A', N'丙客户' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID, ApproveStatus ) select '7001', '2026-11-05', NCodeItemID, 2 from dbo.BDNCode where NCode = N'RC-A' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID, ApproveStatus ) select '7002', '2026-11-20', NCodeItemID, 0 from dbo.BDNCode where NCode = N'RC-A' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, OriginalTotalAmount ) values ( '7001', 100 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, OriginalTotalAmount ) values ( '7001', 50 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, OriginalTotalAmount ) values ( '7002', 70 ) "
                    + "insert dbo.RPReceiveHeader ( BillDate, ApproveStatus, CustomerNCodeID, OriginalReceiveAmount ) select '2026-11-08', 2, NCodeItemID, 40 from dbo.BDNCode where NCode = N'RC-A' "
                    + "insert dbo.RPReceiveDetail ( ReceiveNo, InvoiceNo, ReceiveDetailType, OriginalRealReceiveAmount ) select max(ReceiveNo), '7001', 1, 40 from dbo.RPReceiveHeader");

                IPageApp page = Open<ZalveZa.AM.RPCurrentAccount4AM_q>(main, "客户往来对账单");
                DataView rows = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource);
                // the two advance rows before the opening balance show nothing here; the unapproved order 7002 is left out
                Assert.Equal(new[] { "丙客户(期初)    0.00", "丙客户 7001 150.00 40.00 110.00", "丙客户(合计)  150.00 40.00 ", "丙客户(期末)    110.00" }, rows.Cast<DataRowView>()
                    .Where(r => Convert.ToString(r["CustomerNCodeName"]).StartsWith("丙客户")).Skip(2)
                    .Select(r => r["CustomerNCodeName"] + " " + r["BillNo"] + " " + Amount(r["OriginalShouldReceiveBal"]) + " " + Amount(r["OriginalActualReceivedAmount"]) + " " + Amount(r["OriginalEndDateShouldReceiveBal"])));
                main.Close();
            }
        }

        /// <summary>Page 32006 (business object 11100, SP code 1110000): a supplier's current account lists the approved
        /// in-stock bills it is owed for and the payments made, the totals and the closing balance.</summary>
        [Fact]
        public void Page32006ListsTheSuppliersCurrentAccountFromTheInStockBillsAndPayments()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'RS-A', N'戊供应商' ) "
                    + "insert dbo.IMStockBillHeader ( StockBillName, SupplierNCodeID, BillDate, ApproveStatus, ApproveTime, TotalAmount ) select N'采购入库', NCodeItemID, '2026-11-03', 2, '2026-11-03', 500 from dbo.BDNCode where NCode = N'RS-A' "
                    + "insert dbo.IMStockBillHeader ( StockBillName, SupplierNCodeID, BillDate, ApproveStatus, TotalAmount ) select N'采购入库', NCodeItemID, '2026-11-04', 0, 90 from dbo.BDNCode where NCode = N'RS-A' "
                    + "insert dbo.RPPaymentHeader ( SupplierNCodeID, BillDate, ApproveStatus, ApproveTime, OriginalPaymentAmount ) select NCodeItemID, '2026-11-10', 2, '2026-11-10', 200 from dbo.BDNCode where NCode = N'RS-A'");

                IPageApp page = Open<ZalveZa.AM.RPCurrentAccount4Supplier_q>(main, "供应商往来对账单");
                DataView rows = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource);
                // after the two advance rows (none paid): the opening balance, the bills (not the unapproved one), the totals and the
                // closing balance
                Assert.Equal(new[] { "戊供应商(期初)    0.00", "戊供应商 采购入库 500.00  500.00", "戊供应商 付款单  200.00 300.00", "戊供应商(合计)  500.00 200.00 ", "戊供应商(期末)    300.00" }, rows.Cast<DataRowView>()
                    .Where(r => Convert.ToString(r["SupplierNCodeName"]).StartsWith("戊供应商")).Skip(2)
                    .Select(r => r["SupplierNCodeName"] + " " + r["BillName"] + " " + Amount(r["OriginalShouldPayment"]) + " " + Amount(r["OriginalRealPayment"]) + " " + Amount(r["OriginalEndDateShouldPayment"])));
                main.Close();
            }
        }

        /// <summary>Page 32014 (business object 10320, SP code 2003700): today's order lines of the orders not canceled,
        /// summed by item (quantity and amount), as the criteria open.</summary>
        [Fact]
        public void Page32014ShowsTodaysItemStatisticsFromTheOrderLines()
        {
            using (FrmMain main = LogIn())
            {
                // the order dates go in as datetimes: the SQL stand-in compares a date column as the text it was given
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'IS-C', N'丁客户' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'IS-W', N'推拉窗' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'IS-D', N'平开门' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID ) select NCodeItemID from dbo.BDNCode where NCode = N'IS-C' "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName ) select NCodeItemID, NCodeName from dbo.BDNCode where NCode in ( N'IS-W', N'IS-D' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select 8201, cast('" + today + "' as datetime), NCodeItemID from dbo.BDNCode where NCode = N'IS-C' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID, IsCanceled ) select 8202, cast('" + today + "' as datetime), NCodeItemID, 1 from dbo.BDNCode where NCode = N'IS-C' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select 8203, '2020-01-01', NCodeItemID from dbo.BDNCode where NCode = N'IS-C' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8201, NCodeItemID, 2, 300 from dbo.BDNCode where NCode = N'IS-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8201, NCodeItemID, 3, 150 from dbo.BDNCode where NCode = N'IS-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8201, NCodeItemID, 1, 900 from dbo.BDNCode where NCode = N'IS-D' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8202, NCodeItemID, 7, 700 from dbo.BDNCode where NCode = N'IS-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8203, NCodeItemID, 9, 800 from dbo.BDNCode where NCode = N'IS-W'");

                IPageApp page = Open<ZalveZa.AM.ItemStatistics_q>(main, "产品统计");
                DataGridView grid = Grid((Control)page);
                Assert.Equal(new[] { "平开门 1 900.00", "推拉窗 5 450.00" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Where(r => new[] { "平开门", "推拉窗" }.Contains(Convert.ToString(r.Cells["ItemNCodeName"].Value)))
                    .Select(r => r.Cells["ItemNCodeName"].Value + " " + Convert.ToDecimal(r.Cells["InvoiceQty"].Value).ToString("0") + " " + Amount(r.Cells["TotalAmountReal"].Value)));
                main.Close();
            }
        }

        /// <summary>Page 32009 (business object 20001, SP code 2000100): the amounts of the orders with a receipt, summed a
        /// salesman in a column a month of the criteria's dates (last month and this one once the start date is moved back
        /// and the page queries again), the total last; canceled orders left out.</summary>
        [Fact]
        public void Page32009SumsTheSalesmensOrderAmountsOfTheMonth()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2, N'MU-A', N'张业务' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2, N'MU-B', N'李业务' ) "
                    + "insert dbo.BDEmployee ( NCodeItemID, NCodeName ) select NCodeItemID, NCodeName from dbo.BDNCode where NCode like N'MU-%' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, MarkUserNCodeID, OriginalInvoiceAmount, OriginalReceivedAmount ) select 8601, cast('" + Today + "' as datetime), NCodeItemID, 300, 10 from dbo.BDNCode where NCode = N'MU-A' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, MarkUserNCodeID, OriginalInvoiceAmount, OriginalReceivedAmount ) select 8602, cast('" + Today + "' as datetime), NCodeItemID, 200, 10 from dbo.BDNCode where NCode = N'MU-A' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, MarkUserNCodeID, OriginalInvoiceAmount, OriginalReceivedAmount, IsCanceled ) select 8603, cast('" + Today + "' as datetime), NCodeItemID, 900, 10, 1 from dbo.BDNCode where NCode = N'MU-A' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, MarkUserNCodeID, OriginalInvoiceAmount, OriginalReceivedAmount ) select 8604, cast('" + Today + "' as datetime), NCodeItemID, 70, 5 from dbo.BDNCode where NCode = N'MU-B' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, MarkUserNCodeID, OriginalInvoiceAmount, OriginalReceivedAmount ) select 8605, cast('" + LastMonth.ToString("yyyy-MM-dd") + "' as datetime), NCodeItemID, 40, 1 from dbo.BDNCode where NCode = N'MU-A'");

                IPageApp page = Open<ZalveZa.AM.MarkUserSalesAmountStatistics_q>(main, "业务员销售额统计");
                Filter((Control)page, "BillDate", LastMonth.ToString("yyyy-MM-dd"));
                string month = "OriginalInvoiceAmount_" + DateTime.Today.ToString("yyyyMM"), last = "OriginalInvoiceAmount_" + LastMonth.ToString("yyyyMM");
                DataGridView grid = Grid((Control)page);
                Assert.Equal(LastMonth.ToString("yyyy-MM") + " " + DateTime.Today.ToString("yyyy-MM"), grid.Columns[last].HeaderText + " " + grid.Columns[month].HeaderText);
                Assert.Equal(new[] { "张业务 40.00 500.00 540.00", "李业务  70.00 70.00" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Where(r => Convert.ToString(r.Cells["MarkUserNCodeName"].Value).EndsWith("业务"))
                    .Select(r => r.Cells["MarkUserNCodeName"].Value + " " + Amount(r.Cells[last].Value) + " " + Amount(r.Cells[month].Value) + " " + Amount(r.Cells["OriginalInvoiceAmount"].Value)).OrderBy(s => s, StringComparer.Ordinal));
                main.Close();
            }
        }

        /// <summary>Page 32015 (business object 20047, SP code 2004700): an item's order lines in stock today (In), planned
        /// out today (Out), and before today (Begin: in stock less planned out), with the balance at the end.</summary>
        [Fact]
        public void Page32015ShowsTheItemsInOutAndBalanceFromTheOrderLines()
        {
            using (FrmMain main = LogIn())
            {
                string old = "cast('2020-01-02' as datetime)", today = "cast('" + Today + "' as datetime)";
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'IO-W', N'进出窗' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName ) select NCodeItemID, NCodeName from dbo.BDNCode where NCode = N'IO-W' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate ) values ( 8611, " + today + " ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, InStockStatus, InStockTime ) select 8611, NCodeItemID, 5, 2, " + today + " from dbo.BDNCode where NCode = N'IO-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, InStockStatus, InStockTime ) select 8611, NCodeItemID, 4, 2, " + old + " from dbo.BDNCode where NCode = N'IO-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockPlanTime ) select 8611, NCodeItemID, 1, " + old + " from dbo.BDNCode where NCode = N'IO-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockPlanTime ) select 8611, NCodeItemID, 2, " + today + " from dbo.BDNCode where NCode = N'IO-W'");

                IPageApp page = Open<ZalveZa.AM.ItemInOutMonthStatistics_q>(main, "产品进出统计");
                DataGridViewRow row = Grid((Control)page).Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["ItemNCodeName"].Value) == "进出窗");
                Assert.Equal("3.00 5.00 2.00 6.00", string.Join(" ", new[] { "Begin", "In", "Out", "End" }.Select(c => Amount(row.Cells[c + "_InvoiceQty"].Value))));
                main.Close();
            }
        }

        /// <summary>Page 32011 (business object 20018, SP code 2001800): this month's order line amounts summed a customer in
        /// the month's column and the total, each region closed by its subtotal row (小计).</summary>
        [Fact]
        public void Page32011SumsTheCustomersAmountsOfTheMonthWithRegionSubtotals()
        {
            using (FrmMain main = LogIn())
            {
                string today = "cast('" + Today + "' as datetime)";
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1005, N'CR-R', N'华东' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'CR-A', N'东客户' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'CR-B', N'西客户' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'CR-W', N'区域窗' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName ) select NCodeItemID, NCodeName from dbo.BDNCode where NCode = N'CR-W' "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCodeName, NCodeNameFull, RegionNCodeID ) select c.NCodeItemID, c.NCodeName, c.NCodeName, r.NCodeItemID from dbo.BDNCode c, dbo.BDNCode r where c.NCode in ( N'CR-A', N'CR-B' ) and r.NCode = N'CR-R' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select case NCode when N'CR-A' then 8621 else 8622 end, " + today + ", NCodeItemID from dbo.BDNCode where NCode in ( N'CR-A', N'CR-B' ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8621, NCodeItemID, 1, 120 from dbo.BDNCode where NCode = N'CR-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8621, NCodeItemID, 1, 30 from dbo.BDNCode where NCode = N'CR-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8622, NCodeItemID, 1, 50 from dbo.BDNCode where NCode = N'CR-W'");

                IPageApp page = Open<ZalveZa.AM.CustomRegionAreaAndAmount4Month_q>(main, "客户区域月度统计");
                string month = "TotalAmountReal_" + DateTime.Today.ToString("yyyyMM");
                // the region's customers by customer descending, then its subtotal
                Assert.Equal(new[] { "西客户 50.00 50.00", "东客户 150.00 150.00", "华东小计 200.00 200.00" }, Grid((Control)page).Rows.Cast<DataGridViewRow>()
                    .Where(r => !r.IsNewRow && new[] { "东客户", "西客户", "华东小计" }.Contains(Convert.ToString(r.Cells["CustomerNCodeName"].Value)))
                    .Select(r => r.Cells["CustomerNCodeName"].Value + " " + Amount(r.Cells[month].Value) + " " + Amount(r.Cells["TotalAmountReal"].Value)));
                main.Close();
            }
        }

        /// <summary>Page 32016 (business object 20049, SP code 2004900): today's order lines of an item property, their sashes
        /// (the BOM parameter column named by ParmCodeContent 80) times their quantities a colour column (DoorParm_C_3), with
        /// the property's sash count and amount.</summary>
        [Fact]
        public void Page32016CountsAPropertysSashesByColour()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ColumnName, ParmCodeContent ) values ( 'FAN', N'玻璃扇数', 'DoorParm_C_1', '80' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'PC-C', N'色客户' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 9, N'PC-P', N'断桥铝' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'PC-W', N'断桥窗' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemPropertyNCodeID01 ) select i.NCodeItemID, i.NCodeName, p.NCodeItemID from dbo.BDNCode i, dbo.BDNCode p where i.NCode = N'PC-W' and p.NCode = N'PC-P' "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCodeName ) select NCodeItemID, NCodeName from dbo.BDNCode where NCode = N'PC-C' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select 8651, cast('" + Today + "' as datetime), NCodeItemID from dbo.BDNCode where NCode = N'PC-C' "
                    + "insert dbo.MMBOMHeaderParmColumnValue ( BOMHeaderID, DoorParm_C_1, DoorParm_C_3 ) values ( 9101, 2, N'白色' ) "
                    + "insert dbo.MMBOMHeaderParmColumnValue ( BOMHeaderID, DoorParm_C_1, DoorParm_C_3 ) values ( 9102, 1, N'灰色' ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, BOMHeaderID, InvoiceQty, OriginalTotalAmount ) select 8651, NCodeItemID, 9101, 3, 300 from dbo.BDNCode where NCode = N'PC-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, BOMHeaderID, InvoiceQty, OriginalTotalAmount ) select 8651, NCodeItemID, 9102, 1, 100 from dbo.BDNCode where NCode = N'PC-W'");

                IPageApp page = Open<ZalveZa.AM.ItemPropertyColorHor_q>(main, "产品属性颜色统计");
                DataRowView row = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource).Cast<DataRowView>().Single(r => Convert.ToString(r["ItemPropertyNCodeName"]) == "断桥铝");
                Assert.Equal("6 1 7 400.00", row["Color_白色"] + " " + row["Color_灰色"] + " " + row["InvoiceQty"] + " " + Amount(row["OriginalTotalAmount"]));
                main.Close();
            }
        }

        /// <summary>Page 32003 (business object 10051, select type 1005100): the order lines' quantities and amounts summed
        /// an item, a month a column, with the totals row (合计); canceled orders left out.</summary>
        [Fact]
        public void Page32003ShowsTheItemsMonthlySalesFromTheOrderLines()
        {
            using (FrmMain main = LogIn())
            {
                // the order lines the other tests add are taken out first
                Sql("delete dbo.SMInvoiceDetail "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'MS-W', N'月销窗' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate ) values ( 8641, '2026-11-05' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate ) values ( 8642, '2026-12-05' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, IsCanceled ) values ( 8643, '2026-12-06', 1 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8641, NCodeItemID, 2, 200 from dbo.BDNCode where NCode = N'MS-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8642, NCodeItemID, 1, 120 from dbo.BDNCode where NCode = N'MS-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8643, NCodeItemID, 9, 900 from dbo.BDNCode where NCode = N'MS-W'");

                IPageApp page = Open<ZalveZa.AM.ItemSalesAmount4Month_q>(main, "产品月度销售统计表");
                DataView rows = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource);
                Assert.Equal(new[] { "月销窗 2 200.00 1 120.00 3 320.00", "合计 2 200.00 1 120.00 3 320.00" }, rows.Cast<DataRowView>()
                    .Select(r => r["ItemNCodeName"] + " " + Convert.ToDecimal(r["2026-11数量"]).ToString("0") + " " + Amount(r["2026-11金额"]) + " "
                        + Convert.ToDecimal(r["2026-12数量"]).ToString("0") + " " + Amount(r["2026-12金额"]) + " " + Convert.ToDecimal(r["合计数量"]).ToString("0") + " " + Amount(r["合计金额"])));
                main.Close();
            }
        }

        /// <summary>Page 32008 (business object 10050, select type 3200800): the order lines past their planned out-stock
        /// time and not out of stock, with the totals row (合计); a line out of stock and a canceled order's left out; a door parameter's
        /// column added to the result columns.</summary>
        [Fact]
        public void Page32008ListsTheOverdueOrderLinesWithTheirTotal()
        {
            using (FrmMain main = LogIn())
            {
                string old = "cast('2020-01-02' as datetime)";
                // a door parameter: the page adds its column to the result columns (DoorParmColumnHelper)
                Sql("delete dbo.SMInvoiceDetail "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ColumnName, ParmCodeContent ) values ( 'ODH', N'门高', 'DoorParm_C_2', '' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'OD-W', N'超期窗' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate ) values ( 8701, " + old + " ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, IsCanceled ) values ( 8702, " + old + ", 1 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockPlanTime ) select 8701, NCodeItemID, 3, " + old + " from dbo.BDNCode where NCode = N'OD-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockPlanTime ) select 8701, NCodeItemID, 2, " + old + " from dbo.BDNCode where NCode = N'OD-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockPlanTime, OutStockStatus ) select 8701, NCodeItemID, 7, " + old + ", 2 from dbo.BDNCode where NCode = N'OD-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockPlanTime ) select 8702, NCodeItemID, 9, " + old + " from dbo.BDNCode where NCode = N'OD-W'");

                IPageApp page = Open<ZalveZa.AM.SMOverDateInvoiceSummary_q>(main, "超期订单统计表");
                DataView rows = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource);
                Assert.Equal(new[] { "超期窗 3", "超期窗 2", "合计 5" }, rows.Cast<DataRowView>()
                    .Select(r => r["ItemNCodeName"] + " " + Convert.ToDecimal(r["InvoiceQty"]).ToString("0")));
                main.Close();
            }
        }

        /// <summary>Page 32020 (business object 20098, SP code 2009800): a customer's approved material orders of the
        /// kind asked (ItemType 1) in the date range, their quantities summed an item; another kind's line and an order
        /// not approved left out. The customer (客户) is chosen by its code typed into the criterion's prompt.</summary>
        [Fact]
        public void Page32020SumsTheCustomersMaterialQuantitiesAnItem()
        {
            using (FrmMain main = LogIn())
            {
                string today = "cast('" + DateTime.Today.ToString("yyyy-MM-dd") + "' as datetime)";
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 6, N'MC-1', N'材料客户' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID ) select NCodeItemID from dbo.BDNCode where NCode = N'MC-1' "
                    + "insert dbo.SM2XMainHeader ( BillNo, BillDate, CustomerNCodeID, ApproveStatus ) select N'MX-1', " + today + ", NCodeItemID, 2 from dbo.BDNCode where NCode = N'MC-1' "
                    + "insert dbo.SM2XMainHeader ( BillNo, BillDate, CustomerNCodeID, ApproveStatus ) select N'MX-2', " + today + ", NCodeItemID, 0 from dbo.BDNCode where NCode = N'MC-1' "
                    + "insert dbo.SM2XMainDetail ( HeaderInterID, ItemType, ItemNCode, ItemNCodeName1, Qty ) select AutoID, 1, N'M1', N'铝板', 3 from dbo.SM2XMainHeader where BillNo = N'MX-1' "
                    + "insert dbo.SM2XMainDetail ( HeaderInterID, ItemType, ItemNCode, ItemNCodeName1, Qty ) select AutoID, 1, N'M1', N'铝板', 2 from dbo.SM2XMainHeader where BillNo = N'MX-1' "
                    + "insert dbo.SM2XMainDetail ( HeaderInterID, ItemType, ItemNCode, ItemNCodeName1, Qty ) select AutoID, 1, N'M2', N'钢板', 1 from dbo.SM2XMainHeader where BillNo = N'MX-1' "
                    + "insert dbo.SM2XMainDetail ( HeaderInterID, ItemType, ItemNCode, ItemNCodeName1, Qty ) select AutoID, 2, N'M3', N'玻璃', 4 from dbo.SM2XMainHeader where BillNo = N'MX-1' "
                    + "insert dbo.SM2XMainDetail ( HeaderInterID, ItemType, ItemNCode, ItemNCodeName1, Qty ) select AutoID, 1, N'M1', N'铝板', 9 from dbo.SM2XMainHeader where BillNo = N'MX-2'");

                IPageApp page = Open<ZalveZa.AM.SMMaterialSalesCustomerTotalSales>(main, "客户产品销量排名");
                // the customer's code typed: leaving the editor, it shows the customer's name
                Filter((Control)page, "CustomerNCodeID", "MC-1", "材料客户");
                Assert.Equal(new[] { "M1 铝板 5", "M2 钢板 1" }, Grid((Control)page).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells["ItemNCode"].Value + " " + r.Cells["ItemNCodeName1"].Value + " " + Convert.ToDecimal(r.Cells["QtyTotalSum"].Value).ToString("0")).OrderBy(x => x, StringComparer.Ordinal));
                main.Close();
            }
        }

        /// <summary>Page 32017 (business object 20071, SP code 2007100): the order lines' amounts summed a customer in a
        /// column a month (dbo.FN_DateFormat's 'yyyy-MM') and sales type, captioned by the type's name; canceled orders
        /// left out.</summary>
        [Fact]
        public void Page32017SumsTheCustomersAmountsAMonthAndSalesType()
        {
            using (FrmMain main = LogIn())
            {
                string today = "cast('" + DateTime.Today.ToString("yyyy-MM-dd") + "' as datetime)";
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1007, N'ST-R', N'零售类' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'ST-C', N'类型客户' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName ) select NCodeItemID, NCode, NCodeName from dbo.BDNCode where NCode = N'ST-C' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID, SalesTypeNCodeID, InvoiceHeaderType, IsCanceled ) select 8631, " + today + ", c.NCodeItemID, t.NCodeItemID, 0, 0 from dbo.BDNCode c, dbo.BDNCode t where c.NCode = N'ST-C' and t.NCode = N'ST-R' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID, SalesTypeNCodeID, InvoiceHeaderType, IsCanceled ) select 8632, " + today + ", c.NCodeItemID, t.NCodeItemID, 0, 1 from dbo.BDNCode c, dbo.BDNCode t where c.NCode = N'ST-C' and t.NCode = N'ST-R' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, OriginalTotalAmount ) values ( 8631, 1, 120 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, OriginalTotalAmount ) values ( 8631, 1, 30 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, OriginalTotalAmount ) values ( 8632, 1, 900 )");
                string column = DateTime.Today.ToString("yyyy-MM") + "_" + Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'ST-R'");

                IPageApp page = Open<ZalveZa.AM.CustomerSalesType4Month_q>(main, "客户销售类型月度统计");
                DataGridView grid = Grid((Control)page);
                Assert.Equal("零售类", grid.Columns[column].HeaderText);
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["CustomerNCodeName"].Value) == "类型客户");
                Assert.Equal(150m, Convert.ToDecimal(row.Cells[column].Value));
                main.Close();
            }
        }

        /// <summary>Page 32012 (business object 20019, SP code 2001900): today's order line amounts summed a customer in a
        /// column an item property, the item of no series and the item of a WP factory series (WPFactorySeries, its level
        /// and structure) alike, the columns captioned by the properties' names (SP code 2001901).</summary>
        [Fact]
        public void Page32012SumsTheCustomersAmountsAnItemProperty()
        {
            using (FrmMain main = LogIn())
            {
                string today = "cast('" + DateTime.Today.ToString("yyyy-MM-dd") + "' as datetime)";
                Sql("insert dbo.WPDoorStructSeries ( DoorStructSeriesName ) values ( N'推拉结构' ) "
                    + "insert dbo.WPFactorySeriesLevel ( DoorStructSeriesID, FactorySeriesLevelName ) select DoorStructSeriesID, N'一级' from dbo.WPDoorStructSeries where DoorStructSeriesName = N'推拉结构' "
                    + "insert dbo.WPFactorySeries ( FactorySeriesName, DoorStructSeriesID, FactorySeriesLevelID ) select N'90推拉', DoorStructSeriesID, FactorySeriesLevelID from dbo.WPFactorySeriesLevel where FactorySeriesLevelName = N'一级' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'IP-C', N'属性客户' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 9, N'IP-A', N'平开' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 9, N'IP-B', N'推拉' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'IP-W', N'平开窗' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'IP-S', N'推拉扇窗' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemPropertyNCodeID01 ) select i.NCodeItemID, i.NCodeName, p.NCodeItemID from dbo.BDNCode i, dbo.BDNCode p where i.NCode = N'IP-W' and p.NCode = N'IP-A' "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemPropertyNCodeID01, WPFactorySeriesID ) select i.NCodeItemID, i.NCodeName, p.NCodeItemID, s.FactorySeriesID from dbo.BDNCode i, dbo.BDNCode p, dbo.WPFactorySeries s where i.NCode = N'IP-S' and p.NCode = N'IP-B' and s.FactorySeriesName = N'90推拉' "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCodeName, NCodeNameFull ) select NCodeItemID, NCodeName, NCodeName from dbo.BDNCode where NCode = N'IP-C' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select 8661, " + today + ", NCodeItemID from dbo.BDNCode where NCode = N'IP-C' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8661, NCodeItemID, 1, 100 from dbo.BDNCode where NCode = N'IP-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8661, NCodeItemID, 1, 40 from dbo.BDNCode where NCode = N'IP-S'");
                string a = "TotalAmountReal_" + Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'IP-A'");
                string b = "TotalAmountReal_" + Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'IP-B'");

                IPageApp page = Open<ZalveZa.AM.CustomRegionAreaAndAmount4ItemProperty_q>(main, "客户区域产品属性统计");
                DataGridView grid = Grid((Control)page);
                Assert.Equal("平开 推拉", grid.Columns[a].HeaderText + " " + grid.Columns[b].HeaderText);
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["CustomerNCodeName"].Value) == "属性客户");
                Assert.Equal("100 40 140", string.Join(" ", new[] { a, b, "TotalAmountReal" }.Select(c => Convert.ToDecimal(row.Cells[c].Value).ToString("0"))));
                main.Close();
            }
        }

        /// <summary>订单状态跟踪信息 (32004) asks for an order's number (订单编号) in its filter dialog, then shows the order's lines (select
        /// type 80301 finds them, object 10001 lists them) and the order's status from its header (80300) and lines (80400).</summary>
        [Fact]
        public void Page32004ShowsTheOrdersLinesAndStatus()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillVersionDone, ApproveStatus, IsAllowProduce, AllowProduceBy, OriginalInvoiceAmount, OriginalReceivedAmount ) "
                    + "values ( 8671, N'WP-8671', 1, 1, 1, N'pmc', 300, 100 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, CustomBrand, InvoiceQty, SNQty, InStockedQty, FramOutStockFactQty, FanOutStockFactQty ) values ( 8671, N'D-1', 1, 4, 3, 1, 1 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, CustomBrand, InvoiceQty, SNQty, InStockedQty, GlassOutStockFactQty ) values ( 8671, N'D-2', 1, 2, 2, 1 )");
                WhenDialogShows<ZalveZa.AM.frmInvoiceWorkProcessFilter>(filter =>
                {
                    // confirmed empty, the dialog asks for a number and stays
                    Press(filter, "btnSubmit");
                    Assert.Contains("请输入订单编号或生产单号", failure.Message);
                    failure = null;
                    // the order's number typed: leaving the editor, it gives the order
                    TextBox number = Box((Control)FindEditor(filter, "txtInvoiceName"));
                    number.Focus();
                    number.Text = "WP-8671";
                    filter.Controls.Find("btnSubmit", true)[0].Focus();
                    Press(filter, "btnSubmit");
                });
                Control page = Open<ZalveZa.AM.AMInvoiceWorkProcess_b>(main, "订单状态跟踪信息");
                DataGridView grid = page.Controls.Find("grdDetail", true).OfType<DataGridView>().First();
                Assert.True(grid.Columns["CustomBrand"].Width >= 60);
                Assert.Equal(new[] { "D-1", "D-2" }, Column(grid, "CustomBrand").OrderBy(b => b));
                Assert.Equal("入库情况:5/6", FollowItem(page, "followItemInStock").TSFollowDescription);
                Assert.Equal("已发货件数:3\r未发货件数:3", FollowItem(page, "followItemOutStock").TSFollowDescription);
                Assert.StartsWith("应收款:300.00\r已收款:100.00\r允许生产人:pmc", FollowItem(page, "followItemSubGathering").TSFollowDescription);
                main.Close();
            }
        }

        private static ZalveZa.AM.FollowBill.BillStatusFollowItem FollowItem(Control page, string name)
        {
            return page.Controls.Find(name, true).OfType<ZalveZa.AM.FollowBill.BillStatusFollowItem>().First();
        }

        private static string Amount(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToDecimal(value).ToString("0.00");
        }

        private static ZalveZa.UIControl.TSCheckBox Collect(Control dialog)
        {
            ZalveZa.UIControl.TSCheckBox box = (ZalveZa.UIControl.TSCheckBox)dialog.Controls.Find("cbCollect", true)[0];
            Assert.True(Usable(box));
            return box;
        }

        /// <summary>The page's filter (过滤): in its criteria dialog the value typed into the field's editor, 确定; the editor
        /// left then shows <paramref name="shown"/> (a prompt's code resolved to its name) or the value.</summary>
        private void Filter(Control page, string field, string value, string shown = null)
        {
            string text = null;
            WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria =>
            {
                Control editor = (Control)FindEditor(criteria, field);
                TextBox box = Box(editor);
                box.Focus();
                box.Text = value;
                Confirm(criteria);
                text = editor.Text;
            });
            FindButton(page, "btnFilter").PerformClick();
            Check();
            Assert.Equal(shown ?? value, text);
        }

        private static TextBox Box(Control control)
        {
            return control as TextBox ?? control.Controls.Cast<Control>().Select(Box).FirstOrDefault(b => b != null);
        }

        private static void Confirm(Control criteria)
        {
            Button ok = (Button)criteria.FindForm().AcceptButton;
            Assert.True(ok.Text == "确定" && Usable(ok));
            // clicked, it takes the focus: the editor left takes its value
            ok.Focus();
            ok.PerformClick();
        }

        /// <summary>The page that the main menu item opens in a tab.</summary>
        private T Open<T>(FrmMain main, string text) where T : Control
        {
            main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text).PerformClick();
            Check();
            return Assert.IsType<T>(main.TabApp.TabPages.Cast<TabPage>().Last().Controls[0]);
        }
    }
}
