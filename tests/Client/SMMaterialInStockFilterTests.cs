// SM 068's invoice material stock-in (page 30075, SMInvoiceMaterialInStock_q) as a menu opens it: the page builds the
// material-sale filter beside its grid, the first query shows the bills, and the filter's "all" button re-runs the
// query through the result's criteria handler (ucl_CirterialEvent -> SMInvoiceMaterialInStock_Query.PerformQuery).
// Stock-out/sale orders (30068, by the menu scene), prefactory bills (30072) and reconciliation (30074) open the same way and show their bills beside the filter, the
// reconciliation with each bill's payment progress drawn as a bar.
// The server is a fake behind WSSynCaller's Transport seam that answers the object's configuration and one bill.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.MainForm;
using ZalveZa.PageCommon.Controls;
using ZalveZa.UIBase;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class SMMaterialInStockFilterTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public SMMaterialInStockFilterTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private static void Columns(DataTable table, Type type, string names)
        {
            foreach (string name in names.Split(' '))
                table.Columns.Add(name, type);
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            requests.Add(new KeyValuePair<int, DataSet>(wsType, request));
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            string sql = request.Tables["Parms"].Columns.Contains("SQL") ? Convert.ToString(request.Tables["Parms"].Rows[0]["SQL"]) : "";
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(request.Tables["Parms"].Rows[0]["TableName"]) : "";
            if (configTable == "_BizCriteria" || configTable == "_BizResult")
            {
                // one field, the order number, as criterion and as result column
                Columns(result, typeof(string), "FieldName FieldCaption DataType MappingName ToQueryFieldName DefaultValue FieldExpression " +
                    "ExpRelateFields UpperHeaderText PromptReturnField DefaultValueTo FormatString TSIDColumnName TSCodeColumnName " +
                    "TSTextColumnName TSListColumns");
                Columns(result, typeof(int), "ControlType Visible Visibility Forbidden ShowSeq RangeInput HasPrompt PromptBizObjID " +
                    "NCodeClassID MatchPattern AggregateRowToColumn EditorType EditorRow EditorColumn ColumnWidth RowHeight CanBeEmpty " +
                    "ReadOnly PromptStepAllowNotExists MaxLength TextAlign TSValueMember TSGetFocusMember TSLostFocusMember Width Frozen " +
                    "ColumnNeedSum PrintDisplay Alignment IsAlternatingColumn AlternatingSameHide TextBoxReadOnly TSInitIDColumn " +
                    "TSInitCodeColumn TSInitTextColumn AlwaysSelected");
                Columns(result, typeof(string), "AggregateComputeDftType MaxValue MinValue");
                Columns(result, typeof(int), "AggregateGroupDftSeq");
                result.Columns.Add("Width_rpt", typeof(float));
                DataRow row = result.NewRow();
                foreach (DataColumn column in result.Columns)
                    if (column.DataType == typeof(string)) row[column] = "";
                    else if (column.DataType == typeof(int)) row[column] = 0;
                row["FieldName"] = row["MappingName"] = row["ToQueryFieldName"] = "InvoiceNo";
                row["FieldCaption"] = "Order";
                row["DataType"] = "t_Code";
                row["Visible"] = row["Visibility"] = row["ShowSeq"] = row["CanBeEmpty"] = row["PrintDisplay"] = 1;
                row["MaxLength"] = 20;
                row["ColumnWidth"] = 2;
                row["RowHeight"] = 1;
                row["Width"] = 100;
                row["Width_rpt"] = 25f;
                row["AggregateComputeDftType"] = row["MaxValue"] = row["MinValue"] = row["AggregateGroupDftSeq"] = DBNull.Value;
                result.Rows.Add(row);
                if (configTable == "_BizResult")
                {
                    // and the bill's payment progress, which the reconciliation result draws as a bar
                    DataRow progress = result.NewRow();
                    progress.ItemArray = row.ItemArray;
                    progress["FieldName"] = progress["MappingName"] = progress["ToQueryFieldName"] = "GathingStatusProcess";
                    progress["ShowSeq"] = 2;
                    result.Rows.Add(progress);
                }
            }
            else if (configTable == "_BizQueryHeaderButton")
            {
                Columns(result, typeof(string), "MTButtonAction MTButtonText ButtonCall MTButtonParent ButtonGroupText");
                Columns(result, typeof(int), "MTButtonSeq Visible Visibility Enabled BizMTButtonID");
            }
            else if (configTable == "_Shortcut")
            {
                Columns(result, typeof(string), "MTButtonAction KeyOther KeyAccess");
                Columns(result, typeof(bool), "KeyAlt KeyControl KeyShift");
            }
            else if (wsType == WS.WS_FieldControl)
            {
                result.Columns.Add("FieldName", typeof(string));
                Columns(result, typeof(bool), "RightFieldQuery RightFieldEdit");
            }
            else if (sql.Contains("exec CST_") || wsType == WS.WS_Execute)
            {
                // the user's saved criteria projects: none
                Columns(result, typeof(string), "CriteriaProject FieldName OrderBy FieldLogic FieldLogicText FieldBracketLeft " +
                    "FieldBracketLeftText FieldCompare FieldValue FieldBracketRight FieldBracketRightText FieldMultiValue FieldCaption " +
                    "DataType FormatString MaxValue MinValue TSCodeColumnName TSIDColumnName TSListColumns TSTextColumnName MappingName");
                Columns(result, typeof(int), "BizObjID FieldLocation ShowSeq CSTCriteriaProjectID FrozenColCount ListUseDefault " +
                    "OrderUseDefault AutoClearQuickFilter DisableQuickFilter MenuID DevMenuFlag CriteriaRelation FieldMultiLogic " +
                    "ControlType HasPrompt MaxLength NCodeClassID PromptBizObjID TSGetFocusMember TSLostFocusMember TSValueMember " +
                    "TextAlign Alignment ColumnNeedSum PrintDisplay Visible IsAutoUsed");
                result.Columns.Add("Width_rpt", typeof(float));
            }
            else if (wsType == WS.WS_GetPage)
            {
                Columns(result, typeof(string), "InvoiceNo GathingStatusProcess");
                result.Rows.Add("MI-4", "50");
                answer.Tables.Add("OutParm").Columns.Add("TotalRecordCount", typeof(int));
                answer.Tables["OutParm"].Rows.Add(1);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        // Opens the page by its URL as a menu does, the user accepting the criteria dialog; the grid shows the bill read
        // and the material-sale filter stands beside it.
        private void QueryShowsTheBill<TPage>(string url, Action<DataGridView> check = null) where TPage : Control
        {
            ModuleLoader.Load();
            using (FrmMain main = new FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.OfType<UICriteria>().Any());
                    if (dialog == null) return;
                    user.Stop();
                    dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                };
                user.Start();
                RequestPage.ShowMainPage(RequestPage.GetPageByURL(url), false);

                TPage page = Assert.IsType<TPage>(Assert.Single(main.TabApp.TabPages.Cast<TabPage>()).Controls[0]);
                DataGridView grid = page.Controls.Find("grdMain", true).OfType<DataGridView>().Single();
                Assert.Equal("MI-4", Convert.ToString(grid.Rows[0].Cells["InvoiceNo"].Value));
                Assert.Single(grid.Parent.Controls.OfType<MaterialSellFilter>());
                check?.Invoke(grid);
                main.Close();
            }
        }

        [Fact]
        public void PageUrl30072ShowsThePrefactoryBills()
        {
            QueryShowsTheBill<ZalveZa.SM.MaterialSell.SMInvoiceMaterial4AllBill_q>("30072?_BizObjID=3130");
        }

        [Fact]
        public void PageUrl30074ShowsTheBillsToReconcile_WithTheirPaymentProgress()
        {
            QueryShowsTheBill<ZalveZa.SM.MaterialSell.SMInvoiceMaterialGathering_q>("30074?_BizObjID=3130", grid =>
            {
                var progress = Assert.IsType<ZalveZa.Controls.TSDataGridViewProcessCell>(grid.Rows[0].Cells["GathingStatusProcess"]);
                Assert.Equal("50", Convert.ToString(progress.FormattedValue));
                Assert.True(progress.IsDisplayProcess);
            });
        }

        [Fact]
        public void PageUrl30068UnderTheSaleSceneShowsTheSaleOrders()
        {
            QueryShowsTheBill<ZalveZa.SM.MaterialSell.SMInvoiceMaterialHeader_q>("30068?_BizObjID=3130&sySceneByMenu=20024");
        }

        [Fact]
        public void PageUrl30075ShowsTheBills_AndTheFilterQueriesAgain()
        {
            ModuleLoader.Load();
            using (FrmMain main = new FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.OfType<UICriteria>().Any());
                    if (dialog == null) return;
                    user.Stop();
                    dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                };
                user.Start();
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("30075?_BizObjID=3130"), false);

                ZalveZa.SM.SMInvoiceMaterialInStock_q page = Assert.IsType<ZalveZa.SM.SMInvoiceMaterialInStock_q>(
                    Assert.Single(main.TabApp.TabPages.Cast<TabPage>()).Controls[0]);
                DataGridView grid = page.Controls.Find("grdMain", true).OfType<DataGridView>().Single();
                Assert.Equal("MI-4", Convert.ToString(grid.Rows[0].Cells["InvoiceNo"].Value));

                // the filter stands beside the grid; the user's click on its splitter's button opens its panel
                Control host = grid.Parent;
                Assert.Single(host.Controls.OfType<MaterialSellFilter>());
                TSSplitterExt splitter = host.Controls.OfType<TSSplitterExt>().Single();
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                System.Drawing.Rectangle button = (System.Drawing.Rectangle)typeof(TSSplitterExt).GetField("rectButton", flags).GetValue(splitter);
                typeof(TSSplitterExt).GetMethod("OnMouseClick", flags).Invoke(splitter, new object[] {
                    new MouseEventArgs(MouseButtons.Left, 1, button.X + button.Width / 2, button.Y + button.Height / 2, 0) });
                int queries = requests.Count(r => r.Key == WS.WS_GetPage);
                ((Button)page.Controls.Find("btnSearchAll", true).Single()).PerformClick();
                Assert.Equal(queries + 1, requests.Count(r => r.Key == WS.WS_GetPage));
                main.Close();
            }
        }
    }
}
