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
    }
}
