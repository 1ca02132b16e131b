// SM 068's batch formula edit of BOM doors (page 30043, frmFormulaMultiEdit) as its opener calls it with the doors'
// BOMDoorHeaderIDList: the module loader joins SM's PageFactory, RequestPage.GetPageByURL builds the page, and on load
// it ticks the chosen doors in the product-type tree (views 1002000 and 1001600), lists their door structures
// (view 30300) and queries their formulas (objects 11046 and 11091); unticking a structure queries the formulas
// again limited to the structures still ticked. The server is a fake behind WSSynCaller's Transport seam.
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
    public class SMFormulaMultiEditTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public SMFormulaMultiEditTests()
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
                    "ExpRelateFields UpperHeaderText PromptReturnField DefaultValueTo FormatString TSIDColumnName TSCodeColumnName FieldCaptionOriginal " +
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
                Columns(result, typeof(string), "InvoiceNo");
                result.Rows.Add("F-1");
                answer.Tables.Add("OutParm").Columns.Add("TotalRecordCount", typeof(int));
                answer.Tables["OutParm"].Rows.Add(1);
            }
            else if (wsType == WS.WS_GetOnePage)
            {
                switch (Parm(request, "ViewType"))
                {
                    case "30300":
                        // the door structures of the chosen doors
                        result.Columns.Add("NCodeItemID", typeof(int));
                        result.Columns.Add("NCodeName", typeof(string));
                        result.Rows.Add(5, "Casement");
                        result.Rows.Add(7, "Sliding");
                        break;
                    case "1002000":
                        // the product types: one, under the root
                        Columns(result, typeof(long), "fTVItemID fTVParentItemID");
                        Columns(result, typeof(string), "fTVItemName fTVItemText");
                        result.Rows.Add(1L, 0L, "Doors", "Doors");
                        break;
                    case "1001600":
                        // the BOM doors: two chosen, one other
                        result.Columns.Add("BOMDoorHeaderID", typeof(long));
                        result.Columns.Add("ItemNCodeName", typeof(string));
                        result.Columns.Add("ItemPropertyNCodeID01", typeof(long));
                        result.Rows.Add(4L, "D-4", 1L);
                        result.Rows.Add(9L, "D-9", 1L);
                        result.Rows.Add(12L, "D-12", 1L);
                        break;
                }
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static string Parm(DataSet request, string name)
        {
            return Convert.ToString(request.Tables["Parms"].Rows[0][name]);
        }

        private string LastQueryOf(int bizObjID)
        {
            DataSet query = requests.FindLast(r => r.Key == WS.WS_GetPage && Parm(r.Value, "BizObjID") == bizObjID.ToString()).Value;
            Assert.NotNull(query);
            return Parm(query, "FieldsCriteria");
        }

        private string HeaderIDsOfLastStructureRead()
        {
            string filter = Parm(requests.FindLast(r => r.Key == WS.WS_GetOnePage && Parm(r.Value, "ViewType") == "30300").Value, "Filter");
            int start = filter.LastIndexOf("BOMDoorHeaderID in (") + "BOMDoorHeaderID in (".Length;
            return filter.Substring(start, filter.IndexOf(')', start) - start);
        }

        [Fact]
        public void PageUrl30043TicksTheChosenDoorsAndQueriesTheirFormulasByTheTickedStructures()
        {
            ModuleLoader.Load();
            using (FrmMain main = new FrmMain())
            {
                main.Show();
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("30043?BOMDoorHeaderIDList=4,9"), false);

                ZalveZa.SM.frmFormulaMultiEdit page = Assert.IsType<ZalveZa.SM.frmFormulaMultiEdit>(
                    Assert.Single(main.TabApp.TabPages.Cast<TabPage>()).Controls[0]);
                TreeView types = page.Controls.Find("trvProductType", true).OfType<TreeView>().Single();
                TreeNode doors = types.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Doors");
                Assert.Equal(new[] { "D-4:True", "D-9:True", "D-12:False" },
                    doors.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.Checked).ToArray());

                TreeView structures = page.Controls.Find("trvStruct", true).OfType<TreeView>().Single();
                TreeNode sliding = structures.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Sliding");
                sliding.Checked = false;
                Assert.Equal("BOMDoorHeaderID in (4,9) and BOMDoorStructID in (5)", LastQueryOf(11046));

                // unticking a door queries both lists for the doors still ticked, over their structures read anew
                doors.Nodes.Cast<TreeNode>().Single(n => n.Text == "D-9").Checked = false;
                Assert.Equal("BOMDoorHeaderID in (4)", LastQueryOf(11091));
                Assert.Equal("BOMDoorHeaderID in (4) and BOMDoorStructID in (5,7)", LastQueryOf(11046));
                Assert.Equal("4", HeaderIDsOfLastStructureRead());
                main.Close();
            }
        }
    }
}
