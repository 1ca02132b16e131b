// AM's customers' sales by sales type and month (page 32017) opened by its URL as the menus open it, through 056's
// PageRouter as the module loader joins it: its query runs, and each sales-type column of the result
// (InvoiceAmount_<type>) gets a grid column captioned with the type's name (view 30300, code class 1007) beside
// the configured amount column. The server is a fake behind WSSynCaller's Transport seam.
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
    public class AMSalesTypePageTests : IDisposable
    {
        private readonly List<string> views = new List<string>();

        public AMSalesTypePageTests()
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
            DataRow parms = request.Tables["Parms"].Rows[0];
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(parms["TableName"]) : "";
            int viewType = wsType == WS.WS_GetOnePage ? Convert.ToInt32(parms["ViewType"]) : 0;
            string sql = parms.Table.Columns.Contains("SQL") ? Convert.ToString(parms["SQL"]) : "";
            if (wsType == WS.WS_GetOnePage) views.Add(viewType + ":" + parms["Filter"]);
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
                // the object's result columns: the customer and the amount, the template of the sales-type columns
                Fill(result, new[] { "CustomerName", "InvoiceAmount" }, new object[,]
                {
                    { "FieldName", "" }, { "FieldCaption", "" }, { "ShowSeq", 1 }, { "MappingName", "" }, { "RealFieldName", "" }, { "UpperHeaderText", "" }, { "Width", 100 },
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
            else if (viewType == 30300)
            {
                // the sales types (code class 1007)
                result.Columns.Add("NCodeItemID", typeof(int));
                result.Columns.Add("NCodeName", typeof(string));
                result.Rows.Add(3, "零售");
                result.Rows.Add(4, "工程");
            }
            else if (wsType == WS.WS_GetPage)
            {
                // the page's query: two customers' amounts, in all and by sales type (retail 3, none 0)
                result.Columns.Add("CustomerName", typeof(string));
                foreach (string column in new[] { "InvoiceAmount", "InvoiceAmount_3", "InvoiceAmount_0" })
                    result.Columns.Add(column, typeof(decimal));
                result.Rows.Add("Alpha", 150m, 100m, 50m);
                result.Rows.Add("Beta", 80m, 80m, 0m);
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

        private static void Fill(DataTable table, string[] fields, object[,] columns)
        {
            Fill(table, false, columns);
            int seq = 1;
            foreach (string field in fields)
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < columns.GetLength(0); i++) row[i] = columns[i, 1];
                row["FieldName"] = row["RealFieldName"] = row["FieldCaption"] = field;
                row["ShowSeq"] = seq++;
                table.Rows.Add(row);
            }
        }

        [Fact]
        public void PageUrl32017ShowsEachSalesTypeAsAnAmountColumn()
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
                IPageApp page = RequestPage.GetPageByURL("32017?_BizObjID=10330");
                Assert.IsType<ZalveZa.AM.CustomerSalesType4Month_q>(page);
                RequestPage.ShowMainPage(page, false);
                user.Stop();

                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().First();
                DataView rows = Assert.IsAssignableFrom<DataView>(grid.DataSource);
                Assert.Equal(new[] { "Alpha", "Beta" }, rows.Cast<DataRowView>().Select(r => (string)r["CustomerName"]));
                // the sales types asked for, and their columns captioned by name (no type: its own caption)
                Assert.Contains(views, v => v.StartsWith("30300:"));
                DataGridViewColumn retail = grid.Columns["InvoiceAmount_3"];
                Assert.Equal("零售", retail.HeaderText);
                Assert.True(retail.Visible);
                Assert.Equal(100m, grid.Rows[0].Cells["InvoiceAmount_3"].Value);
                Assert.Equal("无销售类型", grid.Columns["InvoiceAmount_0"].HeaderText);
                main.Close();
            }
        }
    }
}
