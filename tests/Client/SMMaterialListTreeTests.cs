// SM 068's material list of sales orders (page 30018, SMInvoiceMeterialListFast_q) as a menu opens it: the module
// loader joins SM's PageFactory, RequestPage.GetPageByURL builds the page, the first query's rows name the door
// structures (BOMDoorStructID), the result reads those structures (view 30300) into its tree, and unticking one
// structure queries again limited to the structures still ticked. The server is a fake behind WSSynCaller's
// Transport seam that answers the object's configuration, three material lines and two structures.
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
    public class SMMaterialListTreeTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public SMMaterialListTreeTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private static void Columns(DataTable table, Type type, string names)
        {
            foreach (string name in names.Split(' '))
                table.Columns.Add(name, type);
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
            if (configTable == "_BizCriteria" || configTable == "_BizResult")
            {
                // one field, the order number, as criterion and as result column
                Columns(result, typeof(string), "FieldName FieldCaption DataType MappingName ToQueryFieldName DefaultValue FieldExpression " +
                    "ExpRelateFields UpperHeaderText PromptReturnField DefaultValueTo FormatString TSIDColumnName TSCodeColumnName " +
                    "TSTextColumnName TSListColumns");
                Columns(result, typeof(int), "ControlType Visible Visibility Forbidden ShowSeq RangeInput HasPrompt PromptBizObjID " +
                    "NCodeClassID MatchPattern AggregateRowToColumn EditorType EditorRow EditorColumn ColumnWidth RowHeight CanBeEmpty " +
                    "ReadOnly PromptStepAllowNotExists MaxLength TextAlign TSValueMember TSGetFocusMember TSLostFocusMember Width Frozen " +
                    "ColumnNeedSum PrintDisplay Alignment IsAlternatingColumn AlternatingSameHide TextBoxReadOnly TSInitIDColumn " +
                    "TSInitCodeColumn TSInitTextColumn AlwaysSelected");
                Columns(result, typeof(string), "AggregateComputeDftType MaxValue MinValue");
                Columns(result, typeof(int), "AggregateGroupDftSeq");
                result.Columns.Add("Width_rpt", typeof(float));
                DataRow row = result.NewRow();
                foreach (DataColumn column in result.Columns)
                    if (column.DataType == typeof(string)) row[column] = "";
                    else if (column.DataType == typeof(int)) row[column] = 0;
                row["FieldName"] = row["MappingName"] = row["ToQueryFieldName"] = "InvoiceNo";
                row["FieldCaption"] = "Order";
                row["DataType"] = "t_Code";
                row["Visible"] = row["Visibility"] = row["ShowSeq"] = row["CanBeEmpty"] = row["PrintDisplay"] = 1;
                row["MaxLength"] = 20;
                row["ColumnWidth"] = 2;
                row["RowHeight"] = 1;
                row["Width"] = 100;
                row["Width_rpt"] = 25f;
                row["AggregateComputeDftType"] = row["MaxValue"] = row["MinValue"] = row["AggregateGroupDftSeq"] = DBNull.Value;
                result.Rows.Add(row);
            }
            else if (configTable == "_BizQueryHeaderButton")
            {
                Columns(result, typeof(string), "MTButtonAction MTButtonText ButtonCall MTButtonParent ButtonGroupText");
                Columns(result, typeof(int), "MTButtonSeq Visible Visibility Enabled BizMTButtonID");
            }
            else if (configTable == "_Shortcut")
            {
                Columns(result, typeof(string), "MTButtonAction KeyOther KeyAccess");
                Columns(result, typeof(bool), "KeyAlt KeyControl KeyShift");
            }
            else if (wsType == WS.WS_FieldControl)
            {
                result.Columns.Add("FieldName", typeof(string));
                Columns(result, typeof(bool), "RightFieldQuery RightFieldEdit");
            }
            else if (sql.Contains("exec CST_") || wsType == WS.WS_Execute)
            {
                // the user's saved criteria projects: none
                Columns(result, typeof(string), "CriteriaProject FieldName OrderBy FieldLogic FieldLogicText FieldBracketLeft " +
                    "FieldBracketLeftText FieldCompare FieldValue FieldBracketRight FieldBracketRightText FieldMultiValue FieldCaption " +
                    "DataType FormatString MaxValue MinValue TSCodeColumnName TSIDColumnName TSListColumns TSTextColumnName MappingName");
                Columns(result, typeof(int), "BizObjID FieldLocation ShowSeq CSTCriteriaProjectID FrozenColCount ListUseDefault " +
                    "OrderUseDefault AutoClearQuickFilter DisableQuickFilter MenuID DevMenuFlag CriteriaRelation FieldMultiLogic " +
                    "ControlType HasPrompt MaxLength NCodeClassID PromptBizObjID TSGetFocusMember TSLostFocusMember TSValueMember " +
                    "TextAlign Alignment ColumnNeedSum PrintDisplay Visible IsAutoUsed");
                result.Columns.Add("Width_rpt", typeof(float));
            }
            else if (wsType == WS.WS_GetPage)
            {
                Columns(result, typeof(string), "InvoiceNo BOMDoorStructID");
                result.Rows.Add("SO-1", "5");
                result.Rows.Add("SO-2", "7");
                result.Rows.Add("SO-3", "5");
                answer.Tables.Add("OutParm").Columns.Add("TotalRecordCount", typeof(int));
                answer.Tables["OutParm"].Rows.Add(3);
            }
            else if (wsType == WS.WS_GetOnePage && Convert.ToInt32(request.Tables["Parms"].Rows[0]["ViewType"]) == 30300)
            {
                // the door structures the result asks for by their ids
                result.Columns.Add("NCodeItemID", typeof(int));
                result.Columns.Add("NCodeName", typeof(string));
                result.Rows.Add(5, "Casement");
                result.Rows.Add(7, "Sliding");
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static string Parm(DataSet request, string name)
        {
            return Convert.ToString(request.Tables["Parms"].Rows[0][name]);
        }

        private static bool IsStructureRead(KeyValuePair<int, DataSet> request)
        {
            return request.Key == WS.WS_GetOnePage && Parm(request.Value, "ViewType") == "30300";
        }

        [Fact]
        public void PageUrl30018BuildsTheStructureTreeAndFiltersByTheTickedStructures()
        {
            ModuleLoader.Load();
            using (FrmMain main = new FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.OfType<UICriteria>().Any());
                    if (dialog == null) return;
                    user.Stop();
                    dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                };
                user.Start();
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("30018?_BizObjID=3105"), false);

                ZalveZa.SM.SMInvoiceMeterialListFast_q page = Assert.IsType<ZalveZa.SM.SMInvoiceMeterialListFast_q>(
                    Assert.Single(main.TabApp.TabPages.Cast<TabPage>()).Controls[0]);
                DataSet structures = Assert.Single(requests, IsStructureRead).Value;
                Assert.Equal("NCodeClassID = 1025 and NCodeItemID in (5,7)", Parm(structures, "Filter"));
                TreeView tree = page.Controls.Find("tvNCode", true).OfType<TreeView>().Single();
                TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
                Assert.True(root.Checked);
                Assert.Equal(new[] { "Casement", "Sliding" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                int queries = requests.Count(r => r.Key == WS.WS_GetPage);
                root.Nodes[1].Checked = false;
                Assert.False(root.Checked);
                Assert.Equal(queries + 1, requests.Count(r => r.Key == WS.WS_GetPage));
                DataSet query = requests.FindLast(r => r.Key == WS.WS_GetPage).Value;
                Assert.Contains("BOMDoorStructID in (5)", Parm(query, "FieldsCriteria"));
                // the tree is built once: the second query leaves the ticks as the user set them
                Assert.Single(requests, IsStructureRead);
                Assert.False(root.Nodes[1].Checked);
                main.Close();
            }
        }
    }
}
