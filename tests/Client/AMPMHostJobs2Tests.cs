// More of AM's (056) and PM's (064) pages against the server host process (ServerHostFixture), opened by their URLs
// through the modules' PageRouters as the program opens them: the rows they show are read from the database.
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
    public class AMPMHostJobs2Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public AMPMHostJobs2Tests(ServerHostFixture fixture) { }

        private static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
        private static readonly DateTime LastMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);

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

                IPageApp page = Assert.IsType<ZalveZa.AM.MarkUserSalesAmountStatistics_q>(RequestPage.GetPageByURL("32009?_BizObjID=20001"));
                RequestPage.ShowMainPage(page, true);
                Check();
                ZalveZa.Presentation.PresentationQuery query = ((ZalveZa.UIBase.UIQuery)page).QueryPresentation;
                FindEditor(((ZalveZa.Adapter.AdapterCriteriaGrid)query.AdapterCriteria).Controls.Owner, "BillDate").Text = LastMonth.ToString("yyyy-MM-dd");
                query.PerformQuery();
                Check();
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

                IPageApp page = Assert.IsType<ZalveZa.AM.ItemInOutMonthStatistics_q>(RequestPage.GetPageByURL("32015?_BizObjID=20047"));
                RequestPage.ShowMainPage(page, true);
                Check();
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

                IPageApp page = Assert.IsType<ZalveZa.AM.CustomRegionAreaAndAmount4Month_q>(RequestPage.GetPageByURL("32011?_BizObjID=20018"));
                RequestPage.ShowMainPage(page, true);
                Check();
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
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select 8631, cast('" + Today + "' as datetime), NCodeItemID from dbo.BDNCode where NCode = N'PC-C' "
                    + "insert dbo.MMBOMHeaderParmColumnValue ( BOMHeaderID, DoorParm_C_1, DoorParm_C_3 ) values ( 9101, 2, N'白色' ) "
                    + "insert dbo.MMBOMHeaderParmColumnValue ( BOMHeaderID, DoorParm_C_1, DoorParm_C_3 ) values ( 9102, 1, N'灰色' ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, BOMHeaderID, InvoiceQty, OriginalTotalAmount ) select 8631, NCodeItemID, 9101, 3, 300 from dbo.BDNCode where NCode = N'PC-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, BOMHeaderID, InvoiceQty, OriginalTotalAmount ) select 8631, NCodeItemID, 9102, 1, 100 from dbo.BDNCode where NCode = N'PC-W'");

                IPageApp page = Assert.IsType<ZalveZa.AM.ItemPropertyColorHor_q>(RequestPage.GetPageByURL("32016?_BizObjID=20049"));
                RequestPage.ShowMainPage(page, true);
                Check();
                DataRowView row = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource).Cast<DataRowView>().Single(r => Convert.ToString(r["ItemPropertyNCodeName"]) == "断桥铝");
                Assert.Equal("6 1 7 400.00", row["Color_白色"] + " " + row["Color_灰色"] + " " + row["InvoiceQty"] + " " + Amount(row["OriginalTotalAmount"]));
                main.Close();
            }
        }

        /// <summary>Page 39006 (business object 20056, select type 1016810) opened as IM's receipt bills' source prompt opens
        /// it, with the material orders' filter (PurchaseBillType = 1): it lists those orders' lines of the database, and its
        /// select button returns the chosen line to the prompting bill.</summary>
        [Fact]
        public void Page39006ListsTheMaterialOrderLinesAndReturnsTheChosenOne()
        {
            using (FrmMain main = LogIn())
            {
                PurchaseOrders();
                ZalveZa.UIBase.UIQuery page = Assert.IsType<ZalveZa.PM.PurchaseOrderHeaderRef_q>(RequestPage.GetPageByURLParams(new[] { "39006",
                    "_BizObjID", "20056", "_SourceBillFilter", "PurchaseBillType = 1", "_FiltSourceFields", "" }));
                ZalveZa.UIControl.PromptReturnArgs returned = null;
                page.PromptReturn += (sender, e) => returned = e;
                // as the prompting bill hands over its relation's source fields: the chosen lines share their order, whose
                // number goes back to the bill's header
                DataTable relations = new DataTable();
                foreach (string column in new[] { "SourceFieldName", "TargetFieldName", "SourceFieldCaption", "DataType" })
                    relations.Columns.Add(column);
                relations.Columns.Add("IsExclusive", typeof(int));
                relations.Columns.Add("IsReturnToTarget", typeof(int));
                relations.Rows.Add("PurchaseOrderNo", "SourceBillNo", "采购单", "t_BigID", 1, 1);
                ((ZalveZa.Presentation.PresentationRefSourceQuery)page.QueryPresentation).SetRelationSrcHeaderData(relations.DefaultView);
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid(page);
                // the order PO-0001 (material) has two lines; PO-0002 and PO-0003 are glass and fitting orders
                Assert.Equal(new[] { "PO-0001", "PO-0001" }, Column(grid, "PurchaseOrderCoding"));
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToDecimal(r.Cells["PurchaseQty"].Value) == 4m).Cells["PurchaseOrderCoding"];
                FindButton(page, "btnSelect").PerformClick();
                Check();
                Assert.Equal(4m, Convert.ToDecimal(Assert.Single(returned.DTMultiSelect.Rows.Cast<DataRow>())["PurchaseQty"]));
                Assert.Equal(Scalar("select PurchaseOrderNo from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0001'").ToString(), returned.SelectedDataRow["SourceBillNo"].ToString());
                main.Close();
            }
        }

        /// <summary>Page 32007 (business object 10049, SP code 1004800): a customer's ledger folded into one row, the
        /// approved order's amount receivable, the receipt and the closing balance.</summary>
        [Fact]
        public void Page32007SummarisesTheCustomersReceivablesAndReceipts()
        {
            using (FrmMain main = LogIn())
            {
                // the ledger folds orders by customer: the other tests' orders without one go
                Sql("delete dbo.SMInvoiceHeader where CustomerNCodeID is null "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'RS-C', N'汇总客户' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID, ApproveStatus ) select '7101', '2026-11-05', NCodeItemID, 2 from dbo.BDNCode where NCode = N'RS-C' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, OriginalTotalAmount ) values ( '7101', 150 ) "
                    + "insert dbo.RPReceiveHeader ( BillDate, ApproveStatus, CustomerNCodeID, InvoiceNo, OriginalRealReceiveAmount ) select '2026-11-08', 2, NCodeItemID, '7101', 40 from dbo.BDNCode where NCode = N'RS-C'");

                IPageApp page = Assert.IsType<ZalveZa.AM.RPCustomerReceiveSummary_q>(RequestPage.GetPageByURL("32007?_BizObjID=10049"));
                RequestPage.ShowMainPage(page, true);
                Check();
                DataRowView row = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource).Cast<DataRowView>().Single(r => Convert.ToString(r["CustomerNCodeName"]).TrimEnd() == "汇总客户");
                Assert.Equal("0.00 150.00 40.00 110.00", string.Join(" ", new[] { "BalInitShouldReceiveRemainder", "ShouldReceiveAmount", "ReceiveAmount", "TerminalShouldReceiveRemainder" }.Select(c => Amount(row[c]))));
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

                IPageApp page = Assert.IsType<ZalveZa.AM.ItemSalesAmount4Month_q>(RequestPage.GetPageByURL("32003?_BizObjID=10051"));
                RequestPage.ShowMainPage(page, true);
                Check();
                DataView rows = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource);
                Assert.Equal(new[] { "月销窗 2 200.00 1 120.00 3 320.00", "合计 2 200.00 1 120.00 3 320.00" }, rows.Cast<DataRowView>()
                    .Select(r => r["ItemNCodeName"] + " " + Convert.ToDecimal(r["2026-11数量"]).ToString("0") + " " + Amount(r["2026-11金额"]) + " "
                        + Convert.ToDecimal(r["2026-12数量"]).ToString("0") + " " + Amount(r["2026-12金额"]) + " " + Convert.ToDecimal(r["合计数量"]).ToString("0") + " " + Amount(r["合计金额"])));
                main.Close();
            }
        }

        private static string Amount(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToDecimal(value).ToString("0.00");
        }
    }
}
