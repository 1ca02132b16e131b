// BD's report-template page (31030) opened by its URL through 058's BDPageFactory as the module loader joins it:
// it lists the report types, a click on a type lists that type's templates as cells, and a click on a cell's
// picture previews the template. The preview raises RequestReport's PrepareReportEvent (joined to 069's SM_Rpt
// start class), which fills the page's empty merged table with the simulated rows stored for templates, and the
// Fast-report stand-in prepares what it would print. The server is a fake behind WSSynCaller's Transport seam.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using FastReport.Preview;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;

namespace Tests.Client
{
    public class ReportBDTemplatePageTests : IDisposable
    {
        private const string Template =
            "<Report Name=\"BDLabel\"><Dictionary><TableDataSource Name=\"T99999\" ReferenceName=\"Data.T99999\"/></Dictionary>" +
            "<ReportPage Name=\"Page1\"><DataBand Name=\"Data1\" DataSource=\"T99999\">" +
            "<TextObject Name=\"Text1\" Text=\"[T99999.InvoiceNo]\"/><TextObject Name=\"Text2\" Text=\"[T99999.Qty]\"/>" +
            "</DataBand></ReportPage></Report>";

        private readonly List<string> sqls = new List<string>();
        private readonly byte[] picture;
        private readonly string written = Path.Combine(Application.StartupPath, "RDLC" + Path.DirectorySeparatorChar + "FRFactory");
        private readonly bool writtenExisted;

        public ReportBDTemplatePageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            using (Bitmap bmp = new Bitmap(3, 2))
                picture = ZalveZa.UIControl.CommonFuntion.GetZippedBytesFromImage(bmp);
            writtenExisted = Directory.Exists(Path.GetDirectoryName(written));
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            // the preview writes the template beside the program (RDLC\FRFactory): remove what this test wrote
            if (Directory.Exists(written))
                File.Delete(Path.Combine(written, "BDLabel.frx"));
            if (!writtenExisted && Directory.Exists(Path.GetDirectoryName(written)))
                Directory.Delete(Path.GetDirectoryName(written), true);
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
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            int view = parms.Table.Columns.Contains("ViewType") ? Convert.ToInt32(parms["ViewType"]) : 0;
            string filter = parms.Table.Columns.Contains("Filter") ? Convert.ToString(parms["Filter"]) : "";
            string sql = parms.Table.Columns.Contains("SQL") ? Convert.ToString(parms["SQL"]) : "";
            if (sql != "")
                sqls.Add(sql);
            if (view == 1022800)
            {
                // the report types, both of the order chain
                result.Columns.Add("ReportTypeID", typeof(long));
                result.Columns.Add("ReportTypeName", typeof(string));
                result.Columns.Add("ReportType", typeof(int));
                result.Rows.Add(5L, "Orders", 0);
                result.Rows.Add(6L, "Labels", 0);
            }
            else if (view == 1022802)
            {
                result.Columns.Add("ReportInfoID", typeof(long));
                result.Columns.Add("ReportTypeID", typeof(long));
                result.Columns.Add("ReportInfoName", typeof(string));
                result.Columns.Add("ReportTemplateTypeID", typeof(int));
                result.Columns.Add("TemplateDataImage", typeof(byte[]));
                result.Columns.Add("TemplateData", typeof(byte[]));
                if (filter.Contains("ReportTypeID=6") || filter.Contains("ReportInfoID=61"))
                    result.Rows.Add(61L, 6L, "BDLabel", 0, picture, Packed(Template));
            }
            else if (view == 1000000)
            {
                // the merged sale-order lines' shape (the page asks for none of them)
                result.Columns.Add("InvoiceNo", typeof(string));
                result.Columns.Add("Qty", typeof(int));
            }
            else if (sql.Contains("BDReportSimulateData"))
            {
                // the simulated data stored for report view 1: two rows of field values
                if (sql.StartsWith("select distinct DataRowIndex"))
                {
                    result.Columns.Add("DataRowIndex", typeof(int));
                    result.Rows.Add(1);
                    result.Rows.Add(2);
                }
                else
                {
                    result.Columns.Add("DataRowIndex", typeof(int));
                    result.Columns.Add("FieldName", typeof(string));
                    result.Columns.Add("FieldValue", typeof(string));
                    result.Rows.Add(1, "InvoiceNo", "S-1");
                    result.Rows.Add(1, "Qty", "3");
                    result.Rows.Add(2, "InvoiceNo", "S-2");
                    result.Rows.Add(2, "Qty", "4");
                }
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
        public void ClickingATemplateOfTheChosenTypePreviewsItWithTheSimulatedRowsThePreparationFilledIn()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            List<string> messages = new List<string>();
            ZalveZa.BD.BDReportType_d page = Assert.IsType<ZalveZa.BD.BDReportType_d>(RequestPage.GetPageByURL("31030"));
            using (Form host = new Form { Width = 1000, Height = 700 })
            using (Timer user = new Timer { Interval = 200 })
            {
                // a message the page shows (an error it caught) is read and closed, and fails the test below
                user.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        messages.Add(dialog.Text + ": " + string.Join(" ", All(dialog).Select(c => c.Text)));
                        dialog.Close();
                    }
                };
                user.Start();
                host.Controls.Add(page);
                host.Show();

                // the user clicks the second report type, then the picture of its template's cell
                TreeView types = All(page).OfType<TreeView>().Single();
                types.SelectedNode = types.Nodes["0"].Nodes["6"];
                ZalveZa.BD.BDReportListCell cell = All(page).OfType<ZalveZa.BD.BDReportListCell>().Single();
                Assert.Equal("BDLabel", All(cell).OfType<Label>().Single(l => l.Name == "lblReportName").Text);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(All(cell).OfType<PictureBox>().Single(), new object[] { EventArgs.Empty });

                Assert.Empty(messages);
                Assert.Contains(sqls, s => s.Contains("BDReportSimulateData") && s.EndsWith("ViewType=1"));
                IList<FastReport.PreparedRow> document = All(page).OfType<PreviewControl>().Single().Document;
                Assert.NotNull(document);
                Assert.Equal(new[] { "S-1|3", "S-2|4" }, document.Select(r => string.Join("|", r.Texts)).ToArray());
            }
        }
    }
}
