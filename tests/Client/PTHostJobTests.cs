using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.PT;

namespace Tests.Client
{
    /// <summary>
    /// PT's jobs against the server host. 065 has no page factory: its dialog is shown as the outer order in/out stock
    /// query shows it.
    /// </summary>
    public class PTHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PTHostJobTests(ServerHostFixture fixture) { }

        /// <summary>The outer orders' stock bill dialog offers the profile warehouse read from the database as it
        /// loads, and its confirm hands that warehouse back.</summary>
        [Fact]
        public void StockBillDialogHandsBackTheProfileWarehouseOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'PJC', N'配件仓' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'XCC', N'型材仓' )");
                using (frmOuterOrderCreateStockBill dialog = new frmOuterOrderCreateStockBill())
                {
                    Timer user = new Timer { Interval = 50 };
                    user.Tick += delegate
                    {
                        if (!dialog.Visible) return;
                        user.Dispose();
                        try { dialog.Controls.Find("btnCreate", true).OfType<Button>().Single().PerformClick(); }
                        catch (Exception ex) { failure = failure ?? ex; }
                        if (dialog.Visible) dialog.Close();
                    };
                    user.Start();
                    dialog.ShowDialog();
                    Check();
                    Assert.Equal(2L, dialog.WarehouseNCodeID);
                }
                main.Close();
            }
        }
    }
}
