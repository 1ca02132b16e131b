// A preview from the generic query page (071's UIQuery, page 100) through its own print command: the page's
// presentation takes the preview button's action "PreviewReport<template>", reads the template row, builds the
// report request from its result rows and calls RequestReport.ShowReport. The report host (ReportPreview's
// ReportPage, joined by the module loader) prepares the template through PrepareReportEvent and HelperFast into the
// Fast-report stand-in and answers with its page, which the main form shows in a tab. The server is the query page
// test's fake (UIQueryPageTests) with the template row added.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.MainForm;
using ZalveZa.ReportPreview;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class ReportPreviewPageTests : IDisposable
    {
        private const string Template =
            "<Report Name=\"Items\"><Dictionary>" +
            "<TableDataSource Name=\"T3100\" ReferenceName=\"Data.T3100\" RelateBizObjID=\"3100\"/></Dictionary>" +
            "<ReportPage Name=\"Page1\"><DataBand Name=\"Data1\" DataSource=\"T3100\">" +
            "<TextObject Name=\"Text1\" Text=\"[T3100.ItemCode]\"/></DataBand></ReportPage></Report>";

        private readonly UIQueryPageTests queryServer;

        public ReportPreviewPageTests()
        {
            queryServer = new UIQueryPageTests(); // the query page's fake server behind WSSynCaller.Transport
            WSTransport queryPage = WSSynCaller.Transport;
            WSSynCaller.Transport = (string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
                out int errorDataBase, out string errorDescription, out int errorRowIndex) =>
            {
                DataTable parms = WSSynCaller.UnpackDataSet(command).Tables["Parms"];
                if (!parms.Columns.Contains("SQL") || !Convert.ToString(parms.Rows[0]["SQL"]).StartsWith("select * from BDReportTemplate where ReportTemplateID=41"))
                {
                    byte[] answered = queryPage(sessionID, wsType, command, out errorDataProxy, out errorDataBase, out errorDescription, out errorRowIndex);
                    if (!parms.Columns.Contains("TableName") || Convert.ToString(parms.Rows[0]["TableName"]) != "_BizQueryHeaderButton")
                        return answered;
                    // the header buttons' report settings: no template allowed to print from the query
                    DataSet buttons = WSSynCaller.UnpackDataSet(answered);
                    buttons.Tables["Result"].Columns.Add("ReportTemplateID", typeof(int));
                    buttons.Tables["Result"].Columns.Add("IsQueryPrint", typeof(bool));
                    return WSSynCaller.PackDataSet(buttons);
                }
                errorDataProxy = enDataProxyError.None;
                errorDataBase = 0;
                errorDescription = "";
                errorRowIndex = 0;
                DataSet answer = new DataSet("OUT");
                DataTable result = answer.Tables.Add("Result");
                result.Columns.Add("ReportTemplateID", typeof(long));
                result.Columns.Add("ReportTemplateName", typeof(string));
                result.Columns.Add("ReportTemplateTypeID", typeof(int));
                result.Columns.Add("ReportInfoID", typeof(long));
                result.Columns.Add("ReportTemplateNameExt", typeof(string));
                result.Columns.Add("TemplateData", typeof(byte[]));
                result.Rows.Add(41L, "Items", 0, DBNull.Value, ".frx", Packed(Template));
                return WSSynCaller.PackDataSet(answer);
            };
        }

        public void Dispose()
        {
            queryServer.Dispose();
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

        [Fact]
        public void QueryPagePreviewButtonShowsTheReportOfItsRows()
        {
            ModuleLoader.Load();
            List<string> messages = new List<string>();
            using (FrmMain main = new FrmMain())
            using (Timer user = new Timer { Interval = 200 })
            {
                main.Show();
                // the criteria dialog the page opens with is confirmed; a message the page shows fails the test below
                user.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != main).ToList())
                    {
                        if (dialog.Controls.OfType<UICriteria>().Any())
                            dialog.BeginInvoke(new MethodInvoker(() => ((Button)dialog.AcceptButton).PerformClick()));
                        else
                        {
                            // an earlier test's save notice (it closes itself only when its timer runs) is not this page's message
                            if (!(dialog is ZalveZa.Controls.frmSuccess))
                                messages.Add(dialog.Text + ": " + string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                            dialog.Close();
                        }
                    }
                };
                user.Start();
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("100?_BizObjID=3100"), false);
                UIQuery page = (UIQuery)main.TabApp.TabPages[0].Controls[0];

                page.QueryPresentation.PerformAction("PreviewReport41"); // the preview button of template 41

                Assert.Empty(messages);
                ReportPage report = Assert.IsType<ReportPage>(Assert.Single(main.TabApp.TabPages.Cast<TabPage>().Skip(1)).Controls[0]);
                // the page's result row, printed by the template's data band
                Assert.Equal(new[] { "A-100" }, report.Report.PreparedRows.Select(r => string.Join("|", r.Texts)).ToArray());
                main.Close();
            }
        }
    }
}
