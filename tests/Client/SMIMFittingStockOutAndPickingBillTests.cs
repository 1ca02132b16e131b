// SM 068's material pages opening IM 061's stock bills against the server host process (ServerHostFixture), each as
// the user does it: the material orders to plan out of stock (30070) create a fitting stock-out bill (38005 over object
// 11105) with the checked order lines, which saves (the profile stock-out bill by clicks from the menu:
// SMMenuJobsTests); the order material list (30018) creates the order's picking
// bill (38002 over object 10148) with the checked materials.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class SMIMFittingStockOutAndPickingBillTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMIMFittingStockOutAndPickingBillTests(ServerHostFixture fixture) { }

        private static bool tablesMade;

        /// <summary>The bill's warehouse (default location 7), its bill class (once) and an item of the kind.</summary>
        private static object Seed(int itemType, string code, string warehouse)
        {
            if (!tablesMade)
            {
                tablesMade = true;
            }
            Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'CK-" + code + "', N'" + warehouse + "')");
            Sql("insert dbo.IMWarehouse (NCodeItemID, NCode, NCodeName, WarehouseItemType, DefaultLocationNCodeID) select NCodeItemID, NCode, NCodeName, 0, 7 from dbo.BDNCode where NCode = 'CK-" + code + "'");
            Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (" + itemType + ", '" + code + "', N'材料11')");
            Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, " + itemType + " from dbo.BDNCode where NCode = '" + code + "'");
            return Scalar("select NCodeItemID from dbo.BDNCode where NCode = '" + code + "'");
        }

        /// <summary>An approved order of customer 55 allowed out of stock with a line of the item, its line's "all" checked
        /// in 30070, then the button pressed: the bill opens as a dialog (the client's default), its lines read and the
        /// bill saved there.</summary>
        private string[] CreateBill<T>(FrmMain main, int order, object item, string button, out Control page) where T : UIBill
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, CustomerNCodeID, PreferenceBill, ApproveStatus, IsAllowOutStock, AllowOutStockTime, IsCompleted ) "
                + "values ( " + order + ", N'MO-" + order + "', 55, 0, 2, 1, '" + today + "', 0 )");
            Sql("insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, SndInvoiceQty, OutStockStatus ) values ( " + order + ", " + item + ", 5, 0, 0 )");
            RequestPage.ShowMainPage(RequestPage.GetPageByURL("30070?_BizObjID=10076"), false);
            Check();
            page = main.TabApp.SelectedTab.Controls[0];
            DataGridView grid = Grid(page);
            grid.Rows[Array.IndexOf(Column(grid, "InvoiceName"), "MO-" + order)].Cells["IsPlanOutStockAll"].Value = true;
            string[] lines = null;
            WhenDialogShows<T>(bill => { lines = Lines(bill); Save(bill); });
            FindButton(page, button).PerformClick();
            Check();
            return lines;
        }

        private void Save(UIBill bill)
        {
            DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
            FindEditor(bill, "BillDate").Text = DateTime.Today.ToString("yyyy-MM-dd");
            lines.CurrentCell = lines.Rows[0].Cells["PureQty"];
            FindButton(bill, "AddSubmit").PerformClick();
            Check();
        }

        private static string[] Lines(UIBill bill)
        {
            return Column(bill.Controls.Find("grdChild", true).OfType<DataGridView>().First(), "ItemNCode").Where(c => c != "").ToArray();
        }

        /// <summary>"Create fitting stock-out order" opens 38005 with the fitting line; saved, the bill's line is the
        /// order's, in the fittings' warehouse.</summary>
        [Fact]
        public void PlanOutStockCreatesTheFittingStockOutBill()
        {
            using (FrmMain main = LogIn())
            {
                Control page;
                Assert.Equal(new[] { "PJ-11" }, CreateBill<ZalveZa.IM.StockBillDetailFitting_b>(main, 8802, Seed(3, "PJ-11", "配件仓"), "btnCreateOutFittingStockOrder", out page));
                System.Data.DataView saved = Sql("select h.WarehouseNCodeID, d.InvoiceDetailID from dbo.IMStockBillHeader h "
                    + "inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo where h.BDBillClassID = 122 and d.InvoiceNo = 8802");
                Assert.Equal(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'CK-PJ-11'"), saved[0]["WarehouseNCodeID"]);
                Assert.Equal(Scalar("select InvoiceDetailID from dbo.SMInvoiceDetail where InvoiceNo = 8802"), saved[0]["InvoiceDetailID"]);
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }

        /// <summary>An order line's calculated profile: the order's material list (30018 as the order list's material button
        /// opens it), the material checked and "stock-out bill" pressed, opens the picking bill (38002 over object 10148)
        /// with the material as its line; saved, the bill's line is the order line's material.</summary>
        [Fact]
        public void MaterialListCreatesThePickingBill()
        {
            using (FrmMain main = LogIn())
            {
                object item = Seed(1, "XC-12", "型材仓");
                Sql("update dbo.MMItemBase set UseItemAttrib1 = 1, SndUOMID = 1 where NCodeItemID = " + item);
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, CustomerNCodeID ) values ( 8803, N'MO-8803', 55 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, BOMHeaderID, InvoiceQty ) values ( 8803, 98803, 1 )");
                Sql("insert dbo.MMBOMDoorDetailCustomer ( BOMHeaderID, ChildItemNCodeID, ChildItemQty, BOMDoorFormulaType ) values ( 98803, " + item + ", 2, 0 )");
                object detail = Scalar("select InvoiceDetailID from dbo.SMInvoiceDetail where InvoiceNo = 8803");
                RequestPage.ShowMainPage(RequestPage.GetPageByURLParams(new[] { "30018", "_BizObjID", "10039", "_ModuleLog", "订单流程",
                    "BOMHeaderIDStr", "98803", "InvoiceDetailIDStr", detail.ToString(), "Action", "btnMaterialList" }), false);
                Check();
                Control page = main.TabApp.SelectedTab.Controls[0];
                Grid(page).Rows[0].Cells["Z_Select"].Value = true;

                string[] lines = null;
                string warehouse = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'CK-XC-12'"));
                WhenDialogShows<ZalveZa.IM.StockBillDetailMeterial_b>(bill =>
                {
                    lines = Lines(bill);
                    // the bill's warehouse editor, a plain field in its configuration, shows the profiles' warehouse by name: the ID typed
                    FindEditor(bill, "WarehouseNCodeID").Text = warehouse;
                    Save(bill);
                });
                FindButton(page, "btnOutStockBill").PerformClick();
                Check();
                Assert.Equal(new[] { "XC-12" }, lines);
                System.Data.DataView saved = Sql("select d.ItemNCodeID, d.SndPureQty, d.InvoiceDetailID from dbo.IMStockBillHeader h "
                    + "inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo where h.BDBillClassID = 121");
                Assert.Equal(item, saved[0]["ItemNCodeID"]);
                Assert.Equal(2m, Convert.ToDecimal(saved[0]["SndPureQty"]));
                Assert.Equal(detail, saved[0]["InvoiceDetailID"]);
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }
    }
}
