using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// BD's formula export/import page (31044, BDFormulaIO) opened by its URL through 058's BDPageFactory; its export
    /// button opens the export page, which lists the profile series to export: the door-structure series with the
    /// factory series levels under them, and the factory series in its grid, read from the server. The server is a
    /// fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDFormulaOutputPageTests : IDisposable
    {
        private readonly List<string> queries = new List<string>();

        public BDFormulaOutputPageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            string sql = wsType == WS.WS_DirectQuery ? Convert.ToString(request.Tables["Parms"].Rows[0]["SQL"]) : "";
            queries.Add(sql);
            if (sql.Contains("from WPFactorySeriesLevel"))
            {
                // two levels of the series 3, the second under the first
                result.Columns.Add("FactorySeriesLevelID", typeof(long));
                result.Columns.Add("DoorStructSeriesID", typeof(long));
                result.Columns.Add("FactorySeriesLevelName", typeof(string));
                result.Columns.Add("ParentLevelID", typeof(long));
                result.Rows.Add(10L, 3L, "Casement", 0L);
                result.Rows.Add(11L, 3L, "Casement 60", 10L);
            }
            else if (sql.Contains("from WPDoorStructSeries"))
            {
                result.Columns.Add("DoorStructSeriesID", typeof(long));
                result.Columns.Add("DoorStructSeriesName", typeof(string));
                result.Rows.Add(3L, "Window");
            }
            else if (sql.Contains("from WPFactorySeries"))
            {
                result.Columns.Add("FactorySeriesLevelID", typeof(long));
                result.Columns.Add("DoorStructSeriesID", typeof(long));
                result.Columns.Add("FactorySeriesID", typeof(long));
                result.Columns.Add("FactorySeriesName", typeof(string));
                result.Rows.Add(11L, 3L, 100L, "C60 white");
                result.Rows.Add(11L, 3L, 101L, "C60 grey");
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl31044ExportListsTheSeriesTreeAndTheFactorySeries()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            TreeNode root = null;
            int gridRows = -1;
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                // the export dialog: the user reads its lists and closes it
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null) return;
                    TreeView tree = dialog.Controls.Find("tvWPFormula", true).OfType<TreeView>().FirstOrDefault();
                    DataGridView grid = dialog.Controls.Find("grdWPMain", true).OfType<DataGridView>().FirstOrDefault();
                    if (tree != null && tree.Nodes.Count > 0) root = tree.Nodes[0];
                    if (grid != null) gridRows = grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                    dialog.BeginInvoke(new MethodInvoker(dialog.Close));
                };
                user.Start();

                IPageApp page = RequestPage.GetPageByURL("31044");
                Assert.IsType<ZalveZa.BD.BDFormulaIO>(page);
                RequestPage.ShowMainPage(page, false);
                ((Control)page).Controls.Find("btnOutput", true).OfType<Button>().Single().PerformClick();
                main.Close();
            }

            Assert.NotNull(root);
            TreeNode series = root.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Window系列", series.Text);
            TreeNode level = series.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Casement", level.Text);
            Assert.Equal("Casement 60", level.Nodes.Cast<TreeNode>().Single().Text);
            Assert.Equal(2, gridRows);
            Assert.Contains(queries, q => q.StartsWith("select FactorySeriesLevelID,DoorStructSeriesID,FactorySeriesID,FactorySeriesName from WPFactorySeries"));
        }
    }
}
