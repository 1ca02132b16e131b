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
    /// BD's bill coding rules page (31026), opened by its URL through 058's BDPageFactory: beside the bill classes the
    /// coding rule of the first class (11) is found by its rule number (view 38400) and opened to edit, and choosing a
    /// class without a rule opens a new rule for it (the stock bills' without the repeat option). The server is a fake
    /// behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDBillCodingRulePageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public BDBillCodingRulePageTests()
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
                // the object's result columns: the bill class and its name
                foreach (string name in new[] { "BDBillClassID", "BDBillClassName" })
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
            else if (configTable == "_BizMaintenance")
            {
                // the rule's fields
                foreach (string name in new[] { "BillCodingID", "CodingCreateType", "BillNoAddType", "CodingDescription", "BillMaxID", "AllowRepeat" })
                    Fill(result, true, new object[,]
                    {
                        { "FieldName", name }, { "FieldCaption", name }, { "DataType", "t_Code" }, { "ControlType", (int)ZalveZa.UIControl.ERPEditorTypes.Text },
                        { "Visible", 1 }, { "Visible_Add", 1 }, { "Visible_Edit", 1 }, { "Visible_View", 1 }, { "Visibility", 1 },
                        { "ReadOnly_Add", 0 }, { "ReadOnly_Edit", 0 }, { "TextBoxReadOnly", 0 }, { "GroupSeq", 0 }, { "ShowSeq", 1 },
                        { "DefaultValue", "" }, { "FieldExpression", "" }, { "ExpRelateFields", "" }, { "ShowEditorTo", 0 }, { "NeedClear", 0 },
                        { "TSInitIDColumn", 0 }, { "TSInitCodeColumn", 0 }, { "TSInitTextColumn", 0 },
                        { "HasPrompt", 0 }, { "PromptBizObjID", 0 }, { "NCodeClassID", 0 }, { "PromptReturnField", "" },
                        { "EditorType", (int)ZalveZa.UIControl.ERPEditorTypes.Text }, { "ColumnWidth", 1 }, { "RowHeight", 1 }, { "CanBeEmpty", 1 }, { "ReadOnly", 0 },
                        { "PromptStepAllowNotExists", 0 }, { "DefaultValueTo", "" }, { "MaxLength", 20 }, { "MaxValue", "" },
                        { "MinValue", "" }, { "FormatString", "" }, { "TextAlign", 0 }, { "TSValueMember", 0 }, { "TSGetFocusMember", 0 },
                        { "TSLostFocusMember", 0 }, { "TSIDColumnName", "" }, { "TSCodeColumnName", "" }, { "TSTextColumnName", "" },
                        { "TSListColumns", "" },
                    });
                result.Columns.Add("EditorRow", typeof(int));
                result.Columns.Add("EditorColumn", typeof(int));
            }
            else if (configTable == "_BizMTButton")
            {
                // the page's toolbar buttons: none configured
                foreach (string column in new[] { "MTButtonAction", "MTButtonText", "ButtonCall", "MTButtonParent", "ImageResName", "KeyOther", "KeyAccess" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "MTButtonSeq", "Visible", "Visibility", "Visible_Add", "Visible_Edit", "Enabled_Add", "Enabled_Edit", "MTButtonType" })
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
            else if (wsType == WS.WS_GetRecord)
            {
                // rule 7, of class 11
                result.Columns.Add("BillCodingRuleHeaderNo", typeof(int));
                result.Columns.Add("BDBillClassID", typeof(int));
                result.Columns.Add("CodingDescription", typeof(string));
                result.Rows.Add(7, 11, "yyyyMM+Dept");
            }
            else if (wsType == WS.WS_GetOnePage)
            {
                // the rule numbers of the bill classes (view 38400): class 11 has rule 7, class 220 none
                result.Columns.Add("BDBillClassID", typeof(int));
                result.Columns.Add("BillCodingRuleHeaderNo", typeof(int));
                if (Convert.ToString(parms.Rows[0]["Filter"]).Trim() == "BDBillClassID = 11")
                    result.Rows.Add(11, 7);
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
        public void PageUrl31026OpensTheFirstClasssRuleToEditAndANewRuleForAClassWithout()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                // a dialog the page opens is confirmed as it stands, a message closed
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
                IPageApp page = RequestPage.GetPageByURL("31026");
                Assert.IsType<ZalveZa.BD.BDBillCodingRuleSetting_q>(page);
                RequestPage.ShowMainPage(page, false);
                Application.DoEvents();

                DataGridView classes = ((Control)page).Controls.Find("grdBillClass", true).OfType<DataGridView>().Single();
                ZalveZa.BD.BDBillCodingRule_b rule = Rule(page, 11);
                Assert.Equal("_Edit", Edit(rule).PageParms["_PageStatus"]);
                Assert.True(RepeatOption(rule).Visible);
                // the rule is read by its number
                Assert.Equal("7", Convert.ToString(requests.Last(r => r.Key == WS.WS_GetRecord).Value.Tables["Parms"].Rows[0]["PKeyValue"]));

                // the user chooses the stock bills in the class list
                classes.DataSource = null;
                classes.Columns.Clear();
                classes.Columns.Add("BDBillClassID", "BDBillClassID");
                classes.Columns.Add("BDBillClassName", "BDBillClassName");
                classes.Rows.Add(11, "Sale order");
                classes.Rows.Add(220, "Stock bill");
                classes.CurrentCell = classes.Rows[1].Cells["BDBillClassID"];
                rule = Rule(page, 220);
                Assert.Equal("_Add", Edit(rule).PageParms["_PageStatus"]);
                Assert.Equal("Stock bill", Edit(rule).PageParms["BDBillClassName"]);
                Assert.False(RepeatOption(rule).Visible);
                Assert.Contains(requests.Where(r => r.Key == WS.WS_GetOnePage),
                    r => Convert.ToString(r.Value.Tables["Parms"].Rows[0]["Filter"]).Trim() == "BDBillClassID = 220");
                main.Close();
            }
        }

        private static ZalveZa.BD.BDBillCodingRule_b Rule(IPageApp page, int billClassID)
        {
            return (ZalveZa.BD.BDBillCodingRule_b)((Dictionary<int, Control>)typeof(ZalveZa.BD.BDBillCodingRuleSetting_q)
                .GetField("htBillClasses", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page))[billClassID];
        }

        private static ZalveZa.Presentation.PresentationEdit Edit(ZalveZa.BD.BDBillCodingRule_b rule)
        {
            return rule.EditPresentation;
        }

        private static Control RepeatOption(ZalveZa.BD.BDBillCodingRule_b rule)
        {
            return (Control)((ZalveZa.Adapter.AdapterFieldBase)Edit(rule).AdapterField).GetEditor("AllowRepeat");
        }
    }
}
