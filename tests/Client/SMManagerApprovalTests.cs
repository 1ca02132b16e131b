// SM 068 against the server host process (ServerHostFixture): manager approval (page 30035) opened by its URL as the
// page factory opens it, listing the orders the host read that the page's own filter keeps (first approval done,
// second not), and approving the ticked order from its approve button (the second approval, 1000021), read back.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class SMManagerApprovalTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMManagerApprovalTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl30035ListsTheOrdersAwaitingTheManagerAndApprovesTheTickedOne()
        {
            using (FrmMain main = LogIn())
            {
                // a customer, an item, an order past its first approval with one line and an order not yet past it
                Sql("insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName ) values ( 501, N'C501', N'华美门业' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName ) values ( 601, N'木门' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, CustomerNCodeID, BillVersionDone1, BillVersionDone2 ) values ( '7001', N'SO-A1', '2026-12-05', 501, 1, 0 ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, CustomerNCodeID, BillVersionDone1, BillVersionDone2 ) values ( '7002', N'SO-A2', '2026-12-06', 501, 0, 0 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty ) values ( '7001', 601, 2 )");
                // approval option 3: the page's approve button gives the second approval
                Settings.SetConfigValue("TSApproveOption", "3");
                try
                {
                    try { RequestPage.ShowMainPage(RequestPage.GetPageByURL("30035?_BizObjID=10220"), false); }
                    catch (Exception ex) { throw failure ?? ex; }
                    Check();

                    var page = Assert.IsType<ZalveZa.SM.SMInvoiceHeader4ManagerApprove_q>(main.TabApp.SelectedTab.Controls[0]);
                    DataGridView grid = Grid(page);
                    Assert.Equal(new[] { "SO-A1" }, Column(grid, "InvoiceName"));
                    Assert.Equal(new[] { "华美门业" }, Column(grid, "CustomerNCodeName"));

                    ((DataView)grid.DataSource)[0]["Z_Select"] = 1;
                    using (FailOnRefusedRows())
                    {
                        Button approve = (Button)page.Controls.Find("btnApproveNew", true)[0];
                        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(approve, new object[] { EventArgs.Empty });
                        Check();
                    }
                    Assert.True(Convert.ToBoolean(Scalar("select BillVersionDone2 from dbo.SMInvoiceHeader where InvoiceNo = '7001'")));
                }
                finally
                {
                    Settings.SetConfigValue("TSApproveOption", "");
                }
                main.Close();
            }
        }

        /// <summary>The progress window of a batch action (063's frmExecuteProgress) stays open listing the rows the
        /// server refused: it is closed and fails the test with them (until the timer returned is disposed).</summary>
        private Timer FailOnRefusedRows()
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var progress = Application.OpenForms.OfType<ZalveZa.PageCommon.frmExecuteProgress>().FirstOrDefault();
                ListView refused = progress == null ? null : progress.Controls.Find("lvErrorMsg", true).OfType<ListView>().FirstOrDefault();
                if (refused == null || refused.Items.Count == 0) return;
                timer.Dispose();
                failure = failure ?? new Exception(string.Join(" ", refused.Items.Cast<ListViewItem>()
                    .SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(i => i.Text)));
                progress.Close();
            };
            timer.Start();
            return timer;
        }
    }
}
