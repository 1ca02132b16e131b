using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.PT;

namespace Tests.Client
{
    /// <summary>
    /// PT's jobs against the server host. 065 has no page factory: its dialogs are shown as their callers (the outer
    /// order in/out stock query, the colour configuration result, both pending) show them.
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

        /// <summary>The outer orders' colour scheme dialog saves the named scheme with its items' colours in their
        /// order, read back from the database.</summary>
        [Fact]
        public void ColourSchemeIsSavedWithItsItemsAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                using (frmPTOuterOrderColorConfigProjectName dialog = new frmPTOuterOrderColorConfigProjectName("701,702", "白色,灰色", "1,"))
                {
                    Timer user = new Timer { Interval = 50 };
                    user.Tick += delegate
                    {
                        if (!dialog.Visible) return;
                        user.Dispose();
                        dialog.Controls.Find("txtColorProject", true)[0].Text = "白灰双色";
                        dialog.Controls.Find("btnSave", true).OfType<Button>().Single().PerformClick();
                        if (dialog.Visible) dialog.Close();
                    };
                    user.Start();
                    dialog.ShowDialog();
                    Check();
                    Assert.True(dialog.bSave);
                }
                DataView saved = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(
                    "select p.LoginName, p.ColorProject, t.NCodeItemID, t.ColorName, t.ShowSeq from dbo.PTOuterOrderColorConfigTaxis t "
                    + "inner join dbo.PTOuterOrderColorConfigProject p on p.OOCCProjectID = t.OOCCProjectID order by t.ShowSeq desc");
                Assert.Equal(new[] { "admin 白灰双色 701 白色 1", "admin 白灰双色 702 灰色 0" }, saved.Cast<DataRowView>()
                    .Select(r => string.Join(" ", r.Row.ItemArray.Select(v => Convert.ToString(v).TrimEnd()))).ToArray());
                main.Close();
            }
        }
    }
}
