// The report jobs as the user does them against the server host process (ServerHostFixture): logged in through FMLogin,
// BD's 报表分类维护 (page 31030) lists a report of a .frx file and applies it to the door order list (订单接单: object
// 10000's query page; BD's 37807 makes the page's template, named by dbo.FN_BDReportTemplate_SetName), whose 预览 then
// previews the report of the order list's rows (门类销售订单).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class ReportMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public ReportMenuJobsTests(ServerHostFixture fixture) { }

        private Control OpenMenu(FrmMain main, string text)
        {
            main.MenuMain.Items.OfType<ToolStripMenuItem>().First(i => i.Text == text).PerformClick();
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        /// <summary>A report of 报表分类维护 applied to 订单接单 by its cell's 应用 is the order list's report template,
        /// under the report's name.</summary>
        [Fact]
        public void ReportIsAppliedToTheOrderList()
        {
            string file = Path.Combine(Path.GetTempPath(), "orders-" + Guid.NewGuid().ToString("N") + ".frx");
            File.WriteAllText(file, "<Report Name=\"Orders\"><Dictionary>"
                + "<TableDataSource Name=\"T10000\" ReferenceName=\"Data.T10000\" RelateBizObjID=\"10000\"/></Dictionary>"
                + "<ReportPage Name=\"Page1\"><DataBand Name=\"Data1\" DataSource=\"T10000\">"
                + "<TextObject Name=\"Text1\" Text=\"[T10000.InvoiceName]\"/></DataBand></ReportPage></Report>");
            try
            {
                using (FrmMain main = LogIn())
                {
                    Sql("insert dbo.BDReportType ( ReportTypeName, ReportType ) values ( N'销售单据', 0 )");

                    Control reports = Assert.IsType<ZalveZa.BD.BDReportType_d>(OpenMenu(main, "报表分类维护"));
                    // 新增 on the type chosen in the tree: the report's dialog (BDReportInfo, which reads the printer's paper
                    // sizes: .ci/run sets up a printer) takes its name and its .frx file from the file dialog; its OK saves it
                    WhenDialogShows<ZalveZa.BD.BDReportInfo>(dialog =>
                    {
                        dialog.Controls.Find("txtReportInfoName", true)[0].Text = "订单清单";
                        Timer files = new Timer { Interval = 50 };
                        files.Tick += delegate
                        {
                            // Mono's file dialog: the file name typed into its editable combo box, then Open
                            Form chooser = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name == "DialogForm");
                            if (chooser == null) return;
                            files.Dispose();
                            chooser.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                            chooser.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                        };
                        files.Start();
                        Press(dialog, "btnBrowseTemplateData");
                        Press(dialog, "btnOK");
                    });
                    Press(reports, "btnAdd");
                    Check();
                    // the type clicked again in the tree lists its reports (as the dialog's OK has the page do)
                    TreeView types = (TreeView)reports.Controls.Find("trvReportType", true)[0];
                    TreeNode type = types.SelectedNode;
                    types.SelectedNode = type.Parent;
                    types.SelectedNode = type;
                    Check();
                    Assert.Equal(1, Sql("select ReportInfoID from dbo.BDReportInfo where ReportInfoName = N'订单清单'").Count);

                    // the report's cell: 应用 shows the pages, 订单接单 applies it once the question is answered Yes
                    Control cell = reports.Controls.Find("pnlReportList", true)[0].Controls.OfType<ZalveZa.BD.BDReportListCell>().Single();
                    Press(cell, "btnApplyTo");
                    System.Threading.Thread.Sleep(150);
                    Application.DoEvents();
                    using (Timer yes = new Timer { Interval = 10 })
                    {
                        yes.Tick += delegate
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                            Button answer = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                            // the notice that it applied is closed too; any other message fails the test
                            if (answer == null && box != null && box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                                .Any(f => f.FieldType == typeof(string) && Convert.ToString(f.GetValue(box)) == "应用成功"))
                                answer = box.Controls.OfType<Button>().FirstOrDefault();
                            if (answer != null) answer.PerformClick();
                        };
                        yes.Start();
                        Press(cell, "btnInvoice");
                    }
                    Check();
                    Assert.Equal("订单清单", Convert.ToString(Scalar("select ReportTemplateName from dbo.BDReportTemplate where BizObjID = 10000 and IsQueryPage = 1")).TrimEnd());

                    // the order list (门类销售订单, one row an order line) previews the report from its 预览: its rows printed
                    Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, CustomerNCodeID ) values ( 8801, N'SO-R1', '2026-12-10', 55 ) "
                        + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, Description ) values ( 8801, 2, N'左开' ) "
                        + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, Description ) values ( 8801, 1, N'右开' )");
                    WhenDialogShows<ZalveZa.UIBase.UICriteria>(criteria => Press(criteria, "btnConfirm"));
                    Control orders = OpenMenu(main, "门类销售订单");
                    FindButton(orders, "PreviewReport").PerformClick();
                    Check();
                    ZalveZa.ReportPreview.ReportPage report = Assert.IsType<ZalveZa.ReportPreview.ReportPage>(main.TabApp.SelectedTab.Controls[0]);
                    Assert.Equal(2, report.Report.PreparedRows.Count(r => string.Join("|", r.Texts) == "SO-R1"));

                    main.Close();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
