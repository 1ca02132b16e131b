using System;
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
    /// BD's door numbers of item colours (page 31036), opened by its URL as SM's door invoice opens it (read-only)
    /// through 058's BDPageFactory: the rows are listed in a read-only grid, and the material-series and product
    /// boxes above it filter them by what they contain, the characters a filter treats specially taken as typed.
    /// The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDItemColorDoorNumPageTests : IDisposable
    {
        public BDItemColorDoorNumPageTests()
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
            DataTable parms = request.Tables["Parms"];
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(parms.Rows[0]["TableName"]) : "";
            string sql = parms.Columns.Contains("SQL") ? Convert.ToString(parms.Rows[0]["SQL"]) : "";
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
                // the object's result columns: the material series and the product
                foreach (string name in new[] { "MeterialSeriesNCodeName", "ItemAttrib4" })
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
                // the object's toolbar buttons: none of its own
                foreach (string column in new[] { "MTButtonAction", "MTButtonText", "ButtonCall", "MTButtonParent", "ButtonGroupText", "ImageResName", "KeyOther", "KeyAccess" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "MTButtonSeq", "Visible", "Visibility", "Enabled", "BizMTButtonID", "MTButtonType", "Visible_Add", "Visible_Edit", "Enabled_Add", "Enabled_Edit" })
                    result.Columns.Add(column, typeof(int));
                foreach (string column in new[] { "KeyAlt", "KeyShift", "KeyControl", "HasChildButton" })
                    result.Columns.Add(column, typeof(bool));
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
            else if (wsType == WS.WS_GetPage)
            {
                // the door numbers: two of series AL-60 (one for 50% doors), one of AL-80
                result.Columns.Add("MeterialSeriesNCodeName", typeof(string));
                result.Columns.Add("ItemAttrib4", typeof(string));
                result.Rows.Add("AL-60", "D100");
                result.Rows.Add("AL-60", "D100 50%");
                result.Rows.Add("AL-80", "D200");
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(3);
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
        public void PageUrl31036ListsTheDoorNumbersReadOnlyAndFiltersThemBySeriesAndProduct()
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
                IPageApp page = RequestPage.GetPageByURL("31036?_BizObjID=11122&IsReadOnly=1");
                Assert.IsType<ZalveZa.BD.MMItemColorDoorNum_q>(page);
                RequestPage.ShowMainPage(page, false);

                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().First(g => g.Rows.Count == 3);
                Assert.True(grid.ReadOnly);
                ZalveZa.Controls.TSEditor series = ((Control)page).Controls.Find("txtEditorNew1", true).OfType<ZalveZa.Controls.TSEditor>().Single();
                ZalveZa.Controls.TSEditor product = ((Control)page).Controls.Find("txtBmNodecodecolor", true).OfType<ZalveZa.Controls.TSEditor>().Single();

                series.Value4DB = "60";
                series.FireValueChangedByEdit();
                Assert.Equal(new[] { "D100", "D100 50%" }, Products(grid));
                product.Value4DB = "0%";
                product.FireValueChangedByEdit();
                Assert.Equal(new[] { "D100 50%" }, Products(grid));
                series.Value4DB = "";
                product.Value4DB = "D";
                product.FireValueChangedByEdit();
                Assert.Equal(new[] { "D100", "D100 50%", "D200" }, Products(grid));
                main.Close();
            }
        }

        private static string[] Products(DataGridView grid)
        {
            return ((DataView)grid.DataSource).Cast<DataRowView>().Select(r => (string)r["ItemAttrib4"]).ToArray();
        }
    }
}
