// IM against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in: a fitting stock
// bill saved from 38005 with a line (1014300, the line by 1014400) is read back with its line, then edited there
// (1014301, the line by 1014401) and read back again; a stock count's lines (42501 / 42502) over their items' MM data;
// a period's stock close and unclose (32104 / 32105) from the period close page (38007).
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMStockBillCountLinesAndPeriodCloseTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMStockBillCountLinesAndPeriodCloseTests(ServerHostFixture fixture) { }

        private static DataGridView Lines(UIBill bill)
        {
            return bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
        }

        private UIBill Open(params string[] parms)
        {
            UIBill bill = Assert.IsType<ZalveZa.IM.StockBillDetailFitting_b>(RequestPage.GetPageByURLParams(parms));
            RequestPage.ShowMainPage(bill, true);
            Check();
            return bill;
        }

        private static bool warehouseMade;

        /// <summary>The fittings' warehouse (code row 1, default location 7), made once for the class's host.</summary>
        private static void Warehouse()
        {
            if (warehouseMade) return;
            Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'W1', N'配件仓')");
            Sql("insert dbo.IMWarehouse (NCodeItemID, NCode, NCodeName, WarehouseItemType, DefaultLocationNCodeID) values (1, 'W1', N'配件仓', 2, 7)");
            warehouseMade = true;
        }

        [Fact]
        public void Page38005SavesABillWithALineAndEditsIt()
        {
            using (FrmMain main = LogIn())
            {
                // the bill's class and the fittings' warehouse
                Warehouse();
                // a fitting the line checks (MM's VerifyItemAttrib: no secondary unit, no attributes)
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (3, 'F-01', N'合页')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 3 from dbo.BDNCode where NCode = 'F-01'");
                object item = Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'F-01'");

                UIBill added = Open("38005", "_PageStatus", "_Add", "_BizObjID", "10237", "_ModuleLog", "");
                FindEditor(added, "StockBillType").Text = "3";
                FindEditor(added, "WarehouseNCodeID").Text = "1";
                FindEditor(added, "BillDate").Text = "2026-05-02";
                FindEditor(added, "Description").Text = "盘盈入库";
                System.Data.DataTable line = new System.Data.DataTable();
                line.Columns.Add("ItemNCodeID", typeof(long));
                line.Columns.Add("PureQty", typeof(decimal));
                line.Rows.Add(item, 4m);
                added.EditPresentation.PresentationChildren[0].AdapterResult.ImportMultiInputData(line);
                Lines(added).CurrentCell = Lines(added).Rows[0].Cells["PureQty"];
                FindButton(added, "AddSubmit").PerformClick();
                Check();
                string no = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'PY260502_001'"));
                // the line in the warehouse's default location
                Assert.Equal("7", Convert.ToString(Scalar("select LocationNCodeID from dbo.IMStockBillDetail where StockBillNo = " + no)));

                UIBill bill = Open("38005", "_PageStatus", "_Edit", "_BizObjID", "10237", "_PKeyValue", no);
                Assert.Equal("盘盈入库", FindEditor(bill, "Description").Text.TrimEnd());
                Assert.Equal(new[] { "F-01" }, Column(Lines(bill), "ItemNCode").Where(c => c != "").ToArray());
                Assert.Equal(4m, Convert.ToDecimal(Lines(bill).Rows[0].Cells["PureQty"].Value));
                FindEditor(bill, "Description").Text = "盘盈复核";
                Lines(bill).Rows[0].Cells["PureQty"].Value = 6m;
                Lines(bill).CurrentCell = Lines(bill).Rows[0].Cells["ItemNCode"];
                FindButton(bill, "EditSubmit").PerformClick();
                Check();

                UIBill reopened = Open("38005", "_PageStatus", "_Edit", "_BizObjID", "10237", "_PKeyValue", no);
                Assert.Equal("盘盈复核", FindEditor(reopened, "Description").Text.TrimEnd());
                Assert.Equal(new[] { "F-01" }, Column(Lines(reopened), "ItemNCode").Where(c => c != "").ToArray());
                Assert.Equal(6m, Convert.ToDecimal(Lines(reopened).Rows[0].Cells["PureQty"].Value));
                main.Close();
            }
        }

        /// <summary>A count's lines by the count lines' codes (42501 insert, 42502 update) as the program's client sends
        /// them (ClientExcuteSQL.ExecuteSP, as the count page sends its other line codes): each line's item is checked by MM's
        /// VerifyItemAttrib against its MMItemBase row, an item that uses attribute 1 refused without it.</summary>
        [Fact]
        public void AStockCountsLinesAreInsertedAndUpdatedOverTheirItems()
        {
            using (FrmMain main = LogIn())
            {
                Warehouse();
                Sql("insert dbo.IMStockCheckHeader (StockCheckName, StockCheckType, WarehouseNCodeID, EndDate) values (N'PD-0228', 3, 1, '2026-02-28')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (3, 'F-11', N'拉手')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (3, 'F-12', N'锁体')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 3 from dbo.BDNCode where NCode = 'F-11'");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType, UseItemAttrib1) select NCodeItemID, NCodeName, 3, 1 from dbo.BDNCode where NCode = 'F-12'");
                object count = Scalar("select StockCheckNo from dbo.IMStockCheckHeader where StockCheckName = N'PD-0228'");
                System.Data.DataTable line = new System.Data.DataTable();
                line.Columns.Add("StockCheckNo", typeof(long));
                line.Columns.Add("ItemNCodeID", typeof(long));
                line.Columns.Add("StockCheckQty", typeof(decimal));
                line.Rows.Add(count, Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'F-11'"), 5m);
                System.Data.DataView result = null;
                System.Data.DataSet answer = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(42501, line, ref result, ref answer);
                object detail = Scalar("select StockCheckDetailID from dbo.IMStockCheckDetail where StockCheckNo = " + count);

                line.Columns.Add("StockCheckDetailID", typeof(long));
                line.Rows[0]["StockCheckDetailID"] = detail;
                line.Rows[0]["StockCheckQty"] = 8m;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(42502, line, ref result, ref answer);
                Assert.Equal(8m, Convert.ToDecimal(Scalar("select StockCheckQty from dbo.IMStockCheckDetail where StockCheckDetailID = " + detail)));

                line.Rows[0]["ItemNCodeID"] = Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'F-12'");
                Exception refused = Assert.ThrowsAny<Exception>(() => ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(42501, line, ref result, ref answer));
                Assert.Contains("锁体", refused.Message);
                Assert.Equal("1", Convert.ToString(Scalar("select count(*) from dbo.IMStockCheckDetail where StockCheckNo = " + count)));
                main.Close();
            }
        }

        /// <summary>The period close page (38007) as 061's factory opens it, over the periods (38008) it shows: its close
        /// button refuses while a stock bill of the current period is unapproved (32104), then closes it (PeriodStatusIM 2),
        /// the next one made current and the periods requeried; unclose chosen, the same button opens the period before
        /// the current one again, and the one after it (32105).</summary>
        [Fact]
        public void Page38007ClosesTheCurrentPeriodForStockAndOpensItAgain()
        {
            using (FrmMain main = LogIn())
            {
                // December 2025 closed, then January and February 2026; January's row after February's (its ID the higher):
                // the current period is found by the lookup's order, not by the rows' place
                Sql("delete dbo.FDFiscalPeriod delete dbo.FDFiscalYear insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (1, 2025)");
                Sql("insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (2, 2026)");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate, PeriodStatusIM) "
                    + "values (1, 1, 12, '2025-12-01 00:00:00.000', '2025-12-31 00:00:00.000', '2026-01-01 00:00:00.000', 2)");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (2, 2, 2, '2026-02-01 00:00:00.000', '2026-02-28 00:00:00.000', '2026-03-01 00:00:00.000')");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (3, 2, 1, '2026-01-01 00:00:00.000', '2026-01-31 00:00:00.000', '2026-02-01 00:00:00.000')");
                Sql("insert dbo.IMStockBillHeader (BillDate, BDBillClassID, ApproveStatus) values ('2026-01-10 00:00:00.000', 121, 0)");

                // as a menu opens it, over the periods' business object it shows (no caller in the files names another)
                IPageApp page = RequestPage.GetPageByURLParams("38007", "_BizObjID", "10201", "_ModuleLog", "");
                Assert.IsType<ZalveZa.IM.FiscalPeriodOperation>(page);
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView periods = Grid((Control)page);
                Assert.Equal(new[] { "1", "2" }, Column(periods, "FiscalPeriod").OrderBy(p => p).ToArray());
                ToolStripItem operation = FindButton((Control)page, "btnOperation");

                Confirm(operation, "未审核");
                Assert.Equal(new[] { "2", "0", "0" }, Column("select PeriodStatusIM from dbo.FDFiscalPeriod order by DateFrom"));
                Sql("update dbo.IMStockBillHeader set ApproveStatus = 2");
                Confirm(operation, "结账操作成功");
                Assert.Equal(new[] { "2", "2", "0" }, Column("select PeriodStatusIM from dbo.FDFiscalPeriod order by DateFrom"));
                Assert.Equal("2", Convert.ToString(Scalar("select ConfigValue from dbo.SBConfigValue where ConfigKey = 'IMCurrentFiscalPeriodID'")).Trim());
                Assert.Equal(new[] { "1|2", "2|0" }, Statuses(periods));

                ((Control)page).Controls.Find("radUnClose", true).OfType<RadioButton>().First().Checked = true;
                Confirm(operation, "反结账操作成功");
                Assert.Equal(new[] { "2", "0", "0" }, Column("select PeriodStatusIM from dbo.FDFiscalPeriod order by DateFrom"));
                Assert.Equal("3", Convert.ToString(Scalar("select ConfigValue from dbo.SBConfigValue where ConfigKey = 'IMCurrentFiscalPeriodID'")).Trim());
                Assert.Equal(new[] { "1|0", "2|0" }, Statuses(periods));
                main.Close();
            }
        }

        /// <summary>The grid's periods with their stock status, by period.</summary>
        private static string[] Statuses(DataGridView periods)
        {
            return Column(periods, "FiscalPeriod").Zip(Column(periods, "PeriodStatusIM"), (p, s) => p + "|" + s).OrderBy(p => p).ToArray();
        }

        /// <summary>Clicks the button, answering Yes to the page's question, and takes the message it ends with (a message
        /// box, which the base class takes for a fault).</summary>
        private void Confirm(ToolStripItem button, string message)
        {
            // a timer quicker than the base class's, which would close the question unanswered; the base's ticks first
            // (overdue after the page's work), so that its next comes after ours
            System.Threading.Thread.Sleep(150);
            Application.DoEvents();
            using (Timer yes = new Timer { Interval = 10 })
            {
                yes.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    Button answer = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                    if (answer != null) answer.PerformClick();
                };
                yes.Start();
                button.PerformClick();
            }
            Assert.NotNull(failure);
            Assert.Contains(message, failure.Message);
            failure = null;
        }

        private static string[] Column(string sql)
        {
            return Sql(sql).Cast<System.Data.DataRowView>().Select(r => Convert.ToString(r[0])).ToArray();
        }
    }
}
