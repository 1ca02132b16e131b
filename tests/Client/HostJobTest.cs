// What the tests of a job against the server host process (ServerHostFixture) share: the client's start and login
// as StartTests runs them, a message box failing the test instead of hanging it, SQL put to the host's database,
// and finding a page's editors, buttons and grid rows.
using System;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.MainForm;
using ZalveZa.SBBase;

namespace Tests.Client
{
    public abstract class HostJobTest : IDisposable
    {
        protected Exception failure;
        // the test's timers: one waiting for a dialog that never showed would act on a later test's dialog
        private readonly System.Collections.Generic.List<Timer> timers = new System.Collections.Generic.List<Timer>();

        public void Dispose()
        {
            timers.ForEach(t => t.Dispose());
            WSSynCaller.Transport = null;
            Settings.SessionID = 0;
            // the host's object configuration is not left cached for the tests that run against a fake server
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        /// <summary>Starts the client, logs in as admin through FMLogin and shows the main form; from then on a
        /// message box (a server error, a page fault, the grid's data error) that the test does not answer is closed and
        /// fails the test at the next <see cref="Check"/>.</summary>
        /// <param name="user">another user to log in as, its password empty</param>
        protected FrmMain LogIn(string user = "admin")
        {
            // the host's object configuration, not one a fake-server test left cached (an object read as not
            // querying by itself opens its page's criteria dialog, which no host test answers)
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            Program.Start();
            FrmMain main = new FrmMain();
            // a timer of its own: a WinForms timer's tick doesn't come again while its own handler runs
            Timer boxes = new Timer { Interval = 100 };
            timers.Add(boxes);
            Form seen = null;
            boxes.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                // a box is left a tick to the test's own quicker timer, which answers the box it expects
                if (box != seen) { seen = box; return; }
                if (box == null) return;
                failure = failure ?? new Exception("message box: " + string.Join(" ", box.GetType()
                    .GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                box.Close();
            };
            boxes.Start();
            WhenDialogShows<FMLogin>(login => Assert.True(login.Login(user, "")));
            Assert.True(main.LogIn());
            Check();
            // the window as a user sizes it on a 1280x900 screen
            main.StartPosition = FormStartPosition.Manual;
            main.Bounds = new System.Drawing.Rectangle(0, 0, 1280, 900);
            main.Show();
            return main;
        }

        /// <summary>Runs <paramref name="act"/> on the page of the dialog that opens next, from within its modal
        /// loop; a dialog the action leaves open is closed (its failure is thrown by <see cref="Check"/>).</summary>
        protected void WhenDialogShows<T>(Action<T> act) where T : Control
        {
            Timer timer = new Timer { Interval = 50 };
            timers.Add(timer);
            timer.Tick += delegate
            {
                T page = Application.OpenForms.Cast<Form>().Where(f => f.Modal)
                    .SelectMany(f => f.Controls.OfType<T>()).FirstOrDefault();
                if (page == null) return;
                timer.Dispose();
                Form dialog = page.FindForm();
                try { act(page); }
                catch (Exception ex) { failure = failure ?? ex; }
                failure = failure ?? ErrorMark(dialog, true);
                if (dialog.DialogResult == DialogResult.None) dialog.Close();
            };
            timer.Start();
        }

        /// <summary>Throws the test's failure: a box it did not answer, a failed dialog action, an error mark left on a
        /// dialog at its action's end, or a grid's error icon that a shown form shows.</summary>
        protected void Check()
        {
            failure = failure ?? Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => ErrorMark(f, false)).FirstOrDefault(e => e != null);
            if (failure != null) throw failure;
        }

        /// <summary>The error mark a shown control or one within it shows, null when none: a grid's error icon on a row or
        /// cell, or with <paramref name="editors"/> an editor's failed check (its caption in red with its message, which stays
        /// after a refused save that the test answers until the field is mended and saved again).</summary>
        private static Exception ErrorMark(Control control, bool editors)
        {
            ZalveZa.Controls.TSEditor editor = control as ZalveZa.Controls.TSEditor;
            if (editors && editor != null && editor.Visible && editor.ErrorMessage != "")
                return new Exception("error mark on " + editor.JFieldName + ": " + editor.ErrorMessage);
            DataGridView grid = control as DataGridView;
            DataGridViewRow row = grid == null || !grid.Visible ? null : grid.Rows.Cast<DataGridViewRow>()
                .FirstOrDefault(r => r.ErrorText != "" || r.Cells.Cast<DataGridViewCell>().Any(c => c.ErrorText != ""));
            if (row != null)
                return new Exception("error mark in " + grid.Name + ", row " + row.Index + ": " + row.ErrorText
                    + string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(c => c.ErrorText)));
            return control.Controls.Cast<Control>().Select(c => ErrorMark(c, editors)).FirstOrDefault(e => e != null);
        }

