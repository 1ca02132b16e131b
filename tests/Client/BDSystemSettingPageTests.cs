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
    /// BD's system settings (page 31015), opened by its URL as CM's system settings page opens it, through 058's
    /// BDPageFactory: the setting categories (procedure view 1009800) the user holds the right to fill the tree, the
    /// first category's settings are listed, and a value edited is saved (procedure 1009800) and read back. The
    /// server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDSystemSettingPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();
        private readonly Dictionary<string, string> settings = new Dictionary<string, string>
        {
            { "TSQueryMaxRows", "500" }, { "TSQueryPageRows", "50" },
        };

        public BDSystemSettingPageTests()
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
            if (configTable == "_BizObj")
            {
                // the object: its settings grid allows updates
                foreach (string column in ("BizObjTitle BizObjTitle4QueryPage DGInputValidateField DGRowSeqColumnName DPCustomTableName " +
                    "DPSaveAddButtonName DPSaveEditButtonName PKey RecordLogKeyFieldName ScrollPagingModeKeyFields").Split(' '))
                    result.Columns.Add(column, typeof(string));
                foreach (string column in ("AutoQuery BDBillClassID CriteriaPageHideGrid CriteriaPageHideResult CriteriaPageHideSort DGAdd_Approved " +
                    "DGAdd_Canceled DGAdd_Completed DGAdd_VersionDone DGDelete_Approved DGDelete_Canceled DGDelete_Completed DGDelete_VersionDone " +
                    "DGForbidQuickFilter DGSumLineStyle DGUpdate_Approved DGUpdate_Canceled DGUpdate_Completed DGUpdate_VersionDone DataGridAllowAdd " +
                    "DataGridAllowDelete DataGridAllowEmpty DataGridAllowUpdate EditPageType HasChildBizObj HasRedBill HideAddButton HideCriteriaPage " +
                    "HideEditCloseButton HideEditImageColumn HidePreviewButton HideQueryButton HideQueryTabCloseButton HideViewImageColumn IsChildBizObj " +
                    "IsSelectAllFields MISPType_Delete MISPType_Insert MISPType_Update MTSPType MTSelectType PageNeedShowStatus PrintControl " +
                    "QueryFromLastPage QueryNeedPaging QuerySPType QuerySelectType QueryTabPageType TryCache").Split(' '))
                    result.Columns.Add(column, typeof(int));
                DataRow bizObj = result.NewRow();
                foreach (DataColumn column in result.Columns)
                    bizObj[column] = column.DataType == typeof(string) ? (object)"" : 0;
                bizObj["DataGridAllowUpdate"] = 1;
                result.Rows.Add(bizObj);
            }
            else if (configTable == "_BizCriteria")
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
                // the object's result columns: the setting and its value
                foreach (string name in new[] { "ConfigKey", "ConfigValue" })
                    Fill(result, true, new object[,]
                    {
                        { "FieldName", name }, { "FieldCaption", name }, { "ShowSeq", 1 }, { "MappingName", name }, { "UpperHeaderText", "" }, { "Width", 100 },
                        { "Visible", 1 }, { "Visibility", 1 }, { "Frozen", 0 }, { "TextAlign", 0 }, { "EditorType", 0 },
                        { "DefaultValue", "" }, { "FieldExpression", "" }, { "ExpRelateFields", "" }, { "ColumnNeedSum", 0 },
                        { "PrintDisplay", 1 }, { "Width_rpt", 25f }, { "Alignment", 0 }, { "IsAlternatingColumn", 0 }, { "AlternatingSameHide", 0 }, { "TextBoxReadOnly", name == "ConfigKey" ? 1 : 0 }, { "CanBeEmpty", 1 },
                        { "TSInitIDColumn", 0 }, { "TSInitCodeColumn", 0 }, { "TSInitTextColumn", 0 }, { "AlwaysSelected", 0 },
                        { "ControlType", 0 }, { "DataType", "t_Code" }, { "FormatString", "" }, { "HasPrompt", 0 }, { "MaxLength", 20 },
                        { "MaxValue", "" }, { "MinValue", "" }, { "NCodeClassID", 0 }, { "PromptBizObjID", 0 }, { "PromptReturnField", "" },
                        { "TSCodeColumnName", "" }, { "TSGetFocusMember", 0 }, { "TSIDColumnName", "" }, { "TSListColumns", "" },
                        { "TSLostFocusMember", 0 }, { "TSTextColumnName", "" }, { "TSValueMember", 0 }, { "ReadOnly", name == "ConfigKey" ? 1 : 0 },
                    });
            }
            else if (configTable == "_BizQueryHeaderButton")
            {
                // the object's toolbar buttons: none configured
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
            else if (sql.Contains("exec CST_") || (wsType == WS.WS_Execute && spType != 1003700 && spType != 1009800))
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
            else if (wsType == WS.WS_GetOnePage && Convert.ToInt32(parms.Rows[0]["ViewType"]) == 1009800)
            {
                // the setting categories
                result.Columns.Add("ConfigCategoryID", typeof(int));
                result.Columns.Add("ConfigCategoryName", typeof(string));
                result.Rows.Add(100, "System");
                result.Rows.Add(200, "Accounts");
                result.Rows.Add(2800, "Stock");
            }
            else if (spType == 1003700)
            {
                // the user's rights: all but the accounts settings (Sys_SystemCommon)
                result.Columns.Add("@HasPermission", typeof(string));
                result.Columns.Add("@OperationName", typeof(string));
                string code = Convert.ToString(request.Tables["IN"].Rows[0]["ButtonOperationCode"]);
                result.Rows.Add(code == "Sys_SystemCommon" ? "0" : "1", code);
            }
            else if (spType == 1009800)
            {
                // a setting saved
                DataRow saved = request.Tables["IN"].Rows[0];
                settings[Convert.ToString(saved["ConfigKey"])] = Convert.ToString(saved["ConfigValue"]);
            }
            else if (wsType == WS.WS_GetPage)
            {
                result.Columns.Add("ConfigID", typeof(int));
                result.Columns.Add("ConfigKey", typeof(string));
                result.Columns.Add("ConfigValue", typeof(string));
                result.Columns.Add("CanBeEmpty", typeof(bool));
                result.Columns.Add("ReadOnly", typeof(bool));
                result.Columns.Add("ConfigDBType", typeof(byte));
                foreach (KeyValuePair<string, string> setting in settings)
                    result.Rows.Add(result.Rows.Count + 1, setting.Key, setting.Value, true, false, (byte)0);
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(settings.Count);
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
        public void PageUrl31015ShowsTheCategorysSettingsAndSavesAnEditedValue()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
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
                IPageApp page = RequestPage.GetPageByURL("31015?_BizObjID=10098");
                Assert.IsType<ZalveZa.BD.SBConfig>(page);
                RequestPage.ShowMainPage(page, false);

                // the categories the user holds the right to
                TreeView categories = ((Control)page).Controls.OfType<TreeView>().Single();
                Assert.Equal(new[] { "System", "Stock" }, categories.Nodes.Cast<TreeNode>().Select(n => n.Text));
                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().First(g => g.Rows.Count == 2);
                Assert.Equal("500", grid["ConfigValue", 0].Value);

                // a value edited is saved, and read back when the category is shown again
                grid.CurrentCell = grid["ConfigValue", 0];
                // (the grid edits as a cell is entered)
                Assert.True(grid.IsCurrentCellInEditMode || grid.BeginEdit(true));
                grid.EditingControl.Text = "1000";
                grid.EndEdit();
                Assert.Equal("1000", settings["TSQueryMaxRows"]);
                categories.SelectedNode = categories.Nodes[1];
                categories.SelectedNode = categories.Nodes[0];
                Assert.Equal("1000", grid["ConfigValue", 0].Value);
                main.Close();
            }
        }
    }
}
