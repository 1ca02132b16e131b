// A print preview from CM's report printer (TSCMReportPrinter, the control the sale-order pages host): the printer
// lists the templates of the sale-order report object, the user clicks one, the printer reads the current order's
// lines, raises RequestReport's PrepareReportEvent (joined by the module loader to SM_Rpt's AssemblyStart, which
// hands template type 503 to its production-summary preparation and 514 to its stock report), and the Fast-report
// stand-in prepares the document the preview shows. The server is a fake behind WSSynCaller's Transport seam that
// answers the template, the order's lines and the preparation's look-ups.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using FastReport.Preview;
using Xunit;
using ZalveZa.CM.Controls;
using ZalveZa.Data;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class ReportPrinterTests : IDisposable
    {
        private const string Template =
            "<Report Name=\"生产总单\"><Dictionary>" +
            "<TableDataSource Name=\"T99999\" ReferenceName=\"Data.T99999\" RelateBizObjID=\"99999\"/></Dictionary>" +
            "<ReportPage Name=\"Page1\"><DataBand Name=\"Data1\" DataSource=\"T99999\">" +
            "<TextObject Name=\"Text1\" Text=\"[T99999.InvoiceDetailID]\"/>" +
            "<TextObject Name=\"Text2\" Text=\"[T99999.WPTotalArea]\"/></DataBand></ReportPage></Report>";

        private readonly List<DataRow> requests = new List<DataRow>();
        // what the fake server holds: the template's type and text
        private int templateType = 503;
        private string template = Template;

        public ReportPrinterTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private static byte[] Packed(string text)
        {
            using (MemoryStream packed = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(packed, CompressionMode.Compress, true))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    zip.Write(bytes, 0, bytes.Length);
                }
                return packed.ToArray();
            }
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataRow parms = WSSynCaller.UnpackDataSet(command).Tables["Parms"].Rows[0];
            requests.Add(parms);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            int view = parms.Table.Columns.Contains("ViewType") ? Convert.ToInt32(parms["ViewType"]) : 0;
            string sql = parms.Table.Columns.Contains("SQL") ? Convert.ToString(parms["SQL"]) : "";
            if (view == 37901)
            {
                result.Columns.Add("ReportTemplateID", typeof(long));
                result.Columns.Add("ReportTemplateName", typeof(string));
                result.Columns.Add("ReportTemplateTypeID", typeof(int));
                result.Columns.Add("ReportInfoID", typeof(long));
                result.Columns.Add("ReportTemplateNameExt", typeof(string));
                result.Columns.Add("TemplateData", typeof(byte[]));
                result.Rows.Add(41L, "生产总单", templateType, DBNull.Value, ".frx", Packed(template));
            }
            else if (view == 1000000)
            {
                foreach (string name in "InvoiceNo InvoiceDetailID ItemNCodeID DetailDescription".Split(' '))
                    result.Columns.Add(name, typeof(string));
                result.Rows.Add("7", "70", "900", "Door A");
                result.Rows.Add("7", "71", "901", "Window B");
            }
            else if (sql.Contains("SMInvoiceDetailWPDistrict"))
            {
                // the lines' districts: fixed (F) and opening (A) areas
                result.Columns.Add("InvoiceDetailID", typeof(long));
                result.Columns.Add("WPDistrictName", typeof(string));
                result.Columns.Add("DistrictArea", typeof(decimal));
                result.Rows.Add(70L, "F1", 2m);
                result.Rows.Add(70L, "A1", 3m);
                result.Rows.Add(71L, "F1", 4m);
            }
            else if (view == 1013300)
            {
                // the serials in stock: one sold on line 70, one not yet on any order line
                result.Columns.Add("SNCode", typeof(string));
                result.Columns.Add("InvoiceDetailID", typeof(long));
                result.Rows.Add("S-70", 70L);
                result.Rows.Add("S-00", DBNull.Value);
            }
            else if (sql.Contains("BDAccessory"))
            {
                result.Columns.Add("AccessoryBillID", typeof(long));
                result.Columns.Add("AccessoryFileName", typeof(string));
                result.Columns.Add("AccessoryData", typeof(byte[]));
                result.Columns.Add("AccessoryContent", typeof(string));
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        [Fact]
        public void ClickingATemplatePreparesTheOrderLinesThroughTheReportModuleAndPreviewsThem()
        {
            // one printed row per order line, with the window area the preparation summed from its districts
            Assert.Equal(new[] { "70|5", "71|4" }, PreviewTheTemplate());
        }

        [Fact]
        public void TheStockReportListsTheSoldSerialsBesideASerialOnNoOrderLine()
        {
            templateType = 514;
            template = Template.Replace("[T99999.WPTotalArea]", "[T99999.SNCode]");
            Assert.Equal(new[] { "70|S-70" }, PreviewTheTemplate());
        }

        /// <summary>The user's job: the printer shows the order's template, the user clicks it; returns the printed rows' texts.</summary>
        private string[] PreviewTheTemplate()
        {
            ModuleLoader.Load();
            List<string> messages = new List<string>();
            using (Timer user = new Timer { Interval = 200 })
            using (TSCMReportPrinter printer = new TSCMReportPrinter())
            {
                // a message the printer shows (an error it caught) is read and closed, and fails the test below
                user.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        messages.Add(dialog.Text + ": " + string.Join(" ", All(dialog).Select(c => c.Text)));
                        dialog.Close();
                    }
                };
                user.Start();
                printer.SetCurrentInvoice(7);
                TSCMReportTemplateButton button = All(printer).OfType<TSCMReportTemplateButton>().Single();
                // the user's click: the blue button raises Click when the mouse comes up on its face
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(button.Controls["plNormal"], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

                Assert.Empty(messages);
                Assert.Contains(requests, p => p.Table.Columns.Contains("ViewType") && Convert.ToInt32(p["ViewType"]) == 1000000
                    && Convert.ToString(p["Filter"]) == "InvoiceNo =7");
                IList<FastReport.PreparedRow> document = All(printer).OfType<PreviewControl>().Single().Document;
                Assert.NotNull(document);
                return document.Select(r => string.Join("|", r.Texts)).ToArray();
            }
        }
    }
}
