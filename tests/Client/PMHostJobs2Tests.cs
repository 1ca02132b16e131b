// PM's (064) purchase application page against the server host process (ServerHostFixture), opened by its URL through
// PM's PageRouter as the applications' list opens it: its record and lines read from the database, an edit saved and read back.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class PMHostJobs2Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PMHostJobs2Tests(ServerHostFixture fixture) { }

        /// <summary>Page 39010 (object 20102, its lines 20103) opened on a material application to edit it as the applications'
        /// list (39009) opens it: its record and line read from the database; its description and the line's quantity changed
        /// and saved (PM's 2010201 and 2010301) are read back when the application is opened again.</summary>
        [Fact]
        public void Page39010SavesAnApplicationsEditAndReadsItBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'AP-E', N'申请角码' ) "
                    + "insert dbo.PMApplicationHeader ( BillCoding, ApplicationType, Description ) values ( N'AP-0101', 1, N'原说明' ) "
                    + "insert dbo.PMApplicationDetail ( ApplicationNo, ItemNCodeID, ApplyQty, ItemAttrib4 ) select h.ApplicationNo, n.NCodeItemID, 6, N'白色' from dbo.PMApplicationHeader h, dbo.BDNCode n where h.BillCoding = N'AP-0101' and n.NCode = N'AP-E'");
                string applicationNo = Scalar("select ApplicationNo from dbo.PMApplicationHeader where BillCoding = N'AP-0101'").ToString();

                ZalveZa.UIBase.UIBill bill = Assert.IsType<ZalveZa.PM.PMApplicationDetail_b>(RequestPage.GetPageByURLParams(new[] { "39010",
                    "_PageStatus", "_Edit", "_BizObjID", "20102", "_ModuleLog", "", "_PKeyValue", applicationNo, "ApplicationType", "1" }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                Assert.Equal(new[] { "申请角码" }, Column(Lines(bill), "ItemNCodeName").Where(n => n != "").ToArray());
                FindEditor(bill, "Description").Text = "改为急用";
                Lines(bill).Rows[0].Cells["ApplyQty"].Value = 9m;
                FindButton(bill, "btnSaveEdit").PerformClick();
                Check();

                ZalveZa.UIBase.UIBill reopened = Assert.IsType<ZalveZa.PM.PMApplicationDetail_b>(RequestPage.GetPageByURLParams(new[] { "39010",
                    "_PageStatus", "_View", "_BizObjID", "20102", "_PKeyValue", applicationNo, "ApplicationType", "1" }));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("改为急用", FindEditor(reopened, "Description").Text.TrimEnd());
                Assert.Equal(new[] { "9 白色" }, Lines(reopened).Rows.Cast<DataGridViewRow>().Where(r => r.Cells["ItemNCodeName"].Value != DBNull.Value)
                    .Select(r => Convert.ToDecimal(r.Cells["ApplyQty"].Value).ToString("0") + " " + r.Cells["ItemAttrib4"].Value));
                main.Close();
            }
        }

        private static DataGridView Lines(ZalveZa.UIBase.UIBill bill)
        {
            return bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
        }
    }
}
