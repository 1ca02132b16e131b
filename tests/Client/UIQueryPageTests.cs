// The generic query page (071's UIQuery, page code 100) as a menu opens it: the module loader joins 071's page
// factory, RequestPage.GetPageByURL builds the page with its presentation and adapters from the business object's
// configuration, and the page's query goes to WSSynCaller. The server is a fake behind WSSynCaller's Transport seam.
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
using ZalveZa.UIBase;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class UIQueryPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public UIQueryPageTests()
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
            string sql = request.Tables["Parms"].Columns.Contains("SQL") ? Convert.ToString(request.Tables["Parms"].Rows[0]["SQL"]) : "";
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(request.Tables["Parms"].Rows[0]["TableName"]) : "";
            if (configTable == "_BizCriteria")
            {
                // The business object's criteria as the server's configuration gives them: one, ItemCode.
                Fill(result, new object[,]
                {
                    { "FieldName", "ItemCode" }, { "FieldCaption", "Item" }, { "DataType", "t_Code" }, { "ControlType", 0 },
                    { "Visible", 1 }, { "Visibility", 1 }, { "Forbidden", 0 }, { "ShowSeq", 1 }, { "DefaultValue", "" }, { "RangeInput", 0 },
                    { "HasPrompt", 0 }, { "PromptBizObjID", 0 }, { "NCodeClassID", 0 }, { "PromptReturnField", "" },
                    { "AggregateComputeDftType", "" }, { "AggregateGroupDftSeq", 0 }, { "ToQueryFieldName", "ItemCode" },
                    { "MatchPattern", 0 }, { "AggregateRowToColumn", 0 }, { "EditorType", 0 }, { "EditorRow", 0 },
                    { "EditorColumn", 0 }, { "ColumnWidth", 2 }, { "RowHeight", 1 }, { "CanBeEmpty", 1 }, { "ReadOnly", 0 },
                    { "PromptStepAllowNotExists", 0 }, { "DefaultValueTo", "" }, { "MaxLength", 20 }, { "MaxValue", "" },
                    { "MinValue", "" }, { "FormatString", "" }, { "TextAlign", 0 }, { "TSValueMember", 0 }, { "TSGetFocusMember", 0 },
                    { "TSLostFocusMember", 0 }, { "TSIDColumnName", "" }, { "TSCodeColumnName", "" }, { "TSTextColumnName", "" },
                    { "TSListColumns", "" },
                });
                result.Rows[0]["AggregateComputeDftType"] = DBNull.Value; // no aggregate query
                result.Rows[0]["AggregateGroupDftSeq"] = DBNull.Value;
                result.Rows[0]["MaxValue"] = DBNull.Value; // no range limits
                result.Rows[0]["MinValue"] = DBNull.Value;
            }
            else if (configTable == "_BizResult")
            {
                // The business object's result columns as the server's configuration gives them: one, ItemCode.
                Fill(result, new object[,]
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
            }
            else if (configTable == "_BizQueryHeaderButton")
            {
                // the object's toolbar buttons: none configured
                foreach (string column in new[] { "MTButtonAction", "MTButtonText", "ButtonCall" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "MTButtonSeq", "Visible", "Visibility" })
                    result.Columns.Add(column, typeof(int));
            }
            else if (configTable == "_Shortcut")
            {
                // the buttons' shortcut keys: none configured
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
                // the user's saved criteria projects (CST_*_Get, code 18517): none saved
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
                result.Columns.Add("ItemCode", typeof(string));
                result.Rows.Add("A-100");
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(1);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static void Fill(DataTable table, object[,] columns)
        {
            DataRow row = table.NewRow();
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                table.Columns.Add((string)columns[i, 0], columns[i, 1].GetType());
                row[i] = columns[i, 1];
            }
            table.Rows.Add(row);
        }

        private static ZalveZa.UIControl.ITSEditor FindEditor(Control parent, string fieldName)
        {
            foreach (Control child in parent.Controls)
            {
                ZalveZa.UIControl.ITSEditor editor = child as ZalveZa.UIControl.ITSEditor;
                if (editor != null && editor.JFieldName == fieldName) return editor;
                editor = FindEditor(child, fieldName);
                if (editor != null) return editor;
            }
            return null;
        }

        [Fact]
        public void QueryPageOpensFromTheMenuBuildsItsAdaptersAndSendsItsCriteria()
        {
            ModuleLoader.Load();
            using (FrmMain main = new FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                // the criteria dialog the page opens with: the user types an item code and confirms
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.OfType<UICriteria>().Any());
                    if (dialog == null) return;
                    user.Stop();
                    dialog.BeginInvoke(new MethodInvoker(() => // after the dialog's Shown
                    {
                        FindEditor(dialog, "ItemCode").Text = "A-100";
                        ((Button)dialog.AcceptButton).PerformClick();
                    }));
                };
                user.Start();
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("100?_BizObjID=3100"), false); // as a menu item opens it

                UIQuery page = Assert.IsType<UIQuery>(Assert.Single(main.TabApp.TabPages.Cast<TabPage>()).Controls[0]);
                Assert.NotNull(page.QueryPresentation.AdapterCriteria);
                Assert.NotNull(page.QueryPresentation.AdapterResult);
                DataSet query = requests.FindLast(r => r.Key == WS.WS_GetPage).Value;
                Assert.NotNull(query);
                DataRow parms = query.Tables["Parms"].Rows[0];
                Assert.Equal(3100, Convert.ToInt32(parms["BizObjID"]));
                // the criteria go with the query as the object's criteria table, the typed value in its row
                DataRow criterion = query.Tables["_BizCriteria"].Rows.Cast<DataRow>().Single(r => (string)r["FieldName"] == "ItemCode");
                Assert.Equal("A-100", Convert.ToString(criterion["Value"]));
                main.Close();
            }
        }
    }
}
