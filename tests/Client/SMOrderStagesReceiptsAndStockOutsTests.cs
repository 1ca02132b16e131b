// SM 068 against the server host process (ServerHostFixture), each page opened as the program opens it:
// the order lists per stage as SM's tab opens them (reservation 30004 / object 10005, stock-in 30006 / 10007, collection
// 30007 / 10008) listing the orders the host read that the page's own stage filter keeps; an advance receipt (30025 /
// 10104) opened by its number and saved edited, and a new one saved; a refund (30044 / 10252) with its lines; the
// material list of chosen order lines (30018 / 10039); the stock-out records (30039 / 10226) opening a stock-out bill
// (30037 / 10222) with its lines' serial numbers; the whole-order stock-outs (30040 / 10043); the colours' prices (30046 /
// 10255) with a price saved from the grid.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMOrderStagesReceiptsAndStockOutsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMOrderStagesReceiptsAndStockOutsTests(ServerHostFixture fixture) { }

        private Control Open(FrmMain main, string url)
        {
            try { RequestPage.ShowMainPage(RequestPage.GetPageByURL(url), false); }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        /// <summary>Orders at each stage (numbers 71xx): a customer's orders, one approved and not yet let into
        /// production (reservation), one let into production with its lines planned and not stocked in (stock-in, and
        /// collection as it is not fully paid), one still waiting to be confirmed back.</summary>
        private static void SeedStages()
        {
            if (Convert.ToInt32(Scalar("select count(*) from dbo.SMInvoiceHeader where InvoiceNo = '7101'")) > 0) return;
            Sql("insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName ) values ( 711, N'C711', N'华美门业' ) "
                + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, CustomerNCodeID, BillVersionDone, ApproveStatus, BDBillClassID, IsAllowProduce, OriginalInvoiceAmount, OriginalReceivedAmount ) "
                + "values ( '7101', N'SO-R1', '2026-12-05', 711, 1, 2, 220, 0, 1000, 0 ) "
                + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, CustomerNCodeID, BillVersionDone, ApproveStatus, BDBillClassID, IsAllowProduce, OriginalInvoiceAmount, OriginalReceivedAmount, GatheringStatus ) "
                + "values ( '7102', N'SO-P1', '2026-12-06', 711, 1, 2, 220, 1, 1000, 300, 1 ) "
                + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, CustomerNCodeID, BillVersionDone, ApproveStatus, BDBillClassID ) "
                + "values ( '7103', N'SO-B1', '2026-12-07', 711, 1, 0, 220 ) "
                + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, IsPlanned, InStockStatus ) values ( '7102', 2, 1, 0 ) "
                + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, IsPlanned ) values ( '7101', 1, 0 )");
        }

        [Theory]
        [InlineData("30004?_BizObjID=10005", typeof(ZalveZa.SM.SMInvoiceHeader4Subscription_q), "SO-R1")]
        [InlineData("30006?_BizObjID=10007", typeof(ZalveZa.SM.SMInvoiceHeader4InStock_q), "SO-P1")]
        [InlineData("30007?_BizObjID=10008", typeof(ZalveZa.SM.SMInvoiceHeader4Gathering_q), "SO-P1")]
        public void StageListShowsTheOrdersItsFilterKeepsReadFromTheDatabase(string url, Type pageType, string kept)
        {
            using (FrmMain main = LogIn())
            {
                SeedStages();
                Control page = Open(main, url);
                Assert.IsType(pageType, page);
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { kept }, Column(grid, "InvoiceName"));
                Assert.Equal(new[] { "华美门业" }, Column(grid, "CustomerNCodeName"));
                main.Close();
            }
        }
            /// <summary>An advance receipt (type 2) opened by its number as the receipt list opens one, read from the database,
        /// edited and saved from its save button (1001003, BLLSMReceiveAmount.Update: the customer's credit moved by the
        /// amount's change), read back on the reopened page.</summary>
        [Fact]
        public void PageUrl30025SavesTheEditedAdvanceReceipt()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName, CreditApproveAmount ) values ( 712, N'C712', N'金城门窗', 0 ) "
                    + "insert dbo.RPReceiveHeader ( ReceiveType, ReceiveName, BillDate, CustomerNCodeID, OriginalReceiveAmount, Description ) "
                    + "values ( 2, N'SK-0001', '2026-12-05', 712, 500, N'预收定金' )");
                string receiveNo = Convert.ToString(Scalar("select max(ReceiveNo) from dbo.RPReceiveHeader where ReceiveName = N'SK-0001'"));
                Control page = OpenAdvance(main, receiveNo);
                Assert.Equal("预收定金", FindEditor(page, "Description").Text.TrimEnd());
                Assert.Equal("SK-0001", FindEditor(page, "ReceiveName").Text.TrimEnd());

                FindEditor(page, "Description").Text = "预收定金加收";
                FindEditor(page, "OriginalReceiveAmount").Text = "800";
                FindButton(page, "EditSubmit").PerformClick();
                Check();
                Assert.Equal("预收定金加收", Convert.ToString(Scalar("select Description from dbo.RPReceiveHeader where ReceiveNo = " + receiveNo)).TrimEnd());
                Assert.Equal(800m, Convert.ToDecimal(Scalar("select OriginalReceiveAmount from dbo.RPReceiveHeader where ReceiveNo = " + receiveNo)));
                Assert.Equal(-300m, Convert.ToDecimal(Scalar("select CreditApproveAmount from dbo.BDCustomer where NCodeItemID = 712")));

                Assert.Equal("预收定金加收", FindEditor(OpenAdvance(main, receiveNo), "Description").Text.TrimEnd());
                main.Close();
            }
        }

        /// <summary>An advance receipt (type 2) of 500 opened by its number and saved with another customer (1001003,
        /// BLLSMReceiveAmount.Update): the old customer gets its 500 of credit back and the new one is charged the 500.</summary>
        [Fact]
        public void PageUrl30025MovesTheAdvanceReceiptsCreditToItsNewCustomer()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 6, 'C717', N'旧客户' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 6, 'C718', N'新客户' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName, CreditApproveAmount ) select NCodeItemID, NCode, NCodeName, -500 from dbo.BDNCode where NCode = 'C717' "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName, CreditApproveAmount ) select NCodeItemID, NCode, NCodeName, 0 from dbo.BDNCode where NCode = 'C718' "
                    + "insert dbo.RPReceiveHeader ( ReceiveType, ReceiveName, BillDate, CustomerNCodeID, OriginalReceiveAmount, Description ) "
                    + "select 2, N'SK-0717', '2026-12-05', NCodeItemID, 500, N'预收定金' from dbo.BDNCode where NCode = 'C717'");
                string receiveNo = Convert.ToString(Scalar("select max(ReceiveNo) from dbo.RPReceiveHeader where ReceiveName = N'SK-0717'"));
                Control page = OpenAdvance(main, receiveNo);
                TypeKeys(FindEditor(page, "CustomerNCodeID"), "C718");
                FindButton(page, "EditSubmit").PerformClick();
                Check();
                Assert.Equal("C718", Convert.ToString(Scalar("select c.NCode from dbo.RPReceiveHeader h join dbo.BDCustomer c on c.NCodeItemID = h.CustomerNCodeID where h.ReceiveNo = " + receiveNo)).TrimEnd());
                Assert.Equal(0m, Convert.ToDecimal(Scalar("select CreditApproveAmount from dbo.BDCustomer where NCode = 'C717'")));
                Assert.Equal(-500m, Convert.ToDecimal(Scalar("select CreditApproveAmount from dbo.BDCustomer where NCode = 'C718'")));
                main.Close();
            }
        }

        /// <summary>A refund (type 9) of an order opened by its number as the receipt list opens one: its header and its
        /// line read from the database.</summary>
        [Fact]
        public void PageUrl30044ShowsTheRefundWithItsLines()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '7121', N'SO-T1', '2026-12-05' ) "
                    + "insert dbo.RPReceiveHeader ( ReceiveType, ReceiveName, BillDate, OriginalReceiveAmount, Description ) values ( 9, N'TK-0001', '2026-12-06', -120, N'退货退款' )");
                string receiveNo = Convert.ToString(Scalar("select max(ReceiveNo) from dbo.RPReceiveHeader where ReceiveName = N'TK-0001'"));
                Sql("insert dbo.RPReceiveDetail ( ReceiveNo, InvoiceNo, ReceiveType, OriginalRealReceiveAmount ) values ( " + receiveNo + ", '7121', 9, -120 )");
                try
                {
                    RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30044", "_BizObjID", "10252", "_PKeyValue", receiveNo, "_PageStatus", "_Edit",
                        "FunctionKeyItem", "订单完款", "ReceiveNo", receiveNo, "IsIngoreModify", "0"), false);
                }
                catch (Exception ex) { throw failure ?? ex; }
                Check();

                var page = Assert.IsType<ZalveZa.SM.SMInvoiceRefund_b>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal("退货退款", FindEditor(page, "Description").Text.TrimEnd());
                DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                Assert.Equal(new[] { "SO-T1" }, Column(lines, "InvoiceName").Where(c => c != "").ToArray());
                main.Close();
            }
        }

        /// <summary>An order line's BOM with a profile on a door structure and a glass pane: the material list opened for
        /// the line as the order lists' material button opens it lists the profile (the material list keeps formula type
        /// 0) and the structure it names in its tree.</summary>
        [Fact]
        public void PageUrl30018ListsTheMaterialsOfTheChosenOrderLines()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1025, N'S-7141', N'门框' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1001, N'M-7141', N'门框型材' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1001, N'M-7142', N'钢化玻璃' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '7141', N'SO-M1', '2026-12-05' ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, BOMHeaderID, InvoiceQty ) values ( '7141', 97141, 1 )");
                Sql("insert dbo.MMBOMDoorDetailCustomer ( BOMHeaderID, ChildItemNCodeID, ChildItemQty, BOMDoorFormulaType, BOMDoorStructID ) "
                    + "select 97141, m.NCodeItemID, 2, 0, s.NCodeItemID from dbo.BDNCode m, dbo.BDNCode s where m.NCode = N'M-7141' and s.NCode = N'S-7141' "
                    + "insert dbo.MMBOMDoorDetailCustomer ( BOMHeaderID, ChildItemNCodeID, ChildItemQty, BOMDoorFormulaType ) "
                    + "select 97141, NCodeItemID, 1, 1 from dbo.BDNCode where NCode = N'M-7142'");
                string detail = Convert.ToString(Scalar("select InvoiceDetailID from dbo.SMInvoiceDetail where InvoiceNo = '7141'"));
                try
                {
                    RequestPage.ShowMainPage(RequestPage.GetPageByURLParams(new[] { "30018", "_BizObjID", "10039", "_ModuleLog", "订单流程",
                        "BOMHeaderIDStr", "97141", "InvoiceDetailIDStr", detail, "Action", "btnMaterialList" }), false);
                }
                catch (Exception ex) { throw failure ?? ex; }
                Check();

                var page = Assert.IsType<ZalveZa.SM.SMInvoiceMeterialListFast_q>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal(new[] { "门框型材" }, Column(Grid(page), "ItemName"));
                TreeView tree = page.Controls.Find("tvNCode", true).OfType<TreeView>().Single();
                Assert.Equal(new[] { "门框" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                main.Close();
            }
        }

        /// <summary>A stock-out bill with a line of an order and its serial number: the stock-out records, opened as the
        /// stock-out page opens them, list the line with its bill, order and item; a double-click opens the bill (30037)
        /// with its header, its line and the line's serial number read from the database.</summary>
        [Fact]
        public void PageUrl30039ListsTheStockOutRecordsAndOpensTheBill()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1001, N'P-7151', N'实木门' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '7151', N'SO-O1', '2026-12-05' ) "
                    + "insert dbo.SMInvoiceOutStockHeader ( BDBillClassID, BillDate, BillCoding, Description ) values ( 222, '2026-12-08', N'CK-0001', N'送货上门' ) "
                    + "insert dbo.IMSN ( SNCode ) values ( N'SN-715101' )");
                Sql("insert dbo.SMInvoiceOutStockDetail ( OutStockHeaderNo, InvoiceNo, ItemNCodeID, OutStcokFrame ) "
                    + "select h.OutStockHeaderNo, '7151', i.NCodeItemID, 2 from dbo.SMInvoiceOutStockHeader h, dbo.BDNCode i where h.BillCoding = N'CK-0001' and i.NCode = N'P-7151'");
                Sql("insert dbo.SMInvoiceOutStockDetailSN ( OutStockDetailID, SNID ) select d.OutStockDetailID, s.SNID from dbo.SMInvoiceOutStockDetail d, dbo.IMSN s "
                    + "where d.InvoiceNo = '7151' and s.SNCode = N'SN-715101'");
                Control page = Open(main, "30039?_BizObjID=10226&_ModuleLog=订单流程_出库");

                Assert.IsType<ZalveZa.SM.SMInvoiceHeader4OutStockRecord_q>(page);
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "CK-0001" }, Column(grid, "BillCoding"));
                Assert.Equal(new[] { "SO-O1 实木门 2" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells["InvoiceName"].Value + " " + r.Cells["ItemNCodeName"].Value + " " + r.Cells["OutStcokFrame"].Value).ToArray());

                string[] bill = null;
                WhenDialogShows<ZalveZa.SM.SMInvoiceDetail4OutStock_b>(b =>
                {
                    DataGridView lines = b.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    var sn = ((ZalveZa.SM.Adapter.SMInvoiceDetail4OutStock_Result)b.EditPresentation.PresentationChildren[0].AdapterResult).DVSNSelect;
                    bill = new[] { FindEditor(b, "BillCoding").Text.TrimEnd(), FindEditor(b, "Description").Text.TrimEnd(),
                        string.Join(",", Column(lines, "ItemNCodeName").Where(c => c != "")),
                        string.Join(",", ((System.Collections.Generic.List<string>)sn.Table.Rows[0]["lstSelect"])) };
                });
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["BillCoding"].Index, 0) });
                Check();
                Assert.Equal(new[] { "CK-0001", "送货上门", "实木门", "SN-715101" }, bill);
                main.Close();
            }
        }

        /// <summary>Order lines with and without a stock-out done: the whole-order stock-outs, opened as the stock-out
        /// page opens them, list the line its filter keeps (stocked out, status 1 or more, not closed).</summary>
        [Fact]
        public void PageUrl30040ListsTheStockedOutOrderLines()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1001, N'P-7161', N'套装门' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '7161', N'SO-E1', '2026-12-05' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '7162', N'SO-E2', '2026-12-05' )");
                Sql("insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockFactQty, OutStockStatus ) select '7161', NCodeItemID, 3, 3, 2 from dbo.BDNCode where NCode = N'P-7161' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OutStockFactQty, OutStockStatus ) select '7162', NCodeItemID, 3, 0, 0 from dbo.BDNCode where NCode = N'P-7161'");
                Control page = Open(main, "30040?_BizObjID=10043&_ModuleLog=订单流程_出库");

                Assert.IsType<ZalveZa.SM.SMInvoiceHeader4OutStockEntirety_q>(page);
                Assert.Equal(new[] { "SO-E1" }, Column(Grid(page), "InvoiceName"));
                Assert.Equal(new[] { "套装门" }, Column(Grid(page), "ItemNCodeName"));
                main.Close();
            }
        }

        /// <summary>A new advance receipt, opened as the reservation list's advance button opens it, filled and saved from
        /// its save button (1001001, BLLSMReceiveAmount.Insert, receipt type 2): the receipt stands in the database with its
        /// number, and the customer's credit is lowered by its amount.</summary>
        [Fact]
        public void PageUrl30025SavesANewAdvanceReceipt()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 6, N'C713', N'东方木业' ) insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName, CreditApproveAmount ) "
                    + "select NCodeItemID, NCode, NCodeName, 0 from dbo.BDNCode where NCode = N'C713'");
                try
                {
                    RequestPage.ShowMainPage(RequestPage.GetPageByURLParams(new[] { "30025", "_BizObjID", "10104", "_ModuleLog", "订单流程_订单收订",
                        "FunctionKeyItem", "订单收订", "_PageStatus", "_Add" }), false);
                }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                var page = Assert.IsType<ZalveZa.SM.SMInvoiceAdvanceReceive_d>(main.TabApp.SelectedTab.Controls[0]);
                Pick(FindEditor(page, "CustomerNCodeID"), "NCode", "C713");
                FindEditor(page, "BillDate").Text = "2026-12-09";
                FindEditor(page, "OriginalReceiveAmount").Text = "600";
                FindEditor(page, "Description").Text = "新单预收";
                FindButton(page, "AddSubmit").PerformClick();
                Check();

                var saved = Sql("select ReceiveType, OriginalReceiveAmount, ReceiveName from dbo.RPReceiveHeader where CustomerNCodeID = (select NCodeItemID from dbo.BDNCode where NCode = N'C713')");
                Assert.Equal(1, saved.Count);
                Assert.Equal(2, Convert.ToInt32(saved[0]["ReceiveType"]));
                Assert.Equal(600m, Convert.ToDecimal(saved[0]["OriginalReceiveAmount"]));
                Assert.Equal(-600m, Convert.ToDecimal(Scalar("select CreditApproveAmount from dbo.BDCustomer where NCode = N'C713'")));
                main.Close();
            }
        }

        /// <summary>Two colours, one priced: the colours' prices, opened as the material configuration opens them, list
        /// both read from the database; a price given to the other in the grid is saved from the page's save button
        /// (1025500) and read back on the requery.</summary>
        [Fact]
        public void PageUrl30046SavesAColoursPrice()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1008, N'CL-01', N'胡桃色' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1008, N'CL-02', N'象牙白' )");
                Sql("insert dbo.MMItemBaseColorPrice ( NCodeItemID, ColorPrice ) select NCodeItemID, 30 from dbo.BDNCode where NCode = N'CL-01'");
                Control page = Open(main, "30046?_BizObjID=10255");
                Assert.IsType<ZalveZa.SM.MaterialConfig.MMItemBaseColorPrice_q>(page);
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "胡桃色 30", "象牙白 " }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells["NCodeName"].Value + " " + (r.Cells["ColorPrice"].Value == DBNull.Value ? "" : Convert.ToDecimal(r.Cells["ColorPrice"].Value).ToString("0"))).ToArray());

                grid.Rows[1].Cells["ColorPrice"].Value = 45m;
                FindButton(page, "btnSave").PerformClick();
                Check();
                Assert.Equal(45m, Convert.ToDecimal(Scalar("select p.ColorPrice from dbo.MMItemBaseColorPrice p inner join dbo.BDNCode c on c.NCodeItemID = p.NCodeItemID where c.NCode = N'CL-02'")));
                Assert.Equal(new[] { "30", "45" }, Column(Grid(page), "ColorPrice").Select(v => Convert.ToDecimal(v).ToString("0")).ToArray());
                main.Close();
            }
        }

        private Control OpenAdvance(FrmMain main, string receiveNo)
        {
            try
            {
                RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30025", "_BizObjID", "10104", "_PKeyValue", receiveNo, "_PageStatus", "_Edit",
                    "FunctionKeyItem", "订单完款", "ReceiveNo", receiveNo, "IsIngoreModify", "0"), false);
            }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return Assert.IsType<ZalveZa.SM.SMInvoiceAdvanceReceive_d>(main.TabApp.SelectedTab.Controls[0]);
        }
    }
}
