// SM 068 against the server host process (ServerHostFixture): the orders to confirm back (page 30003) opened by its
// URL as a menu opens it, its object querying on opening, list the orders the host read from the database
// that the page's own filter keeps (version done, not yet approved).
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class SMHostJobTests : IClassFixture<ServerHostFixture>, IDisposable
    {
        public SMHostJobTests(ServerHostFixture fixture) { }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            Settings.SessionID = 0;
        }

        private Exception failure;

        /// <summary>Runs <paramref name="act"/> on the page of the dialog that opens next, from within its modal loop.</summary>
        private void WhenDialogShows<T>(Action<T> act) where T : Control
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T page = Application.OpenForms.Cast<Form>().Where(f => f.Modal)
                    .SelectMany(f => f.Controls.OfType<T>()).FirstOrDefault();
                if (page == null) return;
                timer.Dispose();
                Form dialog = page.FindForm();
                try { act(page); }
                catch (Exception ex) { failure = ex; }
                if (dialog.DialogResult == DialogResult.None) dialog.Close();
            };
            timer.Start();
        }

        /// <summary>Fails the test on any message box the pages show (a server error, a page fault) and closes it.</summary>
        private Timer FailOnMessageBox()
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                if (box == null) return;
                failure = failure ?? new Exception("message box: " + string.Join(" ", box.GetType()
                    .GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                box.Close();
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void PageUrl30003ListsTheOrdersToConfirmBackReadFromTheDatabase()
        {
            Program.Start();
            using (FrmMain main = new FrmMain())
            using (FailOnMessageBox())
            {
                WhenDialogShows<FMLogin>(login => Assert.True(login.Login("admin", "")));
                Assert.True(main.LogIn());
                main.Show();

                try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30003?_BizObjID=10010"), false); }
                catch (Exception ex) { throw failure ?? ex; }
                if (failure != null) throw failure;

                Control page = Assert.IsType<ZalveZa.SM.SMInvoiceHeader4Retrun_q>(main.TabApp.SelectedTab.Controls[0]);
                DataGridView grid = page.Controls.Find("grdMain", true).OfType<DataGridView>().Single();
                Assert.Equal(new[] { "SO-0001" }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["InvoiceNo"].Value).TrimEnd()).ToArray());
                main.Close();
            }
        }
    }
}
