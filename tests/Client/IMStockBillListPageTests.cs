// IM's stock bill list (page 38004) as the period close opens it for a period's bills without amounts
// (FDFiscalYear_Result's BtnNoAmount), through 061's ClassCommandFactory as the module loader joins it: the list
// asks only for the bills having a line without an amount and shows them. The server is a fake behind
// WSSynCaller's Transport seam. The same fake serves the material stock-out and in-stock bill lists (pages 38025, 38030),
// the new stock manager (38029), the stock coordination (38010) and the bills' stock-balance picker (38021).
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
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class IMStockBillListPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();
        private string[] resultColumns = new string[0];

        public IMStockBillListPageTests()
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
                foreach (string column in resultColumns)
                {
                    DataRow more = result.Rows.Add(result.Rows[0].ItemArray);
                    more["FieldName"] = more["MappingName"] = column;
                }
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
            else if (wsType == WS.WS_GetPage)
            {
                // the period's stock bills that have lines without an amount
                result.Columns.Add("ItemCode", typeof(string));
                result.Rows.Add("SB-0301");
                result.Rows.Add("SB-0307");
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
        public void PageUrl38004ListsThePeriodsBillsWithoutAmounts()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                // a criteria dialog the page may open with: the user confirms it as it stands
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null || dialog.AcceptButton == null) return;
                    dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                };
                user.Start();
                IPageApp page = RequestPage.GetPageByURLParams(new string[] { "38004", "_BizObjID", "11121", "_PageTitle", "无金额的库存单据序时簿",
                    "FiscalPeriodOperation", "true", "DateFrom", "2026-03-01", "LessThanDate", "2026-04-01", "NoAmountBill", "1" });
                Assert.IsType<ZalveZa.IM.IMStockBillHeader_q>(page);
                RequestPage.ShowMainPage(page, false);
                user.Stop();

                DataTable parms = requests.FindLast(r => r.Key == WS.WS_GetPage).Value.Tables["Parms"];
                string query = string.Join(" | ", parms.Columns.Cast<DataColumn>().Where(c => c.ColumnName.EndsWith("Criteria"))
                    .Select(c => Convert.ToString(parms.Rows[0][c])));
                Assert.Contains("StockBillNo in (select StockBillNo from dbo.IMStockBillDetail where TotalAmount = 0)", query);
                Assert.Contains(((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>(), g => g.Rows.Count == 2);
                main.Close();
            }
        }
        // IM's material stock-out (38025) and in-stock (38030) bills by their URLs: the page's material-sale filter,
        // beside its grid, limits the list to its bill class's unconfirmed bills and, once its confirmed box is
        // ticked, to the confirmed ones.
        [Theory]
        [InlineData("38025", typeof(ZalveZa.IM.MaterialSell.IMMaterialOutStockBill_q), "BDBillClassID=122")]
        [InlineData("38030", typeof(ZalveZa.IM.IMMaterialInStockBill_q), "BDBillClassID=101")]
        public void MaterialBillListsShowTheBillsTheFilterChooses(string url, Type pageType, string billClass)
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            {
                main.Show();
                IPageApp page = OpenListWithFilter(url, pageType);
                Control filter = ((Control)page).Controls.Find("cbApproveStatus", true)[0].Parent;

                ((Button)filter.Controls.Find("btnSelect", true)[0]).PerformClick();
                Assert.Contains(billClass + " and ApproveStatus=0", LastListCriteria());
                ((ZalveZa.UIControl.TSCheckBox)filter.Controls.Find("cbApproveStatus", true)[0]).Checked = true;
                ((Button)filter.Controls.Find("btnSelect", true)[0]).PerformClick();
                Assert.Contains(billClass + " and ApproveStatus=2", LastListCriteria());
                Assert.Contains(((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>(), g => g.Rows.Count == 2);
                main.Close();
            }
        }

        // the user opens the page by its URL (confirming a criteria dialog as it stands), then its filter with the
        // splitter's button beside the grid
        private static IPageApp OpenListWithFilter(string url, Type pageType)
        {
            IPageApp page;
            using (Timer user = new Timer { Interval = 200 })
            {
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null || dialog.AcceptButton == null) return;
                    dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                };
                user.Start();
                page = RequestPage.GetPageByURLParams(new string[] { url, "_BizObjID", "11122" });
                Assert.IsType(pageType, page);
                RequestPage.ShowMainPage(page, false);
            }
            var splitter = ((Control)page).Controls.Find("grdMain", true)[0].Parent.Controls.OfType<ZalveZa.PageCommon.Controls.TSSplitterExt>().Single();
            var button = (System.Drawing.Rectangle)typeof(ZalveZa.PageCommon.Controls.TSSplitterExt)
                .GetField("rectButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(splitter);
            typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(splitter, new object[] { new MouseEventArgs(MouseButtons.Left, 1, button.X + 1, button.Y + 1, 0) });
            return page;
        }

        // IM's new stock manager (page 38029) by its URL: its stock filter's query lists the named items with stock,
        // its query-all drops the name.
        [Fact]
        public void PageUrl38029ListsTheStockTheFilterChooses()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            {
                main.Show();
                // the stock columns the stock manager's result lays out
                resultColumns = ("PureQtyBal SndPureQtyBal SaftyStorage SndSaftyStorage LowStorage SndLowStorage HightStorage SndHightStorage " +
                    "ItemAttrib1 ItemAttrib2 ItemAttrib3 ItemAttrib4 ItemAttrib5 ItemAttrib6 WallThickness ItemModel SndUOMRate ItemSndUOMRate " +
                    "UOM SndUOM OuterOrderIntransitQty SndOuterOrderIntransitQty PurchaseIntransitQty SndPurchaseIntransitQty").Split(' ');
                IPageApp page = OpenListWithFilter("38029", typeof(ZalveZa.IM.IMStockBillManagerNew_q));
                Control filter = ((Control)page).Controls.Find("StockBillManagerNewFilter", true)[0];

                ((ZalveZa.UIBase_Perm.Controls.ITSEditorNew)filter.Controls.Find("txtNCodeName", true)[0]).Value4DB = "框料60";
                ((Button)filter.Controls.Find("btnSelect", true)[0]).PerformClick();
                Assert.Contains("MeterialItemNCodeName like '%框料60%'", LastListCriteria());
                Assert.Contains("(PureQtyBal<>0 or SndPureQtyBal<>0)", LastListCriteria());
                ((Button)filter.Controls.Find("btnSearchAll", true)[0]).PerformClick();
                Assert.DoesNotContain("框料60", LastListCriteria());
                main.Close();
            }
        }

        // IM's stock coordination (page 38010) by its URL: once shown, its refresh timer asks the server (1020800) for
        // the stock, sales and purchase tables from the client's versions, which a new page starts again at 0.
        [Fact]
        public void PageUrl38010ShownAsksForTheCoordinationDataFromVersionZero()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            // versions a page shown earlier left behind
            Type versions = typeof(ZalveZa.IM.PMC.PurchaseMeterialControl_q).Assembly.GetType("ZalveZa.IM.ClientIMPMCRefresh");
            foreach (string name in new[] { "ClientPMCStockVersion", "ClientPMCSMBillVersion", "ClientPMCPurchaseVersion" })
                versions.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 7L);
            Func<DataSet> coordination = () => requests.Select(r => r.Value).LastOrDefault(r => r.Tables.Contains("Parms")
                && r.Tables["Parms"].Columns.Contains("SPType") && Convert.ToInt32(r.Tables["Parms"].Rows[0]["SPType"]) == 1020800);

            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            {
                main.Show();
                IPageApp page = RequestPage.GetPageByURL("38010");
                Assert.IsType<ZalveZa.IM.PMC.PurchaseMeterialControl_q>(page);
                Timer refresh = (Timer)page.GetType().GetField("tmr", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
                RequestPage.ShowMainPage(page, false);
                for (DateTime until = DateTime.Now.AddSeconds(10); coordination() == null && DateTime.Now < until; )
                    Application.DoEvents();
                refresh.Enabled = false;

                DataRow sent = coordination().Tables["IN"].Rows[0];
                Assert.Equal(0L, Convert.ToInt64(sent["ClientPMCStockVersion"]));
                Assert.Equal(0L, Convert.ToInt64(sent["ClientPMCPurchseVersion"]));
                Assert.False(Convert.ToBoolean(sent["IsReflesh"]));
                // the stock grid it shows a chosen status's items in
                Assert.Single(((Control)page).Controls.OfType<ZalveZa.IM.PMC.PMCDataGridViewMain4Stock>());
                main.Close();
            }
        }

        // IM's stock balances by warehouse (page 38021) over the item kind's object as a bill line's F12 opens it (063's
        // multi-unit result, multi-select: it queries at once, its criteria shown from the selected default project
        // before the list has a window, so the default-criteria save has the criteria rows): the picker lists the
        // balances the server reads.
        [Fact]
        public void PageUrl38021ListsTheBalancesABillLinePicksFrom()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            {
                main.Show();
                IPageApp page = RequestPage.GetPageByURLParams(new string[] { "38021", "_BizObjID", "10145", "_MultiPromptMode", "1",
                    "ItemNCode", "", "FromBillF12", "1", "ItemType", "1" });
                Assert.IsType<ZalveZa.IM.IMBalWarehouse_q>(page);
                using (Timer user = new Timer { Interval = 200 })
                {
                    // a criteria dialog the page may open with: the user confirms it as it stands
                    user.Tick += (sender, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                        if (dialog == null || dialog.AcceptButton == null) return;
                        dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                    };
                    user.Start();
                    RequestPage.ShowMainPage(page, false);
                }

                Assert.Equal(10145, Convert.ToInt32(requests.FindLast(r => r.Key == WS.WS_GetPage).Value.Tables["Parms"].Rows[0]["BizObjID"]));
                Assert.Contains(((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>(), g => g.Rows.Count == 2);
                main.Close();
            }
        }

        private string LastListCriteria()
        {
            DataTable parms = requests.FindLast(r => r.Key == WS.WS_GetPage).Value.Tables["Parms"];
            return string.Join(" | ", parms.Columns.Cast<DataColumn>().Where(c => c.ColumnName.EndsWith("Criteria"))
                .Select(c => Convert.ToString(parms.Rows[0][c])));
        }
    }
}
