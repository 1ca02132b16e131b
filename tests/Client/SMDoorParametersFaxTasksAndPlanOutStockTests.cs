// SM 068 against the server host process (ServerHostFixture), each page opened as the program opens it:
// the parameter groups' tree (30011, object 10031) with "all parameters" opening 30014 beside it; the door parameters' list (30014, object 10033) read from the database and an edited name saved; the fax tasks (30016, object 3200) under the
// fax-box tree's report faxes, with the chosen task's documents; the material orders to plan out of stock (30070) under
// its material-sale filter.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMDoorParametersFaxTasksAndPlanOutStockTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMDoorParametersFaxTasksAndPlanOutStockTests(ServerHostFixture fixture) { }

        private Control Open(FrmMain main, string url)
        {
            try { RequestPage.ShowMainPage(RequestPage.GetPageByURL(url), false); }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        /// <summary>Two door parameters, one forbidden: the parameters' list, opened as the group tree opens "all
        /// parameters", shows the other one read from the database; its name edited is saved and read back.</summary>
        [Fact]
        public void PageUrl30014ListsTheParametersNotForbidden_AndSavesAnEditedName()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ParmCodeContent, Forbidden ) values ( N'P-1401', N'门宽', N'0', 0 ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ParmCodeContent, Forbidden ) values ( N'P-1402', N'门高', N'0', 1 )");
                Control page = Open(main, "30014?_BizObjID=10033");
                DataGridView grid = Grid(Assert.IsType<ZalveZa.SM.BDParmDetail_q>(page));
                string[] codes = Column(grid, "BOMParmCode");
                Assert.Contains("P-1401", codes);
                Assert.DoesNotContain("P-1402", codes);

                // the save submits the changed row by 34902 (BLLMMBOMDoorParm.Update)
                grid.Rows[Array.IndexOf(codes, "P-1401")].Cells["BOMParmName"].Value = "门洞宽";
                FindButton(page, "btnSave").PerformClick();
                Check();
                Assert.Equal("门洞宽", Convert.ToString(Scalar("select BOMParmName from dbo.MMBOMDoorParm where BOMParmCode = N'P-1401'")));
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }

        /// <summary>A report fax with a document and a custom fax: the fax tasks, opened as the order list opens them, list the
        /// report fax under the report-fax node chosen on opening, and its document.</summary>
        [Fact]
        public void PageUrl30016ListsTheReportFaxesAndTheChosenOnesDocuments()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.FCSendFaxTaskHeader ( FaxNumber, ReportTemplateName ) values ( N'FAX-1601', N'销售订单' ) "
                    + "insert dbo.FCSendFaxTaskHeader ( FaxNumber, ReportTemplateName ) values ( N'FAX-1602', null )");
                Sql("insert dbo.FCSendFaxTaskDetail ( FCSendFaxTaskHeaderID, SourceDocumentName ) "
                    + "select FCSendFaxTaskHeaderID, N'订单1601.pdf' from dbo.FCSendFaxTaskHeader where FaxNumber = N'FAX-1601'");
                string[] faxes = null, documents = null;
                WhenDialogShows<ZalveZa.SM.Fax.FCInvoiceSendFax_q>(page =>
                {
                    faxes = Column(Grid(page), "FaxNumber");
                    documents = page.Controls.Find("lstFax", true).OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                });
                try { RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)RequestPage.GetPageByURL("30016?_BizObjID=3200")); }
                catch (Exception ex) { throw failure ?? ex; }
                Check();
                Assert.Equal(new[] { "FAX-1601" }, faxes);
                Assert.Equal(new[] { "订单1601.pdf" }, documents);
                main.Close();
            }
        }

        /// <summary>Two approved orders allowed out of stock today, one of them completed: the plan-out-stock list shows
        /// the open one's line under its material-sale filter's first condition.</summary>
        [Fact]
        public void PageUrl30070ListsTheOpenOrdersAllowedOutOfStock()
        {
            using (FrmMain main = LogIn())
            {
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, ApproveStatus, IsAllowOutStock, AllowOutStockTime, IsCompleted ) values ( 8701, N'MO-8701', 2, 1, '" + today + "', 0 ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, ApproveStatus, IsAllowOutStock, AllowOutStockTime, IsCompleted ) values ( 8702, N'MO-8702', 2, 1, '" + today + "', 1 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, OutStockStatus ) values ( 8701, 5, 0 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, OutStockStatus ) values ( 8702, 6, 0 )");
                Control page = Open(main, "30070?_BizObjID=10076");
                string[] orders = Column(Grid(Assert.IsType<ZalveZa.SM.SMInvoiceMaterialPlanOutStock_q>(page)), "InvoiceName");
                Assert.Equal(new[] { "MO-8701" }, orders);
                main.Close();
            }
        }

        /// <summary>A parameter group and a door parameter: the parameter-group page lists the group in its tree on
        /// refresh, and "all parameters" opens the parameters' list (30014) beside it, read from the database.</summary>
        [Fact]
        public void PageUrl30011ListsTheGroups_AndAllParametersOpensTheirList()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParmGoupHeader ( DoorParmGroupHeaderCode, DoorParmGroupHeaderName ) values ( N'G-1101', N'尺寸组' ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ParmCodeContent, Forbidden ) values ( N'P-1101', N'门厚', N'0', 0 )");
                Control page = Open(main, "30011?_BizObjID=10031&_PageTitle=参数");
                FindButton(page, "btnRefresh").PerformClick();
                Check();
                TreeView tree = page.Controls.Find("tvData", true).OfType<TreeView>().Single();
                Assert.Contains("尺寸组", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                tree.SelectedNode = tree.Nodes["AllParm"];
                Application.DoEvents();
                Check();
                ZalveZa.SM.BDParmDetail_q detail = page.Controls.Find("pnlSubPage", true)[0].Controls.OfType<ZalveZa.SM.BDParmDetail_q>().Single();
                Assert.Contains("P-1101", Column(Grid(detail), "BOMParmCode"));
                main.Close();
            }
        }
    }
}
