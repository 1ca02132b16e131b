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
    /// <summary>
    /// PM's purchase order list (page 39007, business object 20055) opened as IM's stock bill manager opens it, with
    /// the chosen items (NCodeItemIDstr), against the server host: it lists the order lines of those items still to
    /// be received, read from the database.
    /// </summary>
    public class PMHostJobTests : IClassFixture<ServerHostFixture>, IDisposable
    {
        public PMHostJobTests(ServerHostFixture fixture) { }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            Settings.SessionID = 0;
        }

        private Exception failure;

        [Fact]
        public void PurchaseOrderListShowsTheChosenItemsLinesToReceiveFromTheDatabase()
        {
            Program.Start();
            using (FrmMain main = new FrmMain())
            {
                // a message box (a server error, a page fault) fails the test; a timer of its own
                Timer boxes = new Timer { Interval = 100 };
                boxes.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    if (box == null) return;
                    failure = failure ?? new Exception("message box: " + box.Text);
                    box.Close();
                };
                boxes.Start();
                Timer login = new Timer { Interval = 50 };
                login.Tick += delegate
                {
                    FMLogin page = Application.OpenForms.Cast<Form>().Where(f => f.Modal).SelectMany(f => f.Controls.OfType<FMLogin>()).FirstOrDefault();
                    if (page == null) return;
                    login.Dispose();
                    try { Assert.True(page.Login("admin", "")); }
                    catch (Exception ex) { failure = ex; }
                };
                login.Start();
                Assert.True(main.LogIn());
                main.Show();

                UIQuery list = Assert.IsType<ZalveZa.PM.PurchaseOrderList_q>(RequestPage.GetPageByURLParams(
                    new[] { "39007", "_BizObjID", "20055", "_ModuleLog", "", "NCodeItemIDstr", "5,7" }));
                RequestPage.ShowMainPage(list, true);
                boxes.Dispose();
                if (failure != null) throw failure;

                DataGridView grid = list.Controls.Find("grdMain", true).OfType<DataGridView>().Single();
                Assert.Equal(new[] { "PO-0001", "PO-0002" }, grid.Rows.Cast<DataGridViewRow>()
                    .Select(r => Convert.ToString(r.Cells["PurchaseOrderCoding"].Value).TrimEnd()).OrderBy(c => c).ToArray());
                main.Close();
            }
        }
    }
}
