// IM's item in/out daily report (38017, object 423 as the new stock manager's btnItemInOutDailyReport opens it) against
// the server host process (started as tests/Host/ServerHostTests.cs starts it): the stock bills' lines in the dates
// summed per item and bill class by the framework's summary query, beside each item's opening balance (procedure 42300).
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
    public class IMHostJobs9Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMHostJobs9Tests(ServerHostFixture fixture) { }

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
                Assert.Equal(new[] { "D-1 8 10 4 10 4 14", "D-2 3 - - - - 3" }, ((DataView)Grid((Control)page).DataSource).Cast<DataRowView>()
                    .Select(r => r["ItemNCode"] + " " + string.Join(" ", new[] { "PureQty4PreviousDaySummation", "101数量", "121数量",
                        "PureQty4InputSummation", "PureQty4OutputSummation", "PureQty4TodaySummation" }
                        .Select(c => r[c] == DBNull.Value ? "-" : Convert.ToDecimal(r[c]).ToString("0")))).ToArray());
                main.Close();
            }
        }
    }
}
