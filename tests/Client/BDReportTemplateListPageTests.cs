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
    /// BD's report templates page (1063), opened by its URL through 058's BDPageFactory as a prompt for a page's
    /// templates not yet linked (IsPrompt=1): the query asks for that page's unlinked templates, and each template
    /// listed shows the printer chosen for it on this machine. The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDReportTemplateListPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public BDReportTemplateListPageTests()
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
            requests.Add(new KeyValuePair<int, DataSet>(wsType, request));
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(request.Tables["Parms"].Rows[0]["TableName"]) : "";
            string sql = request.Tables["Parms"].Columns.Contains("SQL") ? Convert.ToString(request.Tables["Parms"].Rows[0]["SQL"]) : "";
            if (configTable == "_BizCriteria")
            {
                // the object's criteria: none (the columns only), so the page queries without a criteria dialog
                Fill(result, false, new object[,]
                {
                    { "FieldName", "" }, { "FieldCaption", "" }, { "DataType", "" }, { "ControlType", 0 },
                    { "Visible", 1 }, { "Visibility", 1 }, { "Forbidden", 0 }, { "ShowSeq", 1 }, { "DefaultValue", "" }, { "RangeInput", 0 },
                    { "HasPrompt", 0 }, { "PromptBizObjID", 0 }, { "NCodeClassID", 0 }, { "PromptReturnField", "" },
                    { "AggregateComputeDftType", "" }, { "AggregateGroupDftSeq", 0 }, { "ToQueryFieldName", "" },
                    { "MatchPattern", 0 }, { "AggregateRowToColumn", 0 }, { "EditorType", 0 }, { "EditorRow", 0 },
                    { "EditorColumn", 0 }, { "ColumnWidth", 2 }, { "RowHeight", 1 }, { "CanBeEmpty", 1 }, { "ReadOnly", 0 },
                    { "PromptStepAllowNotExists", 0 }, { "DefaultValueTo", "" }, { "MaxLength", 20 }, { "MaxValue", "" },
                    { "MinValue", "" }, { "FormatString", "" }, { "TextAlign", 0 }, { "TSValueMember", 0 }, { "TSGetFocusMember", 0 },
                    { "TSLostFocusMember", 0 }, { "TSIDColumnName", "" }, { "TSCodeColumnName", "" }, { "TSTextColumnName", "" },
                    { "TSListColumns", "" },
                });
            }
            else if (configTable == "_BizResult")
            {
                // the object's result columns: the template and its name
                foreach (string name in new[] { "ReportTemplateID", "ReportTemplateName" })
                    Fill(result, true, new object[,]
                    {
                        { "FieldName", name }, { "FieldCaption", name }, { "ShowSeq", 1 }, { "MappingName", name }, { "UpperHeaderText", "" }, { "Width", 100 },
                        { "Visible", 1 }, { "Visibility", 1 }, { "Frozen", 0 }, { "TextAlign", 0 }, { "EditorType", 0 },
                        { "DefaultValue", "" }, { "FieldExpression", "" }, { "ExpRelateFields", "" }, { "ColumnNeedSum", 0 },
                        { "PrintDisplay", 1 }, { "Width_rpt", 25f }, { "Alignment", 0 }, { "IsAlternatingColumn", 0 }, { "AlternatingSameHide", 0 }, { "TextBoxReadOnly", 1 }, { "CanBeEmpty", 1 },
                        { "TSInitIDColumn", 0 }, { "TSInitCodeColumn", 0 }, { "TSInitTextColumn", 0 }, { "AlwaysSelected", 0 },
                        { "ControlType", 0 }, { "DataType", "t_Code" }, { "FormatString", "" }, { "HasPrompt", 0 }, { "MaxLength", 20 },
                        { "MaxValue", "" }, { "MinValue", "" }, { "NCodeClassID", 0 }, { "PromptBizObjID", 0 }, { "PromptReturnField", "" },
                        { "TSCodeColumnName", "" }, { "TSGetFocusMember", 0 }, { "TSIDColumnName", "" }, { "TSListColumns", "" },
                        { "TSLostFocusMember", 0 }, { "TSTextColumnName", "" }, { "TSValueMember", 0 }, { "ReadOnly", 1 },
                    });
            }
            else if (configTable == "_BizQueryHeaderButton")
            {
                // the object's toolbar buttons: none configured
                foreach (string column in new[] { "MTButtonAction", "MTButtonText", "ButtonCall", "MTButtonParent", "ButtonGroupText" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "MTButtonSeq", "Visible", "Visibility", "Enabled", "BizMTButtonID" })
                    result.Columns.Add(column, typeof(int));
            }
            else if (configTable == "_Shortcut")
            {
                foreach (string column in new[] { "MTButtonAction", "KeyOther", "KeyAccess" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "KeyAlt", "KeyControl", "KeyShift" })
                    result.Columns.Add(column, typeof(bool));
            }
            else if (wsType == WS.WS_FieldControl)
            {
                // the user's field rights: no field restricted
                result.Columns.Add("FieldName", typeof(string));
                result.Columns.Add("RightFieldQuery", typeof(bool));
                result.Columns.Add("RightFieldEdit", typeof(bool));
            }
            else if (sql.Contains("exec CST_") || wsType == WS.WS_Execute)
            {
                // the user's saved criteria projects: none saved
                foreach (string column in ("CriteriaProject FieldName OrderBy FieldLogic FieldLogicText FieldBracketLeft FieldBracketLeftText " +
                    "FieldCompare FieldValue FieldBracketRight FieldBracketRightText FieldMultiValue FieldCaption DataType FormatString MaxValue " +
                    "MinValue TSCodeColumnName TSIDColumnName TSListColumns TSTextColumnName MappingName").Split(' '))
                    result.Columns.Add(column, typeof(string));
                foreach (string column in ("BizObjID FieldLocation ShowSeq CSTCriteriaProjectID FrozenColCount ListUseDefault OrderUseDefault " +
                    "AutoClearQuickFilter DisableQuickFilter MenuID DevMenuFlag CriteriaRelation FieldMultiLogic ControlType HasPrompt MaxLength " +
                    "NCodeClassID PromptBizObjID TSGetFocusMember TSLostFocusMember TSValueMember TextAlign Alignment ColumnNeedSum PrintDisplay " +
                    "Visible IsAutoUsed").Split(' '))
                    result.Columns.Add(column, typeof(int));
                result.Columns.Add("Width_rpt", typeof(float));
            }
            else if (wsType == WS.WS_GetOnePage)
            {
                // the printers chosen on this machine (view 37802): template 12 prints on Office-1
                result.Columns.Add("ReportTemplateID", typeof(int));
                result.Columns.Add("PrinterName", typeof(string));
                result.Rows.Add(12, "Office-1");
            }
            else if (wsType == WS.WS_GetPage)
            {
                result.Columns.Add("ReportTemplateID", typeof(int));
                result.Columns.Add("ReportTemplateName", typeof(string));
                result.Rows.Add(12, "Invoice");
                result.Rows.Add(14, "Delivery note");
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(2);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static void Fill(DataTable table, bool addRow, object[,] columns)
        {
            for (int i = 0; i < columns.GetLength(0); i++)
                if (!table.Columns.Contains((string)columns[i, 0]))
                    table.Columns.Add((string)columns[i, 0], columns[i, 1].GetType());
            DataRow row = table.NewRow();
            for (int i = 0; i < columns.GetLength(0); i++)
                row[(string)columns[i, 0]] = columns[i, 1];
            if (addRow) table.Rows.Add(row);
        }

        [Fact]
        public void PageUrl1063ListsTheUnlinkedTemplatesWithThisMachinesPrinters()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                // the criteria dialog the page opens with: the user confirms it as it stands; later messages are closed
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null) return;
                    dialog.BeginInvoke(new MethodInvoker(() =>
                    {
                        if (dialog.AcceptButton is Button) ((Button)dialog.AcceptButton).PerformClick(); else dialog.Close();
                    }));
                };
                user.Start();
                // as the report template manager prompts for the templates of page 10 other than template 3
                IPageApp page = RequestPage.GetPageByURLParams(new string[] { "1063", "_BizObjID", "379", "IsPrompt", "1",
                    "BizObjID", "10", "IsQueryPage", "1", "ReportTemplateIDs", "3" });
                Assert.IsType<ZalveZa.BD.ReportTemplate_q>(page);
                RequestPage.ShowMainPage(page, false);

                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().First(g => g.Rows.Count == 2);
                DataView rows = (DataView)grid.DataSource;
                Assert.Equal("Office-1", rows.Table.Select("ReportTemplateID = 12")[0]["PrinterName"]);
                Assert.Equal(DBNull.Value, rows.Table.Select("ReportTemplateID = 14")[0]["PrinterName"]);
                main.Close();
            }

            DataSet query = requests.Last(r => r.Key == WS.WS_GetPage).Value;
            Assert.Contains(Values(query), v => v.Contains("BizObjID = 10 and IsQueryPage=1 and ReportInfoID is NULL and ReportTemplateID not in(3)"));
            // the printers' request (the query page's buttons also ask for the page's own templates, 37800)
            DataSet printers = requests.Single(r => r.Key == WS.WS_GetOnePage && Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["ViewType"]) != 37800).Value;
            Assert.Equal(37802, Convert.ToInt32(printers.Tables["Parms"].Rows[0]["ViewType"]));
            Assert.Contains("ReportTemplateID in(12,14) and MachineName='" + Environment.MachineName + "'", (string)printers.Tables["Parms"].Rows[0]["Filter"]);
        }

        private static IEnumerable<string> Values(DataSet request)
        {
            return request.Tables.Cast<DataTable>().SelectMany(t => t.Rows.Cast<DataRow>()).SelectMany(r => r.ItemArray).OfType<string>();
        }
    }
}
