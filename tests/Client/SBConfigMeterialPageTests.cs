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
using ZalveZa.SBBase;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 067's accessory materials page (233, SBConfigMeterial_q) opened by its URL through 067's PageFactory as the
    /// module loader joins it: shown, its result builds the material tree from the non-leaf material codes (view
    /// 30800), ticks the materials already configured (view 245400), and its query fills the grid with the ticked
    /// categories' materials. The server is a fake behind WSSynCaller's Transport seam (the object's configuration as
    /// CMMaterialListPageTests serves it).
    /// </summary>
    public class SBConfigMeterialPageTests : IDisposable
    {
        private readonly List<int> views = new List<int>();

        public SBConfigMeterialPageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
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
            else if (wsType == WS.WS_GetOnePage)
            {
                int view = Convert.ToInt32(request.Tables["Parms"].Rows[0]["ViewType"]);
                views.Add(view);
                if (view == 245400)
                {
                    result.Columns.Add("ItemNCodeID", typeof(long));
                    result.Rows.Add(12L);
                }
                else if (view == 30800)
                {
                    bool leaves = Convert.ToString(request.Tables["Parms"].Rows[0]["Filter"]).Contains("NCodeIsLeaf = 1");
                    result.Columns.Add("NCodeItemID", typeof(long));
                    result.Columns.Add("fTVParentItemID", typeof(long));
                    result.Columns.Add("NCode", typeof(string));
                    result.Columns.Add("NCodeName", typeof(string));
                    result.Columns.Add("NCodeIsLeaf", typeof(int));
                    if (leaves)
                        result.Rows.Add(21L, 12L, "010101", "Film A", 1);
                    else
                    {
                        result.Rows.Add(10L, 3L, "01", "Glass", 0);
                        result.Rows.Add(12L, 10L, "0101", "Film", 0);
                        result.Rows.Add(13L, 10L, "0102", "", 0);
                    }
                }
            }
            else if (wsType == WS.WS_GetPage)
            {
                // the configured materials: one under the ticked category 12, one under 13
                foreach (string column in new[] { "ItemNCode", "ItemNCodeName" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "ItemNCodeID", "ParentNCodeItemID", "NCodeIsLeaf", "PutMeterialConfigID" })
                    result.Columns.Add(column, typeof(long));
                result.Rows.Add("010102", "Film B", 22L, 12L, 1L, 1L);
                result.Rows.Add("010201", "Other", 23L, 13L, 1L, 2L);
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

        [Fact]
        public void PageUrl233ShowsTheMaterialTreeWithTheConfiguredMaterialsTicked()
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
                IPageApp page = RequestPage.GetPageByURL("233?_BizObjID=245400");
                Assert.IsType<SBConfigMeterial_q>(page);
                RequestPage.ShowMainPage(page, false);
                Assert.Contains(245400, views);
                Assert.Contains(30800, views);
                TreeView tree = ((Control)page).Controls.Find("treeView1", true).OfType<TreeView>().Single();
                TreeNode glass = tree.Nodes[0].Nodes.Cast<TreeNode>().Single();
                Assert.Equal("01(Glass)", glass.Text);
                Assert.Equal(new[] { "0101(Film)", "0102" }, glass.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { true, false }, glass.Nodes.Cast<TreeNode>().Select(n => n.Checked));
                // the grid takes in the unconfigured material of the ticked category, nothing of the unticked one
                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().Single();
                string[] codes = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => Convert.ToString(((DataRowView)r.DataBoundItem)["ItemNCode"])).ToArray();
                Assert.Contains("010101", codes);
                Assert.DoesNotContain("010201", codes);
                main.Close();
            }
        }
    }
}
