// CM's pricing pages, built by CM's AssemblyStart (joined by the module loader) from their URLs: the price-item list
// (page 46010, as CMSystemSetting 148 opens it with _BizObjID=1261) queries the products' pricing, and its edit
// button on the checked product reads that product's plan into the pricing dialog, whose save sends the changed
// plan and its add/minus items back; the pricing-plan page (46008) reads its plan and saves it changed. The server
// is a fake behind WSSynCaller's Transport seam.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.IUI;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class CMPricingPagesTests : IDisposable
    {
        private readonly List<string> viewFilters = new List<string>();
        private readonly Dictionary<int, DataTable> sps = new Dictionary<int, DataTable>();

        public CMPricingPagesTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        // the columns of the object's criteria fields (none configured) and of its result fields
        private static readonly object[,] CriteriaColumns =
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
        };

        private static readonly object[,] ResultColumns =
        {
            { "FieldName", "" }, { "FieldCaption", "" }, { "ShowSeq", 1 }, { "MappingName", "" }, { "UpperHeaderText", "" }, { "Width", 100 },
            { "Visible", 1 }, { "Visibility", 1 }, { "Frozen", 0 }, { "TextAlign", 0 }, { "EditorType", 0 },
            { "DefaultValue", "" }, { "FieldExpression", "" }, { "ExpRelateFields", "" }, { "ColumnNeedSum", 0 },
            { "PrintDisplay", 1 }, { "Width_rpt", 25f }, { "Alignment", 0 }, { "IsAlternatingColumn", 0 }, { "AlternatingSameHide", 0 }, { "TextBoxReadOnly", 1 }, { "CanBeEmpty", 1 },
            { "TSInitIDColumn", 0 }, { "TSInitCodeColumn", 0 }, { "TSInitTextColumn", 0 }, { "AlwaysSelected", 0 },
            { "ControlType", 0 }, { "DataType", "t_nDesc" }, { "FormatString", "" }, { "HasPrompt", 0 }, { "MaxLength", 20 },
            { "MaxValue", "" }, { "MinValue", "" }, { "NCodeClassID", 0 }, { "PromptBizObjID", 0 }, { "PromptReturnField", "" },
            { "TSCodeColumnName", "" }, { "TSGetFocusMember", 0 }, { "TSIDColumnName", "" }, { "TSListColumns", "" },
            { "TSLostFocusMember", 0 }, { "TSTextColumnName", "" }, { "TSValueMember", 0 }, { "ReadOnly", 1 },
        };

        private static void Fields(DataTable table, object[,] columns, params string[] names)
        {
            for (int i = 0; i < columns.GetLength(0); i++)
                table.Columns.Add((string)columns[i, 0], columns[i, 1].GetType());
            foreach (string name in names)
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < columns.GetLength(0); i++)
                    row[i] = columns[i, 1];
                row["FieldName"] = row["MappingName"] = row["FieldCaption"] = name;
                table.Rows.Add(row);
            }
        }

        private static void Columns(DataTable table, Type type, string names)
        {
            foreach (string column in names.Split(' '))
                table.Columns.Add(column, type);
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataSet request = WSSynCaller.UnpackDataSet(command);
            DataRow parms = request.Tables["Parms"].Rows[0];
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(parms["TableName"]) : "";
            string sql = request.Tables["Parms"].Columns.Contains("SQL") ? Convert.ToString(parms["SQL"]) : "";
            int view = wsType == WS.WS_GetOnePage ? Convert.ToInt32(parms["ViewType"]) : 0;
            int sp = request.Tables["Parms"].Columns.Contains("SPType") ? Convert.ToInt32(parms["SPType"]) : 0;
            if (configTable == "_BizCriteria")
                Fields(result, CriteriaColumns); // no criteria fields: the criteria dialog opens empty
            else if (configTable == "_BizResult")
                Fields(result, ResultColumns, "Z_Select", "ItemNCodeName", "ItemNCodeID", "ProductionPriceID");
            else if (configTable == "_BizQueryHeaderButton")
            {
                Columns(result, typeof(string), "MTButtonAction MTButtonText ButtonCall MTButtonParent ButtonGroupText ImageResName KeyOther KeyAccess");
                Columns(result, typeof(int), "MTButtonSeq Visible Visibility Enabled BizMTButtonID MTButtonType Visible_Edit Enabled_Edit");
                Columns(result, typeof(bool), "KeyAlt KeyControl KeyShift HasChildButton");
                // its edit button, a custom action (C1) of the page's query
                result.Rows.Add("btnEdit", "Edit", "C1", "", "", "", "", "", 1, 1, 1, 1, 1, 0, 1, 1, false, false, false, false);
                // and its add button, another custom action of the query
                result.Rows.Add("btnAdd", "Add", "C1", "", "", "", "", "", 2, 1, 1, 1, 2, 0, 1, 1, false, false, false, false);
            }
            else if (configTable == "_Shortcut")
            {
                Columns(result, typeof(string), "MTButtonAction KeyOther KeyAccess");
                Columns(result, typeof(bool), "KeyAlt KeyControl KeyShift");
            }
            else if (wsType == WS.WS_FieldControl)
            {
                Columns(result, typeof(string), "FieldName");
                Columns(result, typeof(bool), "RightFieldQuery RightFieldEdit");
            }
            else if (wsType == WS.WS_GetPage)
            {
                // the products and their pricing: two products, each with a pricing plan, with the view's check column
                Columns(result, typeof(bool), "Z_Select");
                Columns(result, typeof(string), "ItemNCodeName");
                Columns(result, typeof(long), "ItemNCodeID ProductionPriceID");
                result.Rows.Add(false, "Casement", 5L, 9L);
                result.Rows.Add(false, "Sliding", 6L, 10L);
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(2);
            }
            else if (view == 126100)
            {
                // the pricing plans: plan 9 is product 5's
                string filter = Convert.ToString(parms["Filter"]);
                viewFilters.Add(filter);
                Columns(result, typeof(long), "ProductionPriceID ItemNCodeID");
                Columns(result, typeof(string), "ItemNCodeName");
                Columns(result, typeof(bool), "IsUseTotalAreaMLYAreaPrice IsUseActiveFanQtyMLYSingleFanPrice IsUseActiveFanAreaMLYAreaPrice " +
                    "IsUseActiveAreaMLYAreaPrice IsUseFixedFanMLYFanPrice IsUseFixedFanAreaMLYAreaPrice IsUseFixedAreaMLYAreaPrice");
                Columns(result, typeof(decimal), "TotalAreaPrice MinTotalArea SingleFanPrice SingleActiveFanAreaPrice MinSingleActiveFanArea " +
                    "TotalActiveFanAreaPrice MinTotalActiveFanArea SingleFixedFanPrice SingleFixedFanAreaPrice MinSingleFixedFanArea " +
                    "TotalFixedFanAreaPrice MinTotalFixedFanArea");
                if (filter.Contains("ItemNCodeID = 5") || filter.Contains("ProductionPriceID = 9"))
                    result.Rows.Add(9L, 5L, "Casement", true, false, false, false, false, false, false,
                        120.5m, 1.5m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m);
            }
            else if (view == 1001600)
            {
                // the products the dialog's product box offers
                Columns(result, typeof(long), "ItemNCodeID");
                Columns(result, typeof(string), "ItemNCode ItemNCodeName");
                result.Rows.Add(5L, "C-05", "Casement");
                result.Rows.Add(6L, "S-06", "Sliding");
            }
            else if (sp == 1026607)
            {
                // the plan's add/minus items: one
                sps[sp] = request.Tables["IN"];
                Columns(result, typeof(string), "ProductionAddPriceName");
                Columns(result, typeof(decimal), "ProductionAddPrice ProductionAddPriceQty ProductionAddAmount");
                result.Rows.Add("Handle", 8m, 2m, 16m);
            }
            else if (sp != 0 && sp != 18517)
                sps[sp] = request.Tables["IN"];
            else if (sql.Contains("exec CST_") || sp == 18517)
            {
                Columns(result, typeof(string), "CriteriaProject FieldName OrderBy FieldLogic FieldLogicText FieldBracketLeft FieldBracketLeftText " +
                    "FieldCompare FieldValue FieldBracketRight FieldBracketRightText FieldMultiValue FieldCaption DataType FormatString MaxValue " +
                    "MinValue TSCodeColumnName TSIDColumnName TSListColumns TSTextColumnName MappingName");
                Columns(result, typeof(int), "BizObjID FieldLocation ShowSeq CSTCriteriaProjectID FrozenColCount ListUseDefault OrderUseDefault " +
                    "AutoClearQuickFilter DisableQuickFilter MenuID DevMenuFlag CriteriaRelation FieldMultiLogic ControlType HasPrompt MaxLength " +
                    "NCodeClassID PromptBizObjID TSGetFocusMember TSLostFocusMember TSValueMember TextAlign Alignment ColumnNeedSum PrintDisplay " +
                    "Visible IsAutoUsed");
                result.Columns.Add("Width_rpt", typeof(float));
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        [Fact]
        public void PageUrl46010EditsTheCheckedProductsPricingAndSavesIt()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            string shownPrice = null, shownProduct = null, message = null;
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                bool saved = false;
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null) return;
                    if (dialog.GetType().Name.Contains("MessageBox"))
                    {
                        // the save's confirmation (or a fault's message): read and closed
                        message = message ?? string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)
                            .Concat(dialog.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialog))));
                        dialog.Close();
                        return;
                    }
                    Control[] plan = dialog.Controls.Find("txtAllPrice", true);
                    if (plan.Length == 0)
                    {
                        // the criteria dialog the page opens with: confirmed as it stands
                        if (dialog.AcceptButton != null)
                            dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                        return;
                    }
                    if (saved) { dialog.Close(); return; }
                    // the pricing dialog: the user reads the plan, raises the area price and saves
                    saved = true;
                    shownPrice = plan[0].Text;
                    shownProduct = dialog.Controls.Find("txtItemNCodeName", true)[0].Text;
                    plan[0].Text = "150.00";
                    // and names the list's new line (its amounts stand at 0) as a second add/minus item
                    DataView items = (DataView)((DataGridView)dialog.Controls.Find("grdMain", true)[0]).DataSource;
                    items[1]["ProductionAddPriceName"] = "Lock";
                    Button save = (Button)dialog.Controls.Find("btnSave", true)[0];
                    dialog.BeginInvoke(new MethodInvoker(save.PerformClick));
                };
                user.Start();

                IPageApp page = ZalveZa.BaseType.RequestPage.GetPageByURL("46010?_BizObjID=1261");
                Assert.IsType<ZalveZa.CM.CMProgramSetting_q>(page);
                ZalveZa.BaseType.RequestPage.ShowMainPage(page, false);

                // the products' pricing came back; the user checks the first product and presses the edit button
                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().Single(g => g.Rows.Count == 2);
                foreach (DataGridViewRow row in grid.Rows)
                    row.Cells["Z_Select"].Value = row.Index == 0;
                Controls((Control)page).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "btnEdit").PerformClick();
                user.Stop();

                // the plan was read by the checked product, then by its plan number, and shown
                Assert.Equal(new[] { "ItemNCodeID = 5", "ProductionPriceID = 9" }, viewFilters.Take(2).ToArray());
                Assert.Equal("120.50", shownPrice);
                Assert.Equal("Casement", shownProduct);
                // the save sent the changed plan under its plan number, then replaced its add/minus items
                Assert.True(sps.ContainsKey(1026604), message);
                Assert.Equal(150m, sps[1026604].Rows[0]["TotalAreaPrice"]);
                Assert.Equal(9L, sps[1026604].Rows[0]["ProductionPriceID"]);
                Assert.Equal(5L, sps[1026604].Rows[0]["ItemNCodeID"]);
                Assert.Equal(9L, sps[1026609].Rows[0]["ProductionPriceID"]);
                Assert.Equal(new[] { "Handle", "Lock" }, sps[1026606].Rows.Cast<DataRow>().Select(r => (string)r["ProductionAddPriceName"]).ToArray());
                Assert.Equal(16m, sps[1026606].Rows[0]["ProductionAddAmount"]);
                Assert.Contains("保存成功", message);
                main.Close();
            }
        }

        [Fact]
        public void PageUrl46010AddsPricingForTheCheckedProduct()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            string shownProduct = null;
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null) return;
                    if (dialog.GetType().Name.Contains("MessageBox"))
                    {
                        dialog.Close();
                        return;
                    }
                    Control[] plan = dialog.Controls.Find("txtAllPrice", true);
                    if (plan.Length == 0)
                    {
                        // the criteria dialog the page opens with: confirmed as it stands
                        if (dialog.AcceptButton != null)
                            dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                        return;
                    }
                    // the pricing dialog, opened to add: the user reads the product it names and closes it
                    shownProduct = dialog.Controls.Find("txtItemNCodeName", true)[0].Text;
                    dialog.Close();
                };
                user.Start();

                IPageApp page = ZalveZa.BaseType.RequestPage.GetPageByURL("46010?_BizObjID=1261");
                Assert.IsType<ZalveZa.CM.CMProgramSetting_q>(page);
                ZalveZa.BaseType.RequestPage.ShowMainPage(page, false);

                // the user checks the first product and presses the add button
                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().Single(g => g.Rows.Count == 2);
                foreach (DataGridViewRow row in grid.Rows)
                    row.Cells["Z_Select"].Value = row.Index == 0;
                Controls((Control)page).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "btnAdd").PerformClick();
                user.Stop();

                // the dialog opened on the checked product
                Assert.Equal("Casement", shownProduct);
                main.Close();
            }
        }

        [Fact]
        public void PageUrl46008ReadsItsPricingPlanAndSavesItChanged()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            string message = null;
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null) return;
                    if (dialog.GetType().Name.Contains("MessageBox"))
                    {
                        message = message ?? string.Join(" ", dialog.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialog)));
                        dialog.Close();
                    }
                    else if (dialog.AcceptButton != null)
                        dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                };
                user.Start();

                // plan 9 opened for editing, as the pricing list opens a plan
                IPageApp page = ZalveZa.BaseType.RequestPage.GetPageByURL("46008?_BizObjID=2551&_PKeyValue=9&_PageStatus=_Edit");
                Assert.IsType<ZalveZa.CM.CMProgramSetting_b>(page);
                ZalveZa.BaseType.RequestPage.ShowMainPage(page, false);
                Application.DoEvents();

                Assert.Contains("ProductionPriceID = 9", viewFilters);
                TextBox areaPrice = (TextBox)((Control)page).Controls.Find("txtAllPrice", true)[0];
                Assert.Equal("120.50", areaPrice.Text);

                // the user raises the area price and saves
                areaPrice.Text = "150.00";
                Controls((Control)page).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == "btnSave").PerformClick();
                user.Stop();

                Assert.True(sps.ContainsKey(126101), message);
                Assert.Equal(150m, sps[126101].Rows[0]["TotalAreaPrice"]);
                Assert.Equal(9L, sps[126101].Rows[0]["ProductionPriceID"]);
                Assert.Equal(5L, sps[126101].Rows[0]["ItemNCodeID"]);
                Assert.Equal(1.5m, sps[126101].Rows[0]["MinTotalArea"]);
                Assert.Contains("保存成功", message);
                main.Close();
            }
        }
    }
}
