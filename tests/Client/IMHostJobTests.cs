// IM's warehouse locations (page 38032, business object 305) against the server host process (started as
// tests/Host/ServerHostTests.cs starts it), logged in as StartTests logs in: the page, opened as BD's stock coding
// page opens it for code class 5, lists the locations the host reads from the database (select type 30503); a
// location saved from the object's edit page (101, IM's 30500) is listed by the requery and read back by its key.
using System;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Tests.Host;
using Xunit;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;

namespace Tests.Client
{
    public class IMHostJobTests : IClassFixture<ServerHostFixture>, IDisposable
    {
        public IMHostJobTests(ServerHostFixture fixture) { }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            Settings.SessionID = 0;
        }

        private Exception failure;

        /// <summary>Runs <paramref name="act"/> on the page of the dialog that opens next (see StartTests).</summary>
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

        /// <summary>Fails the test on any message box the pages show and closes it (a timer of its own: see StartTests).</summary>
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

        private void Check()
        {
            if (failure != null) throw failure;
        }

        /// <summary>Rows put in the host's database by SQL (the schema seeds no codes: see its IM section).</summary>
        private static void Sql(string sql)
        {
            int errorDataBase = 0, rows = 0;
            enDataProxyError errorDataProxy = enDataProxyError.None;
            string errorDescription = "";
            WSSynCaller.DirectQuery(sql, "", ref errorDataBase, ref errorDataProxy, ref errorDescription, ref rows);
            Assert.Equal("", errorDescription);
        }

        private static string[] Names(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["NCodeName"].Value).TrimEnd()).ToArray();
        }

        [Fact]
        public void Page38032ListsTheLocationsOfTheDatabaseAndALocationSavedFromItsEditPageIsReadBack()
        {
            Program.Start();
            using (FrmMain main = new FrmMain())
            using (FailOnMessageBox())
            {
                WhenDialogShows<FMLogin>(login => Assert.True(login.Login("admin", "")));
                Assert.True(main.LogIn());
                Check();
                main.Show();
                Sql("insert dbo.BDNCodeClass (NCodeClassID, NCodeClassName) values (5, N'仓位')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'W1', N'主仓')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (5, 'A1', N'一号架')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName, NCodeForbidden) values (5, 'A9', N'停用架', 1)");
                Sql("insert dbo.IMLocation (NCodeItemID, WarehouseItemID) select NCodeItemID, 1 from dbo.BDNCode where NCodeClassID = 5");

                UIQuery page = Assert.IsAssignableFrom<UIQuery>(RequestPage.GetPageByURLParams(
                    new string[] { "38032", "_PageStatus", "_Add", "_BizObjID", "305", "NCodeClassID", "5" }));
                Assert.IsType<ZalveZa.IM.IMLocation_q>(page);
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = page.Controls.Find("grdMain", true).OfType<DataGridView>().Single();
                // the forbidden location is left out
                Assert.Equal(new[] { "一号架" }, Names(grid));
                Assert.Equal("主仓", Convert.ToString(grid.Rows[0].Cells["WarehouseName"].Value).TrimEnd());

                UIDefine bill = Assert.IsAssignableFrom<UIDefine>(RequestPage.GetPageByURL("101?_BizObjID=305&_PageStatus=_Add"));
                RequestPage.ShowMainPage(bill, true);
                FindEditor(bill, "NCode").Text = "B2";
                FindEditor(bill, "NCodeName").Text = "二号架";
                FindEditor(bill, "WarehouseItemID").Text = "1";
                FindButton(bill, "btnSaveAdd").PerformClick();
                Check();
                page.QueryPresentation.PerformQuery4Refresh();
                Assert.Equal(new[] { "一号架", "二号架" }, Names(grid).OrderBy(n => n).ToArray());
                DataGridViewRow saved = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["NCodeName"].Value).TrimEnd() == "二号架");
                Assert.Equal("主仓", Convert.ToString(saved.Cells["WarehouseName"].Value).TrimEnd());
                UIDefine reopened = Assert.IsAssignableFrom<UIDefine>(RequestPage.GetPageByURL("101?_BizObjID=305&_PageStatus=_View&_PKeyValue=" + saved.Cells["NCodeItemID"].Value));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("B2", FindEditor(reopened, "NCode").Text.TrimEnd());
                Assert.Equal("二号架", FindEditor(reopened, "NCodeName").Text.TrimEnd());
                main.Close();
            }
        }

        private static ZalveZa.UIControl.ITSEditor FindEditor(Control parent, string fieldName)
        {
            return parent.Controls.OfType<ZalveZa.UIControl.ITSEditor>().FirstOrDefault(e => e.JFieldName == fieldName)
                ?? parent.Controls.Cast<Control>().Select(c => FindEditor(c, fieldName)).FirstOrDefault(e => e != null);
        }

        private static ToolStripItem FindButton(Control parent, string name)
        {
            return parent.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Name == name)
                ?? parent.Controls.Cast<Control>().Select(c => FindButton(c, name)).FirstOrDefault(b => b != null);
        }
    }
}
