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
    /// BD's customers page (31001), opened by its URL through 058's BDPageFactory: the customers are listed beside
    /// the customer-region tree (procedure 1000300), and choosing a region lists the customers of the regions under
    /// it. The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDCustomerPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public BDCustomerPageTests()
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
                // the object's result columns: the customer, its name and its region
                foreach (string name in new[] { "NCodeItemID", "NCodeName", "RegionNCodeID" })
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
            else if (sql.Contains("exec CST_") || (wsType == WS.WS_Execute && spType != 1000300))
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
            else if (spType == 1000300)
            {
                // the customer regions: the top node, North (two regions under it) and South
                foreach (string column in new[] { "fTVItemName", "fTVItemText", "RelateCount", "fTVClassSelectTarget" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "fTVItemID", "fTVParentItemID", "fTVNCodeClassID", "fTVNCodeIsLeaf", "IsTopNode", "ShowSeq" })
                    result.Columns.Add(column, typeof(int));
                result.Rows.Add("Regions", "Regions", "", "Region", 1, 0, 1005, 0, 1, 1);
                result.Rows.Add("North", "North", "3", "Region", 10, 0, 1005, 0, 0, 2);
                result.Rows.Add("North-East", "North-East", "2", "Region", 11, 10, 1005, 1, 0, 3);
                result.Rows.Add("North-West", "North-West", "1", "Region", 12, 10, 1005, 1, 0, 4);
                result.Rows.Add("South", "South", "1", "Region", 20, 0, 1005, 1, 0, 5);
            }
            else if (wsType == WS.WS_GetPage)
            {
                result.Columns.Add("NCodeItemID", typeof(int));
                result.Columns.Add("NCodeName", typeof(string));
                result.Columns.Add("RegionNCodeID", typeof(int));
                result.Rows.Add(501, "Acme Doors", 11);
                result.Rows.Add(502, "Birch Windows", 12);
                DataTable outParm = answer.Tables.Add("OutParm");
                outParm.Columns.Add("TotalRecordCount", typeof(int));
                outParm.Rows.Add(2);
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
        public void PageUrl31001ListsTheCustomersAndARegionListsThoseOfTheRegionsUnderItAndIsRenamed()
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
                // the customers (class 6), whose regions are of class 1005
                IPageApp page = RequestPage.GetPageByURLParams(new string[] { "31001", "_BizObjID", "10003", "NCodeClassID", "6" });
                Assert.IsType<ZalveZa.BD.BDCustomer_q>(page);
                RequestPage.ShowMainPage(page, false);

                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().First(g => g.Rows.Count == 2);
                Assert.Equal("Acme Doors", ((DataView)grid.DataSource)[0]["NCodeName"]);
                TreeView regions = (TreeView)typeof(ZalveZa.BD.BDCustomer_q)
                    .GetField("tvRegion", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                Assert.Equal(new[] { "客户区域", "North(3)", "South(1)" }, regions.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // the regions asked for are those of class 1005
                Assert.Equal(1005, Convert.ToInt32(requests.Single(r => r.Key == WS.WS_Execute
                    && Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["SPType"]) == 1000300).Value.Tables["IN"].Rows[0]["NCodeClassID"]));

                int queries = requests.Count(r => r.Key == WS.WS_GetPage);
                // North: the customers of North-East and North-West
                regions.SelectedNode = regions.Nodes[1];
                Assert.Equal(queries + 1, requests.Count(r => r.Key == WS.WS_GetPage));
                Assert.Contains(Values(requests.Last(r => r.Key == WS.WS_GetPage).Value), v => v.Contains("RegionNCodeID in(11,12)"));

                // a right click on South opens its menu; its second item renames the region: the user types the new name
                // over the old one and presses Enter, and the new name is sent (1000302)
                TreeNode south = regions.Nodes[2];
                typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(regions,
                    new object[] { new TreeNodeMouseClickEventArgs(south, MouseButtons.Right, 1, south.Bounds.X + 5, south.Bounds.Y + 5) });
                south.ContextMenuStrip.Items[1].PerformClick();
                TextBox label = regions.Controls.OfType<TextBox>().Single();
                Assert.True(label.Visible, "the rename opened no label box");
                MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                label.SelectAll();
                foreach (char key in "Central")
                    wndProc.Invoke(label, new object[] { Message.Create(label.Handle, 0x102, (IntPtr)key, IntPtr.Zero) });
                wndProc.Invoke(label, new object[] { Message.Create(label.Handle, 0x100, (IntPtr)Keys.Return, IntPtr.Zero) });
                Application.DoEvents();
                DataRow renamed = requests.Single(r => r.Key == WS.WS_Execute
                    && Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["SPType"]) == 1000302).Value.Tables["IN"].Rows[0];
                Assert.Equal(20, Convert.ToInt32(renamed["NCodeItemID"]));
                Assert.Equal("Central", renamed["NCodeName"]);
                main.Close();
            }
        }

        private static IEnumerable<string> Values(DataSet request)
        {
            return request.Tables.Cast<DataTable>().SelectMany(t => t.Rows.Cast<DataRow>()).SelectMany(r => r.ItemArray).OfType<string>();
        }
    }
}
