// CM's report-template page (46003) opened by its number as frmReport opens it from the sale order's printer,
// through CM's AssemblyStart as the module loader joins it: it lists the CM report types (ReportType 3) read from
// the database and the reports of the chosen type, and a click on another type lists that type's reports. The
// server is a fake behind WSSynCaller's Transport seam.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.CM.Controls;
using ZalveZa.Data;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    public class CMReportTemplatePageTests : IDisposable
    {
        private readonly List<string> filters = new List<string>();
        private readonly List<DataRow> addedTypes = new List<DataRow>();
        private readonly byte[] picture;

        public CMReportTemplatePageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            using (Bitmap bmp = new Bitmap(3, 2))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                picture = ms.ToArray();
            }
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
            int view = wsType == WS.WS_GetOnePage ? Convert.ToInt32(parms["ViewType"]) : 0;
            string filter = view == 0 ? "" : Convert.ToString(parms["Filter"]);
            int sp = parms.Table.Columns.Contains("SPType") ? Convert.ToInt32(parms["SPType"]) : 0;
            if (view == 1022800)
            {
                // the report types: two of the configurator's, and those added since
                filters.Add(filter);
                result.Columns.Add("ReportTypeID", typeof(long));
                result.Columns.Add("ReportTypeName", typeof(string));
                result.Rows.Add(5L, "Quotes");
                result.Rows.Add(6L, "Labels");
                foreach (DataRow added in addedTypes)
                    result.Rows.Add(7L, added["ReportTypeName"]);
            }
            else if (sp == 1017700)
            {
                // a new report type: kept, its new ID answered
                addedTypes.Add(request.Tables["IN"].Rows[0]);
                result.Columns.Add("@ReportTypeID", typeof(long));
                result.Rows.Add(7L);
            }
            else if (view == 1022802)
            {
                // the reports of a type: one quote with its picture, two labels without
                filters.Add(filter);
                result.Columns.Add("ReportInfoID", typeof(long));
                result.Columns.Add("ReportInfoName", typeof(string));
                result.Columns.Add("TemplateDataImage", typeof(byte[]));
                if (filter.Contains("ReportTypeID=5"))
                    result.Rows.Add(51L, "Quote A4", picture);
                if (filter.Contains("ReportTypeID=6"))
                {
                    result.Rows.Add(61L, "Label small", DBNull.Value);
                    result.Rows.Add(62L, "Label large", DBNull.Value);
                }
            }
            else if (view == 37901)
            {
                // the templates this machine uses: none
                result.Columns.Add("ReportTemplateID", typeof(int));
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static List<string> Reports(Control page)
        {
            return page.Controls.Find("pnlReportList", true)[0].Controls.OfType<TSCMReportTemplateCell>()
                .Select(c => c.Controls.Find("lblReportInfoName", true)[0].Text).ToList();
        }

        [Fact]
        public void PageUrl46003ListsTheReportsOfTheChosenReportType()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            object page = RequestPage.GetPageByURLParams(new string[] { 46003.ToString() });
            ZalveZa.CM.CMReportTemplateFactory_b factory = Assert.IsType<ZalveZa.CM.CMReportTemplateFactory_b>(page);
            using (Form host = new Form())
            {
                factory.Dock = DockStyle.Fill;
                host.Controls.Add(factory);
                host.Show();

                // the CM report types, the first chosen and its reports listed
                Assert.Equal("ReportType=3", filters[0]);
                List<TSCMReportTypeButton> types = factory.Controls.Find("pnlReportType", true)[0].Controls.OfType<TSCMReportTypeButton>().ToList();
                Assert.Equal(new[] { "Quotes", "Labels" }, types.Select(t => t.ButtonText));
                Assert.Equal(new[] { "Quote A4" }, Reports(factory));

                // a click on the second type lists its reports
                types[1].plMouseMove_MouseUp(types[1].plMouseMove, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(" ReportTypeID=6", filters.Last());
                Assert.Equal(new[] { "Label small", "Label large" }, Reports(factory));
                Assert.True(types[1].plMouseDown.Visible);
                Assert.False(types[0].plMouseDown.Visible);
                host.Close();
            }
        }
    
        [Fact]
        public void AReportTypeAddedThroughItsDialogIsSavedAndListedChosen()
        {
            ZalveZa.MainForm.ModuleLoader.Load();
            ShowDialogPageEventHandle typeName = (sender, e) =>
            {
                // the type dialog as the user fills it in and confirms it
                ZalveZa.CM.CMReportTypeEdit edit = Assert.IsType<ZalveZa.CM.CMReportTypeEdit>(e.IPage);
                edit.Controls.Find("txtReportTypeName", true)[0].Text = "Invoices";
                TSCMButton ok = (TSCMButton)edit.Controls.Find("btnOK", true)[0];
                ok.plMouseMove_MouseUp(ok.plMouseMove, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                e.Handled = true;
                e.DialogResult = DialogResult.OK;
            };
            RequestPage.ShowDialogPageEvent += typeName;
            try
            {
                ZalveZa.CM.CMReportTemplateFactory_b factory = Assert.IsType<ZalveZa.CM.CMReportTemplateFactory_b>(RequestPage.GetPageByURL("46003"));
                using (Form host = new Form())
                {
                    factory.Dock = DockStyle.Fill;
                    host.Controls.Add(factory);
                    host.Show();
                    ((ToolStrip)factory.Controls.Find("tsMain", true)[0]).Items["btnAddType"].PerformClick();

                    // saved as a new CM report type (no ID yet), then listed and chosen
                    DataRow sent = Assert.Single(addedTypes);
                    Assert.Equal(DBNull.Value, sent["ReportTypeID"]);
                    Assert.Equal("Invoices", sent["ReportTypeName"]);
                    Assert.Equal(3, Convert.ToInt32(sent["ReportType"]));
                    List<TSCMReportTypeButton> types = factory.Controls.Find("pnlReportType", true)[0].Controls.OfType<TSCMReportTypeButton>().ToList();
                    Assert.Equal(new[] { "Quotes", "Labels", "Invoices" }, types.Select(t => t.ButtonText));
                    Assert.Equal(" ReportTypeID=7", filters.Last());
                    Assert.Empty(Reports(factory));
                    host.Close();
                }
            }
            finally
            {
                RequestPage.ShowDialogPageEvent -= typeName;
            }
        }
    }
}
