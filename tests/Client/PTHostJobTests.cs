using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.PT;
using ZalveZa.PT.ProductPlan;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using FastReport.DevComponents.DotNetBar;
using System.Reflection;

namespace Tests.Client
{
    /// <summary>
    /// PT's jobs against the server host. 065 has no page factory: its dialogs are shown as their callers (the outer
    /// order in/out stock query, the colour configuration result, both pending) show them, its process project pages
    /// are created as a menu's (StringDict) page is, as PTProcessProjectPageTests creates them.
    /// </summary>
    public class PTHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PTHostJobTests(ServerHostFixture fixture) { }

        /// <summary>The outer orders' stock bill dialog offers the profile warehouse read from the database as it
        /// loads, and its confirm hands that warehouse back.</summary>
        [Fact]
        public void StockBillDialogHandsBackTheProfileWarehouseOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'PJC', N'配件仓' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'XCC', N'型材仓' )");
                using (frmOuterOrderCreateStockBill dialog = new frmOuterOrderCreateStockBill())
                {
                    Timer user = new Timer { Interval = 50 };
                    user.Tick += delegate
                    {
                        if (!dialog.Visible) return;
                        user.Dispose();
                        try { dialog.Controls.Find("btnCreate", true).OfType<Button>().Single().PerformClick(); }
                        catch (Exception ex) { failure = failure ?? ex; }
                        if (dialog.Visible) dialog.Close();
                    };
                    user.Start();
                    dialog.ShowDialog();
                    Check();
                    Assert.Equal(2L, dialog.WarehouseNCodeID);
                }
                main.Close();
            }
        }

        /// <summary>The outer orders' colour scheme dialog saves the named scheme with its items' colours in their
        /// order, read back from the database.</summary>
        [Fact]
        public void ColourSchemeIsSavedWithItsItemsAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                using (frmPTOuterOrderColorConfigProjectName dialog = new frmPTOuterOrderColorConfigProjectName("701,702", "白色,灰色", "1,"))
                {
                    Timer user = new Timer { Interval = 50 };
                    user.Tick += delegate
                    {
                        if (!dialog.Visible) return;
                        user.Dispose();
                        dialog.Controls.Find("txtColorProject", true)[0].Text = "白灰双色";
                        dialog.Controls.Find("btnSave", true).OfType<Button>().Single().PerformClick();
                        if (dialog.Visible) dialog.Close();
                    };
                    user.Start();
                    dialog.ShowDialog();
                    Check();
                    Assert.True(dialog.bSave);
                }
                DataView saved = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(
                    "select p.LoginName, p.ColorProject, t.NCodeItemID, t.ColorName, t.ShowSeq from dbo.PTOuterOrderColorConfigTaxis t "
                    + "inner join dbo.PTOuterOrderColorConfigProject p on p.OOCCProjectID = t.OOCCProjectID order by t.ShowSeq desc");
                Assert.Equal(new[] { "admin 白灰双色 701 白色 1", "admin 白灰双色 702 灰色 0" }, saved.Cast<DataRowView>()
                    .Select(r => string.Join(" ", r.Row.ItemArray.Select(v => Convert.ToString(v).TrimEnd()))).ToArray());
                main.Close();
            }
        }

        /// <summary>The order lines' process project (object 20082) lists the lines read from the database with the
        /// dates of their procedures (2008202); a procedure's dates edited in the grid are saved by btnSave (2008200)
        /// and read back by the requery.</summary>
        [Fact]
        public void OrderLinesShowTheirProcedureDatesAndAnEditedProcedureIsSavedAndReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Seed();
                string xl = Id("下料"), zz = Id("组装");
                UIQuery page = Show(new PTProductProcessProjectNew(Parms("20082")));
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "8301", "8302" }, Column(grid, "InvoiceNo"));
                Assert.Equal("03-02 03-04", Dates(grid, xl)[0]);
                Assert.Equal(" ", Dates(grid, zz)[0]);

                grid.Rows[0].Cells["ACTBegin_" + zz].Value = new DateTime(2026, 3, 5);
                grid.Rows[0].Cells["ACTEnd_" + zz].Value = new DateTime(2026, 3, 8);
                Click(page, "btnSave");
                Check();
                Assert.Equal("03-05 03-08", Dates(Grid(page), zz)[0]);
                main.Close();
            }
        }

        /// <summary>The production tasks' process project (object 20080) lists the tasks read from the database with
        /// their procedures' dates (2008004); the linkage scheduling dialog (frmLinkageMakeKnown) reschedules the
        /// selected task from the chosen procedure on (2008008), read back by the requery. Its toolbar button is hidden
        /// until the filter's make-known option is checked, which the page's filter (type None) does not offer: the
        /// button's click is raised as it stands.</summary>
        [Fact]
        public void TasksShowTheirProcedureDatesAndTheLinkageDialogReschedulesFromTheChosenProcedure()
        {
            using (FrmMain main = LogIn())
            {
                Seed();
                string xl = Id("下料"), zz = Id("组装");
                UIQuery page = Show(new PTProductionTaskProcessProject(Parms("20080")));
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "PT-001" }, Column(grid, "ProductionTaskName"));
                Assert.Equal("03-01 03-03", Dates(grid, xl)[0]);

                ((DataView)grid.DataSource)[0]["Z_Select"] = 1;
                WhenDialogShows<frmLinkageMakeKnown>(dialog =>
                {
                    FindEditor(dialog, "txtPlanStartWorkingDate").Value4DB = new DateTime(2026, 4, 1);
                    ZalveZa.Controls.TSEditor procedure = (ZalveZa.Controls.TSEditor)FindEditor(dialog, "txtProcedure");
                    procedure.FirePromptClick();
                    procedure.SelectedIndex = ((DataView)procedure.DataSource).Cast<DataRowView>()
                        .Select(r => Convert.ToString(r["WorkProcedureNCodeID"])).ToList().IndexOf(zz);
                    // the box shows the picked procedure by its code column, the name the dialog lists (the stand-in
                    // text box shows its text member, which the designer leaves unset)
                    procedure.Text = Convert.ToString(procedure.SelectedCode);
                    FindButton(dialog, "btnSave").PerformClick();
                });
                Click(page, "btnLinkageMakeKnown");
                Check();
                grid = Grid(page);
                Assert.Equal("03-01 03-03", Dates(grid, xl)[0]);
                Assert.Equal("04-01 04-04", Dates(grid, zz)[0]);
                main.Close();
            }
        }

        private static StringDict Parms(string bizObjID)
        {
            StringDict parms = new StringDict();
            parms["_BizObjID"] = bizObjID;
            return parms;
        }

        private UIQuery Show(UIQuery page)
        {
            try { RequestPage.ShowMainPage(page, false); }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return page;
        }

        /// <summary>Two work procedures shown in the work process, one route of both (下料 first, 2 days; 组装 next,
        /// 3 days), an order line whose procedures are in no task and a confirmed task with its line's procedures.</summary>
        private static void Seed()
        {
            Sql("if not exists ( select 1 from dbo.PTProductionTask ) begin "
                + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 90, N'PXL', N'下料' ) "
                + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 90, N'PZZ', N'组装' ) "
                + "insert dbo.PTWorkProcedure ( WorkProcedureNCodeID, NCodeName, IsShowInWorkProcess, ShowIndexInWorkProcess ) "
                + "select NCodeItemID, NCodeName, 1, NCodeItemID from dbo.BDNCode where NCodeClassID = 90 "
                + "insert dbo.PTRouteDetail ( RouteNCodeID, WorkProcedureNCodeID, WorkProcedureSeq, WorkDays, WarningDate ) "
                + "select 500, NCodeItemID, NCodeItemID, case NCode when N'PXL' then 2 else 3 end, 1 from dbo.BDNCode where NCodeClassID = 90 "
                + "insert dbo.MMBOMDoorHeader ( ItemNCodeID, RouteNCodeID ) values ( 900, 500 ) "
                + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, CustomBrand, IsAllowProduce ) values ( 8301, 900, N'M1', 1 ) "
                + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, CustomBrand, IsAllowProduce ) values ( 8302, 900, N'M2', 1 ) "
                + "insert dbo.PTProductionTask ( ProductionTaskName, RouteNCodeID, PlanStartWorkingDate, IsMakeKnown ) values ( N'PT-001', 500, '2026-03-01', 1 ) "
                + "insert dbo.PTProductionProcess ( InvoiceDetailID, WorkProcedureNCodeID, PlanBeginDate, PlanEndDate ) "
                + "select d.InvoiceDetailID, b.NCodeItemID, case b.NCode when N'PXL' then '2026-03-02' end, case b.NCode when N'PXL' then '2026-03-04' end "
                + "from dbo.SMInvoiceDetail d, dbo.BDNCode b where d.InvoiceNo = 8301 and b.NCodeClassID = 90 "
                + "insert dbo.PTProductionProcess ( InvoiceDetailID, ProductionTaskNo, WorkProcedureNCodeID, PlanBeginDate, PlanEndDate ) "
                + "select d.InvoiceDetailID, t.ProductionTaskNo, b.NCodeItemID, case b.NCode when N'PXL' then '2026-03-01' else '2026-03-03' end, "
                + "case b.NCode when N'PXL' then '2026-03-03' else '2026-03-06' end "
                + "from dbo.SMInvoiceDetail d, dbo.PTProductionTask t, dbo.BDNCode b where d.InvoiceNo = 8302 and b.NCodeClassID = 90 "
                + "end");
        }

        private static string Id(string procedure)
        {
            return Convert.ToString(ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(
                "select NCodeItemID from dbo.BDNCode where NCodeClassID = 90 and NCodeName = N'" + procedure + "'")[0][0]);
        }

        /// <summary>Each row's begin and end dates of the procedure, as MM-dd.</summary>
        private static string[] Dates(DataGridView grid, string procedure)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => string.Join(" ",
                new[] { "ACTBegin_", "ACTEnd_" }.Select(c => r.Cells[c + procedure].Value is DateTime
                    ? ((DateTime)r.Cells[c + procedure].Value).ToString("MM-dd") : ""))).ToArray();
        }

        /// <summary>Clicks the page's toolbar button as the user does (the button's Click, which the toolbar's fast
        /// buttons raise on a mouse click; the stand-in's item has no method that raises it).</summary>
        private static void Click(UIQuery page, string name)
        {
            ButtonItem button = ((AdapterButtonToolStripPerm)page.QueryPresentation.AdapterButton).GetFastButtonItem(name);
            EventHandler click = (EventHandler)typeof(BaseItem).GetField("Click", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(button);
            click(button, EventArgs.Empty);
        }
    }
}
