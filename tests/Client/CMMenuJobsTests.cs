// CM's pages as a user opens them, against the server host process (ServerHostFixture): logged in through FMLogin,
// each page opened by its main menu item's click (or by the settings hub's icon that the hub's item shows); the rows
// shown are read from the database and a save is read back.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class CMMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CMMenuJobsTests(ServerHostFixture fixture) { }

        /// <summary>公司名称更换 (46015, a dialog): the company name read from the settings (SB's 1009811), changed and saved
        /// (1009800), is shown again when the item is clicked again.</summary>
        [Fact]
        public void CompanyNameIsReadFromTheSettingsAndItsSaveIsReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBConfigValue ( ConfigKey, ConfigValue, ConfigSort ) values ( 'CompanyName', N'明光门窗厂', 0 )");
                string shown = null;
                WhenDialogShows<ZalveZa.CM.CMCompanyNameUpdate>(page =>
                {
                    ZalveZa.UIControl.ITSEditor name = FindEditor(page, "txt_CompanyName");
                    shown = name.Text;
                    name.Text = "  华东幕墙公司 ";
                    Press(page, "btnsave");
                });
                Item(main, "公司名称更换").PerformClick();
                Check();
                Assert.Equal("明光门窗厂", shown);

                shown = null;
                WhenDialogShows<ZalveZa.CM.CMCompanyNameUpdate>(page => shown = FindEditor(page, "txt_CompanyName").Text);
                Item(main, "公司名称更换").PerformClick();
                Check();
                Assert.Equal("华东幕墙公司", shown);
                main.Close();
            }
        }

        /// <summary>系统管理菜单 (46012): the settings hub leaves out the series update icons for a customer type the database
        /// lists as allowed to download, and keeps the formula download and the company name.</summary>
        [Fact]
        public void SettingsHubLeavesOutTheSeriesUpdateForACustomerTypeTheDatabaseListsAsAllowed()
        {
            using (FrmMain main = LogIn())
            {
                // this installation's customer type (0: no licence names one) is listed as allowed to download
                Sql("insert dbo.ERP_ConstConfig ( FieldName, ConstValue, ConstText ) values ( 'SOLRELIACustomerTypeAllowDownload', 0, N'标准版' )");
                int[] icons = Icons(Hub(main)).Select(i => i.MenuID).ToArray();
                Assert.DoesNotContain(90, icons);
                Assert.DoesNotContain(92, icons);
                Assert.Contains(191, icons);
                Assert.Contains(1002, icons);
                main.Close();
            }
        }

        /// <summary>皮肤页面 (46003, the report templates): the configurator's report types and the first type's reports
        /// read from the database; a type added by its add button (refused first without its name) is listed, and again when the
        /// item is clicked again.</summary>
        [Fact]
        public void ReportTypesAndReportsAreListedFromTheDatabaseAndANewTypeIsSavedAndListed()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDReportType ( ReportTypeName, ReportType ) values ( N'报价单', 3 ) "
                    + "insert dbo.BDReportType ( ReportTypeName, ReportType ) values ( N'标签', 3 ) "
                    + "insert dbo.BDReportType ( ReportTypeName, ReportType ) values ( N'入库单', 1 ) "
                    + "insert dbo.BDReportInfo ( ReportTypeID, ReportInfoName ) select ReportTypeID, N'报价单A4' from dbo.BDReportType where ReportTypeName = N'报价单' "
                    + "insert dbo.BDReportInfo ( ReportTypeID, ReportInfoName ) select ReportTypeID, N'小标签' from dbo.BDReportType where ReportTypeName = N'标签'");
                Control page = Open<ZalveZa.CM.CMReportTemplateFactory_b>(main, "皮肤页面");
                Assert.Equal(new[] { "报价单", "标签" }, Types(page));
                Assert.Equal(new[] { "报价单A4" }, page.Controls.Find("pnlReportList", true)[0].Controls
                    .OfType<ZalveZa.CM.Controls.TSCMReportTemplateCell>().Select(c => c.Controls.Find("lblReportInfoName", true)[0].Text));

                WhenDialogShows<ZalveZa.CM.CMReportTypeEdit>(edit =>
                {
                    // its OK (a panel taking the mouse's release) with the name left empty: the server's own message, nothing
                    // written, the dialog still open
                    ZalveZa.CM.Controls.TSCMButton ok = (ZalveZa.CM.Controls.TSCMButton)edit.Controls.Find("btnOK", true)[0];
                    Assert.True(Usable(ok));
                    Assert.Contains("分类名称不能为空", Answer(() => ok.plMouseMove_MouseUp(ok.plMouseMove, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0))));
                    Assert.Equal(3, Sql("select ReportTypeID from dbo.BDReportType").Count);
                    FindEditor(edit, "txtReportTypeName").Text = "发货单";
                    Assert.True(Usable(ok));
                    ok.plMouseMove_MouseUp(ok.plMouseMove, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                });
                FindButton(page, "btnAddType").PerformClick();
                Check();
                Assert.Equal(new[] { "报价单", "标签", "发货单" }, Types(page));

                Assert.Equal(new[] { "报价单", "标签", "发货单" }, Types(Open<ZalveZa.CM.CMReportTemplateFactory_b>(main, "皮肤页面")));
                main.Close();
            }
        }

        /// <summary>皮肤页面's 新增分类: the name typed, the dialog's OK, clicked as a quick mouse click lands, adds the type (listed,
        /// and in dbo.BDReportType); its Cancel so clicked closes the dialog and adds nothing.</summary>
        [Fact]
        public void ReportTypeDialogAddsTheTypedTypeByItsOkAndIsLeftByItsCancel()
        {
            using (FrmMain main = LogIn())
            {
                Control page = Open<ZalveZa.CM.CMReportTemplateFactory_b>(main, "皮肤页面");
                WhenDialogShows<ZalveZa.CM.CMReportTypeEdit>(edit =>
                {
                    TypeKeys(FindEditor(edit, "txtReportTypeName"), "回执单");
                    ClickByMouse(edit, "btnOK");
                });
                FindButton(page, "btnAddType").PerformClick();
                Check();
                Assert.Contains("回执单", Types(page));
                Assert.Equal(1, Sql("select ReportTypeID from dbo.BDReportType where ReportTypeName = N'回执单' and ReportType = 3").Count);

                bool closed = false;
                WhenDialogShows<ZalveZa.CM.CMReportTypeEdit>(edit =>
                {
                    TypeKeys(FindEditor(edit, "txtReportTypeName"), "作废单");
                    ClickByMouse(edit, "btnCancel");
                    closed = !edit.FindForm().Visible;
                });
                FindButton(page, "btnAddType").PerformClick();
                Check();
                Assert.True(closed);
                Assert.DoesNotContain("作废单", Types(page));
                Assert.Equal(0, Sql("select ReportTypeID from dbo.BDReportType where ReportTypeName = N'作废单'").Count);
                main.Close();
            }
        }

        /// <summary>Runs the click and answers the message box it shows with its OK: the box's texts.</summary>
        private static string Answer(Action click)
        {
            string said = null;
            // quicker than the base class's timer, which would take the box for a failure; its tick comes first
            System.Threading.Thread.Sleep(150);
            Application.DoEvents();
            using (Timer ok = new Timer { Interval = 10 })
            {
                ok.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                    Button answer = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                    if (answer == null) return;
                    said = string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                    answer.PerformClick();
                };
                ok.Start();
                click();
            }
            return said;
        }

        private static ToolStripMenuItem Item(FrmMain main, string text)
        {
            return main.MenuMain.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        /// <summary>The page that the main menu item opens in a tab.</summary>
        private T Open<T>(FrmMain main, string text) where T : Control
        {
            Item(main, text).PerformClick();
            Check();
            return Assert.IsType<T>(main.TabApp.TabPages.Cast<TabPage>().Last().Controls[0]);
        }

        /// <summary>The settings hub from its menu item; the customer types it keeps once read are read afresh.</summary>
        private Control Hub(FrmMain main)
        {
            typeof(ZalveZa.CM.SeriesUpdate.SeriesUpdateHelper).GetField("dvCustomType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            return Open<ZalveZa.CM.CMSystemSetting>(main, "系统管理菜单");
        }

        private static System.Collections.Generic.IEnumerable<ZalveZa.CM.Controls.MenuFlowIcon> Icons(Control parent)
        {
            return parent.Controls.OfType<ZalveZa.CM.Controls.MenuFlowIcon>().Concat(parent.Controls.Cast<Control>().SelectMany(Icons));
        }

        private static string[] Types(Control page)
        {
            return page.Controls.Find("pnlReportType", true)[0].Controls.OfType<ZalveZa.CM.Controls.TSCMReportTypeButton>()
                .Select(t => t.ButtonText).ToArray();
        }
    }
}
