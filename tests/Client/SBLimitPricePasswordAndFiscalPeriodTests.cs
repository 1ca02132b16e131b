// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the limit price
// approval password box (234), opened by the purchase price settings' (235) password cell, puts the password typed
// twice into the cell, which the settings' confirm button saves (108); the fiscal period setting (228), as BD's
// system settings open it on its row, shows the setting's value and saves the one typed (1009800), read back reopened.
// Not against the host: 229-231 are opened only by SB's own pending SBConfig_Result (BD's settings open 228 alone);
// the copies 244/245 (a new user/group made from another's: CUserID/CUserGroupID, IsCopy*) have no server method in
// any file; 238 (opened only by the pending UserManage's presentation, on object 15, the groups' list of 211): SBPermissionQueryTests.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class SBLimitPricePasswordAndFiscalPeriodTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBLimitPricePasswordAndFiscalPeriodTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl234TakesTheLimitPricePasswordTypedTwiceWhichTheSettingsSave()
        {
            using (FrmMain main = LogIn())
            {
                PurchasePriceConfig page = Assert.IsType<PurchasePriceConfig>(RequestPage.GetPageByURL("235"));
                RequestPage.ShowMainPage(page, true);
                Check();
                TSDataGridViewExt limit = page.Controls.Find("grdLimit", true).OfType<TSDataGridViewExt>().Single();

                // the password cell's button opens 234: the password typed twice alike comes back into the cell
                WhenDialogShows<PurchasePriceConfigPassword>(box =>
                {
                    box.Controls.Find("txtPassword", true).Single().Text = "8866";
                    box.Controls.Find("txtConfirm", true).Single().Text = "8866";
                    ((Button)box.Controls.Find("btnConfirm", true).Single()).PerformClick();
                });
                typeof(ZalveZa.UIControl.TSDataGridView).GetMethod("OnTSGridCellButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(limit, new object[] { new DataGridViewCellEventArgs(limit.Columns["ConfigValue"].Index, 2) });
                Check();
                Assert.Equal("8866", Convert.ToString(limit.Rows[2].Cells["ConfigValue"].Value));

                ((Button)page.Controls.Find("btnConfirm", true).Single()).PerformClick();
                Check();
                Assert.Equal("8866", Convert.ToString(Scalar("select ConfigValue from dbo.SBConfigValue where ConfigKey = 'PMLimitPricePassword'")).TrimEnd());
                main.Close();
            }
        }

        [Fact]
        public void PageUrl228ShowsTheFiscalPeriodSettingAndSavesItReadBackReopened()
        {
            using (FrmMain main = LogIn())
            {
                string configID = Convert.ToString(Scalar("select ConfigID from dbo.SBConfig where ConfigKey = 'FiscalPeriodID'"));
                UIDefine page = OpenPeriod(configID);
                Assert.Equal("1", FindEditor(page, "ConfigValue").Text.TrimEnd());

                FindEditor(page, "ConfigValue").Text = "3";
                FindButton(page, "EditSubmit").PerformClick();
                Check();
                Assert.Equal("3", Convert.ToString(Scalar("select ConfigValue from dbo.SBConfigValue where ConfigKey = 'FiscalPeriodID'")).TrimEnd());
                Assert.Equal("3", FindEditor(OpenPeriod(configID), "ConfigValue").Text.TrimEnd());
                main.Close();
            }
        }

        /// <summary>228 as BD's system settings (SBConfig_Result) open it on the FiscalPeriodID row.</summary>
        private UIDefine OpenPeriod(string configID)
        {
            UIDefine page = Assert.IsType<SBConfigPeriod_d>(RequestPage.GetPageByURLParams(new[] { "228", "_BizObjID", "42", "_PKeyValue", configID, "_PageStatus", "_Edit" }));
            RequestPage.ShowMainPage(page, true);
            Check();
            return page;
        }
    }
}
