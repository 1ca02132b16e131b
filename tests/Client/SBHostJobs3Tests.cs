// SB 067 against the server host process (ServerHostFixture), logged in as StartTests logs in: the purchase price
// settings (235) list the limit price settings (SP 118) and the purchase settings of category 2200 (4100) from the
// database and save both from the confirm button (108), read back on reopening.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.MainForm;
using ZalveZa.SBBase;

namespace Tests.Client
{
    public class SBHostJobs3Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SBHostJobs3Tests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl235ListsThePurchasePriceSettingsAndSavesThemFromItsConfirmButton()
        {
            using (FrmMain main = LogIn())
            {
                // the limit price settings in a category of their own, the not-passing rule saved before
                Sql("insert dbo.SBConfigCategory ( ConfigCategoryID, ConfigCategory ) values ( 2200, N'采购' ) "
                    + "insert dbo.SBConfigCategory ( ConfigCategoryID, ConfigCategory ) values ( 2201, N'限价' ) "
                    + "insert dbo.ERP_FieldEntity ( FieldName, FieldCaption, DataType, ControlType, FormatString, HasPrompt, PromptBizObjID, PromptReturnField, "
                    + "MaxLength, MaxValue, MinValue, TextAlign, NCodeClassID, TSLostFocusMember, TSGetFocusMember, TSValueMember ) "
                    + "values ( 'PMLimitPriceValue', N'限价', 't_Code', 0, '', 0, 0, '', 20, '', '', 0, 0, 0, 0, 0 ) "
                    + "insert dbo.SBConfig ( ConfigCategoryID, ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort, FieldName ) values ( 2201, 'PMLimitPriceEffectMode', N'限价生效方式', '0', 1, 'PMLimitPriceValue' ) "
                    + "insert dbo.SBConfig ( ConfigCategoryID, ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort, FieldName ) values ( 2201, 'PMLimitPriceNotPass', N'超限处理', '0', 2, 'PMLimitPriceValue' ) "
                    + "insert dbo.SBConfig ( ConfigCategoryID, ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort, FieldName ) values ( 2201, 'PMLimitPricePassword', N'限价密码', '', 3, 'PMLimitPriceValue' ) "
                    + "insert dbo.SBConfig ( ConfigCategoryID, ConfigKey, ConfigCaption, DefaultValue, DefaultConfigSort, FieldName ) values ( 2200, 'PMPriceFromLast', N'取最近价格', '0', 1, 'PMLimitPriceValue' ) "
                    + "insert dbo.SBConfigValue ( ConfigKey, ConfigValue, ConfigSort ) values ( 'PMLimitPriceNotPass', '1', 2 )");

                PurchasePriceConfig page = Open();
                TSDataGridViewExt limit = Find(page, "grdLimit"), other = Find(page, "grdOther");
                Assert.Equal(new[] { "限价生效方式", "超限处理", "限价密码" }, Column(limit, "FieldCaption"));
                Assert.Equal(new[] { "0", "1", "" }, Column(limit, "ConfigValue"));
                Assert.Equal(new[] { "取最近价格" }, Column(other, "FieldCaption"));

                // the effect mode changed, the latest price taken: confirmed (108), stored and read back
                limit.Rows[0].Cells["ConfigValue"].Value = "2";
                other.Rows[0].Cells["ConfigValue"].Value = "1";
                ((Button)page.Controls.Find("btnConfirm", true).Single()).PerformClick();
                Check();
                Assert.Equal("2", Convert.ToString(Scalar("select ConfigValue from dbo.SBConfigValue where ConfigKey = 'PMLimitPriceEffectMode'")).TrimEnd());
                page = Open();
                Assert.Equal(new[] { "2", "1", "" }, Column(Find(page, "grdLimit"), "ConfigValue"));
                Assert.Equal(new[] { "1" }, Column(Find(page, "grdOther"), "ConfigValue"));
                main.Close();
            }
        }

        private PurchasePriceConfig Open()
        {
            PurchasePriceConfig page = Assert.IsType<PurchasePriceConfig>(RequestPage.GetPageByURL("235"));
            RequestPage.ShowMainPage(page, true);
            Check();
            return page;
        }

        private static TSDataGridViewExt Find(Control page, string name)
        {
            return page.Controls.Find(name, true).OfType<TSDataGridViewExt>().Single();
        }
    }
}
