// More of AM's (056) and PM's (064) pages against the server host process (ServerHostFixture), opened by their URLs
// through the modules' PageRouters as the program opens them: the rows they show are read from the database.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.MainForm;
using ZalveZa.PT;

namespace Tests.Client
{
    public class PTMaterialSummaryPurchaseOrderTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PTMaterialSummaryPurchaseOrderTests(ServerHostFixture fixture) { }

        /// <summary>PT's material summary (PTInvoiceMeterialCollect) makes a purchase order of the chosen materials: PM's
        /// 39003 (object 10168, its lines 10169) opens with a line an item, width and colour, its quantity the summed
        /// second-unit quantities times the rate of the item's preset (select type 40501).</summary>
        [Fact]
        public void MaterialSummaryOpensAPurchaseOrderOfTheChosenMaterials()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 20, N'PT-M', N'型材甲' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName ) select NCodeItemID, NCodeName from dbo.BDNCode where NCode = N'PT-M' "
                    + "insert dbo.MMItemCompany ( ItemNCodeID, ItemAttrib1, ItemAttrib4, SndUOMRate ) select NCodeItemID, 6000, N'白', 6 from dbo.BDNCode where NCode = N'PT-M'");
                long item = Convert.ToInt64(Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'PT-M'"));
                DataTable collect = new DataTable();
                foreach (string c in new[] { "Z_Select", "ItemNCode", "ItemNCodeID", "ItemAttrib1", "ItemAttrib4", "SndPutMeterialQty", "SndPurchaseQty" })
                    collect.Columns.Add(c, c.StartsWith("Item") ? typeof(string) : typeof(decimal));
                collect.Rows.Add(1, "PT-M", item, "6000", "白", 2, 2);
                collect.Rows.Add(1, "PT-M", item, "6000", "白", 3, 3);
                DataTable current = new DataTable();
                current.Columns.Add("Z_Select", typeof(int));
                current.Columns.Add("InvoiceDetailID", typeof(long));
                string[] lines = null;
                WhenDialogShows<PTInvoiceMeterialCollect>(dialog =>
                {
                    foreach (DataRowView row in (DataView)Grid(dialog, "grdMeterialCollect").DataSource)
                        row["Z_Select"] = 1;
                    WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailMeterial_b>(bill => lines = ((DataView)Grid(bill, "grdChild").DataSource).Cast<DataRowView>()
                        .Where(r => r["ItemNCodeID"] != DBNull.Value).Select(r => r["ItemNCodeName"] + " " + r["ItemAttrib4"] + " " + Convert.ToDecimal(r["PurchaseQty"]).ToString("0")).ToArray());
                    FindButton(dialog, "btnMeterialproduction").PerformClick();
                });
                RequestPage.ShowDialogPage(new PTInvoiceMeterialCollect(collect, current));
                Check();
                Assert.Equal(new[] { "型材甲 白 30" }, lines);
                main.Close();
            }
        }

        private static DataGridView Grid(Control page, string name)
        {
            return page.Controls.Find(name, true).OfType<DataGridView>().First();
        }
    }
}
