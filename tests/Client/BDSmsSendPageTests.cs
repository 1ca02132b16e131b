// BD's SMS send page (31020) opened by its URL as an approved order opens it, through 058's BDPageFactory as the
// module loader joins it: loading fills the message from the order (SetSMSContent), the customer's mobile number
// from the customer list, and Send hands the message to the server's send queue. The server is a fake behind
// WSSynCaller's Transport seam.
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
    public class BDSmsSendPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public BDSmsSendPageTests()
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
            int view = wsType == WS.WS_GetOnePage ? Convert.ToInt32(request.Tables["Parms"].Rows[0]["ViewType"]) : 0;
            if (view == 1000000)
            {
                // the approved order's lines
                foreach (string c in new[] { "InvoiceNo", "CustomerNCodeID", "InvoiceInStockStatus", "InvoiceDispatchStatus", "BOMDoorHeaderID", "ItemName" })
                    result.Columns.Add(c, typeof(string));
                result.Columns.Add("InvoiceQty", typeof(decimal));
                result.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
                result.Rows.Add("5001", "77", "2", "", "9", "Door A", 2m, 120m);
            }
            else if (view == 1009801)
            {
                // the SMS template of the order's stage
                result.Columns.Add("SMSFormulaField", typeof(string));
                result.Columns.Add("SMSStart", typeof(string));
                result.Columns.Add("SMSEnd", typeof(string));
                result.Rows.Add("Order [InvoiceNo] is in stock", "Hi:", "");
            }
            else if (view == 31100)
            {
                // the customer list
                result.Columns.Add("NCodeItemID", typeof(long));
                result.Columns.Add("MobilePhoneNo", typeof(string));
                result.Rows.Add(77L, "13800000077   ");
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl31020FillsTheOrdersMessageAndSendsItToTheCustomersMobile()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("31020?InvoiceNo=5001");
            ZalveZa.BD.SMSSend sms = Assert.IsType<ZalveZa.BD.SMSSend>(page);
            using (Form host = new Form())
            using (Timer user = new Timer { Interval = 100 })
            {
                host.Controls.Add(sms);
                host.Show(); // the page loads its message

                Control[] mobile = sms.Controls.Find("txtMobileNo", true);
                Control[] text = sms.Controls.Find("txtSMSDetail", true);
                Assert.Equal("Hi:Order 5001 is in stock", text[0].Text);
                // the customer of the order was chosen, and his mobile number read from the customer list
                Assert.Contains(requests, r => r.Key == WS.WS_GetOnePage
                    && Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["ViewType"]) == 31100
                    && Convert.ToString(r.Value.Tables["Parms"].Rows[0]["Filter"]) == "NCodeItemID = 77");
                Assert.Equal("13800000077", mobile[0].Text);

                // the user confirms the "waiting for the server to send" message
                user.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != host && f.Text == "提示信息");
                    if (box == null) return;
                    user.Stop();
                    box.Close();
                };
                user.Start();
                ToolStripButton send = (ToolStripButton)typeof(ZalveZa.BD.SMSSend)
                    .GetField("btnSend", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(sms);
                send.PerformClick();

                KeyValuePair<int, DataSet> sent = requests.Last();
                Assert.Equal(WS.WS_Execute, sent.Key);
                Assert.Equal(1009807, Convert.ToInt32(sent.Value.Tables["Parms"].Rows[0]["SPType"]));
                DataRow message = Assert.Single(sent.Value.Tables["IN"].Rows.Cast<DataRow>());
                Assert.Equal("13800000077", message["MobilePhoneNo"]);
                Assert.Equal("Hi:Order 5001 is in stock", message["MobileMsgContent"]);
                Assert.Equal(2, Convert.ToInt32(message["MsgReceiverType"]));
            }
        }
    }
}
