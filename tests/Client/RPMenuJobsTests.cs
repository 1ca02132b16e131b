// RP's jobs as a user does them, against the server host process (tests/Host/ServerHostTests.cs): logged in through
// FMLogin, the list opened by its main menu item's click, a record added, saved and opened again by the list's toolbar
// (over the list, as a dialog, where the list is one).
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.RP;

namespace Tests.Client
{
    public class RPMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public RPMenuJobsTests(ServerHostFixture fixture) { }

        /// <summary>其他收款单 (41007 over object 11095, in a tab): its list shows the database's receipts; its add button
        /// opens the receipt bill (41006) to add, whose save (RP's 1109500, its lines by 1109600) puts it in the list with
        /// its lines' sum as 未收金额; its lines' items are codes of class 8 (收支项目) entered in the coding tree. Its edit
        /// button opens the chosen receipt's bill (the object's edit page type), which reads it back with its lines and saves
        /// a changed line (1109501, 1109601); its 上查 says it came from no sales stock-out, and its 收款 opens SM's receipt (30009)
        /// for its customer with the amount left, which saves, the list then showing nothing left; a second receipt, of an
        /// amount typed, is refused by the receipt line's save (050's DALSMReceiveAmountDetail).</summary>
        [Fact]
        public void AnOtherReceiptAddedFromItsListShowsInItAndReadsBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (6, 'C01', N'客户甲') "
                    + "insert dbo.BDCustomer (NCodeItemID, NCode, NCodeName) select NCodeItemID, NCode, NCodeName from dbo.BDNCode where NCode = 'C01' "
                    + "insert dbo.RPOtherReceiveHeader (BillCoding, OriginalInvoiceAmount, OriginalGenReceivedAmount) values (N'QS-0001', 200, 50)");
                // the receipts' items: two codes of the class 收支项目 added on its codes' list beside the coding tree
                Control coding = Open(main, "编码分类");
                foreach (string item in new[] { "押金", "运费" })
                {
                    Control code = AddCode(main, coding, "收支项目");
                    TypeKeys(FindEditor(code, "NCodeName"), item);
                    FindButton(code, "AddSubmitOnly").PerformClick();
                    Application.DoEvents();
                    Check();
                }
                RPOtherReceiveHeaderDetail_q list = Open<RPOtherReceiveHeaderDetail_q>(main, "其他收款单");
                DataGridView grid = Grid(list);
                Assert.Contains("QS-0001", Column(grid, "InvoiceName"));

                WhenDialogShows<RPOtherReceiveHeader_b>(bill =>
                {
                    FindEditor(bill, "InvoiceName").Text = "QS-0002";
                    FindEditor(bill, "Description").Text = "押金";
                    // the customer forgotten: the save's field check says so and nothing is written
                    Assert.Contains("客户 不能为空", Answered(() => FindButton(bill, "AddSubmit").PerformClick()));
                    Assert.Equal(0, Sql("select OtherReceiveNo from dbo.RPOtherReceiveHeader where BillCoding = N'QS-0002'").Count);
                    // the customer chosen by its code, which the editor shows by its name
                    Type(bill, "CustomerNCodeID", "C01");
                    Assert.Equal("客户甲", FindEditor(bill, "CustomerNCodeID").Text);
                    // its date and two lines, each line's item chosen in its cell's list, its quantity, price and amount typed
                    TypeKeys(FindEditor(bill, "BillDate"), "2026-12-14");
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "OtherReceiveNCode", "NCodeName", "押金");
                    TypeCell(lines, 0, "OtherReceiveQty", "1");
                    TypeCell(lines, 0, "OtherReceivePrice", "300");
                    TypeCell(lines, 0, "OtherReceiveAmount", "300");
                    ChooseInCell(lines, 1, "OtherReceiveNCode", "NCodeName", "运费");
                    TypeCell(lines, 1, "OtherReceiveQty", "2");
                    TypeCell(lines, 1, "OtherReceivePrice", "25");
                    TypeCell(lines, 1, "OtherReceiveAmount", "50");
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnAdd").PerformClick();
                Check();
                Assert.Contains("QS-0002", Column(grid, "InvoiceName"));
                Assert.Contains("客户甲", Column(grid, "CustomerNCodeName"));
                Assert.Equal(350m, decimal.Parse(Column(grid, "UnOriginalGenReceivedAmount")[Array.IndexOf(Column(grid, "InvoiceName"), "QS-0002")]));
                Assert.Equal("2026-12-14", Convert.ToDateTime(Scalar("select BillDate from dbo.RPOtherReceiveHeader where BillCoding = N'QS-0002'")).ToString("yyyy-MM-dd"));

                // a number already used is refused with the code's message; its number left empty (typed away), a receipt is
                // numbered by its bill class's (224) coding: no prefix (BILL), the date, the month's first running number
                WhenDialogShows<RPOtherReceiveHeader_b>(bill =>
                {
                    TypeKeys(FindEditor(bill, "CustomerNCodeID"), "C01");
                    TypeKeys(FindEditor(bill, "InvoiceName"), "QS-0002");
                    // a line without its item: the page asks for a line with one
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    TypeCell(lines, 0, "OtherReceiveAmount", "80");
                    Assert.Contains("请至少录入一行明细", Answered(() => FindButton(bill, "AddSubmit").PerformClick()));
                    ChooseInCell(lines, 0, "OtherReceiveNCode", "NCodeName", "押金");
                    Assert.Contains("单据编号已存在", Answered(() => FindButton(bill, "AddSubmit").PerformClick()));
                    Assert.Equal(1, Sql("select 1 from dbo.RPOtherReceiveHeader where BillCoding = N'QS-0002'").Count);
                    TypeKeys(FindEditor(bill, "InvoiceName"), "\b");
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnAdd").PerformClick();
                Check();
                string generated = "BILL" + DateTime.Now.ToString("yyMMdd") + "_001";
                Assert.Contains(generated, Column(grid, "InvoiceName"));
                Assert.Equal(generated, Scalar("select BillCoding from dbo.RPOtherReceiveHeader where BillCoding like 'BILL%'"));

                RPOtherReceiveHeader_b reopened = OpenChosen<RPOtherReceiveHeader_b>(main, list, "QS-0002");
                Assert.Equal("QS-0002", FindEditor(reopened, "InvoiceName").Text.TrimEnd());
                Assert.Equal("押金", FindEditor(reopened, "Description").Text.TrimEnd());
                Assert.Equal("客户甲", FindEditor(reopened, "CustomerNCodeID").Text);
                Assert.Equal(new[] { "押金 300", "运费 50" }, reopened.Controls.Find("grdChild", true).OfType<DataGridView>().First().Rows.Cast<DataGridViewRow>()
                    .Where(r => Convert.ToString(r.Cells["OtherReceiveNCodeName"].Value) != "")
                    .Select(r => Convert.ToString(r.Cells["OtherReceiveNCodeName"].Value).TrimEnd() + " " + Convert.ToDecimal(r.Cells["OtherReceiveAmount"].Value).ToString("0")));
                // a line's amount changed and saved (its line updated by 1109601)
                TypeCell(reopened.Controls.Find("grdChild", true).OfType<DataGridView>().First(), 1, "OtherReceiveAmount", "70");
                FindButton(reopened, "EditSubmit").PerformClick();
                Check();
                Assert.Equal(370m, Convert.ToDecimal(Scalar("select UnOriginalGenReceivedAmount from dbo.RPOtherReceiveHeaderQuery where InvoiceName = N'QS-0002'")));
                Assert.Contains("该其他应收单没有对应的销售出库单，上查失败", Answered(() => FindButton(reopened, "btnUpCheck").PerformClick()));
                // its 收款 opens SM's receipt (30009, a dialog) to add for its customer (the editor shows the customer's name) with
                // the amount left: its line the other receipt, its source details its lines with the amount spread over them
                bool receiving = false;
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt =>
                {
                    receiving = true;
                    Assert.Equal("客户甲", FindEditor(receipt, "CustomerNCodeID").Text.TrimEnd());
                    Assert.Equal(370m, decimal.Parse(FindEditor(receipt, "OriginalReceiveAmount").Text));
                    Assert.Equal(new[] { "QS-0002 370" }, receipt.Controls.Find("grdChild", true).OfType<DataGridView>().First().Rows.Cast<DataGridViewRow>()
                        .Where(r => Convert.ToString(r.Cells["InvoiceName"].Value) != "")
                        .Select(r => Convert.ToString(r.Cells["InvoiceName"].Value).TrimEnd() + " " + Convert.ToDecimal(r.Cells["OriginalRealReceiveAmount"].Value).ToString("0")));
                    Assert.Equal(new[] { "300", "70" }, receipt.Controls.Find("pnlChild", true).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                        .Where(r => Convert.ToString(r.Cells["RealReceiveAmount"].Value) != "").Select(r => Convert.ToDecimal(r.Cells["RealReceiveAmount"].Value).ToString("0")));
                    // saved with its date: the other receipt's received amount grows by it
                    TypeKeys(FindEditor(receipt, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(receipt, "AddSubmit").PerformClick();
                });
                FindButton(reopened, "btnReveiceAmount").PerformClick();
                Check();
                Assert.True(receiving);
                Assert.Equal(370m, Convert.ToDecimal(Scalar("select OriginalGenReceivedAmount from dbo.RPOtherReceiveHeader where BillCoding = N'QS-0002'")));
                // the list, shown again, has nothing left of it
                Item(main, "其他收款单").PerformClick();
                Check();
                Assert.Equal(0m, decimal.Parse(Column(grid, "UnOriginalGenReceivedAmount")[Array.IndexOf(Column(grid, "InvoiceName"), "QS-0002")]));
                // a second receipt, 30 typed into a source line and as its amount: refused by the receipt line's save
                string refused = null;
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt =>
                {
                    TypeKeys(FindEditor(receipt, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    TypeCell(receipt.Controls.Find("pnlChild", true).OfType<DataGridView>().Single(), 1, "RealReceiveAmount", "30");
                    TypeKeys(FindEditor(receipt, "OriginalReceiveAmount"), "30");
                    refused = Answered(() => FindButton(receipt, "AddSubmit").PerformClick());
                });
                main.TabApp.SelectedTab = main.TabApp.TabPages.Cast<TabPage>().Single(t => t.Controls[0] == reopened);
                FindButton(reopened, "btnReveiceAmount").PerformClick();
                Check();
                Assert.Contains("订单[QS-0002]的收款金额超出订单的未收款金额", refused);
                Assert.Equal(370m, Convert.ToDecimal(Scalar("select OriginalGenReceivedAmount from dbo.RPOtherReceiveHeader where BillCoding = N'QS-0002'")));
                main.Close();
            }
        }

        /// <summary>其他付款单 (41009 over object 11097, a dialog): its add button opens the payment bill (41008), saved by
        /// RP's 1109700; the list read again shows it with its supplier, its edit button opens it (41008) with what was
        /// saved, and its approve button approves the ticked payment (RP's 1109703).</summary>
        [Fact]
        public void AnOtherPaymentAddedFromItsListShowsInItReadsBackAndIsApproved()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'S01', N'供应商甲') "
                    + "insert dbo.RPOtherPaymentHeader (BillCoding, OriginalInvoiceAmount) values (N'QF-0001', 70)");
                bool shown = false;
                WhenDialogShows<RPOtherPaymentHeaderDetail_q>(list =>
                {
                    shown = true;
                    DataGridView grid = Grid(list);
                    Assert.Equal(new[] { "QF-0001" }, Column(grid, "InvoiceName"));
                    WhenDialogShows<RPOtherPaymentHeader_b>(bill =>
                    {
                        FindEditor(bill, "InvoiceName").Text = "QF-0002";
                        Type(bill, "SupplierNCodeID", "供应商甲");
                        FindEditor(bill, "Description").Text = "运费";
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(list, "btnAdd").PerformClick();
                    Check();
                    FindButton(list, "btnRefresh").PerformClick();
                    Assert.Equal(new[] { "QF-0001", "QF-0002" }, Column(grid, "InvoiceName").OrderBy(c => c).ToArray());
                    Assert.Contains("供应商甲", Column(grid, "SupplierNCodeName"));

                    string description = null;
                    EditChosen(list, "QF-0002", reopened => description = FindEditor(reopened, "Description").Text.TrimEnd());
                    Assert.Equal("运费", description);

                    grid.Rows[Array.IndexOf(Column(grid, "InvoiceName"), "QF-0002")].Selected = true;
                    FindButton(list, "btnApprove").PerformClick();
                    Check();
                    Assert.Equal(2, Convert.ToInt32(Scalar("select ApproveStatus from dbo.RPOtherPaymentHeader where BillCoding = N'QF-0002'")));
                });
                Item(main, "其他付款单").PerformClick();
                Check();
                Assert.True(shown);
                main.Close();
            }
        }

        /// <summary>应付管理 (41002): its other payables pane lists a supplier's approved invoice; the invoice ticked, its pay
        /// button opens the payment bill (41001) with the invoice as its line, whose save refuses a payment of nothing by its
        /// page's check (PaymentDetail_Bill), then saves the amount paid by RP's 1020200 and the lines' 1020300, still naming
        /// its supplier. 付款单 (41003 over object 10202, a dialog) lists the payment with its supplier and amount; the row's
        /// double-click opens its bill (41001) with the line read back, which closes unchanged without a question, and the
        /// approve button approves the ticked payment (RP's 1020203).</summary>
        [Fact]
        public void APaymentMadeFromTheManagerShowsInThePaymentsReadsBackAndIsApproved()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'PI-S', N'供应商丙') "
                    + "insert dbo.RPInvoiceHeader (BillCoding, BillDate, ApproveTime, SupplierNCodeID, BDBillNo, BDBillClassID, InvoiceAmount, OriginalInvoiceAmount, ReceivedAmount, ApproveStatus) "
                    + "select N'FY-0101', getdate(), getdate(), NCodeItemID, 1, 201, 250, 250, 0, 2 from dbo.BDNCode where NCode = 'PI-S'");
                string supplier = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'PI-S'"));
                // the purchase pane the manager opens with (object 10200) asks for its criteria: the user closes the dialog
                WhenDialogShows<Control>(dialog => { });
                RPPaymentManagerHeader manager = Open<RPPaymentManagerHeader>(main, "应付管理");
                Press(manager, "btnOtherNeedPayment");
                Check();
                DataGridView invoices = manager.Controls.Find("grdMain", true).OfType<DataGridView>().Single(g => Column(g, "InvoiceName").Contains("FY-0101"));
                Tick(invoices, 0, "Z_Select");
                string refused = null, named = null;
                WhenDialogShows<PaymentDetail_b>(bill =>
                {
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    Assert.Equal(new[] { "FY-0101" }, Column(lines, "InvoiceName").Where(n => n != ""));
                    Pick(FindEditor(bill, "PaymentType"), "ConstText", "付款单");
                    refused = Answered(() => FindButton(bill, "AddSubmit").PerformClick());
                    Assert.Equal(0, Sql("select PaymentNo from dbo.RPPaymentHeader").Count);
                    TypeKeys(FindEditor(bill, "OriginalPaymentAmount"), "250");
                    FindButton(bill, "Apportion").PerformClick();
                    FindButton(bill, "AddSubmit").PerformClick();
                    named = FindEditor(bill, "SupplierNCodeID").Text;
                });
                Press(manager, "btnAddPayment");
                Check();
                Assert.Contains("付款金额不能为空或者为零。", refused);
                Assert.Equal("供应商丙", named);
                string payment = Convert.ToString(Scalar("select PaymentNo from dbo.RPPaymentHeader where SupplierNCodeID = " + supplier));
                Assert.Equal(250m, Convert.ToDecimal(Scalar("select PaymentAmount from dbo.RPPaymentHeader where PaymentNo = " + payment)));

                string[] reopened = null;
                string listed = null, asked = "";
                WhenDialogShows<RPPaymentHeader_q>(list =>
                {
                    DataGridView grid = Grid(list);
                    int row = Array.IndexOf(Column(grid, "SupplierNCodeName"), "供应商丙");
                    listed = Convert.ToDecimal(grid.Rows[row].Cells["TotalAmount"].Value).ToString("0");
                    WhenDialogShows<PaymentDetail_b>(bill =>
                    {
                        reopened = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First().Rows
                            .Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells["InvoiceName"].Value) != "")
                            .Select(r => Convert.ToString(r.Cells["InvoiceName"].Value).TrimEnd() + " " + Convert.ToDecimal(r.Cells["RealPaymentAmount"].Value).ToString("0")).ToArray();
                        // closed by its 关闭 as it was opened: nothing to give up
                        asked = Answered(() => FindButton(bill, "btnClose").PerformClick());
                    });
                    // the user's double-click on the payment's row
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["SupplierNCodeName"].Index, row) });
                    Check();

                    row = Array.IndexOf(Column(grid, "SupplierNCodeName"), "供应商丙");
                    grid.Rows[row].Selected = true;
                    FindButton(list, "btnApprove").PerformClick();
                    Check();
                });
                Item(main, "付款单").PerformClick();
                Check();
                Assert.Equal("250", listed);
                Assert.Equal(new[] { "FY-0101 250" }, reopened);
                Assert.Null(asked);
                Assert.Equal(2, Convert.ToInt32(Scalar("select ApproveStatus from dbo.RPPaymentHeader where PaymentNo = " + payment)));
                main.Close();
            }
        }

        /// <summary>应付管理 (41002)'s pay button on a purchase stock-in bill chosen in its purchase pane (object 10200) opens 41001 with
        /// StockBillNoStr: the bill is its line (detail type 8); saved, the line stands and the bill's paid amount grows by it.</summary>
        [Fact]
        public void APaymentMadeFromAPurchaseStockBillSavesItsLine()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'PB-S', N'供应商丁') "
                    + "insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, StockBillType, ApproveStatus, ApproveTime, SupplierNCodeID, HeaderTotalAmount, GenPaymentTotalAmount, IsApprovePrice) "
                    + "select N'CGRK-11', getdate(), 102, 3, 2, getdate(), NCodeItemID, 300, 0, 1 from dbo.BDNCode where NCode = 'PB-S'");
                string bill = Convert.ToString(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'CGRK-11'"));
                WhenDialogShows<Control>(dialog => { });
                RPPaymentManagerHeader manager = Open<RPPaymentManagerHeader>(main, "应付管理");
                Press(manager, "btnFilter");
                Check();
                DataGridView pane = manager.Controls.Find("grdMain", true).OfType<DataGridView>().Single(g => Column(g, "BillName").Contains("CGRK-11"));
                Tick(pane, Array.IndexOf(Column(pane, "BillName"), "CGRK-11"), "Z_Select");
                WhenDialogShows<ZalveZa.RP.PaymentDetail_b>(page =>
                {
                    DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    Assert.Equal(new[] { "CGRK-11" }, Column(lines, "InvoiceName").Where(n => n != ""));
                    Pick(FindEditor(page, "PaymentType"), "ConstText", "付款单");
                    FindEditor(page, "OriginalPaymentAmount").Text = "100";
                    FindButton(page, "Apportion").PerformClick();
                    FindButton(page, "AddSubmit").PerformClick();
                });
                Press(manager, "btnAddPayment");
                Check();
                Assert.Equal(100m, Convert.ToDecimal(Scalar("select RealPaymentAmount from dbo.RPPaymentDetail where PaymentDetailType = 8 and InvoiceNo = " + bill)));
                Assert.Equal(100m, Convert.ToDecimal(Scalar("select AddPaymentTotalAmount from dbo.IMStockBillHeader where StockBillNo = " + bill)));
                main.Close();
            }
        }

        /// <summary>Runs <paramref name="act"/>, the message box it shows answered OK by the user: the box's texts.</summary>
        private static new string Answered(Action act)
        {
            string said = null;
            // a timer quicker than the base class's, which would fail the test on the box; the base's ticks first (overdue
            // after the page's work), so that its next comes after ours
            System.Threading.Thread.Sleep(150);
            Application.DoEvents();
            using (Timer ok = new Timer { Interval = 10 })
            {
                ok.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    Button answer = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                    if (answer == null) return;
                    said = string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                    answer.PerformClick();
                };
                ok.Start();
                act();
            }
            return said;
        }

        /// <summary>Types <paramref name="text"/> (a code or name) into the field's editor and leaves it, as a user does.</summary>
        internal static void Type(Control page, string field, string text)
        {
            Control editor = (Control)FindEditor(page, field);
            TextBox box = editor.Controls.OfType<ZalveZa.UIControl.TSTextBox>().Single().Controls.OfType<TextBox>().First();
            box.Focus();
            box.Text = text;
            box.FindForm().SelectNextControl(box, true, true, true, true);
        }

        private static ToolStripMenuItem Item(FrmMain main, string text)
        {
            return main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        /// <summary>The page that the main menu item opens in a tab.</summary>
        private T Open<T>(FrmMain main, string text) where T : Control
        {
            Item(main, text).PerformClick();
            Check();
            return Assert.IsType<T>(main.TabApp.TabPages.Cast<TabPage>().Last().Controls[0]);
        }

        /// <summary>The list's row of <paramref name="invoiceName"/> made current, its edit button opens its bill in a tab.</summary>
        private T OpenChosen<T>(FrmMain main, Control list, string invoiceName) where T : Control
        {
            DataGridView grid = Grid(list);
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["InvoiceName"].Value).TrimEnd() == invoiceName);
            grid.CurrentCell = row.Cells["InvoiceName"];
            FindButton(list, "btnEdit").PerformClick();
            Check();
            return Assert.IsType<T>(main.TabApp.TabPages.Cast<TabPage>().Last().Controls[0]);
        }

        /// <summary>The list's row of <paramref name="invoiceName"/> made current, its edit button opens its 其他付款单 as a dialog
        /// (the list being one), where <paramref name="act"/> runs.</summary>
        private void EditChosen(Control list, string invoiceName, Action<RPOtherPaymentHeader_b> act)
        {
            DataGridView grid = Grid(list);
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["InvoiceName"].Value).TrimEnd() == invoiceName).Cells["InvoiceName"];
            WhenDialogShows(act);
            FindButton(list, "btnEdit").PerformClick();
            Check();
        }

        /// <summary>其他付款单 with its date, its line and its amount: its payment item (class 收支项目) and its supplier
        /// entered in 编码分类; the bill (41008) takes its date, its supplier and a line (its item chosen in the cell's list, its
        /// amount typed), saved together (RP's 1109700, the line by 1109800); the list (41009) shows it with the lines' amount,
        /// its 审核 approves it (1109703) and its 反审核 takes the approval back (1109704). Approved again, 应付管理 (41002)'s purchase
        /// pane (object 10200) offers it with its amount payable: ticked, its pay button opens the payment bill (41001) with it as
        /// its line (detail type 9) and its supplier by name, its 单据类型 chosen in its list and its date today's, whose save adds
        /// the amount paid to its OriginalGenPaymentAmount (048's DALRPPaymentDetail); 付款单 (41003) lists the payment with its
        /// amount and date, and its row's double-click opens the bill with what was saved.</summary>
        [Fact]
        public void AnOtherPaymentWithItsDateAndLineIsListedWithItsAmountAndApproved()
        {
            using (FrmMain main = LogIn())
            {
                Control coding = Open(main, "编码分类");
                foreach (string[] code in new[] { new[] { "收支项目", "运输费" }, new[] { "供应商", "物流公司" } })
                {
                    Control added = AddCode(main, coding, code[0]);
                    TypeKeys(FindEditor(added, "NCodeName"), code[1]);
                    FindButton(added, "AddSubmitOnly").PerformClick();
                    Application.DoEvents();
                    Check();
                }

                string[] listed = null;
                int approved = 0, unapproved = -1;
                WhenDialogShows<RPOtherPaymentHeaderDetail_q>(list =>
                {
                    WhenDialogShows<RPOtherPaymentHeader_b>(bill =>
                    {
                        TypeKeys(FindEditor(bill, "InvoiceName"), "QF-0048");
                        TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                        TypeKeys(FindEditor(bill, "SupplierNCodeID"), "物流公司");
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        ChooseInCell(lines, 0, "OtherPaymentNCode", "NCodeName", "运输费");
                        TypeCell(lines, 0, "OtherPaymentAmount", "150");
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(list, "btnAdd").PerformClick();
                    Check();
                    FindButton(list, "btnRefresh").PerformClick();
                    DataGridView grid = Grid(list);
                    int row = Array.IndexOf(Column(grid, "InvoiceName"), "QF-0048");
                    listed = new[] { Column(grid, "SupplierNCodeName")[row], Convert.ToDecimal(grid.Rows[row].Cells["OriginalInvoiceAmount"].Value).ToString("0") };
                    // its row chosen alone, as a click does (a bill of another test chosen with it is refused the 反审核)
                    grid.CurrentCell = grid.Rows[row].Cells["InvoiceName"];
                    FindButton(list, "btnApprove").PerformClick();
                    Check();
                    approved = Convert.ToInt32(Scalar("select ApproveStatus from dbo.RPOtherPaymentHeader where BillCoding = N'QF-0048'"));
                    grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "InvoiceName"), "QF-0048")].Cells["InvoiceName"];
                    FindButton(list, "btnUnApprove").PerformClick();
                    Check();
                    unapproved = Convert.ToInt32(Scalar("select ApproveStatus from dbo.RPOtherPaymentHeader where BillCoding = N'QF-0048'"));
                    // approved again, to be paid
                    grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "InvoiceName"), "QF-0048")].Cells["InvoiceName"];
                    FindButton(list, "btnApprove").PerformClick();
                    Check();
                });
                Item(main, "其他付款单").PerformClick();
                Check();
                Assert.Equal(new[] { "物流公司", "150" }, listed);
                Assert.Equal(2, approved);
                Assert.Equal(0, unapproved);
                System.Data.DataRowView saved = Sql("select h.BillDate, d.OtherPaymentName, d.OtherPaymentAmount from dbo.RPOtherPaymentHeader h "
                    + "inner join dbo.RPOtherPaymentDetail d on d.OtherPaymentNo = h.OtherPaymentNo where h.BillCoding = N'QF-0048'")[0];
                Assert.Equal(DateTime.Today, Convert.ToDateTime(saved["BillDate"]).Date);
                Assert.Equal("运输费 150", Convert.ToString(saved["OtherPaymentName"]).TrimEnd() + " " + Convert.ToDecimal(saved["OtherPaymentAmount"]).ToString("0"));

                // paid from 应付管理's purchase pane, which offers it approved: the payment counts as paid on it
                WhenDialogShows<Control>(dialog => { });
                RPPaymentManagerHeader manager = Open<RPPaymentManagerHeader>(main, "应付管理");
                Press(manager, "btnFilter");
                Check();
                DataGridView pane = manager.Controls.Find("grdMain", true).OfType<DataGridView>().Single(g => Column(g, "BillName").Contains("QF-0048"));
                int row = Array.IndexOf(Column(pane, "BillName"), "QF-0048");
                Assert.Equal(150m, decimal.Parse(Column(pane, "HeaderTotalAmount")[row]));
                Tick(pane, row, "Z_Select");
                WhenDialogShows<PaymentDetail_b>(page =>
                {
                    DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    Assert.Equal(new[] { "QF-0048" }, Column(lines, "InvoiceName").Where(n => n != ""));
                    // the bill names the bill's supplier; its type is chosen in its list, its date is today's
                    Assert.Equal("物流公司", FindEditor(page, "SupplierNCodeID").Text);
                    Pick(FindEditor(page, "PaymentType"), "ConstText", "付款单");
                    Assert.Equal(DateTime.Today, Convert.ToDateTime(FindEditor(page, "BillDate").Value4DB));
                    TypeKeys(FindEditor(page, "OriginalPaymentAmount"), "100");
                    FindButton(page, "Apportion").PerformClick();
                    FindButton(page, "AddSubmit").PerformClick();
                });
                Press(manager, "btnAddPayment");
                Check();
                Assert.Equal(100m, Convert.ToDecimal(Scalar("select OriginalGenPaymentAmount from dbo.RPOtherPaymentHeader where BillCoding = N'QF-0048'")));

                // 付款单 lists the payment with its amount and date; its row's double-click opens the bill with what was saved
                string[] paid = null, reopened = null;
                WhenDialogShows<RPPaymentHeader_q>(list =>
                {
                    DataGridView grid = Grid(list);
                    int at = Array.IndexOf(Column(grid, "SupplierNCodeName"), "物流公司");
                    paid = new[] { Convert.ToDecimal(grid.Rows[at].Cells["TotalAmount"].Value).ToString("0"), Convert.ToDateTime(grid.Rows[at].Cells["BillDate"].Value).ToString("yyyy-MM-dd") };
                    WhenDialogShows<PaymentDetail_b>(bill => reopened = new[] { "SupplierNCodeID", "PaymentType", "OriginalPaymentAmount" }
                        .Select(f => FindEditor(bill, f).Text.TrimEnd()).Concat(new[] { Convert.ToDateTime(FindEditor(bill, "BillDate").Value4DB).ToString("yyyy-MM-dd") }).ToArray());
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["SupplierNCodeName"].Index, at) });
                    Check();
                });
                Item(main, "付款单").PerformClick();
                Check();
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                Assert.Equal(new[] { "100", today }, paid);
                Assert.Equal(new[] { "物流公司", "付款单", "100", today }, reopened.Select(t => decimal.TryParse(t, out decimal d) ? d.ToString("0") : t));
                main.Close();
            }
        }

        /// <summary>A 其他付款单 saved with no line, opened with 修改 from its list (over the list): a line added
        /// (Rent, 250) is saved under the bill's key with its header's update (1109701, the line by 1109800), and the list shows
        /// the bill at 250.00.</summary>
        [Fact]
        public void AnOtherPaymentOpenedWithEditTakesANewLineAndIsListedWithItsAmount()
        {
            using (FrmMain main = LogIn())
            {
                Control coding = Open(main, "编码分类");
                foreach (string[] code in new[] { new[] { "收支项目", "Rent" }, new[] { "供应商", "Acme Glass" } })
                {
                    Control added = AddCode(main, coding, code[0]);
                    TypeKeys(FindEditor(added, "NCodeName"), code[1]);
                    FindButton(added, "AddSubmitOnly").PerformClick();
                    Application.DoEvents();
                    Check();
                }
                // saved with no line; its list's 修改 opens it over the list, where it takes a line
                WhenDialogShows<RPOtherPaymentHeaderDetail_q>(list =>
                {
                    WhenDialogShows<RPOtherPaymentHeader_b>(bill =>
                    {
                        TypeKeys(FindEditor(bill, "InvoiceName"), "QF-0070");
                        TypeKeys(FindEditor(bill, "SupplierNCodeID"), "Acme Glass");
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(list, "btnAdd").PerformClick();
                    Check();
                    FindButton(list, "btnRefresh").PerformClick();
                    EditChosen(list, "QF-0070", reopened =>
                    {
                        DataGridView lines = reopened.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        ChooseInCell(lines, 0, "OtherPaymentNCode", "NCodeName", "Rent");
                        TypeCell(lines, 0, "OtherPaymentAmount", "250");
                        FindButton(reopened, "EditSubmit").PerformClick();
                    });
                });
                Item(main, "其他付款单").PerformClick();
                Check();
                string listed = null;
                WhenDialogShows<RPOtherPaymentHeaderDetail_q>(list =>
                {
                    DataGridView grid = Grid(list);
                    listed = Convert.ToString(grid.Rows[Array.IndexOf(Column(grid, "InvoiceName"), "QF-0070")].Cells["OriginalInvoiceAmount"].FormattedValue);
                });
                Item(main, "其他付款单").PerformClick();
                Check();
                Assert.Equal("250.00", listed);
                main.Close();
            }
        }

        /// <summary>应付管理 (41002), whose own 关闭 closes only the form within its tab, clicked into (its pane's grid) closes by
        /// its tab's header's 关闭.</summary>
        [Fact]
        public void TheManagerClickedIntoClosesByItsTabsMenu()
        {
            using (FrmMain main = LogIn())
            {
                WhenDialogShows<Control>(dialog => { });
                RPPaymentManagerHeader manager = Open<RPPaymentManagerHeader>(main, "应付管理");
                DataGridView grid = manager.Controls.Find("grdMain", true).OfType<DataGridView>().First(g => g.Visible);
                Assert.True(grid.Focus() && grid.Focused);
                CloseByTabMenu(main, (TabPage)manager.Parent);
                main.Close();
            }
        }

        /// <summary>收款单 (the first menu row, 30015 over object 10010): a 预收款 (30025 over 10104) of 100 for Cust One, chosen
        /// from its customer list, saved and closed, is reopened by its row's double-click naming its customer.</summary>
        [Fact]
        public void AnAdvanceReceiptReopenedFromTheReceiptsNamesItsCustomer()
        {
            using (FrmMain main = LogIn())
            {
                FindButton(Open(main, "客户"), "btnOpenAdd").PerformClick();
                Control customer = Page<ZalveZa.BD.NCode_d>(main);
                TypeKeys(FindEditor(customer, "NCodeName"), "Cust One");
                FindButton(customer, "AddSubmitOnly").PerformClick();
                main.MenuMain.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "收款单").PerformClick();
                Control list = Page<ZalveZa.SM.SMInvoiceReceiveAmount_q>(main);
                WhenDialogShows<ZalveZa.SM.SMInvoiceAdvanceReceive_d>(receipt =>
                {
                    Pick(FindEditor(receipt, "CustomerNCodeID"), "NCodeName", "Cust One");
                    TypeKeys(FindEditor(receipt, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    TypeKeys(FindEditor(receipt, "OriginalReceiveAmount"), "100");
                    FindButton(receipt, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnAdvanceGathering").PerformClick();
                Check();
                string shown = null;
                WhenDialogShows<ZalveZa.SM.SMInvoiceAdvanceReceive_d>(receipt => shown = FindEditor(receipt, "CustomerNCodeID").Text);
                DataGridView grid = Grid(list);
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["ReceiveName"].Index, Array.IndexOf(Column(grid, "CustomerNCodeName"), "Cust One")) });
                Check();
                Assert.Equal("Cust One", shown);
                main.Close();
            }
        }

        /// <summary>修改 on 其他付款单's list (a dialog, as its menu opens it) opens the chosen bill (Lease, 250) over the
        /// list as a dialog; a second line added there (Lease, 30) is saved, the list read again shows 280.00, and it closes.</summary>
        [Fact]
        public void OtherPaymentsEditOpensTheBillAsADialogOverItsList()
        {
            using (FrmMain main = LogIn())
            {
                Control coding = Open(main, "编码分类");
                foreach (string[] code in new[] { new[] { "收支项目", "Lease" }, new[] { "供应商", "Beta Glass" } })
                {
                    Control added = AddCode(main, coding, code[0]);
                    TypeKeys(FindEditor(added, "NCodeName"), code[1]);
                    FindButton(added, "AddSubmitOnly").PerformClick();
                    Application.DoEvents();
                    Check();
                }
                bool overList = false;
                string listed = null;
                WhenDialogShows<RPOtherPaymentHeaderDetail_q>(list =>
                {
                    WhenDialogShows<RPOtherPaymentHeader_b>(bill =>
                    {
                        TypeKeys(FindEditor(bill, "InvoiceName"), "QF-0080");
                        TypeKeys(FindEditor(bill, "SupplierNCodeID"), "Beta Glass");
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        ChooseInCell(lines, 0, "OtherPaymentNCode", "NCodeName", "Lease");
                        TypeCell(lines, 0, "OtherPaymentAmount", "250");
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(list, "btnAdd").PerformClick();
                    Check();
                    FindButton(list, "btnRefresh").PerformClick();
                    EditChosen(list, "QF-0080", bill =>
                    {
                        overList = list.FindForm().Visible;
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        ChooseInCell(lines, 1, "OtherPaymentNCode", "NCodeName", "Lease");
                        TypeCell(lines, 1, "OtherPaymentAmount", "30");
                        FindButton(bill, "EditSubmit").PerformClick();
                    });
                    FindButton(list, "btnRefresh").PerformClick();
                    DataGridView grid = Grid(list);
                    listed = Convert.ToString(grid.Rows[Array.IndexOf(Column(grid, "InvoiceName"), "QF-0080")].Cells["OriginalInvoiceAmount"].FormattedValue);
                });
                Item(main, "其他付款单").PerformClick();
                Check();
                Assert.True(overList);
                Assert.Equal("280.00", listed);
                main.Close();
            }
        }

        /// <summary>A receipt made from an approved order (F86-01 × 10 at 20) by 生成采购入库: 确认单价 on its page is
        /// refused while it is not approved (BLLStockBillHeader.ApprovePrice); approved in 入库清单, its 确认单价 confirms the price,
        /// 取消确认 takes it back, confirmed again 应付管理 lists it at 200, and its pay saves a payment of 200 for it, after which
        /// 应付管理's 刷新 no longer lists it (its 已付金额 is what the payment's lines write).</summary>
        [Fact]
        public void AReceiptOfAnOrderWithItsPriceConfirmedIsPaidFromTheManager()
        {
            using (FrmMain main = LogIn())
            {
                AddWarehouse(main, "应付仓86", "配件");
                MakeMaterial(main, "Parts", "F86", "F86-01");
                ReceiveOrder(main, "供应商86", "F86-01", "PO-8602", "应付仓86");
                System.Data.DataRowView receipt = Sql("select h.StockBillNo, h.StockBillName from dbo.IMStockBillHeader h inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo "
                    + "inner join dbo.PMPurchaseOrderHeader o on o.PurchaseOrderNo = d.PurchaseOrderNo where o.BillCoding = N'PO-8602'")[0];
                string no = Convert.ToString(receipt["StockBillNo"]), name = Convert.ToString(receipt["StockBillName"]).TrimEnd();
                Func<object> confirmed = () => Scalar("select IsApprovePrice from dbo.IMStockBillHeader where StockBillNo = " + no);

                // the receipt opened from 入库清单 by a double click: 确认单价 before its 审核 is refused; approved, it is confirmed,
                // taken back and confirmed again
                Control bills = Open(main, "入库清单");
                Action<Action<ZalveZa.IM.StockBillDetailFitting_b>> opened = act =>
                {
                    WhenDialogShows(act);
                    DataGridView list = Grid(bills);
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(list, new object[] { new DataGridViewCellEventArgs(list.Columns["StockBillName"].Index, Array.IndexOf(Column(list, "StockBillNo"), no)) });
                    Check();
                };
                string refused = null;
                opened(bill => refused = Answered(() => FindButton(bill, "btnApprovePrice").PerformClick()));
                DataGridView grid = Grid(bills);
                grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "StockBillNo"), no)].Cells["StockBillName"];
                FindButton(bills, "btnApprove").PerformClick();
                Check();
                object[] steps = new object[3];
                opened(bill =>
                {
                    FindButton(bill, "btnApprovePrice").PerformClick();
                    steps[0] = confirmed();
                    FindButton(bill, "btnUnApprovePrice").PerformClick();
                    steps[1] = confirmed();
                    FindButton(bill, "btnApprovePrice").PerformClick();
                    steps[2] = confirmed();
                });
                Assert.Contains("该库存单未审核，无法确认单价，请先审核该入库单。", refused);
                Assert.Equal("1 0 1", string.Join(" ", steps.Select(Convert.ToInt32)));

                // 应付管理 lists it at 200; ticked, its pay opens the payment with it, 200 apportioned and saved
                WhenDialogShows<Control>(dialog => { });
                RPPaymentManagerHeader manager = Open<RPPaymentManagerHeader>(main, "应付管理");
                Press(manager, "btnFilter");
                Check();
                DataGridView pane = manager.Controls.Find("grdMain", true).OfType<DataGridView>().Single(g => Column(g, "BillName").Contains(name));
                int row = Array.IndexOf(Column(pane, "BillName"), name);
                Assert.Equal(200m, decimal.Parse(Column(pane, "HeaderTotalAmount")[row]));
                Tick(pane, row, "Z_Select");
                string[] offered = null;
                WhenDialogShows<PaymentDetail_b>(page =>
                {
                    offered = Column(page.Controls.Find("grdChild", true).OfType<DataGridView>().First(), "InvoiceName").Where(n => n != "").ToArray();
                    Pick(FindEditor(page, "PaymentType"), "ConstText", "付款单");
                    TypeKeys(FindEditor(page, "OriginalPaymentAmount"), "200");
                    FindButton(page, "Apportion").PerformClick();
                    FindButton(page, "AddSubmit").PerformClick();
                });
                Press(manager, "btnAddPayment");
                Check();
                Assert.Equal(new[] { name }, offered);
                Assert.Equal("200 200", string.Join(" ", Convert.ToDecimal(Scalar("select RealPaymentAmount from dbo.RPPaymentDetail where PaymentDetailType = 8 and InvoiceNo = " + no)).ToString("0"),
                    Convert.ToDecimal(Scalar("select AddPaymentTotalAmount from dbo.IMStockBillHeader where StockBillNo = " + no)).ToString("0")));
                // paid in full, the pane queried again (刷新) no longer lists it
                Press(manager, "btnRefreshNew");
                Check();
                Assert.DoesNotContain(name, Column(pane, "BillName"));
                main.Close();
            }
        }

        /// <summary>A receipt of 300 made by 收款 on a 其他收款单 of 370 (QS-0093, for Cust 93), reopened from 收款单 by its
        /// row's double-click, names its customer and shows its line's 订单编码 and 订单金额 (the other receipt's), as saved.</summary>
        [Fact]
        public void AReceiptOfAnOtherReceiptReopenedFromTheReceiptsShowsItsCustomerAndLine()
        {
            using (FrmMain main = LogIn())
            {
                FindButton(Open(main, "客户"), "btnOpenAdd").PerformClick();
                Control customer = Page<ZalveZa.BD.NCode_d>(main);
                TypeKeys(FindEditor(customer, "NCodeName"), "Cust 93");
                FindButton(customer, "AddSubmitOnly").PerformClick();
                Control item = AddCode(main, Open(main, "编码分类"), "收支项目");
                TypeKeys(FindEditor(item, "NCodeName"), "Rent93");
                FindButton(item, "AddSubmitOnly").PerformClick();
                Application.DoEvents();
                Check();
                RPOtherReceiveHeaderDetail_q list = Open<RPOtherReceiveHeaderDetail_q>(main, "其他收款单");
                WhenDialogShows<RPOtherReceiveHeader_b>(bill =>
                {
                    TypeKeys(FindEditor(bill, "InvoiceName"), "QS-0093");
                    TypeKeys(FindEditor(bill, "CustomerNCodeID"), "Cust 93");
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "OtherReceiveNCode", "NCodeName", "Rent93");
                    TypeCell(lines, 0, "OtherReceiveAmount", "370");
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnAdd").PerformClick();
                Check();
                RPOtherReceiveHeader_b other = OpenChosen<RPOtherReceiveHeader_b>(main, list, "QS-0093");
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt =>
                {
                    TypeKeys(FindEditor(receipt, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    TypeCell(receipt.Controls.Find("pnlChild", true).OfType<DataGridView>().Single(), 0, "RealReceiveAmount", "300");
                    TypeKeys(FindEditor(receipt, "OriginalReceiveAmount"), "300");
                    FindButton(receipt, "AddSubmit").PerformClick();
                });
                FindButton(other, "btnReveiceAmount").PerformClick();
                Check();
                main.MenuMain.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "收款单").PerformClick();
                Control receipts = Page<ZalveZa.SM.SMInvoiceReceiveAmount_q>(main);
                string[] shown = null;
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt =>
                {
                    DataGridView lines = receipt.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    shown = new[] { FindEditor(receipt, "CustomerNCodeID").Text.TrimEnd() }.Concat(lines.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells["OriginalRealReceiveAmount"].Value) != "")
                        .Select(r => string.Join(" ", new[] { "InvoiceName", "OriginalInvoiceAmount", "OriginalDetailReceivedAmount", "OriginalRealReceiveAmount" }
                            .Select(c => Convert.ToString(r.Cells[c].FormattedValue).TrimEnd())))).ToArray();
                });
                DataGridView grid = Grid(receipts);
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["ReceiveName"].Index, Array.IndexOf(Column(grid, "CustomerNCodeName"), "Cust 93")) });
                Check();
                Assert.Equal(new[] { "Cust 93", "QS-0093 370.00 0.00 300.00" }, shown);
                main.Close();
            }
        }

        /// <summary>A receipt of 300 made by 收款 on a 其他收款单 of 370 (QS-0971, Rent971 300 + 70, for Cust 971): its amount
        /// typed 300 and 分摊 spread over its line (实收金额 300.00, its source details following), saved with no box.</summary>
        [Fact]
        public void AReceiptOf300OfAnOtherReceiptIsSpreadOverItsLineByApportionAndSaved()
        {
            using (FrmMain main = LogIn())
            {
                RPOtherReceiveHeader_b other = OtherReceipt(main, "Cust 971", "Rent971", "QS-0971");
                string line = null, saved = "not saved";
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt =>
                {
                    TypeKeys(FindEditor(receipt, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    TypeKeys(FindEditor(receipt, "OriginalReceiveAmount"), "300");
                    FindButton(receipt, "Apportion").PerformClick();
                    line = Convert.ToString(receipt.Controls.Find("grdChild", true).OfType<DataGridView>().First().Rows[0].Cells["OriginalRealReceiveAmount"].FormattedValue);
                    saved = Answered(() => FindButton(receipt, "AddSubmit").PerformClick());
                });
                FindButton(other, "btnReveiceAmount").PerformClick();
                Check();
                Assert.Equal("300.00", line);
                Assert.Null(saved);
                Assert.Equal(300m, Convert.ToDecimal(Scalar("select d.OriginalRealReceiveAmount from dbo.RPReceiveDetail d "
                    + "join dbo.RPOtherReceiveHeader o on o.OtherReceiveNo = d.OtherReceiveNo where o.BillCoding = N'QS-0971'")));
                main.Close();
            }
        }

        /// <summary>A receipt of a 其他收款单 (QS-0972, for Cust 972) reopened from 收款单 is approved by 审核 (ApproveStatus 2,
        /// the page's 已审核 image shown, listed on 客户往来对账单); reopened, 审核 again is refused with the bill check's text alone and 反审核 takes it back.</summary>
        [Fact]
        public void AReceiptReopenedFromTheReceiptsIsApprovedAndTakenBack()
        {
            using (FrmMain main = LogIn())
            {
                RPOtherReceiveHeader_b other = OtherReceipt(main, "Cust 972", "Rent972", "QS-0972");
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt =>
                {
                    TypeKeys(FindEditor(receipt, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    FindButton(receipt, "AddSubmit").PerformClick();
                });
                FindButton(other, "btnReveiceAmount").PerformClick();
                Check();
                main.MenuMain.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "收款单").PerformClick();
                DataGridView grid = Grid(Page<ZalveZa.SM.SMInvoiceReceiveAmount_q>(main));
                string status = "select h.ApproveStatus from dbo.RPReceiveHeader h join dbo.BDNCode c on c.NCodeItemID = h.CustomerNCodeID where c.NCodeName = N'Cust 972'";
                bool stamped = false;
                string again = null;
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt =>
                {
                    FindButton(receipt, "btnApprove").PerformClick();
                    stamped = receipt.Controls.Find("picStatus", true).Single().Visible;
                });
                OpenReceipt(grid, "Cust 972");
                Assert.Equal(2, Convert.ToInt32(Scalar(status)));
                Assert.True(stamped);
                // approved, it is listed on 客户往来对账单 (which lists the approved bills as it opens) with what it received
                System.Data.DataView ledger = (System.Data.DataView)Grid(Open<ZalveZa.AM.RPCurrentAccount4AM_q>(main, "客户往来对账单")).DataSource;
                Assert.Contains(Scalar(status.Replace("h.ApproveStatus", "h.BillCoding")) + " 370", ledger.Cast<System.Data.DataRowView>().Where(r => Convert.ToString(r["CustomerNCodeName"]).Trim() == "Cust 972")
                    .Select(r => r["BillName"] + " " + r["OriginalActualReceivedAmount"]));
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt =>
                {
                    again = Answered(() => FindButton(receipt, "btnApprove").PerformClick());
                    FindButton(receipt, "UnApprove").PerformClick();
                });
                OpenReceipt(grid, "Cust 972");
                Assert.Equal("单据当前状态不允许更改，操作被取消。", again.Trim());
                Assert.Equal(0, Convert.ToInt32(Scalar(status)));
                main.Close();
            }
        }

        /// <summary>A 其他收款单 of 370 (QS-1001, for Cust 1001) is approved by its list's 审核 (ApproveStatus 2), refused a
        /// second 审核 with the bill check's text, taken back by 反审核 (0) and approved again; a receipt of 280 made by its 收款 (分摊,
        /// 保存) and approved from 收款单: 客户往来对账单 lists it under its number (单号, BillName) with 370.00 owed and 280.00
        /// received, and (期末) 90.00.</summary>
        [Fact]
        public void AnOtherReceiptApprovedFromItsListIsOwedOnTheCustomersLedger()
        {
            using (FrmMain main = LogIn())
            {
                RPOtherReceiveHeader_b other = OtherReceipt(main, "Cust 1001", "Rent1001", "QS-1001");
                Item(main, "其他收款单").PerformClick();
                Control list = Page<RPOtherReceiveHeaderDetail_q>(main);
                DataGridView grid = Grid(list);
                // its row chosen by a click, the button pressed: the other receivable's ApproveStatus
                Func<string, int> press = button =>
                {
                    grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "InvoiceName"), "QS-1001")].Cells["InvoiceName"];
                    FindButton(list, button).PerformClick();
                    Check();
                    return Convert.ToInt32(Scalar("select ApproveStatus from dbo.RPOtherReceiveHeader where BillCoding = N'QS-1001'"));
                };
                Assert.Equal(2, press("btnApprove"));
                Assert.Equal("单据当前状态不允许更改，操作被取消。", (Answered(() => press("btnApprove")) ?? "").Trim());
                Assert.Equal(0, press("btnUnApprove"));
                Assert.Equal(2, press("btnApprove"));
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt =>
                {
                    TypeKeys(FindEditor(receipt, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
                    TypeKeys(FindEditor(receipt, "OriginalReceiveAmount"), "280");
                    FindButton(receipt, "Apportion").PerformClick();
                    FindButton(receipt, "AddSubmit").PerformClick();
                });
                main.TabApp.SelectedTab = main.TabApp.TabPages.Cast<TabPage>().Single(t => t.Controls[0] == other);
                FindButton(other, "btnReveiceAmount").PerformClick();
                Check();
                main.MenuMain.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "收款单").PerformClick();
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt => FindButton(receipt, "btnApprove").PerformClick());
                OpenReceipt(Grid(Page<ZalveZa.SM.SMInvoiceReceiveAmount_q>(main)), "Cust 1001");
                DataGridView ledger = Grid(Open<ZalveZa.AM.RPCurrentAccount4AM_q>(main, "客户往来对账单"));
                Assert.Equal("BillName", ledger.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "单号").DataPropertyName);
                Assert.Equal(new[] { "Cust 1001 QS-1001 370.00 280.00 90.00", "Cust 1001(期末)    90.00" }, ((System.Data.DataView)ledger.DataSource).Cast<System.Data.DataRowView>()
                    .Where(r => Convert.ToString(r["CustomerNCodeName"]).StartsWith("Cust 1001") && (r["BillName"] != DBNull.Value || Convert.ToString(r["CustomerNCodeName"]).EndsWith("(期末)")))
                    .Select(r => string.Join(" ", new[] { "CustomerNCodeName", "BillName", "OriginalShouldReceiveBal", "OriginalActualReceivedAmount", "OriginalEndDateShouldReceiveBal" }
                        .Select(c => r[c] == DBNull.Value ? "" : r[c] is decimal ? ((decimal)r[c]).ToString("0.00") : Convert.ToString(r[c]).TrimEnd()))));
                main.Close();
            }
        }

        /// <summary>A customer added on 客户, an item of 收支项目, and an 其他收款单 of 370 for them (the item's lines of 300 and 70),
        /// opened from its list.</summary>
        private RPOtherReceiveHeader_b OtherReceipt(FrmMain main, string customerName, string itemName, string coding)
        {
            FindButton(Open(main, "客户"), "btnOpenAdd").PerformClick();
            Control customer = Page<ZalveZa.BD.NCode_d>(main);
            TypeKeys(FindEditor(customer, "NCodeName"), customerName);
            FindButton(customer, "AddSubmitOnly").PerformClick();
            Control item = AddCode(main, Open(main, "编码分类"), "收支项目");
            TypeKeys(FindEditor(item, "NCodeName"), itemName);
            FindButton(item, "AddSubmitOnly").PerformClick();
            Application.DoEvents();
            Check();
            RPOtherReceiveHeaderDetail_q list = Open<RPOtherReceiveHeaderDetail_q>(main, "其他收款单");
            WhenDialogShows<RPOtherReceiveHeader_b>(bill =>
            {
                TypeKeys(FindEditor(bill, "InvoiceName"), coding);
                TypeKeys(FindEditor(bill, "CustomerNCodeID"), customerName);
                DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                ChooseInCell(lines, 0, "OtherReceiveNCode", "NCodeName", itemName);
                TypeCell(lines, 0, "OtherReceiveAmount", "300");
                ChooseInCell(lines, 1, "OtherReceiveNCode", "NCodeName", itemName);
                TypeCell(lines, 1, "OtherReceiveAmount", "70");
                FindButton(bill, "AddSubmit").PerformClick();
            });
            FindButton(list, "btnAdd").PerformClick();
            Check();
            return OpenChosen<RPOtherReceiveHeader_b>(main, list, coding);
        }

        /// <summary>The receipt of that customer opened from 收款单 by its row's double-click.</summary>
        private void OpenReceipt(DataGridView grid, string customerName)
        {
            typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["ReceiveName"].Index, Array.IndexOf(Column(grid, "CustomerNCodeName"), customerName)) });
            Check();
        }

        /// <summary>客户往来对账单's 过滤 narrows it to a period and a customer. Cust 1061 owes an approved 其他收款单 of 100
        /// (2026-11-20) and one of 370 (2026-12-17) with an approved receipt of 280, Cust 1062 one of 150 (2026-12-17); 起始日期
        /// 2026-12-01, 截至日期 2026-12-31 and 客户 Cust 1061 confirmed, the ledger shows Cust 1061 alone: (期初) 100.00 (the bill
        /// before the period), the bill of 370 with 280 received, (期末) 190.00. A 起始日期 after the 截至日期 is refused.</summary>
        [Fact]
        public void TheCustomersLedgerFilteredToAPeriodAndACustomerShowsItsOpeningAndClosingBalances()
        {
            using (FrmMain main = LogIn())
            {
                RPOtherReceiveHeaderDetail_q list = ApprovedOtherReceipts(main, new[] { "Cust 1061", "Cust 1062" }, "Rent1061",
                    new[] { "QS-10611", "Cust 1061", "2026-11-20", "100" }, new[] { "QS-10612", "Cust 1061", "2026-12-17", "370" },
                    new[] { "QS-10621", "Cust 1062", "2026-12-17", "150" });
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt =>
                {
                    TypeKeys(FindEditor(receipt, "BillDate"), "2026-12-17");
                    TypeKeys(FindEditor(receipt, "OriginalReceiveAmount"), "280");
                    FindButton(receipt, "Apportion").PerformClick();
                    FindButton(receipt, "AddSubmit").PerformClick();
                });
                FindButton(OpenChosen<RPOtherReceiveHeader_b>(main, list, "QS-10612"), "btnReveiceAmount").PerformClick();
                Check();
                main.MenuMain.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "收款单").PerformClick();
                WhenDialogShows<ZalveZa.SM.SMInvoiceReceiveAmount_b>(receipt => FindButton(receipt, "btnApprove").PerformClick());
                OpenReceipt(Grid(Page<ZalveZa.SM.SMInvoiceReceiveAmount_q>(main)), "Cust 1061");

                Control ledger = Open<ZalveZa.AM.RPCurrentAccount4AM_q>(main, "客户往来对账单");
                // the page's 过滤: the criteria dialog's dates typed and its customer picked from its list, 确定
                Action<string, string, string> filter = (from, to, customer) =>
                {
                    WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria =>
                    {
                        TypeKeys(FindEditor(criteria, "BillDate"), from);
                        TypeKeys(FindEditor(criteria, "BillDateTo"), to);
                        if (customer != null) Pick(FindEditor(criteria, "CustomerNCodeID"), "NCodeName", customer);
                        else TypeKeys(FindEditor(criteria, "CustomerNCodeID"), "\b");
                        Press(criteria, "btnConfirm");
                    });
                    FindButton(ledger, "btnFilter").PerformClick();
                };
                filter("2026-12-01", "2026-12-31", "Cust 1061");
                Check();
                System.Data.DataRowView[] rows = ((System.Data.DataView)Grid(ledger).DataSource).Cast<System.Data.DataRowView>().Where(r => Convert.ToString(r["CustomerNCodeName"]) != "合计").ToArray();
                Assert.All(rows, r => Assert.StartsWith("Cust 1061", Convert.ToString(r["CustomerNCodeName"])));
                Assert.Equal(new[] { "Cust 1061(期初)    100.00", "Cust 1061 QS-10612 370.00 280.00 190.00", "Cust 1061(期末)    190.00" }, rows
                    .Where(r => r["BillName"] != DBNull.Value || Convert.ToString(r["CustomerNCodeName"]).EndsWith(")") && !Convert.ToString(r["CustomerNCodeName"]).EndsWith("(合计)"))
                    .Select(r => string.Join(" ", new[] { "CustomerNCodeName", "BillName", "OriginalShouldReceiveBal", "OriginalActualReceivedAmount", "OriginalEndDateShouldReceiveBal" }
                        .Select(c => r[c] == DBNull.Value ? "" : r[c] is decimal ? ((decimal)r[c]).ToString("0.00") : Convert.ToString(r[c]).TrimEnd()))));
                // a 起始日期 after the 截至日期 is refused; the filter is then cleared, as the next user of the page finds it
                Assert.Contains("起始日期不能大于截至日期！", Answered(() => filter("2026-12-31", "2026-12-01", "Cust 1061")) ?? "");
                filter("\b", "\b", null);
                Check();
                main.Close();
            }
        }

        /// <summary>客户往来对账单's 过滤 used again, each time in a new dialog: its 客户 prompt's list takes the click on
        /// Cust 1131 in the first 过滤 and on Cust 1132 in the second, and the ledger shows that customer alone; no list stays on
        /// screen after its dialog closes (the filter then cleared).</summary>
        [Fact]
        public void TheCustomersLedgerFilteredAgainTakesTheCustomerPickedInItsPromptsList()
        {
            using (FrmMain main = LogIn())
            {
                ApprovedOtherReceipts(main, new[] { "Cust 1131", "Cust 1132" }, "Rent1131",
                    new[] { "QS-1131", "Cust 1131", "2026-12-17", "100" }, new[] { "QS-1132", "Cust 1132", "2026-12-17", "100" });
                Control ledger = Open<ZalveZa.AM.RPCurrentAccount4AM_q>(main, "客户往来对账单");
                // the page's 过滤: the customer picked in the 客户 prompt's list (none: the box emptied), 确定
                Action<string> filter = customer =>
                {
                    WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria =>
                    {
                        if (customer != null) Pick(FindEditor(criteria, "CustomerNCodeID"), "NCodeName", customer);
                        else TypeKeys(FindEditor(criteria, "CustomerNCodeID"), "\b");
                        Press(criteria, "btnConfirm");
                    });
                    FindButton(ledger, "btnFilter").PerformClick();
                    Check();
                    Assert.DoesNotContain(Application.OpenForms.OfType<Controls.BindableListControl>(), f => f.Visible);
                };
                foreach (string customer in new[] { "Cust 1131", "Cust 1132" })
                {
                    filter(customer);
                    Assert.Equal(new[] { customer + " QS-" + customer.Substring(5) }, ((System.Data.DataView)Grid(ledger).DataSource).Cast<System.Data.DataRowView>()
                        .Where(r => r["BillName"] != DBNull.Value).Select(r => Convert.ToString(r["CustomerNCodeName"]).TrimEnd() + " " + Convert.ToString(r["BillName"]).TrimEnd()));
                }
                filter(null);
                main.Close();
            }
        }

        /// <summary>Customers added on 客户, an item of 收支项目, and for each bill (单号, customer, 单据日期, amount) an 其他收款单 of
        /// one line of that item, added and approved from its list, which is returned.</summary>
        private RPOtherReceiveHeaderDetail_q ApprovedOtherReceipts(FrmMain main, string[] customerNames, string itemName, params string[][] bills)
        {
            Control customers = Open(main, "客户");
            foreach (string name in customerNames)
            {
                main.TabApp.SelectedTab = main.TabApp.TabPages.Cast<TabPage>().Single(t => t.Controls[0] == customers);
                FindButton(customers, "btnOpenAdd").PerformClick();
                Control customer = Page<ZalveZa.BD.NCode_d>(main);
                TypeKeys(FindEditor(customer, "NCodeName"), name);
                FindButton(customer, "AddSubmitOnly").PerformClick();
            }
            Control item = AddCode(main, Open(main, "编码分类"), "收支项目");
            TypeKeys(FindEditor(item, "NCodeName"), itemName);
            FindButton(item, "AddSubmitOnly").PerformClick();
            Application.DoEvents();
            RPOtherReceiveHeaderDetail_q list = Open<RPOtherReceiveHeaderDetail_q>(main, "其他收款单");
            foreach (string[] bill in bills)
            {
                WhenDialogShows<RPOtherReceiveHeader_b>(page =>
                {
                    TypeKeys(FindEditor(page, "InvoiceName"), bill[0]);
                    TypeKeys(FindEditor(page, "CustomerNCodeID"), bill[1]);
                    TypeKeys(FindEditor(page, "BillDate"), bill[2]);
                    DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "OtherReceiveNCode", "NCodeName", itemName);
                    TypeCell(lines, 0, "OtherReceiveAmount", bill[3]);
                    FindButton(page, "AddSubmit").PerformClick();
                });
                FindButton(list, "btnAdd").PerformClick();
                Check();
                Grid(list).CurrentCell = Grid(list).Rows[Array.IndexOf(Column(Grid(list), "InvoiceName"), bill[0])].Cells["InvoiceName"];
                FindButton(list, "btnApprove").PerformClick();
                Check();
            }
            return list;
        }

        /// <summary>A 其他付款单 of 200 for Supp 1191, approved from its list and paid 150 from 应付管理 (the payment
        /// approved from 付款单), is owed on 供应商往来对账单 under its number: 200.00 owed, the payment's 150.00 paid, 50.00 left.</summary>
        [Fact]
        public void AnOtherPaymentPaidInPartIsOwedOnTheSuppliersLedger()
        {
            using (FrmMain main = LogIn())
            {
                Control coding = Open(main, "编码分类");
                foreach (string[] code in new[] { new[] { "收支项目", "Lease1191" }, new[] { "供应商", "Supp 1191" } })
                {
                    Control added = AddCode(main, coding, code[0]);
                    TypeKeys(FindEditor(added, "NCodeName"), code[1]);
                    FindButton(added, "AddSubmitOnly").PerformClick();
                    Application.DoEvents();
                    Check();
                }
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                WhenDialogShows<RPOtherPaymentHeaderDetail_q>(list =>
                {
                    WhenDialogShows<RPOtherPaymentHeader_b>(bill =>
                    {
                        TypeKeys(FindEditor(bill, "InvoiceName"), "QF-1191");
                        TypeKeys(FindEditor(bill, "BillDate"), today);
                        TypeKeys(FindEditor(bill, "SupplierNCodeID"), "Supp 1191");
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        ChooseInCell(lines, 0, "OtherPaymentNCode", "NCodeName", "Lease1191");
                        TypeCell(lines, 0, "OtherPaymentAmount", "200");
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(list, "btnAdd").PerformClick();
                    Check();
                    FindButton(list, "btnRefresh").PerformClick();
                    Grid(list).CurrentCell = Grid(list).Rows[Array.IndexOf(Column(Grid(list), "InvoiceName"), "QF-1191")].Cells["InvoiceName"];
                    FindButton(list, "btnApprove").PerformClick();
                    Check();
                });
                Item(main, "其他付款单").PerformClick();
                Check();

                WhenDialogShows<Control>(dialog => { });
                RPPaymentManagerHeader manager = Open<RPPaymentManagerHeader>(main, "应付管理");
                Press(manager, "btnFilter");
                Check();
                DataGridView pane = manager.Controls.Find("grdMain", true).OfType<DataGridView>().Single(g => Column(g, "BillName").Contains("QF-1191"));
                Tick(pane, Array.IndexOf(Column(pane, "BillName"), "QF-1191"), "Z_Select");
                WhenDialogShows<PaymentDetail_b>(page =>
                {
                    Pick(FindEditor(page, "PaymentType"), "ConstText", "付款单");
                    TypeKeys(FindEditor(page, "OriginalPaymentAmount"), "150");
                    FindButton(page, "Apportion").PerformClick();
                    FindButton(page, "AddSubmit").PerformClick();
                });
                Press(manager, "btnAddPayment");
                Check();
                WhenDialogShows<RPPaymentHeader_q>(list =>
                {
                    Grid(list).Rows[Array.IndexOf(Column(Grid(list), "SupplierNCodeName"), "Supp 1191")].Selected = true;
                    FindButton(list, "btnApprove").PerformClick();
                    Check();
                });
                Item(main, "付款单").PerformClick();
                Check();

                System.Data.DataView rows = (System.Data.DataView)Grid(Open<ZalveZa.AM.RPCurrentAccount4Supplier_q>(main, "供应商往来对账单")).DataSource;
                Assert.Equal(new[] { "Supp 1191(期初)    0.00", "Supp 1191 QF-1191 200.00  200.00", "Supp 1191 付款单  150.00 50.00", "Supp 1191(合计)  200.00 150.00 ", "Supp 1191(期末)    50.00" },
                    rows.Cast<System.Data.DataRowView>().Where(r => Convert.ToString(r["SupplierNCodeName"]).StartsWith("Supp 1191")).Skip(2)
                    .Select(r => string.Join(" ", new[] { "SupplierNCodeName", "BillName", "OriginalShouldPayment", "OriginalRealPayment", "OriginalEndDateShouldPayment" }
                        .Select(c => r[c] == DBNull.Value ? "" : r[c] is decimal ? ((decimal)r[c]).ToString("0.00") : Convert.ToString(r[c]).TrimEnd()))));
                main.Close();
            }
        }
    }
}
