using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// CM's report-template page (46003, as frmReport opens it) against the server host: its type dialog's
    /// rename and delete, from the page's own buttons, read back from the database and the page's list.
    /// </summary>
    public class CMReportTypeEditTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CMReportTypeEditTests(ServerHostFixture fixture) { }

        [Fact]
        public void ReportTypeIsRenamedThroughItsDialogAndTheListShowsTheNewName()
        {
            using (FrmMain main = LogIn())
            {
                Sql("delete dbo.BDReportType where ReportType = 3 "
                    + "insert dbo.BDReportType ( ReportTypeName, ReportType ) values ( N'对账单', 3 )");
                Control page = Open();
                Assert.Equal(new[] { "对账单" }, Types(page));

                // the first type is chosen on opening: its dialog shows its name
                string shown = null;
                WhenDialogShows<ZalveZa.CM.CMReportTypeEdit>(edit =>
                {
                    Control name = edit.Controls.Find("txtReportTypeName", true)[0];
                    shown = name.Text;
                    name.Text = "结算单";
                    Ok(edit);
                });
                FindButton(page, "btnEditType").PerformClick();
                Check();
                Assert.Equal("对账单", shown);
                Assert.Equal(new[] { "结算单" }, Types(page));
                Assert.Equal(new[] { "结算单" }, Types(Open()));
                main.Close();
            }
        }

        [Fact]
        public void ReportTypeIsDeletedWithItsReportsAndTheirPrinterSettings()
        {
            using (FrmMain main = LogIn())
            {
                Sql("delete dbo.BDReportType where ReportType = 3 "
                    + "insert dbo.BDReportType ( ReportTypeName, ReportType ) values ( N'出库单', 3 ) "
                    + "insert dbo.BDReportType ( ReportTypeName, ReportType ) values ( N'合同', 3 ) "
                    + "insert dbo.BDReportInfo ( ReportTypeID, ReportInfoName ) select ReportTypeID, N'出库单A5' from dbo.BDReportType where ReportTypeName = N'出库单' "
                    + "insert dbo.BDReportInfo ( ReportTypeID, ReportInfoName ) select ReportTypeID, N'合同A4' from dbo.BDReportType where ReportTypeName = N'合同' "
                    + "insert dbo.BDPrinterConfig4ReportInfo ( ReportInfoID, PrinterName, MachineName ) select ReportInfoID, N'P1', N'M1' from dbo.BDReportInfo where ReportInfoName in ( N'出库单A5', N'合同A4' )");
                Control page = Open();
                Assert.Equal(new[] { "出库单", "合同" }, Types(page));

                // the first type chosen on opening, deleted and the question answered yes
                WhenDialogShows<ZalveZa.CM.CMReportTypeEdit>(edit =>
                {
                    using (Timer yes = new Timer { Interval = 10 })
                    {
                        yes.Tick += delegate
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                            Button answer = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                            if (answer != null) answer.PerformClick();
                        };
                        yes.Start();
                        Ok(edit);
                    }
                });
                FindButton(page, "btnDeleteType").PerformClick();
                Check();
                Assert.Equal(new[] { "合同" }, Types(page));
                Assert.Equal(new[] { "合同A4" }, Names("select ReportInfoName from dbo.BDReportInfo"));
                Assert.Equal(new[] { "合同A4" }, Names("select i.ReportInfoName from dbo.BDPrinterConfig4ReportInfo c inner join dbo.BDReportInfo i on i.ReportInfoID = c.ReportInfoID"));
                Assert.Equal(new[] { "合同" }, Types(Open()));
                main.Close();
            }
        }

        private Control Open()
        {
            IPageApp page = RequestPage.GetPageByURL("46003");
            Assert.IsType<ZalveZa.CM.CMReportTemplateFactory_b>(page);
            RequestPage.ShowMainPage(page, true);
            Check();
            return (Control)page;
        }

        private static void Ok(ZalveZa.CM.CMReportTypeEdit edit)
        {
            ZalveZa.CM.Controls.TSCMButton ok = (ZalveZa.CM.Controls.TSCMButton)edit.Controls.Find("btnOK", true)[0];
            ok.plMouseMove_MouseUp(ok.plMouseMove, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        private static string[] Names(string sql)
        {
            return Sql(sql).Cast<DataRowView>().Select(r => Convert.ToString(r[0])).ToArray();
        }

        private static string[] Types(Control page)
        {
            return page.Controls.Find("pnlReportType", true)[0].Controls.OfType<ZalveZa.CM.Controls.TSCMReportTypeButton>()
                .Select(t => t.ButtonText).ToArray();
        }
    }
}
