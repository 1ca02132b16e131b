// SM 068's material pages opening IM 061's stock bills against the server host process (ServerHostFixture), each as
// the user does it: the order materials to stock in (30075 over object 3130) create the profile production stock-in
// bill (38002 over object 20063) with the checked order lines, which saves and reads back; a production order's material
// bill (30073 over object 20022) creates the picking bill (38002 over object 10148) of its broken-bridge profiles' parts.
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
    public class SMIMStockInAndProfilePartsPickingBillTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMIMStockInAndProfilePartsPickingBillTests(ServerHostFixture fixture) { }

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
            Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (" + itemType + ", '" + code + "', N'材料13')");
            Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, " + itemType + " from dbo.BDNCode where NCode = '" + code + "'");
            return Scalar("select NCodeItemID from dbo.BDNCode where NCode = '" + code + "'");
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

        /// <summary>"Create stock-in bill" on an order line checked in 30075 opens 38002 as a dialog with the line; saved,
        /// the stock-in bill holds the order's customer, the profiles' warehouse and the line with its quantity.</summary>
        [Fact]
        public void MaterialInStockCreatesTheStockInBill()
        {
            using (FrmMain main = LogIn())
            {
                object item = Seed(1, "XC-13", "型材仓");
                Sql("update dbo.MMItemBase set UseItemAttrib1 = 1, SndUOMID = 1 where NCodeItemID = " + item);
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, CustomerNCodeID ) values ( 8901, N'MO-8901', 55 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, SndInvoiceQty, SndUOMID, ItemAttrib1 ) values ( 8901, " + item + ", 6, 3, 1, 6000 )");
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("30075?_BizObjID=3130"), false);
                Check();
                Control page = main.TabApp.SelectedTab.Controls[0];
                DataGridView grid = Grid(page);
                grid.Rows[Array.IndexOf(Column(grid, "InvoiceName"), "MO-8901")].Cells["Z_Select"].Value = true;

                string[] lines = null;
                WhenDialogShows<ZalveZa.IM.StockBillDetailMeterial_b>(bill => { lines = Lines(bill); Save(bill); });
                FindButton(page, "btnProduceInStock").PerformClick();
                Check();
                Assert.Equal(new[] { "XC-13" }, lines);
                System.Data.DataView saved = Sql("select h.CustomerNCodeID, h.WarehouseNCodeID, d.InvoiceDetailID, d.PureQty, d.SndPureQty from dbo.IMStockBillHeader h "
                    + "inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo where h.BDBillClassID = 101 and d.InvoiceNo = 8901");
                Assert.Equal(55L, Convert.ToInt64(saved[0]["CustomerNCodeID"]));
                Assert.Equal(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'CK-XC-13'"), saved[0]["WarehouseNCodeID"]);
                Assert.Equal(Scalar("select InvoiceDetailID from dbo.SMInvoiceDetail where InvoiceNo = 8901"), saved[0]["InvoiceDetailID"]);
                Assert.Equal(6m, Convert.ToDecimal(saved[0]["PureQty"]));
                Assert.Equal(3m, Convert.ToDecimal(saved[0]["SndPureQty"]));
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }

        /// <summary>A production order (PreferenceBill 4) with a line of a broken-bridge profile, 6000 long, 2 pieces: its
        /// parts A and B (profiles with length, colour and a secondary unit) coloured white and grey; the line's ID.</summary>
        private static object ProductionOrder(int order, string code, out object partA, out object partB)
        {
            partA = Seed(1, code + "A", "型材仓A");
            partB = Seed(1, code + "B", "型材仓B");
            object profile = Seed(1, code + "P", "型材仓P");
            Sql("update dbo.MMItemBase set UseItemAttrib1 = 1, UseItemAttrib4 = 1, SndUOMID = 1 where NCodeItemID in (" + partA + ", " + partB + ")");
            Sql("update dbo.MMItemBase set IsCutoffMeterial = 1, MSItemNCodeID = " + partA + ", MBItemNCodeID = " + partB + " where NCodeItemID = " + profile);
            Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, CustomerNCodeID, PreferenceBill ) values ( " + order + ", N'MO-" + order + "', 55, 4 ) "
                + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, SndInvoiceQty, SndUOMID, ItemAttrib1, DetailIndex ) values ( " + order + ", " + profile + ", 12, 2, 1, 6000, 0 )");
            object detail = Scalar("select InvoiceDetailID from dbo.SMInvoiceDetail where InvoiceNo = " + order);
            Sql("insert dbo.EXSMInvoiceDetail ( InvoiceDetailID, ChildAItemColor, ChildBItemColor ) values ( " + detail + ", N'白', N'灰' )");
            return detail;
        }

        /// <summary>A production order's line of a broken-bridge profile (its parts A and B, coloured): the order's material
        /// bill opened for edit as its lists open it, "create picking bill" opens 38002 as a dialog with the two parts as
        /// lines, their quantity the line's length times its pieces; saved, the picking bill holds both parts.</summary>
        [Fact]
        public void MaterialBillCreatesThePickingBillOfTheProfileParts()
        {
            using (FrmMain main = LogIn())
            {
                object partA, partB;
                object detail = ProductionOrder(8902, "XC-13", out partA, out partB);
                RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30073", "_BizObjID", "20022", "_PageStatus", "_Edit", "_PKeyValue", "8902"), false);
                Check();
                Control page = main.TabApp.SelectedTab.Controls[0];

                string[] lines = null;
                string warehouse = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'CK-XC-13A'"));
                WhenDialogShows<ZalveZa.IM.StockBillDetailMeterial_b>(bill =>
                {
                    lines = Lines(bill);
                    FindEditor(bill, "WarehouseNCodeID").Text = warehouse;
                    Save(bill);
                });
                FindButton(page, "btnCreateStockOut").PerformClick();
                Check();
                Assert.Equal(new[] { "XC-13A", "XC-13B" }, lines);
                System.Data.DataView saved = Sql("select d.ItemNCodeID, d.PureQty, d.SndPureQty, d.ItemAttrib4, d.InvoiceDetailID from dbo.IMStockBillHeader h "
                    + "inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo where h.BDBillClassID = 121 and d.InvoiceDetailID = " + detail + " order by d.ItemNCodeID");
                Assert.Equal(new[] { partA, partB }, saved.Cast<System.Data.DataRowView>().Select(r => r["ItemNCodeID"]).ToArray());
                Assert.Equal(new[] { "白", "灰" }, saved.Cast<System.Data.DataRowView>().Select(r => Convert.ToString(r["ItemAttrib4"])).ToArray());
                Assert.Equal(12m, Convert.ToDecimal(saved[0]["PureQty"]));
                Assert.Equal(2m, Convert.ToDecimal(saved[1]["SndPureQty"]));
                Assert.Equal(detail, saved[1]["InvoiceDetailID"]);
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }

        /// <summary>An order line already on a picking bill is not picked again: the button names the line and opens no bill.</summary>
        [Fact]
        public void MaterialBillRefusesALineAlreadyPicked()
        {
            using (FrmMain main = LogIn())
            {
                object partA, partB;
                object detail = ProductionOrder(8903, "XC-14", out partA, out partB);
                Sql("insert dbo.IMStockBillHeader ( BDBillClassID ) values ( 121 )");
                Sql("insert dbo.IMStockBillDetail ( StockBillNo, ItemNCodeID, InvoiceDetailID ) select max(StockBillNo), " + partA + ", " + detail + " from dbo.IMStockBillHeader");
                RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30073", "_BizObjID", "20022", "_PageStatus", "_Edit", "_PKeyValue", "8903"), false);
                Check();
                FindButton(main.TabApp.SelectedTab.Controls[0], "btnCreateStockOut").PerformClick();
                Assert.Contains("第[1]行物料[材料13]", Assert.ThrowsAny<Exception>(() => Check()).Message);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Controls.OfType<ZalveZa.IM.StockBillDetailMeterial_b>().Any());
                main.Close();
            }
        }

        /// <summary>An order's material line listed on the order materials' reconciliation (30074 over object 3130, as its menu
        /// 订单材料入库 opens it), whose result has no payment-progress column: the page opens with no error box and lists the order.</summary>
        [Fact]
        public void MaterialReconciliationListsTheOrderLine()
        {
            using (FrmMain main = LogIn())
            {
                object item = Seed(1, "XC-74", "型材仓74");
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, CustomerNCodeID ) values ( 8974, N'MO-8974', 55 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty ) values ( 8974, " + item + ", 6 )");
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("30074?_BizObjID=3130"), false);
                Check();
                Control page = Assert.IsType<ZalveZa.SM.MaterialSell.SMInvoiceMaterialGathering_q>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Contains("MO-8974", Column(Grid(page), "InvoiceName"));
                main.Close();
            }
        }
    }
}
