// IM's fitting stock bill detail (page 38005) opened by its URL as a fitting stock count opens its stock-in
// bill (StockCheckDetail_Bill: the bill's object 10237, _PageStatus=_Approved, its number), through 061's
// ClassCommandFactory as the module loader joins it. The server is a fake behind WSSynCaller's Transport seam.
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
    public class IMStockBillDetailPageTests : IDisposable
    {
        private readonly List<string> requests = new List<string>();

        public IMStockBillDetailPageTests()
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
                // bill 5: a stock-in of fittings into warehouse 3
                result.Columns.Add("StockBillNo", typeof(long));
                result.Columns.Add("BDBillClassID", typeof(int));
                result.Columns.Add("WarehouseNCodeID", typeof(long));
                result.Columns.Add("StockBillName", typeof(string));
                result.Rows.Add(5L, 102, 3L, "fittings in");
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl38005ReadsTheBillIntoTheFittingDetailPage()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURLParams("38005", "_BizObjID", "10237", "_PageStatus", "_Approved", "_PKeyValue", "5");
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
                Assert.IsType<ZalveZa.IM.StockBillDetailFitting_b>(page);
                try { RequestPage.ShowMainPage(page, false); } catch (Exception ex) { message += ex.ToString(); }
                Application.DoEvents();
                user.Stop();
                Assert.Null(message);
                // the bill was read by its number, and its header shows it
                Assert.Contains(requests, r => r.StartsWith(WS.WS_GetRecord + " BizObjID=10237,") && r.Contains(",PKeyValue=5,"));
                main.Close();
            }
        }
    }
}
