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
    public class AMPMPurchaseOrderRefAndReceiveSummaryTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public AMPMPurchaseOrderRefAndReceiveSummaryTests(ServerHostFixture fixture) { }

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
                    + "insert dbo.RPReceiveHeader ( BillDate, ApproveStatus, CustomerNCodeID, OriginalReceiveAmount ) select '2026-11-08', 2, NCodeItemID, 40 from dbo.BDNCode where NCode = N'RS-C' "
                    + "insert dbo.RPReceiveDetail ( ReceiveNo, InvoiceNo, ReceiveDetailType, OriginalRealReceiveAmount ) select max(ReceiveNo), '7101', 1, 40 from dbo.RPReceiveHeader");

                IPageApp page = Assert.IsType<ZalveZa.AM.RPCustomerReceiveSummary_q>(RequestPage.GetPageByURL("32007?_BizObjID=10049"));
                RequestPage.ShowMainPage(page, true);
                Check();
                DataRowView row = Assert.IsAssignableFrom<DataView>(Grid((Control)page).DataSource).Cast<DataRowView>().Single(r => Convert.ToString(r["CustomerNCodeName"]).TrimEnd() == "汇总客户");
                Assert.Equal("0.00 150.00 40.00 110.00", string.Join(" ", new[] { "BalInitShouldReceiveRemainder", "ShouldReceiveAmount", "ReceiveAmount", "TerminalShouldReceiveRemainder" }.Select(c => Amount(row[c]))));
                main.Close();
            }
        }

        private static string Amount(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToDecimal(value).ToString("0.00");
        }
    }
}
