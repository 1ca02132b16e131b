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

        /// <summary>Page 32009 (business object 20001, SP code 2000100): this month's amounts of the orders with a receipt,
        /// summed a salesman in the month's column (the criteria's dates), the total last; canceled orders left out.</summary>
        [Fact]
        public void Page32009SumsTheSalesmensOrderAmountsOfTheMonth()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2, N'MU-A', N'张业务' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2, N'MU-B', N'李业务' ) "
                    + "insert dbo.BDEmployee ( NCodeItemID, NCodeName ) select NCodeItemID, NCodeName from dbo.BDNCode where NCode like N'MU-%' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, MarkUserNCodeID, OriginalInvoiceAmount, OriginalReceivedAmount ) select 'MU-1', cast('" + Today + "' as datetime), NCodeItemID, 300, 10 from dbo.BDNCode where NCode = N'MU-A' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, MarkUserNCodeID, OriginalInvoiceAmount, OriginalReceivedAmount ) select 'MU-2', cast('" + Today + "' as datetime), NCodeItemID, 200, 10 from dbo.BDNCode where NCode = N'MU-A' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, MarkUserNCodeID, OriginalInvoiceAmount, OriginalReceivedAmount, IsCanceled ) select 'MU-3', cast('" + Today + "' as datetime), NCodeItemID, 900, 10, 1 from dbo.BDNCode where NCode = N'MU-A' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, MarkUserNCodeID, OriginalInvoiceAmount, OriginalReceivedAmount ) select 'MU-4', cast('" + Today + "' as datetime), NCodeItemID, 70, 5 from dbo.BDNCode where NCode = N'MU-B'");

                IPageApp page = Assert.IsType<ZalveZa.AM.MarkUserSalesAmountStatistics_q>(RequestPage.GetPageByURL("32009?_BizObjID=20001"));
                RequestPage.ShowMainPage(page, true);
                Check();
                string month = "OriginalInvoiceAmount_" + DateTime.Today.ToString("yyyyMM");
                DataGridView grid = Grid((Control)page);
                Assert.Equal(DateTime.Today.ToString("yyyy-MM"), grid.Columns[month].HeaderText);
                Assert.Equal(new[] { "张业务 500.00 500.00", "李业务 70.00 70.00" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Where(r => Convert.ToString(r.Cells["MarkUserNCodeName"].Value).EndsWith("业务"))
                    .Select(r => r.Cells["MarkUserNCodeName"].Value + " " + Amount(r.Cells[month].Value) + " " + Amount(r.Cells["OriginalInvoiceAmount"].Value)).OrderBy(s => s, StringComparer.Ordinal));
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
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate ) values ( 'IO-1', " + today + " ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, InStockStatus, InStockTime ) select 'IO-1', NCodeItemID, 5, 2, " + today + " from dbo.BDNCode where NCode = N'IO-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, InStockStatus, InStockTime ) select 'IO-1', NCodeItemID, 4, 2, " + old + " from dbo.BDNCode where NCode = N'IO-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockPlanTime ) select 'IO-1', NCodeItemID, 1, " + old + " from dbo.BDNCode where NCode = N'IO-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockPlanTime ) select 'IO-1', NCodeItemID, 2, " + today + " from dbo.BDNCode where NCode = N'IO-W'");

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
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select 'CR-' + NCode, " + today + ", NCodeItemID from dbo.BDNCode where NCode in ( N'CR-A', N'CR-B' ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 'CR-CR-A', NCodeItemID, 1, 120 from dbo.BDNCode where NCode = N'CR-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 'CR-CR-A', NCodeItemID, 1, 30 from dbo.BDNCode where NCode = N'CR-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 'CR-CR-B', NCodeItemID, 1, 50 from dbo.BDNCode where NCode = N'CR-W'");

                IPageApp page = Assert.IsType<ZalveZa.AM.CustomRegionAreaAndAmount4Month_q>(RequestPage.GetPageByURL("32011?_BizObjID=20018"));
                RequestPage.ShowMainPage(page, true);
                Check();
                string month = "TotalAmountReal_" + DateTime.Today.ToString("yyyyMM");
                // the region's customers by customer descending, then its subtotal
                Assert.Equal(new[] { "西客户 50.00 50.00", "东客户 150.00 150.00", "华东小计 200.00 200.00" }, Grid((Control)page).Rows.Cast<DataGridViewRow>()
                    .Where(r => !r.IsNewRow && (Convert.ToString(r.Cells["CustomerNCodeName"].Value).Contains("客户") || Convert.ToString(r.Cells["CustomerNCodeName"].Value) == "华东小计"))
                    .Select(r => r.Cells["CustomerNCodeName"].Value + " " + Amount(r.Cells[month].Value) + " " + Amount(r.Cells["TotalAmountReal"].Value)));
                main.Close();
            }
        }

        private static string Amount(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToDecimal(value).ToString("0.00");
        }
    }
}
