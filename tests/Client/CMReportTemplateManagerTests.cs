// CM's report-template manager (CMReportTemplateManager_b, as the settings hub opens it for the vendor's own
// customer type 4093): its server tab lists the server's report types (8001010) and the reports of the first
// (8001011), each with a download box and the name it is to have here; the reports ticked are downloaded under
// those names with their templates (8001012) into this database (1017708). The server is a fake behind
// WSSynCaller's Transport seam.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.CM.Controls;
using ZalveZa.Data;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class CMReportTemplateManagerTests : IDisposable
    {
        private readonly List<DataRow> asked = new List<DataRow>();
        private readonly List<DataSet> saved = new List<DataSet>();

        public CMReportTemplateManagerTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            // the customer types view (18700) is kept once read: read afresh from this fake server
            typeof(ZalveZa.CM.SeriesUpdate.SeriesUpdateHelper).GetField("dvCustomType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private static DataTable Table(string columns, params object[][] rows)
        {
            DataTable table = new DataTable("DTResult");
            foreach (string column in columns.Split(' '))
                table.Columns.Add(column, column.EndsWith("ID") ? typeof(long) : column.StartsWith("Template") ? typeof(byte[]) : typeof(string));
            foreach (object[] row in rows)
                table.Rows.Add(row);
            return table;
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
            int view = wsType == WS.WS_GetOnePage ? Convert.ToInt32(parms["ViewType"]) : 0;
            DataTable list = null;
            if (sp == 8001010)
                list = Table("ReportTypeID ReportTypeName", new object[] { 8L, "Glass" });
            else if (sp == 8001011)
                list = Table("ReportInfoID ReportInfoName TemplateDataImage", new object[] { 81L, "Glass label", null }, new object[] { 82L, "Glass list", null });
            else if (sp == 8001012)
                list = Table("ReportTemplateID ReportInfoID TemplateData", new object[] { 810L, 81L, new byte[] { 1 } }, new object[] { 820L, 82L, new byte[] { 2 } });
            if (sp != 0)
                asked.Add(request.Tables["IN"].Rows[0]);
            if (list != null)
            {
                result.Columns.Add("@DTResult", typeof(DataTable));
                result.Rows.Add(list);
            }
            else if (sp == 1017708)
                saved.Add(request);
            else if (view == 18700)
                result.Columns.Add("ConstValue", typeof(int)); // no customer type allowed to download
            else if (view == 37901)
                result.Columns.Add("ReportTemplateID", typeof(int)); // no template in use here
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void TheServerTabDownloadsTheTickedReportUnderItsNewName()
        {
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
                ZalveZa.CM.CMReportTemplateManager_b manager = new ZalveZa.CM.CMReportTemplateManager_b();
                manager.Dock = DockStyle.Fill;
                host.Controls.Add(manager);
                host.Show();
                ((TabControl)manager.Controls.Find("tcMain", true)[0]).SelectedIndex = 1;

                ZalveZa.CM.CMReportTemplateFactory_b server = ((Control)manager.Controls.Find("tcMain", true)[0]).Controls[1].Controls.OfType<ZalveZa.CM.CMReportTemplateFactory_b>().Single();
                List<TSCMReportTemplateCell> cells = server.Controls.Find("pnlReportList", true)[0].Controls.OfType<TSCMReportTemplateCell>().ToList();
                Assert.Equal(new[] { 81L, 82L }, cells.Select(c => c.ReportInfoID));
                Assert.Equal(8L, Convert.ToInt64(asked.Last()["ReportTypeID"]));
                Assert.Equal("Glass list", cells[1].NewReportInfoName);

                // the second report ticked and renamed, then downloaded
                cells[1].SelecedDownload = true;
                ((ZalveZa.UIBase_Perm.Controls.ITSEditorNew)cells[1].Controls.Find("txtLocationName", true)[0]).Value4DB = "Glass list (server)";
                ((ToolStrip)server.Controls.Find("tsMain", true)[0]).Items["btnDownload"].PerformClick();

                DataSet request = Assert.Single(saved);
                DataRow sent = request.Tables["IN"].Rows[0];
                DataTable info = (DataTable)sent["BDReportInfo"];
                DataTable template = (DataTable)sent["BDReportTemplate"];
                Assert.Equal(new object[] { 82L, "Glass list (server)" }, new[] { info.Rows.Cast<DataRow>().Single()["ReportInfoID"], info.Rows[0]["ReportInfoName"] });
                Assert.Equal(820L, Convert.ToInt64(template.Rows.Cast<DataRow>().Single()["ReportTemplateID"]));
                Assert.Equal("提示信息", shown);
                host.Close();
            }
        }
    }
}
