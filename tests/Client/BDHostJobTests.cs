using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.UIBase;

namespace Tests.Client
{
    /// <summary>
    /// BD's jobs against the server host, each page opened by its URL as its callers open it, showing rows the host
    /// read from the database and, where the job saves, its save read back: the work procedures (31035), the SMS
    /// settings (31060), the report templates (1063), the attachments (1067/1068) and the bill coding rules (31026).
    /// </summary>
    public class BDHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDHostJobTests(ServerHostFixture fixture) { }

        /// <summary>The work procedures (page 31035 over business object 10124, as SM's simple invoice list opens it):
        /// the page's btnCreateSN gives the one without a serial number its serial (PT's 1012404), read back by the requery.</summary>
        [Fact]
        public void WorkProceduresAreListedFromTheDatabaseAndAMissingSerialNumberIsSavedAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                // two procedures in the database, the second without a serial number yet
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 90, N'XL', N'下料' ) "
                    + "insert dbo.PTWorkProcedure ( WorkProcedureNCodeID, WorkProcedureType, WorkProcedureSN ) select NCodeItemID, 1, N'1301015000016' from dbo.BDNCode where NCode = N'XL' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 90, N'HJ', N'焊接' ) "
                    + "insert dbo.PTWorkProcedure ( WorkProcedureNCodeID, WorkProcedureType ) select NCodeItemID, 2 from dbo.BDNCode where NCode = N'HJ'");

                UIQuery page = Assert.IsType<ZalveZa.BD.PTRoute.PTWorkProcedure_q>(RequestPage.GetPageByURL("31035?_BizObjID=10124"));
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "下料 1301015000016", "焊接 " }, Rows(grid));

                grid.SelectAll();
                FindButton(page, "btnCreateSN").PerformClick();
                Check();
                Assert.Equal(new[] { "下料 1301015000016", "焊接 1301015000023" }, Rows(grid));
                main.Close();
            }
        }

        [Fact]
        public void SmsTemplateIsReadFromTheDatabaseAndItsSaveReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMSSetting ( OrderType, SMSTempletName, SMSStart, SMSEnd, SMSAuto, SMSFormulaText, SMSFormulaField ) "
                    + "values ( 1, N'催款', N'您好：', N'谢谢', 1, N'请付款[欠款]', N'请付款[OriginalUnReceivedAmount]' ) "
                    + "insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, FieldCaption ) values ( 10007, 1, 'CustomerNCodeName', N'客户' ) "
                    + "insert dbo.ERP_BizResult ( BizObjID, ShowSeq, FieldName, FieldCaption ) values ( 10007, 2, 'OriginalUnReceivedAmount', N'欠款' )");

                ZalveZa.BD.SMSSetting page = Assert.IsType<ZalveZa.BD.SMSSetting>(RequestPage.GetPageByURL("31060"));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                TreeView templates = page.Controls.Find("tvSMSList", true).OfType<TreeView>().First();
                templates.SelectedNode = templates.Nodes.Cast<TreeNode>().First(n => Convert.ToString(n.Tag) == "1");
                Check();
                Assert.Equal("催款", page.Controls.Find("txtSMSName", true).First().Text);

                page.Controls.Find("txtSMSDetail", true).OfType<ZalveZa.UIControl.TSRichTextBox>().First().Text = "[客户]，请付款[欠款]";
                Saved(() => page.Controls.Find("btnSave", true).OfType<Button>().First().PerformClick());
                Assert.Equal("[客户]，请付款[欠款]|[CustomerNCodeName]，请付款[OriginalUnReceivedAmount]",
                    Convert.ToString(Scalar("select SMSFormulaText + N'|' + SMSFormulaField from dbo.SMSSetting where OrderType = 1")).TrimEnd());
                main.Close();
            }
        }

        [Fact]
        public void ReportTemplatesNotYetLinkedAreListedWithThisMachinesPrinter()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDReportTemplate ( BizObjID, IsQueryPage, ReportTemplateName ) values ( 10, 1, N'已关联' ) "
                    + "insert dbo.BDReportTemplate ( BizObjID, IsQueryPage, ReportTemplateName ) values ( 10, 1, N'订单' ) "
                    + "insert dbo.BDReportTemplate ( BizObjID, IsQueryPage, ReportTemplateName ) values ( 10, 1, N'送货单' ) "
                    + "insert dbo.BDReportTemplate ( BizObjID, IsQueryPage, ReportTemplateName ) values ( 11, 1, N'他页' ) "
                    + "insert dbo.BDPrinterConfig ( ReportTemplateID, PrinterName, MachineName ) values ( 2, N'Office-1', N'" + Environment.MachineName + "' )");

                // as the report template manager prompts for the templates of page 10 other than template 1
                UIQuery page = Assert.IsType<ZalveZa.BD.ReportTemplate_q>(RequestPage.GetPageByURLParams(new string[] { "1063", "_BizObjID", "379",
                    "IsPrompt", "1", "BizObjID", "10", "IsQueryPage", "1", "ReportTemplateIDs", "1" }));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "订单 Office-1", "送货单 " }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => Convert.ToString(r.Cells["ReportTemplateName"].Value).TrimEnd() + " " + Convert.ToString(((DataRowView)r.DataBoundItem)["PrinterName"]).TrimEnd()));
                main.Close();
            }
        }

        [Fact]
        public void BillAttachmentsAreListedFromTheDatabaseAndAnEditedOneSavedAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDAccessoryOnly ( AccessoryBillID, AccessorySourceType, AccessoryFileName, AccessoryFileSize, AccessorySuffixName, AccessoryDesc ) "
                    + "values ( 9, 0, N'图纸', 1536, N'.dwg', 'old' ) "
                    + "insert dbo.BDAccessoryOnly ( AccessoryBillID, AccessorySourceType, AccessoryFileName, AccessoryFileSize, AccessorySuffixName ) values ( 8, 0, N'他单', 10, N'.txt' )");

                // as a code's attachment button opens the list of its attachments
                UIQuery page = Assert.IsType<ZalveZa.BD.BDAccessory_q>(RequestPage.GetPageByURLParams(new string[] { "1067", "_BizObjID", "396",
                    "AccessorySourceType", "0", "AccessoryBillID", "9" }));
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "图纸" }, Column(grid, "AccessoryFileName"));
                Assert.Equal(new[] { "1.50 KB" }, Column(grid, "AccessoryFileSizeText"));

                UIDefine bill = Assert.IsType<ZalveZa.BD.BDAccessory_d>(RequestPage.GetPageByURL("1068?_BizObjID=396&_PageStatus=_Edit&_PKeyValue="
                    + grid.Rows[0].Cells["AccessoryID"].Value + "&AccessoryBillID=9&AccessorySourceType=0"));
                RequestPage.ShowMainPage(bill, true);
                Check();
                Assert.Equal("1.50 KB", FindEditor(bill, "AccessoryFileSizeText").Text.TrimEnd());
                FindEditor(bill, "AccessoryDesc").Text = "new";
                FindButton(bill, "EditSubmit").PerformClick();
                Check();
                page.QueryPresentation.PerformQuery4Refresh();
                Assert.Equal(new[] { "new" }, Column(grid, "AccessoryDesc"));
                main.Close();
            }
        }

        [Fact]
        public void BillClassesAreListedAndAClasssCodingRuleReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                // the classes the page lists (11, 220, 222; the schema ships 11) and one it leaves out; the sales orders' rule as
                // the page saves it (a date and a running number restarting a day), the day's eighth number
                Sql("insert dbo.BDBillClass ( BDBillClassID, BDBillClassName ) values ( 220, N'出入库单' ) "
                    + "insert dbo.BDBillClass ( BDBillClassID, BDBillClassName ) values ( 30, N'其他' ) "
                    + "insert dbo.BDBillCodingRuleHeader ( BDBillClassID, UseBillCodingRule, BillNoAddType, CodingDescription, CodingCreateType ) values ( 11, 1, 1, N'年月日+流水', 1 ) "
                    + "insert dbo.BDBillCoding ( BDBillClassID, BillDateYear, BillDateMonth, BillDateDay, BillMaxID ) values ( 11, year(getdate()), month(getdate()), day(getdate()), 8 ) "
                    + "insert dbo.BDBillCodingRule ( BillCodingRuleHeaderNo, BDBillClassID, CodingLevel, ItemSourceID, CodingFormat, CodingLength ) values ( 1, 11, 1, 1, N'yyyyMMdd', 8 ) "
                    + "insert dbo.BDBillCodingRule ( BillCodingRuleHeaderNo, BDBillClassID, CodingLevel, ItemSourceID, CodingLength ) values ( 1, 11, 2, 2, 4 )");

                Control page = (Control)RequestPage.GetPageByURL("31026");
                Assert.IsType<ZalveZa.BD.BDBillCodingRuleSetting_q>(page);
                RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)page, true);
                Application.DoEvents();
                Check();
                DataGridView classes = page.Controls.Find("grdBillClass", true).OfType<DataGridView>().Single();
                Assert.Equal(new[] { "销售订单", "出入库单" }, Column(classes, "BDBillClassName"));
                // the sales orders' rule, opened to edit with the day's bill number
                Control rule = page.Controls.Find("gbBillCoding", true).Single().Controls.OfType<ZalveZa.BD.BDBillCodingRule_b>().Single();
                Assert.Equal("年月日+流水", FindEditor(rule, "CodingDescription").Text.TrimEnd());
                Assert.Equal("8", FindEditor(rule, "BillMaxID").Text.TrimEnd());
                // its segments read from the database (child object 395); saved from the page, the description is made from them
                DataGridView segments = rule.Controls.Find("grdChild", true).OfType<DataGridView>().Single();
                Assert.Equal("yyyyMMdd", Column(segments, "CodingFormat").First());
                FindButton(rule, "btnEditSave").PerformClick();
                Application.DoEvents();
                Check();
                string saved = Convert.ToString(Scalar("select CodingDescription from dbo.BDBillCodingRuleHeader where BDBillClassID = 11"));
                Assert.Equal("日期+流水号", saved);
                Assert.Equal(FindEditor(rule, "CodingDescription").Text.TrimEnd(), saved);
                main.Close();
            }
        }

        /// <summary>Runs a page's save, whose success message (a message box) is closed instead of failing the test.</summary>
        private void Saved(Action save)
        {
            save();
            Assert.Contains("成功", failure == null ? "" : failure.Message);
            failure = null;
        }

        private static string[] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => Convert.ToString(r.Cells["NCodeName"].Value).TrimEnd() + " " + Convert.ToString(r.Cells["WorkProcedureSN"].Value).TrimEnd())
                .OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }
    }
}
