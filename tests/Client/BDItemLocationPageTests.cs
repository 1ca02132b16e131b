using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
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
    /// BD's item locations (page 31029), opened by its URL through 058's BDPageFactory: the locations are listed, and
    /// its Delete action deletes the selected locations in one call (procedure 1021602) and lists them again. The
    /// server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDItemLocationPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();
        private readonly SortedDictionary<long, string> locations = new SortedDictionary<long, string>
        {
            { 1, "A-01" }, { 2, "A-02" }, { 3, "B-01" }, { 4, "B-02" },
        };

        public BDItemLocationPageTests()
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
            DataTable parms = request.Tables["Parms"];
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(parms.Rows[0]["TableName"]) : "";
            string sql = parms.Columns.Contains("SQL") ? Convert.ToString(parms.Rows[0]["SQL"]) : "";
            int spType = parms.Columns.Contains("SPType") ? Convert.ToInt32(parms.Rows[0]["SPType"]) : 0;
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
                // the object's result columns: the location and its name
                foreach (string name in new[] { "ItemLocationID", "ItemLocationName" })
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
                // the object's toolbar buttons: Delete, a custom action
                foreach (string column in new[] { "MTButtonAction", "MTButtonText", "ButtonCall", "MTButtonParent", "ButtonGroupText", "ImageResName", "KeyOther", "KeyAccess", "ButtonOperationCode" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "MTButtonSeq", "Visible", "Visibility", "Enabled", "BizMTButtonID", "MTButtonType", "Visible_Add", "Visible_Edit", "Enabled_Add", "Enabled_Edit" })
                    result.Columns.Add(column, typeof(int));
                foreach (string column in new[] { "KeyAlt", "KeyShift", "KeyControl", "HasChildButton" })
                    result.Columns.Add(column, typeof(bool));
                result.Rows.Add("btnDelete", "Delete", "C1", "", "", "", "", "", "", 1, 1, 1, 1, 1, 0, 1, 1, 1, 1, false, false, false, false);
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
            else if (sql.Contains("exec CST_") || (wsType == WS.WS_Execute && spType != 1021602))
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
            else if (spType == 1021602)
            {
                // the locations deleted
                foreach (DataRow deleted in request.Tables["IN"].Rows)
                    locations.Remove(Convert.ToInt64(deleted["ItemLocationID"]));
            }
            else if (wsType == WS.WS_GetPage)
            {
                // the locations
                result.Columns.Add("ItemLocationID", typeof(long));
                result.Columns.Add("ItemLocationName", typeof(string));
                foreach (KeyValuePair<long, string> location in locations)
                    result.Rows.Add(location.Key, location.Value);
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(locations.Count);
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
        public void PageUrl31029ListsTheLocationsAndDeletesTheSelectedOnesInOneCall()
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
                IPageApp page = RequestPage.GetPageByURL("31029?_BizObjID=10216");
                Assert.IsType<ZalveZa.BD.BDItemLocation_q>(page);
                RequestPage.ShowMainPage(page, false);

                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().First(g => g.Rows.Count == 4);
                Assert.Equal("A-02", ((DataView)grid.DataSource)[1]["ItemLocationName"]);

                // locations 2 and 4 selected: both deleted in one call, and the list read again
                grid.ClearSelection();
                grid.Rows[1].Cells[0].Selected = true;
                grid.Rows[3].Cells[0].Selected = true;
                ZalveZa.Presentation.PresentationQuery query = (ZalveZa.Presentation.PresentationQuery)typeof(ZalveZa.UIBase.UIQuery)
                    .GetField("_QueryPresentation", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                query.PerformAction("btnDelete");
                DataTable deleted = requests.Single(r => r.Key == WS.WS_Execute
                    && Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["SPType"]) == 1021602).Value.Tables["IN"];
                Assert.Equal(new long[] { 2, 4 }, deleted.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["ItemLocationID"])).OrderBy(i => i));
                Assert.Equal(new[] { "A-01", "B-01" }, ((DataView)grid.DataSource).Cast<DataRowView>().Select(r => (string)r["ItemLocationName"]));
                main.Close();
            }
        }
    }
}
