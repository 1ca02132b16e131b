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
    /// BD's production-route page (31028), opened by its URL through 058's BDPageFactory as the module loader joins it:
    /// the route tree on the left lists the routes of its view, and selecting a route queries the work procedures of
    /// that route into the grid. The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDPTRoutePageTests : IDisposable
    {
        private const int RouteView = 98299;
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public BDPTRoutePageTests()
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
            else if (wsType == WS.WS_GetOnePage && Convert.ToInt32(request.Tables["Parms"].Rows[0]["ViewType"]) == RouteView)
            {
                result.Columns.Add("NCodeItemID", typeof(long));
                result.Columns.Add("ParentNCodeItemID", typeof(long));
                result.Columns.Add("NCodeName", typeof(string));
                result.Rows.Add(5L, DBNull.Value, "Casement line");
                result.Rows.Add(6L, DBNull.Value, "Sliding line");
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

        [Fact]
        public void PageUrl31028QueriesTheWorkProceduresOfTheSelectedRoute()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                // the criteria dialog the page opens with: the user confirms it as it stands
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null) return;
                    user.Stop();
                    dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                };
                user.Start();
                IPageApp page = RequestPage.GetPageByURL("31028?_BizObjID=31028");
                Assert.IsType<ZalveZa.BD.PTRoute.BDPTRoute_q>(page);
                RequestPage.ShowMainPage(page, false);
                BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
                ZalveZa.BD.Controls.TSLeftNCodePage routes = (ZalveZa.BD.Controls.TSLeftNCodePage)typeof(ZalveZa.BD.PTRoute.BDPTRoute_q)
                    .GetField("tsLeftTree", field).GetValue(page);
                TreeView tree = (TreeView)typeof(ZalveZa.BD.Controls.TSLeftNCodePage).GetField("tvNCode", field).GetValue(routes);

                routes.TSViewID = RouteView;
                routes.TSTreeKeyName = "NCodeItemID";
                routes.TSTreeParentKeyName = "ParentNCodeItemID";
                routes.TSNodeText_ColumnName = "NCodeName";
                routes.TSTopNCodeTitle = "Routes";
                routes.BuildTreeView();
                TreeNode[] lines = Assert.Single(tree.Nodes.Cast<TreeNode>()).Nodes.Cast<TreeNode>().ToArray();
                Assert.Equal(new[] { "Casement line", "Sliding line" }, lines.Select(n => n.Text));

                requests.Clear();
                tree.SelectedNode = lines[1];
                Application.DoEvents();
                DataRow query = requests.FindLast(r => r.Key == WS.WS_GetPage).Value.Tables["Parms"].Rows[0];
                Assert.Equal(31028, Convert.ToInt32(query["BizObjID"]));
                Assert.Contains("RouteNCodeID=6", Convert.ToString(query["FieldsCriteria"]));
                main.Close();
            }
        }
    }
}
