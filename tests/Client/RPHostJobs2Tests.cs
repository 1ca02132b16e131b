// RP's payment manager (41002) against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests
// logs in: its other payables pane, the receivable invoices (41005's RPInvoiceHeader_q, object 10206, as 41002 makes it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class RPHostJobs2Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public RPHostJobs2Tests(ServerHostFixture fixture) { }

        /// <summary>41002's other payables button shows the invoices of the database (this week's, not fully received) in
        /// the invoice pane, and their suppliers in the manager's supplier list (RP's 1020609 over the pane's view).</summary>
        [Fact]
        public void PaymentManagersInvoicePaneListsTheInvoicesOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'IV-S', N'供应商乙') "
                    + "insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (9, 'IV-R', N'华东') "
                    + "insert dbo.BDSupplier (NCodeItemID, SupplierRegionNCodeID) select s.NCodeItemID, r.NCodeItemID from dbo.BDNCode s, dbo.BDNCode r where s.NCode = 'IV-S' and r.NCode = 'IV-R' "
                    + "insert dbo.RPInvoiceHeader (BillCoding, BillDate, ApproveTime, SupplierNCodeID, BDBillClassID, InvoiceAmount, ReceivedAmount, ApproveStatus) "
                    + "select N'FY-0001', getdate(), getdate(), NCodeItemID, 201, 90, 0, 2 from dbo.BDNCode where NCode = 'IV-S' "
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
                main.Close();
            }
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