        /// <summary>The text of the message box that <paramref name="act"/> shows, answered (closed) by a timer quicker
        /// than LogIn's.</summary>
        protected static string Answered(Action act)
        {
            string text = null;
            System.Threading.Thread.Sleep(150);
            Application.DoEvents();
            using (Timer ok = new Timer { Interval = 10 })
            {
                ok.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    if (box == null) return;
                    text = string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                    box.Close();
                };
                ok.Start();
                act();
            }
            return text;
        }

        /// <summary>The texts of the message boxes that <paramref name="act"/> shows, a question answered by its button of that
        /// text, other boxes closed.</summary>
        protected static string[] Boxes(Action act, string answer)
        {
            System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
            Form last = null;
            System.Threading.Thread.Sleep(150);
            Application.DoEvents();
            using (Timer user = new Timer { Interval = 10 })
            {
                user.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox") && f.Visible);
                    if (box == null || box == last) return;
                    last = box;
                    texts.Add(string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))).Trim());
                    Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
                    if (button != null) button.PerformClick(); else box.Close();
                };
                user.Start();
                act();
            }
            return texts.ToArray();
        }

        /// <summary>The stock bills' list's latest bill of the class chosen by a click in its cell, then the list's approve pressed.</summary>
        protected void Approve(Control bills, int billClass)
        {
            DataGridView grid = Grid(bills);
            string name = Convert.ToString(Scalar("select max(StockBillName) from dbo.IMStockBillHeader where BDBillClassID = " + billClass)).TrimEnd();
            grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "StockBillName"), name)].Cells["StockBillName"];
            FindButton(bills, "btnApprove").PerformClick();
            Check();
        }

        /// <summary>A fitting order from a new supplier of <paramref name="item"/> (a material made before), 10 at 20, saved on
        /// 采购订单 as <paramref name="coding"/> and approved, then received into <paramref name="warehouse"/> by its 生成采购入库;
        /// the receipt's page is handed to <paramref name="saved"/> after its 保存.</summary>
        protected void ReceiveOrder(FrmMain main, string supplier, string item, string coding, string warehouse, Action<Control> saved = null)
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            Control code = AddCode(main, Open(main, "编码分类"), "供应商");
            TypeKeys(FindEditor(code, "NCodeName"), supplier);
            FindButton(code, "AddSubmitOnly").PerformClick();
            Check();
            Control orders = Open(main, "采购订单");
            WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailFitting_b>(bill =>
            {
                TypeKeys(FindEditor(bill, "PurchaseOrderCoding"), coding);
                TypeKeys(FindEditor(bill, "BillDate"), today);
                Pick(FindEditor(bill, "SupplierNCodeID"), "NCodeName", supplier);
                DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", item);
                TypeCell(lines, 0, "PurchaseQty", "10");
                TypeCell(lines, 0, "OriginalBillPrice", "20");
                FindButton(bill, "AddSubmit").PerformClick();
            });
            Press(orders, "btnAddFitting");
            Check();
            DataGridView grid = Grid(orders);
            grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "PurchaseOrderCoding"), coding)].Cells["PurchaseOrderCoding"];
            FindButton(orders, "btnApprove").PerformClick();
            Check();
            Pick(FindEditor(orders, "txtIsInTransit"), "ConstText", "是");
            Press(orders, "btnFilter");
            Check();
            grid = Grid(orders);
            grid.CurrentCell = grid.Rows[Array.IndexOf(Column(grid, "PurchaseOrderCoding"), coding)].Cells["PurchaseOrderCoding"];
            grid.CurrentRow.Selected = true;
            WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
            {
                Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", warehouse);
                TypeKeys(FindEditor(bill, "BillDate"), today);
                FindButton(bill, "AddSubmit").PerformClick();
                if (saved != null) saved(bill);
            });
            FindButton(orders, "btnCreateStockBill").PerformClick();
            Check();
        }

        /// <summary>The page that a main menu item opens by its click, in a new tab of the main form.</summary>
        protected Control Open(FrmMain main, string menu)
        {
            main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == menu).PerformClick();
            Check();
            return main.TabApp.TabPages.Cast<TabPage>().Last().Controls[0];
        }

        /// <summary>SQL run on the host's database (a module's section of the schema seeds no rows of its own): its rows.</summary>
        protected static System.Data.DataView Sql(string sql)
        {
            int errorDataBase = 0, rows = 0;
            enDataProxyError errorDataProxy = enDataProxyError.None;
            string errorDescription = "";
            System.Data.DataView found = WSSynCaller.DirectQuery(sql, "", ref errorDataBase, ref errorDataProxy, ref errorDescription, ref rows);
            Assert.Equal("", errorDescription);
            return found;
        }

        /// <summary>Three purchase orders, once a database: lines of items 5 and 7 to be received, one of item 7 received in
        /// full (status 3), one of item 9.</summary>
        protected static void PurchaseOrders()
        {
            Sql("if not exists ( select 1 from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0001' ) begin "
                + "insert dbo.PMPurchaseOrderHeader ( BillCoding, PurchaseBillType, BillDate, ApproveStatus, BillVersion ) values ( N'PO-0001', 1, '2026-12-01', 2, 1 ) "
                + "insert dbo.PMPurchaseOrderHeader ( BillCoding, PurchaseBillType, BillDate, ApproveStatus, BillVersion ) values ( N'PO-0002', 2, '2026-12-02', 2, 1 ) "
                + "insert dbo.PMPurchaseOrderHeader ( BillCoding, PurchaseBillType, BillDate, ApproveStatus, BillVersion ) values ( N'PO-0003', 3, '2026-12-03', 2, 1 ) "
                + "insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus ) select PurchaseOrderNo, 5, 10, 1 from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0001' "
                + "insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus ) select PurchaseOrderNo, 9, 4, 1 from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0001' "
                + "insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus ) select PurchaseOrderNo, 7, 6, 2 from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0002' "
                + "insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, PurchaseQty, PurchaseStatus ) select PurchaseOrderNo, 7, 8, 3 from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0003' end");
        }

        /// <summary>Three sales orders, once a database: 10001 done and awaiting its confirmation back, 10002 approved,
        /// 10003 not yet done.</summary>
        protected static void SalesOrders()
        {
            Sql("if not exists ( select 1 from dbo.SMInvoiceHeader where InvoiceNo = 10001 ) begin "
                + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, Description, BillVersionDone, ApproveStatus ) values ( 10001, '2026-12-01', N'待回签', 1, 0 ) "
                + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, Description, BillVersionDone, ApproveStatus ) values ( 10002, '2026-12-02', N'已审核', 1, 2 ) "
                + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, Description, BillVersionDone, ApproveStatus ) values ( 10003, '2026-12-03', N'未定版', 0, 0 ) end");
        }

        /// <summary>The first value a query reads back from the host's database.</summary>
        protected static object Scalar(string sql)
        {
            return Sql(sql)[0][0];
        }

        /// <summary>The trimmed texts of a column of the grid's rows, in their order.</summary>
        protected static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => Convert.ToString(r.Cells[column].Value).TrimEnd()).ToArray();
        }

        protected static DataGridView Grid(Control page)
        {
            return page.Controls.Find("grdMain", true).OfType<DataGridView>().First();
        }

        /// <summary>The editor of that field that a user can use: shown, at least 40 pixels wide, and the control its form
        /// finds at its centre point (neither clipped by a parent nor covered by another control).</summary>
        protected static ZalveZa.UIControl.ITSEditor FindEditor(Control parent, string fieldName)
        {
            ZalveZa.UIControl.ITSEditor[] editors = Editors(parent, fieldName).ToArray();
            ZalveZa.UIControl.ITSEditor usable = editors.FirstOrDefault(e => Usable((Control)e));
            Assert.True(usable != null, "no usable editor of " + fieldName + ": " + string.Join("; ", editors.Select(e => Describe((Control)e))));
            return usable;
        }

        private static System.Collections.Generic.IEnumerable<ZalveZa.UIControl.ITSEditor> Editors(Control parent, string fieldName)
        {
            return parent.Controls.OfType<ZalveZa.UIControl.ITSEditor>().Where(e => e.JFieldName == fieldName)
                .Concat(parent.Controls.Cast<Control>().SelectMany(c => Editors(c, fieldName)));
        }

        /// <summary>Shown on a shown form, 40 pixels wide at least, and found at its centre point from its form down.</summary>
        protected static bool Usable(Control control)
        {
            Form form = control.FindForm();
            if (!control.Visible || control.Width < 40 || form == null || !form.Visible) return false;
            System.Drawing.Point centre = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
            for (Control at = form; at != null; at = at.GetChildAtPoint(at.PointToClient(centre), GetChildAtPointSkip.Invisible))
                if (at == control) return true;
            return false;
        }

        private static string Describe(Control control)
        {
            Form form = control.FindForm();
            Control at = null;
            if (form != null && form.Visible && control.Visible)
            {
                System.Drawing.Point centre = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
                for (Control next = form; next != null; next = next.GetChildAtPoint(next.PointToClient(centre), GetChildAtPointSkip.Invisible))
                    at = next;
            }
            return control.Name + " visible " + control.Visible + ", width " + control.Width + ", at its centre " + (at == null ? "-" : at.Name + " " + at.GetType().Name);
        }

        /// <summary>The toolbar button of that name that a user can press: available, on a shown strip, enabled.</summary>
        protected static ToolStripItem FindButton(Control parent, string name)
        {
            ToolStripItem[] items = Buttons(parent, name).ToArray();
            ToolStripItem shown = items.FirstOrDefault(i => i.Available && i.Owner != null && i.Owner.Visible && i.Enabled);
            Assert.True(shown != null, "no shown, enabled button " + name + ": " + string.Join("; ", items.Select(i =>
                "available " + i.Available + ", strip visible " + (i.Owner != null && i.Owner.Visible) + ", enabled " + i.Enabled)));
            return shown;
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Buttons(Control parent, string name)
        {
            return parent.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Where(i => i.Name == name)
                .Concat(parent.Controls.Cast<Control>().SelectMany(c => Buttons(c, name)));
        }

        /// <summary>Clicks the editor's shown, enabled "..." button and chooses, in the list it shows, the row whose column holds
        /// that value (a disabled list takes no click).</summary>
        protected static void Pick(ZalveZa.UIControl.ITSEditor editor, string column, string value)
        {
            Button button = ((Control)editor).Controls.OfType<ZalveZa.UIControl.TSTextBox>().Single().Controls.OfType<Button>().Single();
            Assert.True(button.Visible && button.Enabled, "the prompt button of " + editor.JFieldName + " is not shown or enabled");
            button.PerformClick();
            Controls.BindableListControl list = Application.OpenForms.OfType<Controls.BindableListControl>().LastOrDefault(f => f.Visible);
            Assert.True(list != null, "the prompt button of " + editor.JFieldName + " opened no list");
            int row = list.ItemList.Cast<System.Data.DataRowView>().ToList().FindIndex(r => r[column].ToString().TrimEnd() == value);
            Assert.True(row >= 0, value + " is not in the list of " + editor.JFieldName);
            // a user's click reaches the list only where it is enabled
            if (list.Enabled) list.OnSelected(row);
        }

        /// <summary>Clicks the button of the grid's shown cell of that column and chooses, in the list it opens, the row
        /// whose list column holds that value.</summary>
        protected static void ChooseInCell(DataGridView grid, int row, string column, string listColumn, string value)
        {
            DataGridViewCell cell = ShownCell(grid, row, column);
            grid.CurrentCell = cell;
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(cell.ColumnIndex, row, false);
            typeof(DataGridView).GetMethod("OnCellMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid,
                new object[] { new DataGridViewCellMouseEventArgs(cell.ColumnIndex, row, r.Width - 10, r.Height / 2, new MouseEventArgs(MouseButtons.Left, 1, r.Right - 10, r.Y + r.Height / 2, 0)) });
            Controls.BindableListControl list = Application.OpenForms.OfType<Controls.BindableListControl>().LastOrDefault(f => f.Visible);
            Assert.True(list != null, "the cell " + column + " opened no list");
            int index = list.ItemList.Cast<System.Data.DataRowView>().ToList().FindIndex(v => v[listColumn].ToString().TrimEnd() == value);
            Assert.True(index >= 0, value + " is not in the list of " + column);
            list.OnSelected(index);
        }

        /// <summary>Enters the grid's shown, editable cell of that column, types the text into it and presses Return (or the key
        /// given), as a user edits a cell: the grid takes the text and leaves the cell.</summary>
        protected static void TypeCell(DataGridView grid, int row, string column, string text, Keys key = Keys.Return)
        {
            DataGridViewCell cell = ShownCell(grid, row, column);
            grid.CurrentCell = cell;
            // a grid that edits a cell on entering it is already in edit mode
            Assert.True((grid.IsCurrentCellInEditMode || grid.BeginEdit(true)) && grid.EditingControl != null, "cell " + column + " takes no text");
            grid.EditingControl.Text = text;
            Message enter = Message.Create(grid.EditingControl.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            grid.EditingControl.PreProcessMessage(ref enter);
            Assert.True(grid.CurrentCell != cell && Convert.ToString(cell.Value).TrimEnd() == text, key + " left cell " + column + " at " + grid.CurrentCell + ", value " + cell.Value);
        }

        /// <summary>Clicks into the editor's box, as a user leaves a grid for a bill's header.</summary>
        protected static void ClickInto(ZalveZa.UIControl.ITSEditor editor)
        {
            TextBox box = ((Control)editor).Controls.OfType<ZalveZa.UIControl.TSTextBox>().Single().Controls.OfType<TextBox>().Single();
            Assert.True(Usable((Control)editor) && box.Visible && box.Enabled, "the box of " + editor.JFieldName + " is not shown or enabled");
            box.Focus();
            Assert.True(box.Focused, "the box of " + editor.JFieldName + " took no focus");
        }

        /// <summary>Clicks into the editor's box, types the text over what it shows, key by key, and leaves the box with Tab,
        /// as a user enters a field: the page's edit handlers (ValueChangedByEdit) run as they do for the user.</summary>
        protected static void TypeKeys(ZalveZa.UIControl.ITSEditor editor, string text)
        {
            ClickInto(editor);
            TextBox box = ((Control)editor).Controls.OfType<ZalveZa.UIControl.TSTextBox>().Single().Controls.OfType<TextBox>().Single();
            box.SelectAll();
            System.Reflection.MethodInfo wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            foreach (char key in text)
                wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)key, IntPtr.Zero) });
            Message tab = Message.Create(box.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
            box.PreProcessMessage(ref tab);
            Application.DoEvents();
            Assert.True(!box.Focused, "Tab did not leave the box of " + editor.JFieldName);
        }

        /// <summary>Clicks the middle of the grid's shown check box cell of that column, as a user ticks it.</summary>
        protected static void Tick(DataGridView grid, int row, string column)
        {
            DataGridViewCell cell = ShownCell(grid, row, column, false);
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(cell.ColumnIndex, row, false);
            typeof(DataGridView).GetMethod("OnCellMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid,
                new object[] { new DataGridViewCellMouseEventArgs(cell.ColumnIndex, row, r.Width / 2, r.Height / 2, new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0)) });
            Assert.True(Convert.ToString(cell.Value) == "True" || Convert.ToString(cell.Value) == "1", "cell " + column + " not ticked: " + cell.GetType().Name + " grid read-only " + grid.ReadOnly + ", column read-only " + cell.OwningColumn.ReadOnly + ", value " + cell.Value);
        }

        private static DataGridViewCell ShownCell(DataGridView grid, int row, string column, bool typed = true)
        {
            DataGridViewCell cell = grid.Rows[row].Cells[column];
            Assert.True(Usable(grid) && cell.Visible && cell.OwningColumn.Width >= 15 && !(typed && cell.ReadOnly) && grid.GetCellDisplayRectangle(cell.ColumnIndex, row, false).Width > 0,
                "cell " + column + ": grid usable " + Usable(grid) + ", visible " + cell.Visible + ", width " + cell.OwningColumn.Width + ", read-only " + cell.ReadOnly);
            return cell;
        }

        /// <summary>Presses and releases the mouse in the middle of the grid's shown button cell of that column, as a user clicks
        /// the cell's button (its text shown): the grid's cell button click.</summary>
        protected static void ClickCellButton(DataGridView grid, int row, string column)
        {
            ZalveZa.UIControl.TSDataGridViewTextBoxCell cell = (ZalveZa.UIControl.TSDataGridViewTextBoxCell)ShownCell(grid, row, column, false);
            Assert.True(cell.PromptButtonType == ZalveZa.UIControl.enPromptButtonType.GridCellButton && cell.CellButtonText != "" && !cell.ReadOnly,
                "cell " + column + " shows no usable button: " + cell.PromptButtonType + ", text " + cell.CellButtonText + ", read-only " + cell.ReadOnly);
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(cell.ColumnIndex, row, false);
            foreach (string raise in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(raise, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0) });
        }

        /// <summary>The coding tree's class of that name clicked, its codes' list's 新增: the code's page it opens in a new tab.</summary>
        protected Control AddCode(FrmMain main, Control coding, string codeClass)
        {
            TreeView tree = coding.Controls.Find("tvNCode", true).OfType<TreeView>().Single();
            main.TabApp.SelectedTab = main.TabApp.TabPages.Cast<TabPage>().Single(t => t.Controls[0] == coding);
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == codeClass);
            Application.DoEvents();
            Check();
            Control codes = coding.Controls.Find("pnlSubPage", true).Single().Controls.Cast<Control>().First(c => c.Visible);
            FindButton(codes, "btnOpenAdd").PerformClick();
            Application.DoEvents();
            Check();
            return Assert.IsType<ZalveZa.BD.NCode_d>(main.TabApp.SelectedTab.Controls[0]);
        }

        /// <summary>Clicks the designer's button of that name, which must be shown and enabled on a shown form.</summary>
        protected static void Press(Control parent, string name)
        {
            Control[] found = parent.Controls.Find(name, true);
            Control button = found.FirstOrDefault(c => c.Visible && c.Enabled && c.FindForm() != null && c.FindForm().Visible);
            Assert.True(button != null, "no shown, enabled " + name + ": " + string.Join("; ", found.Select(c => "visible " + c.Visible + ", enabled " + c.Enabled)));
            if (button is IButtonControl) ((IButtonControl)button).PerformClick();
            else typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>The tab's header right-clicked and its menu's 关闭 clicked, as a user closes a tab: the tab is gone.</summary>
        protected void CloseByTabMenu(FrmMain main, TabPage tab)
        {
            System.Drawing.Rectangle header = main.TabApp.GetTabRect(main.TabApp.TabPages.IndexOf(tab));
            typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(main.TabApp, new object[] { new MouseEventArgs(MouseButtons.Right, 1, header.X + 5, header.Y + 5, 0) });
            Assert.True(main.TabMenu.Visible);
            main.TabMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "关闭").PerformClick();
            Check();
            Assert.DoesNotContain(tab, main.TabApp.TabPages.Cast<TabPage>());
        }

        /// <summary>Clicks the named button of picture panels (059's TSCMButton) as a mouse does under Mono when the press
        /// comes before the pointer's arrival is handled (a quick move and click; xdotool's mousemove and click): the panel
        /// shown is moved over, which shows another, and then pressed and released itself.</summary>
        protected static void ClickByMouse(Control parent, string name)
        {
            Control button = parent.Controls.Find(name, true).Single(c => c.Visible && c.Enabled);
            Control under = button.Controls.Cast<Control>().First(c => c.Visible);
            foreach (string raise in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(raise, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(under, new object[]
                    { new MouseEventArgs(raise == "OnMouseMove" ? MouseButtons.None : MouseButtons.Left, raise == "OnMouseMove" ? 0 : 1, under.Width / 2, under.Height / 2, 0) });
        }

        /// <summary>Clicks the row's header, as a user chooses a grid's row: the grid shows its row headers and selects the row.</summary>
        protected static void ClickRowHeader(DataGridView grid, int row)
        {
            Assert.True(row >= 0 && Usable(grid) && grid.RowHeadersVisible, "grid " + grid.Name + " shows no row headers to choose row " + row + " by");
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(-1, row, false);
            foreach (string raise in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(raise, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0) });
            Assert.True(grid.Rows[row].Selected, "row " + row + " of " + grid.Name + " not selected");
        }

        /// <summary>A warehouse of that item type added in 库存编码 (its class 仓库 chosen in the tree, the list's 新增, its name
        /// typed, its item type picked from its list): its id.</summary>
        protected string AddWarehouse(FrmMain main, string name, string type)
        {
            Control codes = Open(main, "库存编码");
            TreeView classes = codes.Controls.Find("tvNCode", true).OfType<TreeView>().Single();
            classes.SelectedNode = classes.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "仓库");
            Check();
            FindButton(codes, "btnAdd").PerformClick();
            Check();
            ZalveZa.UIBase.UIDefine added = Assert.IsAssignableFrom<ZalveZa.UIBase.UIDefine>(main.TabApp.TabPages.Cast<TabPage>().Last().Controls[0]);
            TypeKeys(FindEditor(added, "NCodeName"), name);
            Pick(FindEditor(added, "WarehouseItemType"), "ConstText", type);
            FindButton(added, "AddSubmit").PerformClick();
            Check();
            return Convert.ToString(Scalar("select NCodeItemID from dbo.IMWarehouse where NCodeName = N'" + name + "'"));
        }

        /// <summary>系统管理菜单's 原材料 (BDMaterialConfig, a dialog) opened by its icon, <paramref name="act"/> run on it; closed after.</summary>
        protected void InMaterials(FrmMain main, Action<ZalveZa.SM.MaterialConfig.BDMaterialConfig> act)
        {
            main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "系统管理菜单").PerformClick();
            Check();
            Control icon = main.TabApp.SelectedTab.Controls[0].Controls.Find("picIco", true).Single(c => ((ZalveZa.CM.Controls.MenuFlowIcon)c.Parent).MenuID == 41);
            WhenDialogShows(act);
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(icon, new object[] { EventArgs.Empty });
            Check();
        }

        /// <summary>原材料's list of the tab (Material profiles, Glass, Parts fittings) chosen by its tab, its series chosen in its
        /// tree (made first, when not there, by the tree's add with its top node chosen): the list.</summary>
        protected Control MaterialSeries(Control materials, string tab, string series)
        {
            materials.Controls.Find(tab, true).OfType<RadioButton>().Single().PerformClick();
            Check();
            Control list = materials.Controls.Find("BD" + (tab == "Material" ? "Material" : tab == "Glass" ? "Glass" : "Parts") + "Detail_q", true).Single();
            ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv tree = list.Controls.Find("tvList", true).OfType<ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv>().Single();
            TreeNode node = tree.tvList.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == series);
            tree.tvList.SelectedNode = node ?? tree.tvList.Nodes[0];
            if (node == null)
            {
                WhenDialogShows<ZalveZa.UIBase_Perm.Controls.BDAddNewNCode>(add =>
                {
                    TextBox name = add.Controls.Find("txtName", true).OfType<TextBox>().Single();
                    name.Focus();
                    foreach (char key in series)
                        typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(name, new object[] { Message.Create(name.Handle, 0x102, (IntPtr)key, IntPtr.Zero) });
                    Press(add, "btnOK");
                });
                FindButton(tree, "btnAddChildNode").PerformClick();
            }
            Check();
            Assert.Equal(series, tree.tvList.SelectedNode.Text);
            return list;
        }

        /// <summary>A material made in 原材料's list of the tab, in that series: its name typed into the list's empty row (a
        /// profile's metre weight 1, a fitting's unit 件 chosen), which the list saves by itself.</summary>
        protected void MakeMaterial(FrmMain main, string tab, string series, string name)
        {
            InMaterials(main, materials =>
            {
                DataGridView grid = Grid(MaterialSeries(materials, tab, series));
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["NCodeName"].Value) == "").Index;
                TypeCell(grid, row, "NCodeName", name);
                if (tab == "Material") TypeCell(grid, row, "ItemSndUOMRate", "1");
                if (tab == "Parts") ChooseInCell(grid, row, "UOMGroupID", "UOMGroup", "件");
                for (int i = 0; i < 100 && Convert.ToString(grid.Rows[row].Cells["NCodeItemID"].Value) == ""; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Check();
            });
        }

        /// <summary>Opens the grid's context menu on its row, as a right click does, and clicks its shown, enabled 删除 (the grid's
        /// _DelLine, which deletes the selected rows).</summary>
        protected static void DeleteByMenu(DataGridView grid, int row)
        {
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(-1, row, false);
            grid.ContextMenuStrip.Show(grid, new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            ToolStripItem delete = grid.ContextMenuStrip.Items["_DelLine"];
            Assert.True(delete.Available && delete.Enabled && delete.Text == "删除", "the context menu of " + grid.Name + " offers no 删除");
            delete.PerformClick();
            grid.ContextMenuStrip.Close();
        }

        /// <summary>Adds the user in 用户管理 and gives it the menus in its rights dialog, which ticks each menu's operations;
        /// the last menu's operation named barred, ticked with it, is clicked again and left unticked (which Tick reports).</summary>
        protected void GiveMenus(FrmMain main, Control list, string login, string barred, params string[] menus)
        {
            FindButton(list, "btnOpenAdd").PerformClick();
            UserDefine user = Page<UserDefine>(main);
            TypeKeys(FindEditor(user, "LoginNameCurr"), login);
            Press(user, "AddSubmit");
            Check();
            DataGridView users = Grid(list);
            int row = Array.IndexOf(Column(users, "LoginNameCurr"), login);
            users.CurrentCell = users.Rows[row].Cells["LoginNameCurr"];
            users.Rows[row].Selected = true;
            WhenDialogShows<UserPermission>(rights =>
            {
                DataGridView grid = (DataGridView)rights.Controls.Find("grdPerm", true).Single();
                foreach (string menu in menus)
                    Tick(grid, Array.IndexOf(Column(grid, "OperationGroup"), menu), "PermissionType");
                DataGridView operations = (DataGridView)rights.Controls.Find("grdList_A", true).Single();
                if (barred != null)
                {
                    int add = Array.IndexOf(Column(operations, "OperationName"), barred);
                    Assert.Equal("1", Column(operations, "PermissionType")[add]);
                    Assert.Throws<Xunit.Sdk.TrueException>(() => Tick(operations, add, "PermissionType"));
                }
                FindButton(rights, "btnSubmit").PerformClick();
            });
            FindButton(list, "btnPermissionManage").PerformClick();
            Check();
        }

        /// <summary>The page of the selected tab, as the last click opened it.</summary>
        protected T Page<T>(FrmMain main) where T : Control
        {
            Application.DoEvents();
            Check();
            return Assert.IsType<T>(main.TabApp.SelectedTab.Controls[0]);
        }
    }
}
