// IM's daily stock ledger of one item (page 38019) as the item in/out daily report opens it for one of its rows
// (ItemInOutDailyReport_Result), through 061's ClassCommandFactory as the module loader joins it: the ledger
// queries the item's movements in the date range, starts from its balance before the first day (procedure
// 42300), turns purchase returns into issues and runs the balance down to the day's closing row. The server is
// a fake behind WSSynCaller's Transport seam.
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
    public class IMDailyLedgerPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public IMDailyLedgerPageTests()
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
            else if (wsType == WS.WS_Execute && request.Tables["Parms"].Columns.Contains("SPType")
                && Convert.ToInt32(request.Tables["Parms"].Rows[0]["SPType"]) == 42300)
            {
                // the item's balance before the first day: 5 of A-100 (and another item's, which the ledger leaves out)
                result.Columns.Add("ItemNCode", typeof(string));
                result.Columns.Add("BalancePureQty", typeof(decimal));
                result.Columns.Add("BalanceSndPureQty", typeof(decimal));
                result.Rows.Add("A-100", 5m, 1m);
                result.Rows.Add("B-200", 40m, 4m);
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
                // the item's movements: 10 received on the 3rd, 3 returned to the supplier on the 5th
                foreach (string column in "ItemNCode StockBillNo BDBillClassName ItemAttrib4 ItemAttrib5 ItemAttrib6 ItemBatch".Split(' '))
                    result.Columns.Add(column, typeof(string));
                foreach (string column in "PureQty SndPureQty CostPrice TotalAmount ItemAttrib1 ItemAttrib2 ItemAttrib3".Split(' '))
                    result.Columns.Add(column, typeof(decimal));
                foreach (string column in "BDBillClassID StockInOutMode FiscalYear FiscalPeriod".Split(' '))
                    result.Columns.Add(column, typeof(int));
                result.Columns.Add("BillDate", typeof(DateTime));
                DataRow received = result.Rows.Add("A-100", "R1", "采购入库", null, null, null, "");
                received["PureQty"] = 10m; received["SndPureQty"] = 2m; received["BDBillClassID"] = 101; received["StockInOutMode"] = 1;
                received["BillDate"] = new DateTime(2026, 3, 3);
                DataRow returned = result.Rows.Add("A-100", "R2", "采购入库", null, null, null, "");
                returned["PureQty"] = -3m; returned["SndPureQty"] = -1m; returned["BDBillClassID"] = 102; returned["StockInOutMode"] = 1;
                returned["BillDate"] = new DateTime(2026, 3, 5);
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
        public void PageUrl38019RunsTheItemsBalanceThroughItsMovements()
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
                IPageApp page = RequestPage.GetPageByURLParams(new string[] { "38019", "_BizObjID", "10269", "ItemNCode", "A-100",
                    "Attribute", "", "Batch", "", "IMBookDivideAttribute", "0", "IMBookDivideBatch", "0", "ContainUnApprove", "0",
                    "ItemType", "1", "DateStart", "2026-03-01", "DateEnd", "2026-03-31" });
                Assert.IsType<ZalveZa.IM.StockDeskBookDaily_q>(page);
                RequestPage.ShowMainPage(page, false);
                user.Stop();

                // the item's approved movements in the range
                string query = Convert.ToString(requests.FindLast(r => r.Key == WS.WS_GetPage).Value.Tables["Parms"].Rows[0]["FieldsCriteria"]);
                Assert.StartsWith("ItemNCode = 'A-100' and BillDate >= ", query);
                Assert.Contains("IsTakeEffect <> 0", query);
                // opening balance, the receipt, the return as an issue, the closing row
                DataGridView grid = ((Control)page).Controls.Find("grdMain", true).OfType<DataGridView>().First();
                DataView rows = Assert.IsAssignableFrom<DataView>(grid.DataSource);
                Assert.Equal(new[] { "上日结余", "采购入库", "采购退货", "今日结余" }, rows.Cast<DataRowView>().Select(r => (string)r["TransactionType"]));
                Assert.Equal(new[] { 5m, 15m, 12m, 12m }, rows.Cast<DataRowView>().Select(r => (decimal)r["BalPureQty"]));
                Assert.Equal(3m, (decimal)rows[2]["OutPureQty"]);
                Assert.Equal(10m, (decimal)rows[3]["InPureQty"]);
                Assert.Equal(3m, (decimal)rows[3]["OutPureQty"]);
                main.Close();
            }
        }
    }
}
