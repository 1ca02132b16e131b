// SM 068's material bill opening PM 064's purchase orders against the server host process (ServerHostFixture), as the
// user does it: a direct-shipping order's material bill (30073 over object 20022, opened for edit) creates the purchase
// order of its fitting lines (39005 over object 10173), opened as a dialog with the order's lines, which saves and reads
// back (its profile lines' 39003 by clicks from the menu: SMMenuJobsTests); a line already on a purchase order is refused.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class SMPMFittingPurchaseOrderTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMPMFittingPurchaseOrderTests(ServerHostFixture fixture) { }

        private static bool made;

        /// <summary>A direct-shipping order (PreferenceBill 20) with a profile line (item type 1, 6000 long, 3 pieces,
        /// 18 in all) and a fitting line (item type 3, 5), its items in a unit group; a supplier and a currency.</summary>
        private static void DirectOrder(int order, string code)
        {
            if (!made)
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'SP-14', N'采购供应商' ) "
                    + "insert dbo.FDCurrency ( CurrencyID, Currency, ExchangeRate, ConvertMode, IsNatural ) values ( 14, N'人民币', 1, 1, 1 ) "
                    + "insert dbo.MMUOMGroup ( UOMGroup ) values ( N'支' ) "
                    + "insert dbo.MMUOM ( UOMGroupID, UOM, IsBaseUOM ) select UOMGroupID, N'支', 1 from dbo.MMUOMGroup where UOMGroup = N'支'");
                made = true;
            }
            Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1, N'" + code + "P', N'型材14' ) "
                + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'" + code + "F', N'配件14' ) "
                + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemType, UOMGroupID ) select n.NCodeItemID, n.NCodeName, n.NCodeClassID, g.UOMGroupID "
                + "from dbo.BDNCode n, dbo.MMUOMGroup g where n.NCode in ( N'" + code + "P', N'" + code + "F' ) and g.UOMGroup = N'支' "
                + "update dbo.MMItemBase set UseItemAttrib1 = 1 where ItemType = 1 "
                + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, CustomerNCodeID, PreferenceBill ) values ( " + order + ", N'DS-" + order + "', 55, 20 ) "
                + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, SndInvoiceQty, ItemAttrib1, DetailIndex ) select " + order + ", NCodeItemID, 18, 3, 6000, 0 from dbo.BDNCode where NCode = N'" + code + "P' "
                + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, DetailIndex ) select " + order + ", NCodeItemID, 5, 1 from dbo.BDNCode where NCode = N'" + code + "F'");
        }

        private Control OpenMaterialBill(FrmMain main, int order)
        {
            RequestPage.ShowMainPage(RequestPage.GetPageByURLParams("30073", "_BizObjID", "20022", "_PageStatus", "_Edit", "_PKeyValue", order.ToString()), false);
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        /// <summary>Presses the button; the purchase order that opens as a dialog, given its coding, supplier and date, is
        /// saved: its lines' item codes as it showed them, and its saved lines (item, quantities, order line) read back.</summary>
        private DataView CreatePurchase<TBill>(Control page, string button, string coding, out string[] lines) where TBill : UIBill
        {
            string[] shown = null;
            WhenDialogShows<TBill>(bill =>
            {
                DataGridView grid = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                shown = Column(grid, "ItemNCode").Where(c => c != "").ToArray();
                FindEditor(bill, "PurchaseOrderCoding").Text = coding;
                Pick(FindEditor(bill, "SupplierNCodeID"), "NCode", "SP-14");
                FindEditor(bill, "BillDate").Text = "2026-12-14";
                grid.CurrentCell = grid.Rows[0].Cells["PurchaseQty"];
                FindButton(bill, "AddSubmit").PerformClick();
            });
            FindButton(page, button).PerformClick();
            Check();
            lines = shown;
            return Sql("select n.NCode, d.PurchaseQty, d.SndPurchaseQty, d.InvoiceDetailID from dbo.PMPurchaseOrderHeader h "
                + "inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderNo = h.PurchaseOrderNo inner join dbo.BDNCode n on n.NCodeItemID = d.ItemNCodeID "
                + "where h.BillCoding = N'" + coding + "'");
        }

        private static void Close(FrmMain main)
        {
            foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
            main.Close();
        }

        /// <summary>"Create fitting purchase order" opens 39005 with the order's fitting line; saved, the purchase order
        /// holds it with its quantity and order line.</summary>
        [Fact]
        public void MaterialBillCreatesThePurchaseOrderOfItsFittings()
        {
            using (FrmMain main = LogIn())
            {
                DirectOrder(8952, "DF-14");
                string[] lines;
                DataView saved = CreatePurchase<ZalveZa.PM.PurchaseOrderDetailFitting_b>(OpenMaterialBill(main, 8952), "btnCreatePurcharseFitting", "PO-1402", out lines);
                Assert.Equal(new[] { "DF-14F" }, lines);
                Assert.Equal("DF-14F 5", saved[0]["NCode"] + " " + Convert.ToDecimal(saved[0]["PurchaseQty"]).ToString("0"));
                Assert.Equal(Scalar("select d.InvoiceDetailID from dbo.SMInvoiceDetail d inner join dbo.BDNCode n on n.NCodeItemID = d.ItemNCodeID where n.NCode = N'DF-14F'"), saved[0]["InvoiceDetailID"]);
                Close(main);
            }
        }

        /// <summary>An order line already on a purchase order is not bought again: the button names the line and opens no
        /// purchase order.</summary>
        [Fact]
        public void MaterialBillRefusesALineAlreadyPurchased()
        {
            using (FrmMain main = LogIn())
            {
                DirectOrder(8953, "DR-14");
                Sql("insert dbo.PMPurchaseOrderHeader ( BillCoding ) values ( N'PO-1403' ) "
                    + "insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, InvoiceDetailID ) select max( h.PurchaseOrderNo ), max( d.ItemNCodeID ), max( d.InvoiceDetailID ) "
                    + "from dbo.PMPurchaseOrderHeader h, dbo.SMInvoiceDetail d where d.InvoiceNo = 8953 and d.DetailIndex = 0");
                FindButton(OpenMaterialBill(main, 8953), "btnCreatePurcharse").PerformClick();
                Assert.Contains("第[1]行物料[型材14]", Assert.ThrowsAny<Exception>(() => Check()).Message);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Controls.OfType<ZalveZa.PM.PurchaseOrderDetailMeterial_b>().Any());
                main.Close();
            }
        }
    }
}
