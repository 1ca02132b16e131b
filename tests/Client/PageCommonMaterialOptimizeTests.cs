using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.PageCommon.MTOptimize;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 063's material cutting optimiser (frmMTOptimize) as PT's material-optimisation bill opens it with the bill's
    /// materials: the materials come ticked, and Optimise cuts each profile and colour from its stock bars (view 46200),
    /// listing each cutting plan with its bar count and the length left. The server is a fake behind WSSynCaller's
    /// Transport seam.
    /// </summary>
    public class PageCommonMaterialOptimizeTests : IDisposable
    {
        private readonly List<string> stockFilters = new List<string>();

        public PageCommonMaterialOptimizeTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private static readonly Dictionary<int, string[]> ResultColumns = new Dictionary<int, string[]>
        {
            { 10213, new[] { "ChildItemNCodeID", "ItemAttrib4Value", "ItemAttrib1Value", "ChildItemQty" } },
            { 10214, new[] { "ItemNCodeID", "ItemNCodeName", "ItemAttrib4", "CuttingProgram", "SndPutMeterialQty", "ItemAttrib1", "OptimizeRate", "MeterialLeftLengthDesc" } },
            { 10215, new[] { "Z_Select", "ItemNCodeName", "ItemNCodeID", "ItemQty", "ItemColor", "ItemLength", "OptimizeID", "DetailCoding" } },
        };

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataRow parms = WSSynCaller.UnpackDataSet(command).Tables["Parms"].Rows[0];
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(parms["TableName"]) : "";
            if (configTable == "_BizObj")
            {
                // the panels query their view (numbered as the object) by themselves as they open
                foreach (string name in ("AutoQuery BDBillClassID CriteriaPageHideGrid CriteriaPageHideResult CriteriaPageHideSort DGAdd_Approved DGAdd_Canceled " +
                    "DGAdd_Completed DGAdd_VersionDone DGDelete_Approved DGDelete_Canceled DGDelete_Completed DGDelete_VersionDone DGForbidQuickFilter " +
                    "DGSumLineStyle DGUpdate_Approved DGUpdate_Canceled DGUpdate_Completed DGUpdate_VersionDone DataGridAllowAdd DataGridAllowDelete " +
                    "DataGridAllowEmpty DataGridAllowUpdate EditPageType HasChildBizObj HasRedBill HideAddButton HideCriteriaPage HideEditCloseButton " +
                    "HideEditImageColumn HidePreviewButton HideQueryButton HideQueryTabCloseButton HideViewImageColumn IsChildBizObj IsSelectAllFields " +
                    "MISPType_Delete MISPType_Insert MISPType_Update MTSPType MTSelectType PageNeedShowStatus PrintControl QueryFromLastPage QueryNeedPaging " +
                    "QuerySPType QuerySelectType QueryTabPageType TryCache").Split(' '))
                    result.Columns.Add(name, typeof(int));
                foreach (string name in "BizObjTitle BizObjTitle4QueryPage DGInputValidateField DGRowSeqColumnName DPCustomTableName DPSaveAddButtonName DPSaveEditButtonName PKey RecordLogKeyFieldName ScrollPagingModeKeyFields".Split(' '))
                    result.Columns.Add(name, typeof(string));
                DataRow row = result.NewRow();
                foreach (DataColumn column in result.Columns)
                    row[column] = column.DataType == typeof(int) ? (object)0 : "";
                row["AutoQuery"] = 1;
                row["QuerySelectType"] = Convert.ToInt32(parms["BizObjID"]);
                result.Rows.Add(row);
            }
            else if (configTable == "_BizCriteria")
            {
                // no criteria: the columns only
                Fill(result, false, new object[,]
                {
                    { "FieldName", "" }, { "FieldCaption", "" }, { "DataType", "" }, { "ControlType", 0 },
                    { "Visible", 1 }, { "Visibility", 1 }, { "Forbidden", 0 }, { "ShowSeq", 1 }, { "DefaultValue", "" }, { "RangeInput", 0 },
                    { "HasPrompt", 0 }, { "PromptBizObjID", 0 }, { "NCodeClassID", 0 }, { "PromptReturnField", "" },
                    { "AggregateComputeDftType", "" }, { "AggregateGroupDftSeq", 0 }, { "ToQueryFieldName", "" },
                    { "MatchPattern", 0 }, { "AggregateRowToColumn", 0 }, { "EditorType", 0 },
                });
            }
            else if (configTable == "_BizResult")
            {
                foreach (string name in ResultColumns[Convert.ToInt32(parms["BizObjID"])])
                    Fill(result, true, new object[,]
                    {
                        { "FieldName", name }, { "FieldCaption", name }, { "FieldCaptionOriginal", "" }, { "ShowSeq", 1 }, { "MappingName", name }, { "UpperHeaderText", "" }, { "Width", 100 },
                        { "Visible", 1 }, { "Visibility", 1 }, { "Frozen", 0 }, { "TextAlign", 0 }, { "EditorType", 0 },
                        { "DefaultValue", "" }, { "FieldExpression", "" }, { "ExpRelateFields", "" }, { "ColumnNeedSum", 0 },
                        { "PrintDisplay", 1 }, { "Width_rpt", 25f }, { "Alignment", 0 }, { "IsAlternatingColumn", 0 }, { "AlternatingSameHide", 0 }, { "TextBoxReadOnly", 1 }, { "CanBeEmpty", 1 },
                        { "TSInitIDColumn", 0 }, { "TSInitCodeColumn", 0 }, { "TSInitTextColumn", 0 }, { "AlwaysSelected", 0 },
                        { "ControlType", 0 }, { "DataType", name == "ItemNCodeName" || name == "ItemColor" || name == "DetailCoding" || name.StartsWith("ItemAttrib4") || name == "CuttingProgram" || name == "MeterialLeftLengthDesc" ? "t_Code" : name == "Z_Select" ? "t_Status" : "t_ID" },
                        { "FormatString", "" }, { "HasPrompt", 0 }, { "MaxLength", 20 },
                        { "MaxValue", "" }, { "MinValue", "" }, { "NCodeClassID", 0 }, { "PromptBizObjID", 0 }, { "PromptReturnField", "" },
                        { "TSCodeColumnName", "" }, { "TSGetFocusMember", 0 }, { "TSIDColumnName", "" }, { "TSListColumns", "" },
                        { "TSLostFocusMember", 0 }, { "TSTextColumnName", "" }, { "TSValueMember", 0 }, { "ReadOnly", 0 },
                    });
            }
            else if (wsType == WS.WS_FieldControl)
            {
                // the user's field rights: no field restricted
                result.Columns.Add("FieldName", typeof(string));
                result.Columns.Add("RightFieldQuery", typeof(bool));
                result.Columns.Add("RightFieldEdit", typeof(bool));
            }
            else if (wsType == WS.WS_Execute || wsType == WS.WS_DirectQuery)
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
            else if (wsType == WS.WS_GetOnePage && Convert.ToInt32(parms["ViewType"]) == 46200)
            {
                // the stock of the chosen profiles: ten 6000 bars of profile 9 in white, none in black
                stockFilters.Add(Convert.ToString(parms["Filter"]));
                result.Columns.Add("ItemNCodeID", typeof(long));
                result.Columns.Add("ItemAttrib4", typeof(string));
                result.Columns.Add("ItemAttrib1", typeof(int));
                result.Columns.Add("SndRealPureQtyBal", typeof(decimal));
                result.Rows.Add(9L, "白色", 6000, 10m);
            }
            else if (wsType == WS.WS_GetPage && ResultColumns.ContainsKey(Convert.ToInt32(parms["BizObjID"])))
            {
                // the panels' own query: no rows
                foreach (string name in ResultColumns[Convert.ToInt32(parms["BizObjID"])])
                    result.Columns.Add(name, name == "ItemNCodeName" || name == "ItemColor" || name == "DetailCoding" || name.StartsWith("ItemAttrib4") || name == "CuttingProgram" || name == "MeterialLeftLengthDesc" ? typeof(string) : typeof(int));
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(0);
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

        private static T Field<T>(frmMTOptimize form, string name)
        {
            return (T)typeof(frmMTOptimize).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void TheBillsMaterialsAreCutFromTheirStockBars()
        {
            // the bill's materials as PTPutMeterialOptimizeDetail_Bill passes them
            DataTable materials = OptimizeInit.InitOptimizeSourceTable();
            materials.Rows.Add(1L, 9L, "框料60", 2000, "白色", 3, 6000L, "A");
            materials.Rows.Add(2L, 9L, "框料60", 1500, "白色", 2, 3000L, "B");
            List<string> messages = new List<string>();
            using (Timer user = new Timer { Interval = 200 })
            using (frmMTOptimize form = new frmMTOptimize(materials))
            {
                // a message the form shows (an error) is noted and closed
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null) return;
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    messages.Add(text != null ? Convert.ToString(text.GetValue(dialog)) : dialog.Text);
                    dialog.BeginInvoke(new MethodInvoker(dialog.Close));
                };
                user.Start();
                form.Show(); // PT shows it as a dialog
                DataGridView grdMeterial = Field<DataGridView>(form, "grdMeterial");
                Assert.Equal(2, ((DataView)grdMeterial.DataSource).Count);
                Field<OptimizeSetting>(form, "optimizeSetting1").CuttingSew = 10;

                Field<ToolStripButton>(form, "btnSubmit").PerformClick();

                Assert.Empty(messages);
                Assert.Equal("ItemNCodeID in (9)", stockFilters.Single());
                List<string> plans = new List<string>();
                foreach (DataGridViewRow row in Field<DataGridView>(form, "grdOptimizeResult").Rows)
                {
                    if (row.Cells["CuttingProgram"].Value == null || row.Cells["CuttingProgram"].Value == DBNull.Value)
                        continue;
                    plans.Add(row.Cells["ItemNCodeName"].Value + " " + row.Cells["ItemAttrib1"].Value + ": " + row.Cells["CuttingProgram"].Value
                        + " x" + row.Cells["SndPutMeterialQty"].Value + " left " + row.Cells["MeterialLeftLengthDesc"].Value);
                }
                Assert.Equal(new[] { "框料60 6000: 2000*2+1500*1 x1 left 480*1", "框料60 6000: 2000*1+1500*1 x1 left 2490*1" }, plans);
                // the first plan's bar as it is drawn when chosen: its pieces under the demand rows' unique codes
                List<CuttingDistribute> bar = (List<CuttingDistribute>)Field<DataGridView>(form, "grdOptimizeResult").Rows[0].Tag;
                Assert.Equal(new[] { "A2000", "A2000", "B1500" }, bar.Select(d => d.DetailCoding + d.MeterialLength));
            }
        }
    }
}
