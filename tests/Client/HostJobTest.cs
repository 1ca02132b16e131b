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
        /// message box (a server error, a page fault) is closed and fails the test at the next <see cref="Check"/>.</summary>
        protected FrmMain LogIn()
        {
            // the host's object configuration, not one a fake-server test left cached (an object read as not
            // querying by itself opens its page's criteria dialog, which no host test answers)
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            Program.Start();
            FrmMain main = new FrmMain();
            // a timer of its own: a WinForms timer's tick doesn't come again while its own handler runs
            Timer boxes = new Timer { Interval = 100 };
            timers.Add(boxes);
            boxes.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                if (box == null) return;
                failure = failure ?? new Exception("message box: " + string.Join(" ", box.GetType()
                    .GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                box.Close();
            };
            boxes.Start();
            WhenDialogShows<FMLogin>(login => Assert.True(login.Login("admin", "")));
            Assert.True(main.LogIn());
            Check();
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
                if (dialog.DialogResult == DialogResult.None) dialog.Close();
            };
            timer.Start();
        }

        protected void Check()
        {
            if (failure != null) throw failure;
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

        protected static ZalveZa.UIControl.ITSEditor FindEditor(Control parent, string fieldName)
        {
            return parent.Controls.OfType<ZalveZa.UIControl.ITSEditor>().FirstOrDefault(e => e.JFieldName == fieldName)
                ?? parent.Controls.Cast<Control>().Select(c => FindEditor(c, fieldName)).FirstOrDefault(e => e != null);
        }

        protected static ToolStripItem FindButton(Control parent, string name)
        {
            return parent.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Name == name)
                ?? parent.Controls.Cast<Control>().Select(c => FindButton(c, name)).FirstOrDefault(b => b != null);
        }
    }
}
