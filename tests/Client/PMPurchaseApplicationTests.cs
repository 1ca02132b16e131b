// PM's (064) purchase applications against the server host process (ServerHostFixture), opened by their URLs through
// PM's PageRouter: an application's page (39010) as the applications' list opens it, its record and lines read from the
// database, a new one or an edit saved and read back, its chosen line closed and reopened; the list (39009) deleting a
// ticked application and setting its status from its buttons.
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
    public class PMPurchaseApplicationTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PMPurchaseApplicationTests(ServerHostFixture fixture) { }

        /// <summary>Page 39010 (object 20102, its lines 20103) opened on a material application to edit it by a double-click
        /// on its line in the applications' list (39009): its record and line read from the database; its description and
        /// the line's quantity changed and saved (PM's 2010201 and 2010301) show in the list refreshed.</summary>
        [Fact]
        public void Page39010SavesAnApplicationsEditAndReadsItBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'AP-E', N'申请角码' ) "
                    + "insert dbo.PMApplicationHeader ( BillCoding, ApplicationType, Description ) values ( N'AP-0101', 1, N'原说明' ) "
                    + "insert dbo.PMApplicationDetail ( ApplicationNo, ItemNCodeID, ApplyQty, ItemAttrib4 ) select h.ApplicationNo, n.NCodeItemID, 6, N'白色' from dbo.PMApplicationHeader h, dbo.BDNCode n where h.BillCoding = N'AP-0101' and n.NCode = N'AP-E'");
                IPageApp list = RequestPage.GetPageByURL("39009?_BizObjID=20101");
                RequestPage.ShowMainPage(list, true);
                Check();
                string[] read = null;
                WhenDialogShows<ZalveZa.PM.PMApplicationDetail_b>(bill =>
                {
                    read = new[] { FindEditor(bill, "Description").Text.TrimEnd() }.Concat(Column(Lines(bill), "ItemNCodeName").Where(n => n != "")).ToArray();
                    FindEditor(bill, "Description").Text = "改为急用";
                    Lines(bill).Rows[0].Cells["ApplyQty"].Value = 9m;
                    FindButton(bill, "EditSubmit").PerformClick();
                });
                DataGridView grid = Grid((Control)list);
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["BillCoding"].Index, Array.IndexOf(Column(grid, "BillCoding"), "AP-0101")) });
                Check();
                Assert.Equal(new[] { "原说明", "申请角码" }, read);
                Assert.Equal(new[] { "改为急用 9 白色" }, ((DataView)Grid((Control)list).DataSource).Cast<DataRowView>().Where(r => Convert.ToString(r["BillCoding"]) == "AP-0101")
                    .Select(r => r["Description"] + " " + Convert.ToDecimal(r["ApplyQty"]).ToString("0") + " " + r["ItemAttrib4"]));
                main.Close();
            }
        }

        /// <summary>Page 39010 opened from the applications' list's (39009) new-material-application button (object 20102,
        /// ApplicationType 1): a new application with a line typed in the line grid, saved (PM's 2010200 and 2010300), is
        /// listed with its line when the page is done.</summary>
        [Fact]
        public void Page39010SavesANewApplicationWithALine()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'AP-N', N'新申请型材' )");
                IPageApp list = RequestPage.GetPageByURL("39009?_BizObjID=20101");
                RequestPage.ShowMainPage(list, true);
                Check();
                WhenDialogShows<ZalveZa.PM.PMApplicationDetail_b>(bill =>
                {
                    FindEditor(bill, "BillCoding").Text = "AP-0301";
                    FindEditor(bill, "Description").Text = "新申请";
                    DataRowView line = (DataRowView)Lines(bill).Rows[0].DataBoundItem;
                    line["ItemNCodeID"] = Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'AP-N'");
                    line["ApplyQty"] = 4m;
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                FindButton((Control)list, "btnAddMeterial").PerformClick();
                Check();
                Assert.Equal(new[] { "AP-0301 新申请型材 4" }, Grid((Control)list).Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells["BillCoding"].Value) == "AP-0301")
                    .Select(r => r.Cells["BillCoding"].Value + " " + r.Cells["ItemNCodeName"].Value + " " + Convert.ToDecimal(r.Cells["ApplyQty"].Value).ToString("0")));
                Assert.Equal("新申请", Convert.ToString(Scalar("select Description from dbo.PMApplicationHeader where BillCoding = N'AP-0301'")));
                main.Close();
            }
        }

        /// <summary>Page 39010 opened on an application: its chosen line closed from its LineClose button (PM's 2010208) and
        /// reopened from LineUnClose (2010209), the page telling each done; the other line stays open.</summary>
        [Fact]
        public void Page39010ClosesAndReopensTheChosenLine()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'AP-L', N'关闭型材' ) "
                    + "insert dbo.PMApplicationHeader ( BillCoding, ApplicationType ) values ( N'AP-0501', 1 ) "
                    + "insert dbo.PMApplicationDetail ( ApplicationNo, ItemNCodeID, ApplyQty ) select h.ApplicationNo, n.NCodeItemID, 1 from dbo.PMApplicationHeader h, dbo.BDNCode n where h.BillCoding = N'AP-0501' and n.NCode = N'AP-L' "
                    + "insert dbo.PMApplicationDetail ( ApplicationNo, ItemNCodeID, ApplyQty ) select h.ApplicationNo, n.NCodeItemID, 2 from dbo.PMApplicationHeader h, dbo.BDNCode n where h.BillCoding = N'AP-0501' and n.NCode = N'AP-L'");
                string applicationNo = Scalar("select ApplicationNo from dbo.PMApplicationHeader where BillCoding = N'AP-0501'").ToString();
                ZalveZa.UIBase.UIBill bill = Assert.IsType<ZalveZa.PM.PMApplicationDetail_b>(RequestPage.GetPageByURLParams(new[] { "39010",
                    "_PageStatus", "_Edit", "_BizObjID", "20102", "_ModuleLog", "", "_PKeyValue", applicationNo, "ApplicationType", "1" }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                foreach (var step in new[] { Tuple.Create("LineClose", "行关闭成功", "True False"), Tuple.Create("LineUnClose", "反行关闭成功", "False False") })
                {
                    Lines(bill).CurrentCell = Lines(bill).Rows[0].Cells["ApplyQty"];
                    FindButton(bill, step.Item1).PerformClick();
                    Assert.Contains(step.Item2, failure.Message);
                    failure = null;
                    Assert.Equal(step.Item3, string.Join(" ", Sql("select IsLineClosed from dbo.PMApplicationDetail where ApplicationNo = " + applicationNo + " order by ApplyQty")
                        .Cast<DataRowView>().Select(r => Convert.ToBoolean(r[0]).ToString())));
                }
                main.Close();
            }
        }

        /// <summary>Page 39009 (object 20101): the application of a ticked line deleted from its delete button, the question
        /// answered Yes (PM's 2010202), goes from the list and the database with its lines; the other stays.</summary>
        [Fact]
        public void Page39009DeletesTheTickedApplication()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'AP-D', N'删除型材' ) "
                    + "insert dbo.PMApplicationHeader ( BillCoding, ApplicationType ) values ( N'AP-0201', 1 ) "
                    + "insert dbo.PMApplicationHeader ( BillCoding, ApplicationType ) values ( N'AP-0202', 1 ) "
                    + "insert dbo.PMApplicationDetail ( ApplicationNo, ItemNCodeID, ApplyQty ) select h.ApplicationNo, n.NCodeItemID, 2 from dbo.PMApplicationHeader h, dbo.BDNCode n where h.BillCoding in ( N'AP-0201', N'AP-0202' ) and n.NCode = N'AP-D'");
                object deleted = Scalar("select ApplicationNo from dbo.PMApplicationHeader where BillCoding = N'AP-0201'");

                IPageApp page = RequestPage.GetPageByURL("39009?_BizObjID=20101");
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid((Control)page);
                ((DataView)grid.DataSource)[Array.IndexOf(Column(grid, "BillCoding"), "AP-0201")]["Z_Select"] = 1;
                // the question closed unanswered (as the base class closes a message box) deletes nothing
                FindButton((Control)page, "btnDelete").PerformClick();
                Assert.Contains("确认删除", failure.Message);
                failure = null;
                Assert.Equal(2, Convert.ToInt32(Scalar("select count(*) from dbo.PMApplicationHeader where BillCoding like N'AP-02%'")));
                // answered Yes, by a timer quicker than the base class's
                System.Threading.Thread.Sleep(150);
                Application.DoEvents();
                using (Timer yes = new Timer { Interval = 10 })
                {
                    yes.Tick += delegate
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                        Button answer = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                        if (answer != null) answer.PerformClick();
                    };
                    yes.Start();
                    FindButton((Control)page, "btnDelete").PerformClick();
                }
                Check();
                Assert.Equal(new[] { "AP-0202" }, Column(Grid((Control)page), "BillCoding").Where(c => c.StartsWith("AP-02")).ToArray());
                Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from dbo.PMApplicationDetail where ApplicationNo = " + deleted)));
                main.Close();
            }
        }

        /// <summary>Page 39009: the application of a ticked line approved from its approve button (PM's 2010203, stored as 2),
        /// unapproved (2010204, back to 0), completed (2010205), reopened (2010206) and canceled (2010207) from its buttons.</summary>
        [Fact]
        public void Page39009SetsTheTickedApplicationsStatusFromItsButtons()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'AP-A', N'审核型材' ) "
                    + "insert dbo.PMApplicationHeader ( BillCoding, ApplicationType ) values ( N'AP-0401', 1 ) "
                    + "insert dbo.PMApplicationDetail ( ApplicationNo, ItemNCodeID, ApplyQty ) select h.ApplicationNo, n.NCodeItemID, 3 from dbo.PMApplicationHeader h, dbo.BDNCode n where h.BillCoding = N'AP-0401' and n.NCode = N'AP-A'");
                IPageApp page = RequestPage.GetPageByURL("39009?_BizObjID=20101");
                RequestPage.ShowMainPage(page, true);
                Check();
                foreach (var step in new[] { Tuple.Create("btnApprove", "ApproveStatus", 2), Tuple.Create("btnUnApprove", "ApproveStatus", 0),
                    Tuple.Create("btnComplete", "IsCompleted", 1), Tuple.Create("btnUnComplete", "IsCompleted", 0), Tuple.Create("btnCancel", "IsCanceled", 1) })
                {
                    DataGridView grid = Grid((Control)page);
                    ((DataView)grid.DataSource)[Array.IndexOf(Column(grid, "BillCoding"), "AP-0401")]["Z_Select"] = 1;
                    FindButton((Control)page, step.Item1).PerformClick();
                    Check();
                    Assert.Equal(step.Item3, Convert.ToInt32(Scalar("select " + step.Item2 + " from dbo.PMApplicationHeader where BillCoding = N'AP-0401'")));
                }
                main.Close();
            }
        }

        private static DataGridView Lines(Control bill)
        {
            return bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
        }
    }
}
