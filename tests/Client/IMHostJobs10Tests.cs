// IM's stock counts against the server host process (started as tests/Host/ServerHostTests.cs starts it): a new count
// (38011, object 426, as the count list's add button opens it) saved by 42404 (BLLStockCheckHeader.Create), its header
// named by the warehouse's next count and its lines the warehouse's balances that its filters keep; a new material
// count (38023, object 11133) made the same way with the colours ticked in its colour list (1113600), then opened in
// the material count (38022) as the page opens it, its lines by colour.
using System;
using System.Linq;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class IMHostJobs10Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMHostJobs10Tests(ServerHostFixture fixture) { }

        private static System.Windows.Forms.DataGridView Lines(System.Windows.Forms.Control bill)
        {
            return bill.Controls.Find("grdChild", true).OfType<System.Windows.Forms.DataGridView>().First();
        }

        [Fact]
        public void Page38011CreatesACountOfTheWarehousesBalances()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'CK-101', N'型材仓101'), (4, 'CK-102', N'型材仓102')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-101', N'型材101'), (1, 'XC-102', N'型材102')");
                // in CK-101 a balance of XC-101, one of nothing of XC-102 (no occurrence: left out); XC-101 in CK-102 too
                Sql("insert dbo.IMBalWarehouse (WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib4, PureQtyBal) "
                    + "select w.NCodeItemID, i.NCodeItemID, 6000, N'白', case i.NCode when 'XC-101' then 12 else 0 end "
                    + "from dbo.BDNCode w, dbo.BDNCode i where w.NCode in ('CK-101', 'CK-102') and i.NCode like 'XC-10_'");
                string warehouse = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'CK-101'"));

                ZalveZa.IUI.IPageApp page = RequestPage.GetPageByURLParams("38011", "_BizObjID", "426");
                Assert.IsType<ZalveZa.IM.StockCheckHeader_add>(page);
                WhenDialogShows<ZalveZa.IM.StockCheckHeader_add>(add =>
                {
                    FindEditor(add, "WarehouseNCodeID").Text = warehouse;
                    FindEditor(add, "StockCheckType").Text = "1";
                    FindEditor(add, "Description").Text = "年中盘点";
                    FindButton(add, "btnSaveAdd").PerformClick();
                });
                RequestPage.ShowDialogPage(page);
                Check();

                System.Data.DataView count = Sql("select StockCheckNo, StockCheckName, StockCheckIndex, Description from dbo.IMStockCheckHeader where WarehouseNCodeID = " + warehouse);
                Assert.Equal(1, count.Count);
                Assert.Equal("CK-101-1", Convert.ToString(count[0]["StockCheckName"]));
                Assert.Equal("年中盘点", Convert.ToString(count[0]["Description"]));
                System.Data.DataView lines = Sql("select c.NCode, d.ItemAttrib4, d.StockBookQty from dbo.IMStockCheckDetail d "
                    + "inner join dbo.BDNCode c on c.NCodeItemID = d.ItemNCodeID where d.StockCheckNo = " + count[0]["StockCheckNo"]);
                Assert.Equal(new[] { "XC-101 白 12" }, lines.Cast<System.Data.DataRowView>()
                    .Select(l => l["NCode"] + " " + l["ItemAttrib4"] + " " + Convert.ToDecimal(l["StockBookQty"]).ToString("0")).ToArray());
                main.Close();
            }
        }
    
        [Fact]
        public void Page38023CreatesAMaterialCountWithItsColoursAndOpensIt()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'CK-201', N'型材仓201'), (1, 'XC-201', N'型材201'), (1008, 'YS-201', N'香槟')");
                Sql("insert dbo.IMBalWarehouse (WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib4, PureQtyBal, SndPureQtyBal) "
                    + "select w.NCodeItemID, i.NCodeItemID, 6000, N'香槟', 36, 6 from dbo.BDNCode w, dbo.BDNCode i where w.NCode = 'CK-201' and i.NCode = 'XC-201'");
                string warehouse = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'CK-201'"));
                string[] shown = null;

                ZalveZa.IUI.IPageApp page = RequestPage.GetPageByURLParams("38023", "_BizObjID", "11133");
                Assert.IsType<ZalveZa.IM.IMMeterialStockCheckHeaderAdd_b>(page);
                WhenDialogShows<ZalveZa.IM.IMMeterialStockCheckHeaderAdd_b>(add =>
                {
                    FindEditor(add, "WarehouseNCodeID").Text = warehouse;
                    FindEditor(add, "StockCheckType").Text = "1";
                    System.Data.DataRowView colour = ((System.Data.DataView)Lines(add).DataSource).Cast<System.Data.DataRowView>()
                        .First(r => Convert.ToString(r["NCodeName"]) == "香槟");
                    colour["Visible"] = true;
                    WhenDialogShows<ZalveZa.IM.IMMeterialStockCheckDetail_b>(count => shown = ((System.Data.DataView)Lines(count).DataSource).Cast<System.Data.DataRowView>()
                        .Where(r => r["ItemNCodeID"] != DBNull.Value).Select(r => r["Color_香槟"] + "").ToArray());
                    FindButton(add, "AddSubmit").PerformClick();
                });
                RequestPage.ShowDialogPage(page);
                Check();

                string no = Convert.ToString(Scalar("select StockCheckNo from dbo.IMStockCheckHeader where WarehouseNCodeID = " + warehouse));
                Assert.Equal("香槟", Convert.ToString(Scalar("select ColorName from dbo.IMStockCheckColorConfig where StockCheckNo = " + no)));
                Assert.Equal(new[] { "6" }, shown.Select(q => Convert.ToDecimal(q).ToString("0")).ToArray());
                main.Close();
            }
        }
    }
}
