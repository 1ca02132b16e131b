// PT's process project pages (PTProductProcessProjectNew and the production tasks' PTProductionTaskProcessProject:
// the lines, a date column pair for each work procedure shown in the work process) as the program builds them,
// their queries answered by a fake server behind WSSynCaller's Transport seam. 065 has no page factory, so the
// pages are created as a menu's (StringDict) page is.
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
    public class PTProcessProjectPageTests : IDisposable
    {
        private string[] resultFields;
        private DataTable queryRows;

        public PTProcessProjectPageTests()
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
            if (configTable == "_BizCriteria")
            {
                // the object's criteria: none (the columns only), so the page queries without a criteria dialog
                Fill(result, false, new object[,]
                {
                    { "BizObjID", 0 }, { "FieldName", "" }, { "FieldCaption", "" }, { "DataType", "" }, { "ControlType", 0 },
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
                // the object's result columns
                Fill(result, resultFields, new object[,]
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
            else if (wsType == WS.WS_DirectQuery && sql.Contains("PTWorkProcedure"))
            {
                // the work procedures shown in the work process (no route chosen)
                result.Columns.Add("IsShowInWorkProcess", typeof(int));
                result.Columns.Add("ShowIndexInWorkProcess", typeof(int));
                result.Columns.Add("NCodeName", typeof(string));
                result.Columns.Add("WorkProcedureNCodeID", typeof(long));
                result.Rows.Add(1, 1, "下料", 7L);
                result.Rows.Add(1, 2, "组装", 9L);
            }
            else if (wsType == WS.WS_GetPage)
            {
                // the page's query
                answer.Tables.Remove(result);
                answer.Tables.Add(queryRows.Copy());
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

        /// <summary>The queried lines show, with the begin/end date columns of each work procedure the work
        /// process shows captioned 开始时间/结束时间 under the procedure's name, after the line's own columns in the
        /// procedures' order.</summary>
        [Theory]
        [InlineData(typeof(ZalveZa.PT.ProductPlan.PTProductProcessProjectNew))]
        [InlineData(typeof(ZalveZa.PT.ProductPlan.PTProductionTaskProcessProject))]
        public void ShowsTheLinesWithADateColumnPairForEachWorkProcedure(Type pageType)
        {
            resultFields = new[] { "InvoiceDetailID", "InvoiceNo", "ACTBegin_7", "ACTEnd_7", "ACTBegin_9", "ACTEnd_9" };
            queryRows = new DataTable("Result");
            queryRows.Columns.Add("InvoiceDetailID", typeof(long));
            queryRows.Columns.Add("InvoiceNo", typeof(string));
            foreach (string column in new[] { "ACTBegin_7", "ACTEnd_7", "ACTBegin_9", "ACTEnd_9" })
                queryRows.Columns.Add(column, typeof(DateTime));
            queryRows.Rows.Add(11L, "SO-1", new DateTime(2026, 3, 2), new DateTime(2026, 3, 3), DBNull.Value, DBNull.Value);
            queryRows.Rows.Add(12L, "SO-2", DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            {
                main.Show();
                StringDict parms = new StringDict();
                parms["_BizObjID"] = "20082";
                IPageApp page = (IPageApp)Activator.CreateInstance(pageType, parms);
                using (Timer user = new Timer { Interval = 200 })
                {
                    // a criteria dialog the page opens with is confirmed as the user would
                    user.Tick += (sender, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                        if (dialog == null) return;
                        if (dialog.AcceptButton == null) { dialog.BeginInvoke(new MethodInvoker(dialog.Close)); return; }
                        dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                    };
                    user.Start();
                    RequestPage.ShowMainPage(page, false);
                    user.Stop();
                }
                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().First();
                DataView rows = Assert.IsAssignableFrom<DataView>(grid.DataSource);
                Assert.Equal(new[] { "SO-1", "SO-2" }, rows.Cast<DataRowView>().Select(r => (string)r["InvoiceNo"]));
                ZalveZa.UIControl.TSDataGridViewTextBoxColumn begin7 = Assert.IsType<ZalveZa.UIControl.TSDataGridViewTextBoxColumn>(grid.Columns["ACTBegin_7"]);
                Assert.Equal("开始时间", begin7.HeaderText);
                Assert.Equal("下料", begin7.UpperHeaderText);
                Assert.True(begin7.Visible);
                ZalveZa.UIControl.TSDataGridViewTextBoxColumn end9 = Assert.IsType<ZalveZa.UIControl.TSDataGridViewTextBoxColumn>(grid.Columns["ACTEnd_9"]);
                Assert.Equal("结束时间", end9.HeaderText);
                Assert.Equal("组装", end9.UpperHeaderText);
                // the procedures' columns follow the line's own, in the procedures' order
                Assert.True(grid.Columns["InvoiceNo"].DisplayIndex < begin7.DisplayIndex);
                Assert.True(begin7.DisplayIndex < end9.DisplayIndex);
                main.Close();
            }
        }
    }
}
