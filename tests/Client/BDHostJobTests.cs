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
    /// BD's work procedures (page 31035 over business object 10124, opened by its URL as SM's simple invoice list
    /// opens it) against the server host: the procedures the host read from the database are listed, and the
    /// page's btnCreateSN gives the one without a serial number its serial (PT's 1012404), read back by the requery.
    /// </summary>
    public class BDHostJobTests : IClassFixture<ServerHostFixture>, IDisposable
    {
        public BDHostJobTests(ServerHostFixture fixture) { }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            Settings.SessionID = 0;
        }

        private Exception failure;

        [Fact]
        public void WorkProceduresAreListedFromTheDatabaseAndAMissingSerialNumberIsSavedAndReadBack()
        {
            Program.Start();
            using (FrmMain main = new FrmMain())
            using (Timer boxes = new Timer { Interval = 100 })
            {
                // a message box (a server error, a page fault) fails the test; a timer of its own, as a timer's tick
                // doesn't come again while its handler runs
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
                using (Timer login = new Timer { Interval = 50 })
                {
                    login.Tick += delegate
                    {
                        FMLogin page = Application.OpenForms.Cast<Form>().Where(f => f.Modal).SelectMany(f => f.Controls.OfType<FMLogin>()).FirstOrDefault();
                        if (page == null) return;
                        login.Stop();
                        try { Assert.True(page.Login("admin", "")); }
                        catch (Exception ex) { failure = failure ?? ex; }
                        if (page.FindForm().DialogResult == DialogResult.None) page.FindForm().Close();
                    };
                    login.Start();
                    Assert.True(main.LogIn());
                }
                Check();
                main.Show();

                // two procedures in the database, the second without a serial number yet
                int db = 0, row = 0;
                CYSAREX.Data.Contants.enDataProxyError proxy = CYSAREX.Data.Contants.enDataProxyError.None;
                string message = "";
                WSSynCaller.DirectCall("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 90, N'XL', N'下料' ) "
                    + "insert dbo.PTWorkProcedure ( WorkProcedureNCodeID, WorkProcedureType, WorkProcedureSN ) select NCodeItemID, 1, N'1301015000016' from dbo.BDNCode where NCode = N'XL' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 90, N'HJ', N'焊接' ) "
                    + "insert dbo.PTWorkProcedure ( WorkProcedureNCodeID, WorkProcedureType ) select NCodeItemID, 2 from dbo.BDNCode where NCode = N'HJ'",
                    "", ref db, ref proxy, ref message, ref row);
                Assert.Equal(CYSAREX.Data.Contants.enDataProxyError.None, proxy);

                UIQuery page = Assert.IsType<ZalveZa.BD.PTRoute.PTWorkProcedure_q>(RequestPage.GetPageByURL("31035?_BizObjID=10124"));
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                Check();
                DataGridView grid = page.Controls.Find("grdMain", true).OfType<DataGridView>().Single();
                Assert.Equal(new[] { "下料 1301015000016", "焊接 " }, Rows(grid));

                grid.SelectAll();
                FindButton(page, "btnCreateSN").PerformClick();
                Check();
                Assert.Equal(new[] { "下料 1301015000016", "焊接 1301015000023" }, Rows(grid));
                main.Close();
            }
        }

        private void Check()
        {
            if (failure != null) throw failure;
        }

        private static string[] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => Convert.ToString(r.Cells["NCodeName"].Value).TrimEnd() + " " + Convert.ToString(r.Cells["WorkProcedureSN"].Value).TrimEnd())
                .OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        private static ToolStripItem FindButton(Control parent, string name)
        {
            return parent.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Name == name)
                ?? parent.Controls.Cast<Control>().Select(c => FindButton(c, name)).FirstOrDefault(b => b != null);
        }
    }
}
