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
    /// BD's report template page (1062), opened by its URL through 058's BDPageFactory as the report template manager
    /// opens a template to edit: the page reads the template's record, and the template file it downloads is read for
    /// that template (procedure 37903). The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDReportTemplatePageTests : IDisposable
    {
        private static readonly byte[] TemplateFile = { 31, 139, 8, 0, 42 };
        private readonly List<KeyValuePair<int, DataSet>> requests = new List<KeyValuePair<int, DataSet>>();

        public BDReportTemplatePageTests()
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
                result.Columns.Add("ReportTemplateID", typeof(int));
                result.Columns.Add("ReportTemplateName", typeof(string));
                result.Rows.Add(12, "Invoice");
            }
            else if (wsType == WS.WS_Execute && Convert.ToInt32(request.Tables["Parms"].Rows[0]["SPType"]) == 37903)
            {
                result.Columns.Add("TemplateData", typeof(byte[]));
                result.Rows.Add(new object[] { TemplateFile });
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl1062ReadsTheTemplateAndItsFile()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            IPageApp page = RequestPage.GetPageByURL("1062?_BizObjID=379&_PageStatus=_Edit&_PKeyValue=12&BizObjID=10&IsQueryPage=1");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.BD.ReportTemplate_d>(page);
                page.PreShowPage();
                Application.DoEvents();
                Assert.Equal("12", Convert.ToString(requests.Last(r => r.Key == WS.WS_GetRecord).Value.Tables["Parms"].Rows[0]["PKeyValue"]));

                ZalveZa.Presentation.PresentationEdit edit = (ZalveZa.Presentation.PresentationEdit)typeof(ZalveZa.UIBase.UIDefine)
                    .GetField("peOperate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                ZalveZa.BD.Adapter.ReportTemplate_Field field = Assert.IsType<ZalveZa.BD.Adapter.ReportTemplate_Field>(edit.AdapterField);
                Assert.Equal(TemplateFile, field.GetTemplateData());
                DataSet read = requests.Last(r => r.Key == WS.WS_Execute).Value;
                DataTable input = read.Tables.Cast<DataTable>().Single(t => t.Columns.Contains("ReportTemplateID"));
                Assert.Equal(12, Convert.ToInt32(input.Rows[0]["ReportTemplateID"]));
            }
        }
    }
}
