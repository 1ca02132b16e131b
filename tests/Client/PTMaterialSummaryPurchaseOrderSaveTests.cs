// AM's (056), PM's (064) and RP's (066) pages against the server host process (ServerHostFixture), opened by
// their URLs through the modules' PageRouters as the program opens them: the rows they show are read from the database.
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
    public class PTMaterialSummaryPurchaseOrderSaveTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PTMaterialSummaryPurchaseOrderSaveTests(ServerHostFixture fixture) { }

        /// <summary>PT's material summary opens PM's purchase order of the chosen materials (39003, object 10168, its lines
        /// 10169): given its coding, supplier and date it saves (PM's 1016800 and the lines' 1016900), its line with the
        /// imported width, colour and second-unit quantity, and the quantity at the preset's rate.</summary>
        [Fact]
        public void MaterialSummarysPurchaseOrderSavesItsLines()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'PS-1', N'型材供应商' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 20, N'PT-N', N'型材乙' ) "
                    + "insert dbo.FDCurrency ( CurrencyID, Currency, ExchangeRate, ConvertMode, IsNatural ) values ( 7, N'人民币', 1, 1, 1 ) "
                    + "insert dbo.MMUOMGroup ( UOMGroup ) values ( N'支' ) "
                    + "insert dbo.MMUOM ( UOMGroupID, UOM, IsBaseUOM ) select UOMGroupID, N'支', 1 from dbo.MMUOMGroup where UOMGroup = N'支' "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, UOMGroupID, UseItemAttrib1, UseItemAttrib4 ) select n.NCodeItemID, n.NCodeName, g.UOMGroupID, 1, 1 from dbo.BDNCode n, dbo.MMUOMGroup g where n.NCode = N'PT-N' and g.UOMGroup = N'支' "
                    + "insert dbo.MMItemCompany ( ItemNCodeID, ItemAttrib1, ItemAttrib4, SndUOMRate ) select NCodeItemID, 6000, N'白', 6 from dbo.BDNCode where NCode = N'PT-N'");
                long item = Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'PT-N'"));
                DataTable collect = new DataTable();
                foreach (string c in new[] { "Z_Select", "ItemNCode", "ItemNCodeID", "ItemAttrib1", "ItemAttrib4", "SndPutMeterialQty", "SndPurchaseQty" })
                    collect.Columns.Add(c, c.StartsWith("Item") ? typeof(string) : typeof(decimal));
                collect.Rows.Add(1, "PT-N", item, "6000", "白", 5, 5);
                DataTable current = new DataTable();
                current.Columns.Add("Z_Select", typeof(int));
                current.Columns.Add("InvoiceDetailID", typeof(long));
                WhenDialogShows<ZalveZa.PT.PTInvoiceMeterialCollect>(dialog =>
                {
                    foreach (DataRowView row in (DataView)dialog.Controls.Find("grdMeterialCollect", true).OfType<DataGridView>().First().DataSource)
                        row["Z_Select"] = 1;
                    WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailMeterial_b>(bill =>
                    {
                        FindEditor(bill, "PurchaseOrderCoding").Text = "PO-0501";
                        // the supplier picked from its prompt's list (its "..." button loads the suppliers)
                        Pick(FindEditor(bill, "SupplierNCodeID"), "NCode", "PS-1");
                        FindEditor(bill, "BillDate").Text = "2026-12-12";
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        lines.CurrentCell = lines.Rows[0].Cells["PurchaseQty"];
                        FindButton(bill, "AddSubmit").PerformClick();
                    });
                    FindButton(dialog, "btnMeterialproduction").PerformClick();
                });
                RequestPage.ShowDialogPage(new ZalveZa.PT.PTInvoiceMeterialCollect(collect, current));
                Check();
                Assert.Equal("型材乙 6000 白 5 30", string.Join(" ", Sql("select n.NCodeName, d.ItemAttrib1, d.ItemAttrib4, d.SndPurchaseQty, d.PurchaseQty from dbo.PMPurchaseOrderHeader h "
                    + "inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderNo = h.PurchaseOrderNo inner join dbo.BDNCode n on n.NCodeItemID = d.ItemNCodeID "
                    + "where h.BillCoding = N'PO-0501'").Cast<DataRowView>().Select(r => r[0] + " " + Convert.ToDecimal(r[1]).ToString("0") + " " + r[2] + " "
                    + Convert.ToDecimal(r[3]).ToString("0") + " " + Convert.ToDecimal(r[4]).ToString("0"))));
                main.Close();
            }
        }
    }
}
