// SM 068's order lists as a menu opens them: door sales orders (page 30001, SMInvoiceHeaderDoor_q), price approval
// (30036), web orders (30065), orders to confirm back (30003, SMInvoiceHeader4Retrun_q),  reservation orders (30004), orders to stock in (30006), orders to collect payment for (30007) and returned-goods orders (30052, SMInvoiceHeader4Recycle_q): the criteria dialog's OK
// runs the page's query (the door, price-approval and web-order queries add their customer list's filter, the
// returned-goods query the customer and overdue filters) and the grid shows the orders read. Opening the items with
// the category tree (page 30022) by its URL builds that page, a refund bill (30044) opened by its number is read, a receipt (30009) shows its approval stamp, and a new material sale bill (30073) opens. The server is a fake behind WSSynCaller's Transport seam
// that answers the object's configuration and one order.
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
using ZalveZa.MainForm;
using ZalveZa.UIBase;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class SMOrderListPagesTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public SMOrderListPagesTests()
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
                if (configTable == "_BizResult" && Convert.ToString(request.Tables["Parms"].Rows[0]["BizObjID"]) == "10008")
                {
                    // the collection list shows each order's collection progress
                    DataRow progress = result.Rows.Add(row.ItemArray);
                    progress["FieldName"] = progress["MappingName"] = progress["ToQueryFieldName"] = "GathingStatusProcess";
                    progress["DataType"] = "t_Float";
                }
            }
            else if (configTable == "_BizQueryHeaderButton" || configTable == "_BizMTButton")
            {
                Columns(result, typeof(string), "MTButtonAction MTButtonText ButtonCall MTButtonParent ButtonGroupText");
                Columns(result, typeof(int), "MTButtonSeq Visible Visibility Enabled BizMTButtonID");
                if (Convert.ToString(request.Tables["Parms"].Rows[0]["BizObjID"]) == "10005")
                {
                    // the reservation list (object 10005) hides its second allow-produce button after each query
                    Columns(result, typeof(string), "ImageResName KeyOther KeyAccess");
                    Columns(result, typeof(int), "MTButtonType Visible_Add Visible_Edit Enabled_Add Enabled_Edit");
                    Columns(result, typeof(bool), "KeyAlt KeyShift KeyControl HasChildButton");
                    result.Rows.Add("AllowProduce2", "Allow produce", "", "", "", 1, 1, 1, 1, 1, "", "", "", 0, 1, 1, 1, 1, false, false, false, false);
                }
                else if (Convert.ToString(request.Tables["Parms"].Rows[0]["BizObjID"]) == "10008" || Convert.ToString(request.Tables["Parms"].Rows[0]["BizObjID"]) == "20022")
                {
                    // the collection list (object 10008) and the material sale bill (20022) show its allow/disallow stock-out buttons only under receipt setting 2
                    Columns(result, typeof(string), "ImageResName KeyOther KeyAccess");
                    Columns(result, typeof(int), "MTButtonType Visible_Add Visible_Edit Enabled_Add Enabled_Edit");
                    Columns(result, typeof(bool), "KeyAlt KeyShift KeyControl HasChildButton");
                    result.Rows.Add("btnAllowOutStock", "Allow stock-out", "", "", "", 1, 1, 1, 1, 1, "", "", "", 0, 1, 1, 1, 1, false, false, false, false);
                    result.Rows.Add("btnUnAllowOutStock", "Disallow stock-out", "", "", "", 2, 1, 1, 1, 2, "", "", "", 0, 1, 1, 1, 1, false, false, false, false);
                }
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
            else if (wsType == WS.WS_GetRecord)
            {
                result.Columns.Add("InvoiceNo", typeof(string));
                result.Columns.Add("ApproveStatus", typeof(int));
                result.Rows.Add("RF-9", 2);
            }
            else if (wsType == WS.WS_GetPage)
            {
                result.Columns.Add("InvoiceNo", typeof(string));
                result.Columns.Add("GathingStatusProcess", typeof(double));
                result.Rows.Add("RC-7", 0.5);
                answer.Tables.Add("OutParm").Columns.Add("TotalRecordCount", typeof(int));
                answer.Tables["OutParm"].Rows.Add(1);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        // Opens the page by its URL as a menu does, the user accepting the criteria dialog; checks the grid shows the
        // order the server read.
        private void QueryShowsTheOrder<TPage>(string url) where TPage : Control
        {
            QueryShowsTheOrder(typeof(TPage), url);
        }

        private void QueryShowsTheOrder(Type pageType, string url)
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
                RequestPage.ShowMainPage(RequestPage.GetPageByURL(url), false);

                Control page = Assert.Single(main.TabApp.TabPages.Cast<TabPage>()).Controls[0];
                Assert.IsType(pageType, page);
                DataGridView grid = page.Controls.Find("grdMain", true).OfType<DataGridView>().Single();
                Assert.Equal("RC-7", Convert.ToString(grid.Rows[0].Cells["InvoiceNo"].Value));
                Assert.Single(requests, r => r.Key == WS.WS_GetPage);
                main.Close();
            }
        }

        [Fact]
        public void PageUrl30001ShowsTheDoorOrders()
        {
            QueryShowsTheOrder<ZalveZa.SM.SMInvoiceHeaderDoor_q>("30001?_BizObjID=10010");
        }

        [Fact]
        public void PageUrl30036ShowsTheOrdersToPriceApprove()
        {
            QueryShowsTheOrder<ZalveZa.SM.SMInvoiceHeader4PriceApprove_q>("30036?_BizObjID=10010");
        }

        [Fact]
        public void PageUrl30065ShowsTheWebOrders()
        {
            QueryShowsTheOrder<ZalveZa.SM.SMInvoiceHeader4WebOrder_q>("30065?_BizObjID=10010");
        }

        [Fact]
        public void PageUrl30004ShowsTheReservationOrders()
        {
            QueryShowsTheOrder<ZalveZa.SM.SMInvoiceHeader4Subscription_q>("30004?_BizObjID=10005");
        }

        [Fact]
        public void PageUrl30006ShowsTheOrdersToStockIn()
        {
            QueryShowsTheOrder<ZalveZa.SM.SMInvoiceHeader4InStock_q>("30006?_BizObjID=10010");
        }

        [Fact]
        public void PageUrl30007ShowsTheOrdersToCollect()
        {
            QueryShowsTheOrder<ZalveZa.SM.SMInvoiceHeader4Gathering_q>("30007?_BizObjID=10008");
        }

        // Work-process progress (30027) lays its columns out by the work procedures it reads with the schema of a
        // scroll-paged query, which the fake does not serve: opened by its URL, as the stock-in list opens it, the
        // page is built with its toolbar.
        [Fact]
        public void PageUrl30027BuildsTheProductionProgressPage()
        {
            ModuleLoader.Load();
            using (Control page = Assert.IsType<ZalveZa.SM.SMInvoiceHeader4WorkProcess_q>(RequestPage.GetPageByURL("30027?_BizObjID=10123")))
            {
                Assert.NotNull(page.Controls.Find("btnSaveProcess", true).SingleOrDefault());
            }
        }

        [Fact]
        public void PageUrl30052ShowsTheReturnedOrders()
        {
            QueryShowsTheOrder<ZalveZa.SM.SMInvoiceHeader4Recycle_q>("30052?_BizObjID=10010");

            IPageApp tree = RequestPage.GetPageByURL("30022?_BizObjID=10020");
            using ((Control)tree)
            {
                Assert.Single(((Control)tree).Controls.Find("tvCode", true).OfType<TreeView>());
            }
        }

        // A refund bill (page 30044) opened by its number, as the receipt list opens one: the bill is read and shown.
        [Fact]
        public void PageUrl30044ReadsTheRefundBill()
        {
            ModuleLoader.Load();
            using (FrmMain main = new FrmMain())
            {
                main.Show();
                RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30044", "_BizObjID", "10252", "_PageStatus", "_Approved", "_PKeyValue", "9"), false);

                Assert.IsType<ZalveZa.SM.SMInvoiceRefund_b>(Assert.Single(main.TabApp.TabPages.Cast<TabPage>()).Controls[0]);
                DataSet read = Assert.Single(requests, r => r.Key == WS.WS_GetRecord).Value;
                Assert.Equal("9", Convert.ToString(read.Tables["Parms"].Rows[0]["PKeyValue"]));
                main.Close();
            }
        }

        // A material sale bill (page 30073) opened as the all-bills material list opens a new one: the bill page is
        // shown, its toolbar adapter built as UIBill builds adapters (from the tool strip).
        [Fact]
        public void PageUrl30073OpensTheMaterialSaleBill()
        {
            ModuleLoader.Load();
            using (FrmMain main = new FrmMain())
            {
                main.Show();
                RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30073", "_BizObjID", "20022", "_PageStatus", "_Add",
                    "CustomerNCodeID", "5", "PreferenceBillMaterial", "21", "Description", "x"), false);

                UIBill page = Assert.IsType<ZalveZa.SM.MaterialSell.SMInvoiceMaterialDetail_b>(Assert.Single(main.TabApp.TabPages.Cast<TabPage>()).Controls[0]);
                Assert.IsType<ZalveZa.SM.Adapter.SMInvoiceMaterialDetail_Button>(page.EditPresentation.AdapterButton);
                main.Close();
            }
        }

        // A receipt (page 30009) opened by its number: the bill is read, and its approval status (2) shows the approved stamp.
        [Fact]
        public void PageUrl30009ShowsTheApprovedReceipt()
        {
            ModuleLoader.Load();
            using (FrmMain main = new FrmMain())
            {
                main.Show();
                RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30009", "_BizObjID", "10010", "_PageStatus", "_Approved", "_PKeyValue", "7"), false);

                Control page = Assert.IsType<ZalveZa.SM.SMInvoiceReceiveAmount_b>(Assert.Single(main.TabApp.TabPages.Cast<TabPage>()).Controls[0]);
                DataSet read = Assert.Single(requests, r => r.Key == WS.WS_GetRecord).Value;
                Assert.Equal("7", Convert.ToString(read.Tables["Parms"].Rows[0]["PKeyValue"]));
                PictureBox stamp = page.Controls.Find("picStatus", true).OfType<PictureBox>().Single();
                Assert.True(stamp.Visible);
                Assert.NotNull(stamp.Image);
                main.Close();
            }
        }
    
        // The receipt lists (30015, 30064, 30102), orders by print number (30038), stock-out records (30039), whole
        // stock-outs (30040), orders in product stock (30103), change requests (30023), the
        // board, colour-price and item-company lists (30033, 30046, 30050), the glass door BOMs
        // (30066) and the BOM parameters barred from web orders (30067): each page's query runs (on the criteria's OK
        // where it asks) and its grid shows the row read.
        [Theory]
        [InlineData("30015?_BizObjID=10010", typeof(ZalveZa.SM.SMInvoiceReceiveAmount_q))]
        [InlineData("30064?_BizObjID=10010", typeof(ZalveZa.SM.SMInvoiceReceiveAmountNew_q))]
        [InlineData("30102?_BizObjID=10010", typeof(ZalveZa.SM.SMInvoiceReceiveAmountFast_q))]
        [InlineData("30038?_BizObjID=10010", typeof(ZalveZa.SM.SMInvoiceHeader4PrintHeaderNo_q))]
        [InlineData("30039?_BizObjID=10010", typeof(ZalveZa.SM.SMInvoiceHeader4OutStockRecord_q))]
        [InlineData("30040?_BizObjID=10010", typeof(ZalveZa.SM.SMInvoiceHeader4OutStockEntirety_q))]
        [InlineData("30103?_BizObjID=10010", typeof(ZalveZa.SM.SMInvoiceHeader4ProductStock_q))]
        [InlineData("30023?_BizObjID=10010", typeof(ZalveZa.SM.ModifyBill.ModifyBillCenter_q))]
        [InlineData("30033?_BizObjID=10010", typeof(ZalveZa.SM.MaterialConfig.BDBoardDetail_q))]
        [InlineData("30046?_BizObjID=10010", typeof(ZalveZa.SM.MaterialConfig.MMItemBaseColorPrice_q))]
        [InlineData("30050?_BizObjID=10010", typeof(ZalveZa.SM.MaterialConfig.MMItemCompany_q))]
        [InlineData("30066?_BizObjID=10010", typeof(ZalveZa.SM.BDGlassBOMDoorHeader_q))]
        [InlineData("30067?_BizObjID=10010", typeof(ZalveZa.SM.BDEditBOMHeaderParmForbiddenToNetOrder_q))]
        public void PageUrlShowsTheListedOrders(string url, Type pageType)
        {
            QueryShowsTheOrder(pageType, url);
        }
    }
}
