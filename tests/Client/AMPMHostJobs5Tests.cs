// AM's (056), PM's (064) and RP's (066) pages against the server host process (ServerHostFixture), part five, opened by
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
    public class AMPMHostJobs5Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public AMPMHostJobs5Tests(ServerHostFixture fixture) { }

        /// <summary>Page 32012 (business object 20019, SP code 2001900): today's order line amounts summed a customer in a
        /// column an item property, the item of no series and the item of a WP factory series (WPFactorySeries, its level
        /// and structure) alike, the columns captioned by the properties' names (SP code 2001901).</summary>
        [Fact]
        public void Page32012SumsTheCustomersAmountsAnItemProperty()
        {
            using (FrmMain main = LogIn())
            {
                string today = "cast('" + DateTime.Today.ToString("yyyy-MM-dd") + "' as datetime)";
                Sql("insert dbo.WPDoorStructSeries ( DoorStructSeriesName ) values ( N'推拉结构' ) "
                    + "insert dbo.WPFactorySeriesLevel ( DoorStructSeriesID, FactorySeriesLevelName ) select DoorStructSeriesID, N'一级' from dbo.WPDoorStructSeries where DoorStructSeriesName = N'推拉结构' "
                    + "insert dbo.WPFactorySeries ( FactorySeriesName, DoorStructSeriesID, FactorySeriesLevelID ) select N'90推拉', DoorStructSeriesID, FactorySeriesLevelID from dbo.WPFactorySeriesLevel where FactorySeriesLevelName = N'一级' "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'IP-C', N'属性客户' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 9, N'IP-A', N'平开' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 9, N'IP-B', N'推拉' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'IP-W', N'平开窗' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 8, N'IP-S', N'推拉窗' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemPropertyNCodeID01 ) select i.NCodeItemID, i.NCodeName, p.NCodeItemID from dbo.BDNCode i, dbo.BDNCode p where i.NCode = N'IP-W' and p.NCode = N'IP-A' "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemPropertyNCodeID01, WPFactorySeriesID ) select i.NCodeItemID, i.NCodeName, p.NCodeItemID, s.FactorySeriesID from dbo.BDNCode i, dbo.BDNCode p, dbo.WPFactorySeries s where i.NCode = N'IP-S' and p.NCode = N'IP-B' and s.FactorySeriesName = N'90推拉' "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCodeName, NCodeNameFull ) select NCodeItemID, NCodeName, NCodeName from dbo.BDNCode where NCode = N'IP-C' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID ) select 8641, " + today + ", NCodeItemID from dbo.BDNCode where NCode = N'IP-C' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8641, NCodeItemID, 1, 100 from dbo.BDNCode where NCode = N'IP-W' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, OriginalTotalAmount ) select 8641, NCodeItemID, 1, 40 from dbo.BDNCode where NCode = N'IP-S'");
                string a = "TotalAmountReal_" + Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'IP-A'");
                string b = "TotalAmountReal_" + Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'IP-B'");

                IPageApp page = Assert.IsType<ZalveZa.AM.CustomRegionAreaAndAmount4ItemProperty_q>(RequestPage.GetPageByURL("32012?_BizObjID=20019"));
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid((Control)page);
                Assert.Equal("平开 推拉", grid.Columns[a].HeaderText + " " + grid.Columns[b].HeaderText);
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["CustomerNCodeName"].Value) == "属性客户");
                Assert.Equal("100 40 140", string.Join(" ", new[] { a, b, "TotalAmountReal" }.Select(c => Convert.ToDecimal(row.Cells[c].Value).ToString("0"))));
                main.Close();
            }
        }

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
                string supplier = Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'PS-1'").ToString();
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
                        FindEditor(bill, "SupplierNCodeID").Text = supplier;
                        FindEditor(bill, "BillDate").Text = "2026-12-12";
                        DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                        lines.CurrentCell = lines.Rows[0].Cells["PurchaseQty"];
                        FindButton(bill, "btnSaveAdd").PerformClick();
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
