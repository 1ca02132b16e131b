// IM's stock-count detail (page 38013) opened by its URL as the stock-count list opens a count
// (StockCheckHeader_Result: _PageStatus=_Edit, the count's object and number, its kind and end date), through
// 061's ClassCommandFactory as the module loader joins it. The server is a fake behind WSSynCaller's Transport seam.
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
    public class IMStockCheckDetailPageTests : IDisposable
    {
        private readonly List<string> requests = new List<string>();

        public IMStockCheckDetailPageTests()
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
            DataRow parms = request.Tables["Parms"].Rows[0];
            requests.Add(wsType + " " + string.Join(",", request.Tables["Parms"].Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + parms[c])));
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            string configTable = wsType == WS.WS_BizObjConfig ? Convert.ToString(parms["TableName"]) : "";
            if (configTable == "_BizMTButton")
            {
                // the page's toolbar buttons: none configured
                foreach (string column in new[] { "MTButtonAction", "MTButtonText", "ButtonCall", "MTButtonParent", "ImageResName", "KeyOther", "KeyAccess" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "MTButtonSeq", "Visible", "Visibility", "Visible_Add", "Visible_Edit", "Enabled_Add", "Enabled_Edit", "MTButtonType" })
                    result.Columns.Add(column, typeof(int));
                foreach (string column in new[] { "KeyAlt", "KeyShift", "KeyControl", "HasChildButton" })
                    result.Columns.Add(column, typeof(bool));
            }
            else if (configTable == "_Shortcut")
            {
                foreach (string column in new[] { "MTButtonAction", "KeyOther", "KeyAccess" })
                    result.Columns.Add(column, typeof(string));
                foreach (string column in new[] { "KeyAlt", "KeyControl", "KeyShift" })
                    result.Columns.Add(column, typeof(bool));
            }
            else if (wsType == WS.WS_GetRecord)
            {
                // count 7: warehouse 3, counted to the end of January
                result.Columns.Add("StockCheckNo", typeof(long));
                result.Columns.Add("WarehouseNCodeID", typeof(long));
                result.Columns.Add("EndDate", typeof(DateTime));
                result.Columns.Add("MeterialSeriesNCodeID", typeof(long));
                result.Rows.Add(7L, 3L, new DateTime(2026, 1, 31), 0L);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl38013ReadsTheCountAndLaysOutItsFilterRow()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURLParams("38013", "_PageStatus", "_Edit", "_BizObjID", "11040", "_PKeyValue", "7",
                "StockBillType", "1", "EndDate", "2026-01-31");
            string message = null;
            using (ZalveZa.MainForm.FrmMain main = new ZalveZa.MainForm.FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (dialog == null) return;
                    message = message ?? string.Join(" ", dialog.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialog)));
                    dialog.Close();
                };
                user.Start();
                Assert.IsType<ZalveZa.IM.StockCheckDetail_b>(page);
                try { RequestPage.ShowMainPage(page, false); } catch (Exception ex) { message += ex.Message; }
                Application.DoEvents();
                user.Stop();
                Assert.Null(message);
                // the count was read by its number, and its field panel laid out the filter row over the counted items
                Assert.Contains(requests, r => r.StartsWith(WS.WS_GetRecord + " BizObjID=11040,") && r.Contains(",PKeyValue=7,"));
                Assert.Equal(new[] { "txtMeterialSeriesNCodeID", "txtItemNCode", "txtItemNCodeName", "txtItemAttrib4" },
                    new[] { "txtMeterialSeriesNCodeID", "txtItemNCode", "txtItemNCodeName", "txtItemAttrib4" }.Where(n => ((Control)page).Controls.Find(n, true).Length == 1).ToArray());
                main.Close();
            }
        }
    }
}
