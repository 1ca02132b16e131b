// A list page's criteria dialog against the server host process (ServerHostFixture): OK saves the user's default
// criteria project (071's AdapterCriteriaProject: 18501 over the project, 18500 its criteria, 18505 its result columns,
// which the host writes to dbo.CST_*), the list queries with the criterion, and the page opened again uses the project.
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class CriteriaProjectHostTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CriteriaProjectHostTests(ServerHostFixture fixture) { }

        /// <summary>The orders to confirm back (30003, object 10004): the criteria dialog's order number, confirmed,
        /// narrows the list, stands in CST_Criteria under the user's default project, and narrows the page reopened.</summary>
        [Fact]
        public void CriteriaDialogsOkSavesTheDefaultProjectThatTheListAndThePageReopenedUse()
        {
            using (FrmMain main = LogIn())
            {
                SalesOrders();
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, BillVersionDone, ApproveStatus ) values ( 10004, '2026-12-04', 1, 0 )");
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("30003?_BizObjID=10004"), false);
                Check();
                UIQuery page = Assert.IsAssignableFrom<UIQuery>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal(new[] { "10001", "10004" }, Column(Grid(page), "InvoiceNo"));

                WhenDialogShows<UICriteria>(criteria =>
                {
                    FindEditor(criteria, "InvoiceNo").Text = "10004";
                    ((Button)criteria.Controls.Find("btnConfirm", true)[0]).PerformClick();
                });
                page.QueryPresentation.OpenFilter(); // as the list's criteria button (ButtonCall OF) opens it
                Check();
                Assert.Equal(new[] { "10004" }, Column(Grid(page), "InvoiceNo"));
                Assert.Equal("10004", Scalar("select c.FieldValue from dbo.CST_Criteria c inner join dbo.CST_Project p on p.BizObjID = c.BizObjID "
                    + "and p.LoginName = c.LoginName and p.CriteriaProject = c.CriteriaProject where c.BizObjID = 10004 and c.LoginName = 'admin' and c.FieldName = 'InvoiceNo'"));
                Assert.Equal(new[] { "InvoiceNo" }, Sql("select MappingName from dbo.CST_Result where BizObjID = 10004").Cast<System.Data.DataRowView>().Select(r => (string)r[0]));

                main.TabApp.TabPages.Remove(main.TabApp.SelectedTab);
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("30003?_BizObjID=10004"), false);
                Check();
                Assert.Equal(new[] { "10004" }, Column(Grid((Control)main.TabApp.SelectedTab.Controls[0]), "InvoiceNo"));
                main.Close();
            }
        }
    }
}
