// SM 068 against the server host process (ServerHostFixture): the price approval (30036), web order (30065)
// and returned-goods order (30052) lists (opened with the order object 10000 their code opens orders with) each showing
// the orders its filter keeps read from the database; the new and fast receipt lists (30064, 30102, with the receipt object 10010) showing a receipt read from the database;
// the stock-out print list (30038, with the stock-out bill object 10222) showing a bill read from the database; the
// order change centre (30023, with the object 10099 its result opens orders to change with) listing the open orders; the
// work-process progress (30027 over object 10123, as the stock-in list opens it) listing an order line; the stock-out
// bill (30037 over object 10222, opened as the stock-out records open it) with its line's other-transport note edited,
// saved by the bill's btnSave4Submit (1022303) and read back from the database.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMOrderReceiptAndStockOutListsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMOrderReceiptAndStockOutListsTests(ServerHostFixture fixture) { }

        /// <summary>An order both version checks passed and not yet versioned, and one not checked: the price approval list,
        /// opened with the order object its code opens orders with, keeps the first (its customer filter).</summary>
        [Fact]
        public void PageUrl30036ListsTheOrdersAwaitingPriceApproval()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, BillVersionDone, BillVersionDone1, BillVersionDone2, IsCompleted ) "
                    + "values ( '8631', N'SO-A1', '2026-12-10', 0, 1, 1, 0 ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, BillVersionDone, IsCompleted ) values ( '8632', N'SO-A2', '2026-12-10', 0, 0 )");
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => ((Button)criteria.Controls.Find("btnConfirm", true)[0]).PerformClick());
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30036?_BizObjID=10000"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                DataGridView grid = Grid(Assert.IsType<ZalveZa.SM.SMInvoiceHeader4PriceApprove_q>(main.TabApp.SelectedTab.Controls[0]));
                Assert.Equal(new[] { "SO-A1" }, Column(grid, "InvoiceName"));
                main.Close();
            }
        }

        /// <summary>Today's web orders, one submitted (status 1) and one not: the web order list, opened with the order object
        /// its code opens orders with, keeps the submitted one (its default filter).</summary>
        [Fact]
        public void PageUrl30065ListsTodaysSubmittedWebOrders()
        {
            using (FrmMain main = LogIn())
            {
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, IsWebOrder, WebOrderStatus ) values ( '8641', N'WO-1', '" + today + "', 1, 1 ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, IsWebOrder, WebOrderStatus ) values ( '8642', N'WO-2', '" + today + "', 1, 0 )");
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => ((Button)criteria.Controls.Find("btnConfirm", true)[0]).PerformClick());
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30065?_BizObjID=10000"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                DataGridView grid = Grid(Assert.IsType<ZalveZa.SM.SMInvoiceHeader4WebOrder_q>(main.TabApp.SelectedTab.Controls[0]));
                Assert.Equal(new[] { "WO-1" }, Column(grid, "InvoiceName"));
                main.Close();
            }
        }

        /// <summary>An order: the returned-goods order list, opened with the order object its code opens orders with, shows it
        /// read from the database (the object's criteria hold no overdue criterion, so no overdue filter is added).</summary>
        [Fact]
        public void PageUrl30052ListsTheOrders()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '8651', N'SO-H1', '2026-12-10' )");
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => ((Button)criteria.Controls.Find("btnConfirm", true)[0]).PerformClick());
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30052?_BizObjID=10000"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                DataGridView grid = Grid(Assert.IsType<ZalveZa.SM.SMInvoiceHeader4Recycle_q>(main.TabApp.SelectedTab.Controls[0]));
                Assert.Contains("SO-H1", Column(grid, "InvoiceName"));
                main.Close();
            }
        }

        /// <summary>A receipt: the new and the fast receipt lists, opened with the receipt object 10010 (as the simple order
        /// list opens the new one; the fast one's code opens receipts with it), show it read from the database.</summary>
        [Theory]
        [InlineData("30064", typeof(ZalveZa.SM.SMInvoiceReceiveAmountNew_q), "RC-8661")]
        [InlineData("30102", typeof(ZalveZa.SM.SMInvoiceReceiveAmountFast_q), "RC-8662")]
        public void ReceiptListShowsTheReceipt(string code, Type pageType, string receipt)
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.RPReceiveHeader ( ReceiveType, BillDate, ReceiveName, OriginalReceiveAmount ) values ( 1, '2026-12-08', N'" + receipt + "', 120 )");
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => ((Button)criteria.Controls.Find("btnConfirm", true)[0]).PerformClick());
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURLParams(code, "_BizObjID", "10010"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                Control page = main.TabApp.SelectedTab.Controls[0];
                Assert.IsType(pageType, page);
                Assert.Contains(receipt, Column(Grid(page), "ReceiveName"));
                main.Close();
            }
        }

        /// <summary>A stock-out bill: the stock-out print list, opened with the stock-out bill object 10222 its code opens bills
        /// with, shows it read from the database.</summary>
        [Fact]
        public void PageUrl30038ListsTheStockOutBills()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceOutStockHeader ( BDBillClassID, BillDate, BillCoding ) values ( 222, '2026-12-09', N'CK-1202' )");
                WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => ((Button)criteria.Controls.Find("btnConfirm", true)[0]).PerformClick());
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30038?_BizObjID=10222"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                DataGridView grid = Grid(Assert.IsType<ZalveZa.SM.SMInvoiceHeader4PrintHeaderNo_q>(main.TabApp.SelectedTab.Controls[0]));
                Assert.Contains("CK-1202", Column(grid, "BillCoding"));
                main.Close();
            }
        }

        /// <summary>An open order and a completed one: the order change centre, opened with the object its result opens an order
        /// to change with, lists the open one read from the database.</summary>
        [Fact]
        public void PageUrl30023ListsTheOpenOrders()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, IsCompleted ) values ( '8671', N'SO-M1', '2026-12-10', 0 ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, IsCompleted ) values ( '8672', N'SO-M2', '2026-12-10', 1 )");
                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30023?_BizObjID=10099"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                string[] orders = Column(Grid(Assert.IsType<ZalveZa.SM.ModifyBill.ModifyBillCenter_q>(main.TabApp.SelectedTab.Controls[0])), "InvoiceName");
                Assert.Contains("SO-M1", orders);
                Assert.DoesNotContain("SO-M2", orders);
                main.Close();
            }
        }

        /// <summary>An order's planned line: the work-process progress, opened as the stock-in list's btnWorkProcess opens it
        /// for the chosen line's brand, lists the line read from the database.</summary>
        [Fact]
        public void PageUrl30027ListsTheOrderLinesInProcess()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '8681', N'SO-W1', '2026-12-10' ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, CustomBrand, InvoiceQty, IsPlanned ) values ( '8681', N'W-1', 2, 1 )");
                string[] brands = null;
                WhenDialogShows<ZalveZa.SM.SMInvoiceHeader4WorkProcess_q>(page => brands = Column(Grid(page), "CustomBrand"));
                RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)RequestPage.GetPageByURLParams(new string[] { "30027", "_BizObjID", "10123", "CustomCriteria", "CustomBrand in ('W-1') " }));
                Check();
                Assert.Contains("W-1", brands);
                main.Close();
            }
        }

        /// <summary>A stock-out bill with one line: the line's note typed in the bill's grid is saved and read back.</summary>
        [Fact]
        public void PageUrl30037SavesTheLinesTransportNote()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceOutStockHeader ( BDBillClassID, BillDate, BillCoding ) values ( 222, '2026-12-09', N'CK-1201' )");
                long header = Convert.ToInt64(Scalar("select OutStockHeaderNo from dbo.SMInvoiceOutStockHeader where BillCoding = N'CK-1201'"));
                Sql("insert dbo.SMInvoiceOutStockDetail ( OutStockHeaderNo, InvoiceNo, OutStcokFrame ) values ( " + header + ", '8612', 1 )");

                WhenDialogShows<ZalveZa.SM.SMInvoiceDetail4OutStock_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ((System.Data.DataRowView)lines.Rows[0].DataBoundItem)["OtherTransportDescription"] = "物流代送";
                    FindButton(bill, "btnSave4Submit").PerformClick();
                });
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("30037?_BizObjID=10222&_PKeyValue=" + header
                    + "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=" + header + "&_PKeyValueSeqIndex=0"));
                Check();
                Assert.Equal("物流代送", Convert.ToString(Scalar("select OtherTransportDescription from dbo.SMInvoiceOutStockDetail where OutStockHeaderNo = " + header)));
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }
    }
}
