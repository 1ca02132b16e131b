// AM's statistics against the server host process (ServerHostFixture), logged in as StartTests logs in: the pages
// opened by their URLs through 056's PageRouter show figures the host computed from the rows of the database.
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
    public class AMHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public AMHostJobTests(ServerHostFixture fixture) { }

        /// <summary>Page 32001 (business object 10044): each customer's sales amounts summed from the order lines a month
        /// a column (the criteria's aggregate settings group by customer and turn the bill months into columns) with
        /// their total, the totals row (合计) and the customer's mobile phone.</summary>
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

                IPageApp page = Assert.IsType<ZalveZa.AM.CustomerSalesAmount4Month_q>(RequestPage.GetPageByURL("32001?_BizObjID=10044"));
                Show(page);
                DataView rows = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource);
                Assert.Equal(new[] { "乙客户 80.00  80.00 139C-B", "合计 230.00 30.00 260.00 ", "甲客户 150.00 30.00 180.00 139C-A" }, rows.Cast<DataRowView>()
                    .Select(r => r["CustomerNCodeName"] + " " + Amount(r["2026-11"]) + " " + Amount(r["2026-12"]) + " " + Amount(r["合计"]) + " " + r["MobilePhoneNo"]).OrderBy(s => s, StringComparer.Ordinal));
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
                IPageApp page = RequestPage.GetPageByURL("32001?_BizObjID=10044");
                Show(page);
                Button chart = ((Control)page).Controls.Find("btnSetMSChartNew", true).OfType<Button>().Single();
                WhenDialogShows<ZalveZa.AM.ChartSetting>(dialog =>
                {
                    Assert.False(Collect(dialog).Checked);
                    Collect(dialog).Checked = true;
                    dialog.Controls.Find("txtCollectName", true)[0].Text = "其余";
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
                    collectName = dialog.Controls.Find("txtCollectName", true)[0].Text;
                });
                chart.PerformClick();
                // the page's requery after the dialog draws the chart, which stops under Mono as Show says
                if (Type.GetType("Mono.Runtime") != null && failure != null && failure.Message.Contains("NullReferenceException")
                    && failure.Message.Contains("tsIBtnMSChart_Click")) failure = null;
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
                    + "insert dbo.RPReceiveHeader ( BillDate, ApproveStatus, CustomerNCodeID, InvoiceNo, OriginalRealReceiveAmount ) select '2026-11-08', 2, NCodeItemID, '7001', 40 from dbo.BDNCode where NCode = N'RC-A'");

                IPageApp page = Assert.IsType<ZalveZa.AM.RPCurrentAccount4AM_q>(RequestPage.GetPageByURL("32002?_BizObjID=10048"));
                Show(page);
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

                IPageApp page = Assert.IsType<ZalveZa.AM.RPCurrentAccount4Supplier_q>(RequestPage.GetPageByURL("32006?_BizObjID=11100"));
                Show(page);
                DataView rows = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource);
                // after the two advance rows (none paid): the opening balance, the bills (not the unapproved one), the totals and the
                // closing balance (the page shows the last two under the bare name)
                Assert.Equal(new[] { "戊供应商(期初)    0.00", "戊供应商 采购入库 500.00  500.00", "戊供应商 付款单  200.00 300.00", "戊供应商  500.00 200.00 ", "戊供应商    300.00" }, rows.Cast<DataRowView>()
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

                IPageApp page = Assert.IsType<ZalveZa.AM.ItemStatistics_q>(RequestPage.GetPageByURL("32014?_BizObjID=10320"));
                Show(page);
                DataGridView grid = Grid((Control)page);
                Assert.Equal(new[] { "平开门 1 900.00", "推拉窗 5 450.00" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells["ItemNCodeName"].Value + " " + Convert.ToDecimal(r.Cells["InvoiceQty"].Value).ToString("0") + " " + Amount(r.Cells["TotalAmountReal"].Value)));
                main.Close();
            }
        }

        private static string Amount(object value)
        {
            return value == DBNull.Value ? "" : Convert.ToDecimal(value).ToString("0.00");
        }

        private static ZalveZa.UIControl.TSCheckBox Collect(Control dialog)
        {
            return (ZalveZa.UIControl.TSCheckBox)dialog.Controls.Find("cbCollect", true)[0];
        }

        /// <summary>Shows the page in the main window; under Mono the chart beside the grid stops at its null border skin,
        /// 3D style and axes after the grid is bound (as AMStatisticsPageTests meets it).</summary>
        private void Show(IPageApp page)
        {
            try
            {
                RequestPage.ShowMainPage(page, true);
            }
            catch (NullReferenceException ex) when (Type.GetType("Mono.Runtime") != null && ex.StackTrace.Contains("ChartResultGrid.BuildChartLayout"))
            {
            }
            Check();
        }
    }
}
