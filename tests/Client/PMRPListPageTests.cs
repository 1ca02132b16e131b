// PM's lists (purchase orders 39007, purchase applications 39009) and RP's (payments 41003, other receipts 41007
// and payments 41009) by their URLs, through 064's PageRouter and 066's PageRequestRouter as the module loader
// joins them (their AssemblyStarts): shown
// (a criteria dialog confirmed as it stands), each queries its object and lists the rows the server reads. The
// server is a fake behind WSSynCaller's Transport seam serving the object's configuration (one result column).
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
    public class PMRPListPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();
        private string[] resultColumns = new string[0];
        // criteria editors the object configures, with their default values (none unless a test sets them)
        private readonly Dictionary<string, string> criteriaDefaults = new Dictionary<string, string>();

        public PMRPListPageTests()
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
                foreach (KeyValuePair<string, string> field in criteriaDefaults)
                {
                    DataRow editor = result.Rows.Add(result.NewRow().ItemArray);
                    foreach (DataColumn column in result.Columns)
                        if (!column.ColumnName.StartsWith("Aggregate")) editor[column] = column.DataType == typeof(string) ? (object)"" : 0;
                    editor["FieldName"] = editor["FieldCaption"] = field.Key;
                    editor["DefaultValue"] = field.Value;
                    editor["DataType"] = "t_Code";
                    editor["Visible"] = editor["Visibility"] = editor["CanBeEmpty"] = 1;
                    editor["ColumnWidth"] = 2;
                    editor["RowHeight"] = 1;
                    editor["MaxLength"] = 20;
                }
            }
            else if (configTable == "_BizResult")
            {
                // the object's one result column, ItemCode
                Fill(result, true, new object[,]
                {
                    { "FieldName", "ItemCode" }, { "FieldCaption", "Item" }, { "ShowSeq", 1 }, { "MappingName", "ItemCode" }, { "UpperHeaderText", "" }, { "Width", 100 },
                    { "Visible", 1 }, { "Visibility", 1 }, { "Frozen", 0 }, { "TextAlign", 0 }, { "EditorType", 0 },
                    { "DefaultValue", "" }, { "FieldExpression", "" }, { "ExpRelateFields", "" }, { "ColumnNeedSum", 0 },
                    { "PrintDisplay", 1 }, { "Width_rpt", 25f }, { "Alignment", 0 }, { "IsAlternatingColumn", 0 }, { "AlternatingSameHide", 0 }, { "TextBoxReadOnly", 1 }, { "CanBeEmpty", 1 },
                    { "TSInitIDColumn", 0 }, { "TSInitCodeColumn", 0 }, { "TSInitTextColumn", 0 }, { "AlwaysSelected", 0 },
                    { "ControlType", 0 }, { "DataType", "t_Code" }, { "FormatString", "" }, { "HasPrompt", 0 }, { "MaxLength", 20 },
                    { "MaxValue", "" }, { "MinValue", "" }, { "NCodeClassID", 0 }, { "PromptBizObjID", 0 }, { "PromptReturnField", "" },
                    { "TSCodeColumnName", "" }, { "TSGetFocusMember", 0 }, { "TSIDColumnName", "" }, { "TSListColumns", "" },
                    { "TSLostFocusMember", 0 }, { "TSTextColumnName", "" }, { "TSValueMember", 0 }, { "ReadOnly", 1 },
                });
                foreach (string column in resultColumns)
                {
                    DataRow more = result.Rows.Add(result.Rows[0].ItemArray);
                    more["FieldName"] = more["MappingName"] = column;
                }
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
                answer.Tables.Add("OutParm");
            }
            else if (wsType == WS.WS_GetPage)
            {
                // the list's rows
                result.Columns.Add("ItemCode", typeof(string));
                foreach (string column in resultColumns)
                    result.Columns.Add(column, typeof(string));
                result.Rows.Add("RP-0301");
                result.Rows.Add("RP-0307");
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(2);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static void Fill(DataTable table, bool addRow, object[,] columns)
        {
            DataRow row = table.NewRow();
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                table.Columns.Add((string)columns[i, 0], columns[i, 1].GetType());
                row[i] = columns[i, 1];
            }
            if (addRow) table.Rows.Add(row);
        }

        [Theory]
        [InlineData("39009", "20101", typeof(ZalveZa.PM.PMApplicationHeader_q))]
        [InlineData("41003", "10151", typeof(ZalveZa.RP.RPPaymentHeader_q))]
        [InlineData("41007", "11096", typeof(ZalveZa.RP.RPOtherReceiveHeaderDetail_q))]
        [InlineData("41009", "11097", typeof(ZalveZa.RP.RPOtherPaymentHeaderDetail_q))]
        public void ListShownQueriesItsObjectAndListsTheRows(string url, string bizObjID, Type pageType)
        {
            Show(url, bizObjID, pageType);
        }

        // RP's fund book (41011): its criteria adapter takes its fiscal-year and period editors once they are
        // created, and the query asks the server (32110) for the dates of the chosen fiscal range.
        [Fact]
        public void FundBookQueriesTheChosenFiscalRange()
        {
            criteriaDefaults["FiscalYear"] = "2026";
            criteriaDefaults["FiscalYearTo"] = "2026";
            criteriaDefaults["FiscalPeriod"] = "3";
            criteriaDefaults["FiscalPeriodTo"] = "5";
            resultColumns = new[] { "FiscalYearPeriod", "BalanceAmount", "BaseBalanceAmount" };
            // the rows under the period's opening balance
            Show("41011", "1255", typeof(ZalveZa.RP.FundBook_q), 3);
            DataRow range = requests.Single(r => r.Key == WS.WS_Execute && Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["SPType"]) == 32110)
                .Value.Tables["IN"].Rows[0];
            Assert.Equal(new object[] { 2026, 3, 2026, 5 }, new[] { range["FiscalYearFrom"], range["FiscalPeriodFrom"], range["FiscalYearTo"], range["FiscalPeriodTo"] });
        }

        private void Show(string url, string bizObjID, Type pageType, int rows = 2)
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                // a criteria dialog the page may open with: the user confirms it as it stands
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null || dialog.AcceptButton == null) return;
                    dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                };
                user.Start();
                IPageApp page = RequestPage.GetPageByURLParams(new string[] { url, "_BizObjID", bizObjID });
                Assert.IsType(pageType, page);
                RequestPage.ShowMainPage(page, false);
                user.Stop();

                Assert.Equal(bizObjID, Convert.ToString(requests.FindLast(r => r.Key == WS.WS_GetPage).Value.Tables["Parms"].Rows[0]["BizObjID"]));
                Assert.Contains(((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>(), g => g.Rows.Count == rows);
                main.Close();
            }
        }
    }
}
