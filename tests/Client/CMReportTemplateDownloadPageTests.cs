// CM's report-template download page (46004) opened by its number through CM's AssemblyStart as the module loader
// joins it: it lists the report templates the server offers this customer type, and the download saves the
// server's report data (its report infos and templates) into this database. The server is a fake behind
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
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class CMReportTemplateDownloadPageTests : IDisposable
    {
        private readonly List<DataSet> executed = new List<DataSet>();

        public CMReportTemplateDownloadPageTests()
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
            DataRow parms = request.Tables["Parms"].Rows[0];
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            int sp = wsType == WS.WS_Execute ? Convert.ToInt32(parms["SPType"]) : 0;
            if (wsType == WS.WS_GetOnePage && Convert.ToInt32(parms["ViewType"]) == 18700)
            {
                // the customer types allowed to download: none listed
                result.Columns.Add("ConstValue", typeof(int));
            }
            else if (sp == 8001008)
            {
                // the server's report list for the customer type
                DataTable list = new DataTable("DTResult");
                list.Columns.Add("Select", typeof(bool));
                list.Columns.Add("ReportTemplateID", typeof(long));
                list.Columns.Add("ReportTemplateName", typeof(string));
                list.Rows.Add(false, 3L, "Quote A4");
                list.Rows.Add(false, 4L, "Glass label");
                result.Columns.Add("@DTResult", typeof(DataTable));
                result.Rows.Add(list);
            }
            else if (sp == 8001009)
            {
                // the server's report data
                DataSet data = new DataSet("DSBDReport");
                DataTable info = data.Tables.Add("BDReportInfo");
                info.Columns.Add("ReportInfoID", typeof(long));
                info.Columns.Add("ReportInfoName", typeof(string));
                info.Rows.Add(3L, "Quote A4");
                DataTable template = data.Tables.Add("BDReportTemplate");
                template.Columns.Add("ReportTemplateID", typeof(long));
                template.Rows.Add(3L);
                result.Columns.Add("@DSBDReport", typeof(DataSet));
                result.Rows.Add(data);
            }
            else if (sp != 0)
            {
                executed.Add(request);
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl46004ListsTheServersTemplatesAndSavesTheDownload()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            Control page = Assert.IsType<ZalveZa.CM.CMReportTemplateDownload_q>(RequestPage.GetPageByURL("46004"));
            using (Form host = new Form())
            using (Timer user = new Timer { Interval = 200 })
            {
                // the message box the download ends with is closed and its caption kept for the check below
                string shown = null;
                user.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (box == null) return;
                    shown = box.Text;
                    box.Close();
                };
                user.Start();
                host.Controls.Add(page);
                host.Show();

                DataGridView grid = (DataGridView)page.Controls.Find("grdMain", true)[0];
                Assert.Equal(new[] { "Quote A4", "Glass label" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ReportTemplateName"].Value));

                ((ToolStripButton)((ToolStrip)page.Controls.Find("toolStrip1", true)[0]).Items["btnDownload"]).PerformClick();

                DataSet saved = Assert.Single(executed);
                Assert.Equal(1017708, Convert.ToInt32(saved.Tables["Parms"].Rows[0]["SPType"]));
                DataRow sent = saved.Tables["IN"].Rows[0];
                Assert.Equal("Quote A4", ((DataTable)sent["BDReportInfo"]).Rows[0]["ReportInfoName"]);
                Assert.Equal(1, ((DataTable)sent["BDReportTemplate"]).Rows.Count);
                // the success note, not the error box
                Assert.Equal("提示信息", shown);
                host.Close();
            }
        }
    }
}
