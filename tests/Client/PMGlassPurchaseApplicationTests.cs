// PM's (064) purchase application of glass against the server host process (ServerHostFixture): page 39010 opened on
// object 20106 (its lines 20107) from the applications' list's (39009) new-glass-application button, as PM's list opens it.
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.IUI;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class PMGlassPurchaseApplicationTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PMGlassPurchaseApplicationTests(ServerHostFixture fixture) { }

        /// <summary>Page 39010 opened from the list's btnAddGlass (object 20106, ApplicationType 2): its lines' item prompt
        /// asks for glass (ItemType 2); a new application with a glass line saved (PM's 2010200 and 2010300) is read back
        /// from the database as a glass application with its line.</summary>
        [Fact]
        public void Page39010SavesANewGlassApplicationWithALine()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'AP-G', N'中空玻璃' )");
                IPageApp list = RequestPage.GetPageByURL("39009?_BizObjID=20101");
                RequestPage.ShowMainPage(list, true);
                Check();
                string criteria = null;
                WhenDialogShows<ZalveZa.PM.PMApplicationDetail_b>(bill =>
                {
                    TSDataGridViewExt lines = bill.Controls.Find("grdChild", true).OfType<TSDataGridViewExt>().First();
                    CellPromptBizObjCreatedArgs prompt = new CellPromptBizObjCreatedArgs(lines.Columns["ItemNCode"].Index, 0, null, enPromptBizObjCreatedAction.InputPromptValidating, "");
                    lines.PerfromCellPromptBizObjCreated(prompt);
                    criteria = prompt.CriteriaCustomer;
                    FindEditor(bill, "BillCoding").Text = "AP-0601";
                    DataRowView line = (DataRowView)lines.Rows[0].DataBoundItem;
                    line["ItemNCodeID"] = Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'AP-G'");
                    line["ApplyQty"] = 5m;
                    line["ItemAttrib1"] = 1200m;
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton((Control)list, "btnAddGlass").PerformClick();
                Check();
                Assert.Equal("ItemType=2", criteria);
                Assert.Equal(new[] { "2 中空玻璃 5 1200" }, Sql("select ApplicationType, ItemNCodeName, ApplyQty, ItemAttrib1 from dbo.PMApplicationList where BillCoding = N'AP-0601'")
                    .Cast<DataRowView>().Select(r => r[0] + " " + r[1] + " " + System.Convert.ToDecimal(r[2]).ToString("0") + " " + System.Convert.ToDecimal(r[3]).ToString("0")));
                main.Close();
            }
        }
    }
}
