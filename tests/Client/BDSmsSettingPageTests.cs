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
    /// BD's SMS settings page (31060), opened by its URL through 058's BDPageFactory: choosing a template reads its
    /// setting (view 1009801), and saving it writes the template back (procedure 1009805) with the fields it names
    /// by their captions turned into field names; a formula whose braces do not match is not saved. The server is a
    /// fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDSmsSettingPageTests : IDisposable
    {
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public BDSmsSettingPageTests()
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
            requests.Add(new KeyValuePair<int, DataSet>(wsType, request));
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            DataTable parms = request.Tables["Parms"];
            int view = parms.Columns.Contains("ViewType") ? Convert.ToInt32(parms.Rows[0]["ViewType"]) : 0;
            string filter = parms.Columns.Contains("Filter") ? Convert.ToString(parms.Rows[0]["Filter"]) : "";
            if (wsType == WS.WS_GetOnePage && view == 1009801)
            {
                // the templates set: the payment reminder (order type 1)
                foreach (string column in new[] { "SMSTempletName", "SMSStart", "SMSEnd", "SMSFormulaText", "SMSFormulaField" })
                    result.Columns.Add(column, typeof(string));
                result.Columns.Add("SMSSettingID", typeof(long));
                result.Columns.Add("OrderType", typeof(int));
                result.Columns.Add("SMSAuto", typeof(bool));
                if (filter.Trim() == "OrderType = 1")
                    result.Rows.Add("Payment", "Hi:", " Bye", "Pay [Amount]", "Pay [OriginalUnReceivedAmount]", 55L, 1, true);
            }
            else if (wsType == WS.WS_GetOnePage && view == 19600)
            {
                // the order's fields, named by their captions
                foreach (string column in new[] { "FieldName", "HeaderText", "FieldCaption" })
                    result.Columns.Add(column, typeof(string));
                if (filter.Contains("BizObjID = 10007"))
                {
                    result.Rows.Add("CustomerNCodeName", "Customer", "");
                    result.Rows.Add("OriginalUnReceivedAmount", "", "Amount");
                }
            }
            else if (wsType == WS.WS_GetOnePage && view == 34900)
            {
                result.Columns.Add("BOMParmName", typeof(string));
                result.Columns.Add("ColumnName", typeof(string));
            }
            else if (wsType == WS.WS_Execute && Convert.ToInt32(parms.Rows[0]["SPType"]) == 1003700)
            {
                // the user may save message templates
                result.Columns.Add("@HasPermission", typeof(string));
                result.Columns.Add("@OperationName", typeof(string));
                if (Convert.ToString(request.Tables["IN"].Rows[0]["ButtonOperationCode"]) == "D_SaveMessageTemplate")
                    result.Rows.Add("1", "Save message template");
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl31060SavesTheChosenTemplateWithItsFieldNames()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            IPageApp page = RequestPage.GetPageByURL("31060");
            using (Form host = new Form())
            using (Timer user = new Timer { Interval = 200 })
            {
                // a message the page shows is closed
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog != null) dialog.BeginInvoke(new MethodInvoker(dialog.Close));
                };
                user.Start();
                Assert.IsType<ZalveZa.BD.SMSSetting>(page);
                host.Controls.Add((Control)page);
                host.Show();
                Application.DoEvents();

                TreeView templates = Field<TreeView>(page, "tvSMSList");
                templates.SelectedNode = templates.Nodes[1];
                Assert.Equal("Payment", Field<TextBox>(page, "txtSMSName").Text);

                ZalveZa.UIControl.TSRichTextBox formula = Field<ZalveZa.UIControl.TSRichTextBox>(page, "txtSMSDetail");
                formula.Text = "Dear [Customer], please pay {[Amount]} [Thanks]";
                Field<Button>(page, "btnSave").PerformClick();
                DataSet save = requests.Last(r => r.Key == WS.WS_Execute && Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["SPType"]) != 1003700).Value;
                Assert.Equal(1009805, Convert.ToInt32(save.Tables["Parms"].Rows[0]["SPType"]));
                DataRow saved = save.Tables["IN"].Rows[0];
                Assert.Equal(55L, Convert.ToInt64(saved["SMSSettingID"]));
                Assert.Equal(1, Convert.ToInt32(saved["OrderType"]));
                Assert.Equal("Dear [Customer], please pay {[Amount]} [Thanks]", saved["SMSFormulaText"]);
                Assert.Equal("Dear [CustomerNCodeName], please pay {[OriginalUnReceivedAmount]} Thanks", saved["SMSFormulaField"]);

                // braces that do not match: nothing is saved
                int saves = requests.Count(r => r.Key == WS.WS_Execute && Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["SPType"]) == 1009805);
                formula.Text = "Dear [Customer], please pay {[Amount]";
                Field<Button>(page, "btnSave").PerformClick();
                Assert.Equal(saves, requests.Count(r => r.Key == WS.WS_Execute && Convert.ToInt32(r.Value.Tables["Parms"].Rows[0]["SPType"]) == 1009805));
            }
        }

        private static T Field<T>(IPageApp page, string name)
        {
            return (T)typeof(ZalveZa.BD.SMSSetting).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
        }
    }
}
