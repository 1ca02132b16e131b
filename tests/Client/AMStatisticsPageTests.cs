// AM's statistics pages opened by their URLs as the menus open them, through 056's PageRouter as the module loader
// joins it: their queries run and the result grids add the columns the configuration lacks (per sales type, per
// month). The server is a fake behind WSSynCaller's Transport seam.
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
    public class AMStatisticsPageTests : IDisposable
    {
        private readonly List<string> views = new List<string>();
        private string[] resultFields;
        // the criteria editors the object configures (none unless a test names them)
        private string[] criteriaFields = new string[0];
        private DataTable queryRows;

        public AMStatisticsPageTests()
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
                foreach (string field in criteriaFields)
                {
                    DataRow editor = result.NewRow();
                    foreach (DataColumn column in result.Columns)
                        if (!column.ColumnName.StartsWith("Aggregate")) editor[column] = column.DataType == typeof(string) ? (object)"" : 0;
                    editor["FieldName"] = editor["FieldCaption"] = field;
                    editor["DataType"] = "t_Code";
                    editor["Visible"] = editor["Visibility"] = editor["CanBeEmpty"] = editor["ShowSeq"] = editor["RowHeight"] = 1;
                    editor["ColumnWidth"] = 2;
                    editor["MaxLength"] = 20;
                    result.Rows.Add(editor);
                }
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
            else if (viewType == 1009802)
            {
                // the user's chart settings for the object: none saved (the page draws with its defaults)
                foreach (string column in new[] { "ChartType", "IsCollect", "CollectThreshold", "PieSignStyle", "ColumnNum", "ColumnWay", "BizObjID" })
                    result.Columns.Add(column, typeof(int));
                foreach (string column in new[] { "CollectName", "PieStyle", "ColumnStyle" })
                    result.Columns.Add(column, typeof(string));
            }
            else if (viewType == 31101)
            {
                // the customers' mobile phones
                result.Columns.Add("NCodeItemID", typeof(int));
                result.Columns.Add("MobilePhoneNo", typeof(string));
                result.Rows.Add(501, "13900000501");
                result.Rows.Add(502, "13900000502");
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

        /// <summary>Page 32017 (customers' sales by sales type): each sales-type column (InvoiceAmount_type) is captioned
        /// with the type's name (view 30300, code class 1007), modelled on the configured amount column.</summary>
        [Fact]
        public void PageUrl32017ShowsEachSalesTypeAsAnAmountColumn()
        {
            resultFields = new[] { "CustomerName", "InvoiceAmount" };
            queryRows = new DataTable("Result");
            queryRows.Columns.Add("CustomerName", typeof(string));
            foreach (string column in new[] { "InvoiceAmount", "InvoiceAmount_3", "InvoiceAmount_0" })
                queryRows.Columns.Add(column, typeof(decimal));
            queryRows.Rows.Add("Alpha", 150m, 100m, 50m);
            queryRows.Rows.Add("Beta", 80m, 80m, 0m);
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            {
                main.Show();
                DataGridView grid = Open("32017?_BizObjID=10330", typeof(ZalveZa.AM.CustomerSalesType4Month_q));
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

        /// <summary>Page 32021 (customers' material sales by year): before the query the criteria add a column a
        /// month (1InvoiceQty ... 12InvoiceQty, captioned 一月 ... 十二月) modelled on the quantity column, which moves last.</summary>
        [Fact]
        public void PageUrl32021ShowsAQuantityColumnAMonth()
        {
            resultFields = new[] { "CustomerName", "InvoiceQty" };
            queryRows = new DataTable("Result");
            queryRows.Columns.Add("CustomerName", typeof(string));
            queryRows.Columns.Add("InvoiceQty", typeof(decimal));
            for (int month = 1; month <= 12; month++)
                queryRows.Columns.Add(month + "InvoiceQty", typeof(decimal));
            DataRow alpha = queryRows.Rows.Add("Alpha", 7m);
            alpha["3InvoiceQty"] = 4m;
            alpha["12InvoiceQty"] = 3m;

            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            {
                main.Show();
                DataGridView grid = Open("32021?_BizObjID=10331", typeof(ZalveZa.AM.SMMaterialCustomerSalesYearReport));
                Assert.Equal("Alpha", grid.Rows[0].Cells["CustomerName"].Value);
                Assert.Equal("三月", grid.Columns["3InvoiceQty"].HeaderText);
                Assert.Equal(4m, grid.Rows[0].Cells["3InvoiceQty"].Value);
                Assert.Equal("十二月", grid.Columns["12InvoiceQty"].HeaderText);
                Assert.True(grid.Columns["InvoiceQty"].DisplayIndex > grid.Columns["12InvoiceQty"].DisplayIndex);
                main.Close();
            }
        }

        /// <summary>Page 32001 (customers' monthly sales amounts): the query's rows show with a totals row (合计) summing
        /// the amounts and each customer's mobile phone read from the customers (view 31101); then the result grid reads
        /// the user's chart settings (view 1009802) to draw the charts beside the grid.</summary>
        [Fact]
        public void PageUrl32001ShowsTotalsAndPhonesOfTheCustomersMonthlyAmounts()
        {
            resultFields = new[] { "CustomerNCodeName", "OriginalInvoiceAmount" };
            // the summary basis and statistics date the criteria adapter takes once its editors are created
            criteriaFields = new[] { "SalesMonthCollectionGist", "StatisticsDateBy" };
            queryRows = new DataTable("Result");
            queryRows.Columns.Add("CustomerNCodeID", typeof(int));
            queryRows.Columns.Add("CustomerNCodeName", typeof(string));
            queryRows.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
            queryRows.Rows.Add(501, "Alpha", 150m);
            queryRows.Rows.Add(502, "Beta", 80m);
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            {
                main.Show();
                ZalveZa.MainForm.ModuleLoader.Load();
                IPageApp page = RequestPage.GetPageByURL("32001?_BizObjID=10044");
                Assert.IsType<ZalveZa.AM.CustomerSalesAmount4Month_q>(page);
                using (Timer user = new Timer { Interval = 200 })
                {
                    user.Tick += (sender, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                        if (dialog == null || dialog.AcceptButton == null) return;
                        dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                    };
                    user.Start();
                    try
                    {
                        RequestPage.ShowMainPage(page, false);
                    }
                    catch (NullReferenceException ex) when (Type.GetType("Mono.Runtime") != null && ex.StackTrace.Contains("ChartResultGrid.BuildChartLayout"))
                    {
                        // Mono's Chart leaves its border skin, 3D style and axes null, so drawing the charts stops
                        // there (after the grid is bound).
                    }
                    user.Stop();
                }
                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().First();
                DataView rows = Assert.IsAssignableFrom<DataView>(grid.DataSource);
                Assert.Equal(new[] { "Alpha", "Beta", "合计" }, rows.Cast<DataRowView>().Select(r => (string)r["CustomerNCodeName"]));
                Assert.Equal(230m, rows[2]["OriginalInvoiceAmount"]);
                Assert.Contains(views, v => v == "31101:NCodeItemID in (501,502)");
                Assert.Equal("13900000501", rows[0]["MobilePhoneNo"]);
                Assert.Contains(views, v => v.StartsWith("1009802:") && v.Contains("BizObjID = 10044"));
                main.Close();
            }
        }

        /// <summary>Page 32003 (items' monthly sales): the query's rows show with a totals row (合计, under the item name)
        /// summing the quantities and amounts.</summary>
        [Fact]
        public void PageUrl32003ShowsTheItemsMonthlySalesWithTheirTotals()
        {
            resultFields = new[] { "ItemNCodeName", "InvoiceQty", "OriginalTotalAmount" };
            queryRows = new DataTable("Result");
            queryRows.Columns.Add("ItemNCodeName", typeof(string));
            queryRows.Columns.Add("InvoiceQty", typeof(decimal));
            queryRows.Columns.Add("OriginalTotalAmount", typeof(decimal));
            queryRows.Rows.Add("Door A", 3m, 900m);
            queryRows.Rows.Add("Window B", 2m, 400m);
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            {
                main.Show();
                DataGridView grid = Open("32003?_BizObjID=10051", typeof(ZalveZa.AM.ItemSalesAmount4Month_q));
                DataView rows = Assert.IsAssignableFrom<DataView>(grid.DataSource);
                Assert.Equal(new[] { "Door A", "Window B", "合计" }, rows.Cast<DataRowView>().Select(r => (string)r["ItemNCodeName"]));
                Assert.Equal(5m, rows[2]["InvoiceQty"]);
                Assert.Equal(1300m, rows[2]["OriginalTotalAmount"]);
                main.Close();
            }
        }

        /// <summary>Opens the page of the URL in the main window, confirming a criteria dialog it may show, and
        /// returns its result grid.</summary>
        private static DataGridView Open(string url, Type pageType)
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            using (Timer user = new Timer { Interval = 200 })
            {
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null || dialog.AcceptButton == null) return;
                    dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                };
                user.Start();
                IPageApp page = RequestPage.GetPageByURL(url);
                Assert.IsType(pageType, page);
                RequestPage.ShowMainPage(page, false);
                user.Stop();
                return ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().First();
            }
        }
    }
}
