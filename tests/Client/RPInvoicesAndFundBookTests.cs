// RP's payment manager (41002) against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests
// logs in: its other payables pane, the receivable invoices (41005's RPInvoiceHeader_q, object 10206, as 41002 makes it);
// the fund book (41011, object 1255) with the balance before its fiscal range (RP's 120044); a fund book entry added
// and edited from its page (41012); a receivable invoice saved with a line from its bill (41004, object 843).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class RPInvoicesAndFundBookTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public RPInvoicesAndFundBookTests(ServerHostFixture fixture) { }

        /// <summary>41002's other payables button shows the invoices of the database (this week's, not fully received) in
        /// the invoice pane, and their suppliers in the manager's supplier list (RP's 1020609 over the pane's view); the
        /// manager's approve button approves the one chosen (RP's 1020603).</summary>
        [Fact]
        public void PaymentManagersInvoicePaneListsTheInvoicesOfTheDatabaseAndApprovesTheOneChosen()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'IV-S', N'供应商乙') "
                    + "insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (9, 'IV-R', N'华东') "
                    + "insert dbo.BDSupplier (NCodeItemID, SupplierRegionNCodeID) select s.NCodeItemID, r.NCodeItemID from dbo.BDNCode s, dbo.BDNCode r where s.NCode = 'IV-S' and r.NCode = 'IV-R' "
                    + "insert dbo.RPInvoiceHeader (BillCoding, BillDate, ApproveTime, SupplierNCodeID, BDBillNo, BDBillClassID, InvoiceAmount, OriginalInvoiceAmount, ReceivedAmount) "
                    + "select N'FY-0001', getdate(), getdate(), NCodeItemID, 1, 201, 90, 90, 0 from dbo.BDNCode where NCode = 'IV-S' "
                    + "insert dbo.RPInvoiceHeader (BillCoding, BillDate, ApproveTime, SupplierNCodeID, BDBillClassID, InvoiceAmount, ReceivedAmount, ApproveStatus) "
                    + "select N'FY-0002', getdate(), getdate(), NCodeItemID, 201, 40, 40, 2 from dbo.BDNCode where NCode = 'IV-S'");
                Control manager = Assert.IsType<ZalveZa.RP.RPPaymentManagerHeader>(RequestPage.GetPageByURL("41002"));
                // the purchase pane it opens with (object 10200) asks for its criteria: the user closes the dialog
                WhenDialogShows<Control>(dialog => { });
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)manager, true);
                Check();
                ((Button)manager.Controls.Find("btnOtherNeedPayment", true)[0]).PerformClick();
                Check();
                ZalveZa.RP.RPInvoiceHeader_q invoices = All(manager).OfType<ZalveZa.RP.RPInvoiceHeader_q>().Single();
                Assert.Equal(new[] { "FY-0001" }, Column(Grid(invoices), "InvoiceName"));
                ListView suppliers = (ListView)manager.Controls.Find("lvList", true)[0];
                Assert.Equal(new[] { "华东 供应商乙" }, suppliers.Items.Cast<ListViewItem>().Select(i => i.Text.TrimEnd() + " " + i.SubItems[1].Text.TrimEnd()));

                // the manager's approve button approves the pane's chosen invoice
                DataGridView grid = Grid(invoices);
                grid.Rows[0].Selected = true;
                ((Button)manager.Controls.Find("btnRPInvoiceApprove", true)[0]).PerformClick();
                Check();
                Assert.Equal(2, Convert.ToInt32(Scalar("select ApproveStatus from dbo.RPInvoiceHeader where BillCoding = N'FY-0001'")));
                Assert.Equal(new[] { "FY-0001" }, Column(grid, "InvoiceName"));
                main.Close();
            }
        }

        /// <summary>41011 lists the fund book's entries of the fiscal range its criteria give (February 2026, by 32110's
        /// dates), under the balance the entries before it leave (120044).</summary>
        [Fact]
        public void FundBookListsTheEntriesOfTheChosenPeriodsUnderTheBalanceBeforeThem()
        {
            using (FrmMain main = LogIn())
            {
                Sql("delete dbo.FDFiscalPeriod delete dbo.FDFiscalYear insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (2, 2026)");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (2, 2, 1, '2026-01-01 00:00:00.000', '2026-01-31 00:00:00.000', '2026-02-01 00:00:00.000')");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (3, 2, 2, '2026-02-01 00:00:00.000', '2026-02-28 00:00:00.000', '2026-03-01 00:00:00.000')");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (4, 2, 3, '2026-03-01 00:00:00.000', '2026-03-31 00:00:00.000', '2026-04-01 00:00:00.000')");
                // the book dates go in as datetimes, as the page's date range compares them
                Sql("insert dbo.CMFundBook (FiscalPeriodID, AccountNCodeID, BookDate, DateSeq, DigestContent, DebitAmount, CreditAmount, BalanceAmount, BaseDebitAmount, BaseCreditAmount, BaseBalanceAmount) "
                    + "values (2, 1, cast('2026-01-10' as datetime), 1, N'期初存入', 100, 0, 100, 100, 0, 100) "
                    + "insert dbo.CMFundBook (FiscalPeriodID, AccountNCodeID, BookDate, DateSeq, DigestContent, DebitAmount, CreditAmount, BalanceAmount, BaseDebitAmount, BaseCreditAmount, BaseBalanceAmount) "
                    + "values (3, 1, cast('2026-02-05' as datetime), 1, N'收款', 50, 0, 150, 50, 0, 150) "
                    + "insert dbo.CMFundBook (FiscalPeriodID, AccountNCodeID, BookDate, DateSeq, DigestContent, DebitAmount, CreditAmount, BalanceAmount, BaseDebitAmount, BaseCreditAmount, BaseBalanceAmount) "
                    + "values (3, 1, cast('2026-02-20' as datetime), 1, N'付款', 0, 30, 120, 0, 30, 120) "
                    + "insert dbo.CMFundBook (FiscalPeriodID, AccountNCodeID, BookDate, DateSeq, DigestContent, DebitAmount, CreditAmount, BalanceAmount, BaseDebitAmount, BaseCreditAmount, BaseBalanceAmount) "
                    + "values (4, 1, cast('2026-03-03' as datetime), 1, N'收款', 10, 0, 130, 10, 0, 130)");
                // the range the page opens with (its criteria's default values): 2026's second period only
                Sql("update dbo.ERP_BizCriteria set DefaultValue = '2026' where BizObjID = 1255 and FieldName like 'FiscalYear%' "
                    + "update dbo.ERP_BizCriteria set DefaultValue = '2' where BizObjID = 1255 and FieldName like 'FiscalPeriod%'");
                // the page puts the dates 32110 gives into its criteria as text: written as the SQL stand-in compares them
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Globalization.CultureInfo iso = (System.Globalization.CultureInfo)culture.Clone();
                iso.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
                iso.DateTimeFormat.LongTimePattern = "HH:mm:ss";
                System.Threading.Thread.CurrentThread.CurrentCulture = iso;
                ZalveZa.IUI.IPageApp book = Assert.IsType<ZalveZa.RP.FundBook_q>(RequestPage.GetPageByURLParams(new[] { "41011", "_BizObjID", "1255" }));
                try { RequestPage.ShowMainPage(book, true); }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
                Check();
                DataGridView grid = Grid((Control)book);
                Assert.Equal(new[] { "期初余额 100.00", "2026-2 150.00", "2026-2 120.00" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => Convert.ToString(r.Cells["FiscalYearPeriod"].Value).TrimEnd() + " " + Convert.ToDecimal(r.Cells["BalanceAmount"].Value).ToString("0.00")));
                main.Close();
            }
        }

        /// <summary>A fund book entry added from its page (41012) as the fund book (41011) opens it from its add button
        /// (its edit page type, today's fiscal year and period by 32101, the bank chosen in its criteria), by RP's 125500
        /// (BLLCMFundBook_Insert over DALCMFundBook: its running balance after the entries before it), is listed by the
        /// fund book; edited from the page reopened by its key (125501), it reads back.</summary>
        [Fact]
        public void AFundBookEntryAddedFromItsPageIsListedAndItsEditReadsBack()
        {
            using (FrmMain main = LogIn())
            {
                // a fiscal period covering today: the add asks 32101 for today's
                DateTime month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                string year = month.Year.ToString(), period = month.Month.ToString(), day = "'" + DateTime.Today.ToString("yyyy-MM-dd") + "'";
                Sql("delete dbo.FDFiscalPeriod delete dbo.FDFiscalYear insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (5, " + year + ")");
                Sql("insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (6, 5, " + period + ", '"
                    + month.ToString("yyyy-MM-dd") + "', '" + month.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + "', '" + month.AddMonths(1).ToString("yyyy-MM-dd") + "')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (0, 'A01', N'工行账户') "
                    + "insert dbo.FDAccount (NCodeItemID, AccountType, CurrencyID) select NCodeItemID, 1, 1 from dbo.BDNCode where NCode = 'A01'");
                string account = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'A01'"));
                Sql("insert dbo.CMFundBook (FiscalPeriodID, AccountNCodeID, BookDate, DateSeq, PeriodDCSeq, DigestContent, DebitAmount, CreditAmount, BalanceAmount, BaseDebitAmount, BaseCreditAmount, BaseBalanceAmount) "
                    + "values (6, " + account + ", cast(" + day + " as datetime), 1, 1, N'收款', 50, 0, 50, 50, 0, 50)");
                Sql("update dbo.ERP_BizCriteria set DefaultValue = '" + year + "' where BizObjID = 1255 and FieldName like 'FiscalYear%' "
                    + "update dbo.ERP_BizCriteria set DefaultValue = '" + period + "' where BizObjID = 1255 and FieldName like 'FiscalPeriod%'");
                Control book = OpenFundBook();
                // the bank chosen in the fund book's criteria (as its criteria button opens them), then its add button
                WhenDialogShows<UICriteria>(criteria =>
                {
                    RPMenuJobsTests.Type(criteria, "BankNCodeID", "A01");
                    ((Button)criteria.Controls.Find("btnConfirm", true)[0]).PerformClick();
                });
                IsoDates(() => ((UIQuery)book).QueryPresentation.OpenFilter());
                Check();
                Assert.Equal(new[] { "", "收款" }, Column(Grid(book), "DigestContent"));
                FindButton(book, "btnOpenAdd").PerformClick();
                Check();
                UIDefine page = Assert.IsType<ZalveZa.RP.FundBookEdit_d>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal(DateTime.Today, Convert.ToDateTime(FindEditor(page, "BookDate").Value4DB).Date);
                Assert.Equal("6", FindEditor(page, "FiscalPeriodID").Text.TrimEnd());
                RPMenuJobsTests.Type(page, "AccountNCodeID", "工行账户");
                FindEditor(page, "DigestContent").Text = "付租金";
                FindEditor(page, "CreditAmount").Text = "20";
                FindEditor(page, "BaseCreditAmount").Text = "20";
                FindButton(page, "AddSubmit").PerformClick();
                Check();
                object key = Scalar("select FundBookID from dbo.CMFundBook where DigestContent = N'付租金'");
                Assert.Equal(30m, Convert.ToDecimal(Scalar("select BalanceAmount from dbo.CMFundBook where DigestContent = N'付租金'")));
                Assert.Equal(new[] { "", "收款", "付租金" }, Column(Grid(OpenFundBook()), "DigestContent"));

                UIDefine reopened = Assert.IsType<ZalveZa.RP.FundBookEdit_d>(RequestPage.GetPageByURLParams(new[] { "41012", "_BizObjID", "1255", "_PageStatus", "_Edit",
                    "_PKeyValue", Convert.ToString(key) }));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("付租金", FindEditor(reopened, "DigestContent").Text.TrimEnd());
                FindEditor(reopened, "DigestContent").Text = "付房租";
                FindButton(reopened, "EditSubmit").PerformClick();
                Check();
                Assert.Equal("付房租", Convert.ToString(Scalar("select DigestContent from dbo.CMFundBook where FundBookID = " + key)));
                Assert.Equal(20m, Convert.ToDecimal(Scalar("select CreditAmount from dbo.CMFundBook where FundBookID = " + key)));
                main.Close();
            }
        }

        /// <summary>A fund book entry reopened on its page (41012) by its key: its 记账日期 cleared by the user leaves it with no
        /// fiscal year or period.</summary>
        [Fact]
        public void AFundBookEntrysDateClearedOnItsPageLeavesItWithNoFiscalPeriod()
        {
            using (FrmMain main = LogIn())
            {
                Sql("delete dbo.FDFiscalPeriod delete dbo.FDFiscalYear insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (7, 2026) "
                    + "insert dbo.FDFiscalPeriod (FiscalPeriodID, FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate) values (8, 7, 5, '2026-05-01', '2026-05-31', '2026-06-01') "
                    + "insert dbo.CMFundBook (FiscalPeriodID, AccountNCodeID, BookDate, DateSeq, PeriodDCSeq, DigestContent, DebitAmount, CreditAmount, BalanceAmount, BaseDebitAmount, BaseCreditAmount, BaseBalanceAmount) "
                    + "values (8, 1, cast('2026-05-06' as datetime), 1, 1, N'清日期', 10, 0, 10, 10, 0, 10)");
                object key = Scalar("select FundBookID from dbo.CMFundBook where DigestContent = N'清日期'");
                UIDefine page = Assert.IsType<ZalveZa.RP.FundBookEdit_d>(RequestPage.GetPageByURLParams(new[] { "41012", "_BizObjID", "1255", "_PageStatus", "_Edit",
                    "_PKeyValue", Convert.ToString(key) }));
                RequestPage.ShowMainPage(page, true);
                Check();
                Assert.Equal("8", FindEditor(page, "FiscalPeriodID").Text.TrimEnd());
                TypeKeys(FindEditor(page, "BookDate"), "\b");
                Check();
                Assert.Equal("", FindEditor(page, "FiscalPeriodID").Text.TrimEnd());
                main.Close();
            }
        }

        /// <summary>41011 opened, its dates (32110) written as the SQL stand-in compares them.</summary>
        private Control OpenFundBook()
        {
            ZalveZa.IUI.IPageApp book = Assert.IsType<ZalveZa.RP.FundBook_q>(RequestPage.GetPageByURLParams(new[] { "41011", "_BizObjID", "1255" }));
            IsoDates(() => RequestPage.ShowMainPage(book, true));
            Check();
            return (Control)book;
        }

        private static void IsoDates(Action query)
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Globalization.CultureInfo iso = (System.Globalization.CultureInfo)culture.Clone();
            iso.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            iso.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            System.Threading.Thread.CurrentThread.CurrentCulture = iso;
            try { query(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        /// <summary>A receivable invoice saved from its bill (41004, object 843, bill class 202) with a line (RP's 1020600,
        /// its number from BD's bill coding over the bill records, then the line by 1020700) reads back with its line and
        /// the line's amount on the invoice as AM's current account opens it.</summary>
        [Fact]
        public void AReceivableInvoiceSavedWithALineReadsBackAsTheCurrentAccountOpensIt()
        {
            using (FrmMain main = LogIn())
            {
                // the bill's number from BD's bill coding
                UIBill added = Assert.IsType<ZalveZa.RP.RPInvoiceDetail_b>(RequestPage.GetPageByURLParams(new[] { "41004", "_BizObjID", "843",
                    "_PageStatus", "_Add", "BDBillClassID", "202", "IsRedBill", "0" }));
                RequestPage.ShowMainPage(added, true);
                Check();
                FindEditor(added, "BillDate").Text = "2026-06-03";
                FindEditor(added, "Description").Text = "安装费";
                System.Data.DataTable line = new System.Data.DataTable();
                line.Columns.Add("ChargeName", typeof(string));
                line.Columns.Add("ChargeQty", typeof(decimal));
                line.Columns.Add("OriginalBillPrice", typeof(decimal));
                line.Columns.Add("OriginalTotalAmount", typeof(decimal));
                line.Rows.Add("安装", 2m, 15m, 30m);
                added.EditPresentation.PresentationChildren[0].AdapterResult.ImportMultiInputData(line);
                DataGridView lines = added.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                lines.CurrentCell = lines.Rows[0].Cells["ChargeQty"];
                FindButton(added, "AddSubmit").PerformClick();
                Check();
                object no = Scalar("select InvoiceNo from dbo.RPInvoiceHeader where Description = N'安装费'");

                UIBill bill = Assert.IsType<ZalveZa.RP.RPInvoiceDetail_b>(RequestPage.GetPageByURLParams(new[] { "41004", "_BizObjID", "843",
                    "_PKeyValue", Convert.ToString(no), "_PageStatus", "_Edit", "BDBillClassID", "202", "IsRedBill", "0" }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                Assert.Equal("安装费", FindEditor(bill, "Description").Text.TrimEnd());
                Assert.Equal(new[] { "安装" }, Column(bill.Controls.Find("grdChild", true).OfType<DataGridView>().First(), "ChargeName").Where(c => c != "").ToArray());
                Assert.Equal(30m, Convert.ToDecimal(Scalar("select OriginalInvoiceAmount from dbo.RPInvoiceHeader where InvoiceNo = " + no)));
                Assert.StartsWith("YS", Convert.ToString(Scalar("select BillCoding from dbo.RPInvoiceHeader where InvoiceNo = " + no)));
                // the class's host is shared: the invoice is not left for the payment manager's invoice pane
                Sql("delete dbo.RPInvoiceDetail where InvoiceNo = " + no + " delete dbo.RPInvoiceHeader where InvoiceNo = " + no);
                main.Close();
            }
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
