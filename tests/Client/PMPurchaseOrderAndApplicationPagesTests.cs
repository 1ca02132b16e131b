// AM's (056) and PM's (064) pages against the server host process (ServerHostFixture), opened by their URLs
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

namespace Tests.Client
{
    public class PMPurchaseOrderAndApplicationPagesTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PMPurchaseOrderAndApplicationPagesTests(ServerHostFixture fixture) { }

        /// <summary>Page 39009 (business object 20101, select type 3900900): the material applications' lines (the
        /// criteria's ApplicationType 1), with their items and units; the glass application's line left out.</summary>
        [Fact]
        public void Page39009ListsTheMaterialApplicationsLines()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'AP-M', N'申请型材' ) "
                    + "insert dbo.PMApplicationHeader ( BillCoding, ApplicationType ) values ( N'AP-0001', 1 ) "
                    + "insert dbo.PMApplicationHeader ( BillCoding, ApplicationType ) values ( N'AP-0002', 2 ) "
                    + "insert dbo.PMApplicationDetail ( ApplicationNo, ItemNCodeID, ApplyQty, ItemAttrib4 ) select h.ApplicationNo, n.NCodeItemID, 6, N'白色' from dbo.PMApplicationHeader h, dbo.BDNCode n where h.BillCoding = N'AP-0001' and n.NCode = N'AP-M' "
                    + "insert dbo.PMApplicationDetail ( ApplicationNo, ItemNCodeID, ApplyQty ) select h.ApplicationNo, n.NCodeItemID, 4 from dbo.PMApplicationHeader h, dbo.BDNCode n where h.BillCoding = N'AP-0002' and n.NCode = N'AP-M'");

                IPageApp page = Assert.IsType<ZalveZa.PM.PMApplicationHeader_q>(RequestPage.GetPageByURL("39009?_BizObjID=20101"));
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid((Control)page);
                Assert.Equal(new[] { "AP-0001 申请型材 6 白色" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells["BillCoding"].Value + " " + r.Cells["ItemNCodeName"].Value + " " + Convert.ToDecimal(r.Cells["ApplyQty"].Value).ToString("0") + " " + r.Cells["ItemAttrib4"].Value));
                Assert.False(grid.Columns["ItemAttrib2"].Visible);
                main.Close();
            }
        }

        /// <summary>Page 39004 (object 10171, its lines 10172) opened on a glass order to edit it as the purchase orders' list
        /// opens it: its record and line read from the database; its description changed and saved (PM's 1016801) is read
        /// back when the order is opened again.</summary>
        [Fact]
        public void Page39004SavesAGlassOrdersEditAndReadsItBack()
        {
            using (FrmMain main = LogIn())
            {
                // a glass order as the program saves one: its supplier and currency, its line's item with its unit (the
                // line is saved with the order, as PM's 1016901 checks it against them)
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'GS-1', N'玻璃供应商' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 20, N'GL-1', N'钢化玻璃' ) "
                    + "insert dbo.FDCurrency ( CurrencyID, Currency, ExchangeRate, ConvertMode ) values ( 9, N'人民币', 1, 1 ) "
                    + "insert dbo.MMUOMGroup ( UOMGroup ) values ( N'片' ) "
                    + "insert dbo.MMUOM ( UOMGroupID, UOM, IsBaseUOM ) select UOMGroupID, N'片', 1 from dbo.MMUOMGroup where UOMGroup = N'片' "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, UOMGroupID ) select n.NCodeItemID, n.NCodeName, g.UOMGroupID from dbo.BDNCode n, dbo.MMUOMGroup g where n.NCode = N'GL-1' and g.UOMGroup = N'片' "
                    + "insert dbo.PMPurchaseOrderHeader ( BillCoding, PurchaseBillType, BillDate, ApproveStatus, Description, SupplierNCodeID, CurrencyID, ExchangeRate, BDBillClassID ) "
                    + "select N'PO-0201', 2, '2026-12-05', 0, N'原说明', NCodeItemID, 9, 1, 3 from dbo.BDNCode where NCode = N'GS-1' "
                    + "insert dbo.PMPurchaseOrderDetail ( PurchaseOrderNo, ItemNCodeID, PurchaseQty ) select h.PurchaseOrderNo, n.NCodeItemID, 12 from dbo.PMPurchaseOrderHeader h, dbo.BDNCode n where h.BillCoding = N'PO-0201' and n.NCode = N'GL-1'");
                string orderNo = Scalar("select PurchaseOrderNo from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0201'").ToString();

                ZalveZa.UIBase.UIBill bill = Assert.IsType<ZalveZa.PM.PurchaseOrderDetailGlass_b>(RequestPage.GetPageByURLParams(new[] { "39004",
                    "_PageStatus", "_Edit", "_BizObjID", "10171", "_ModuleLog", "", "_PKeyValue", orderNo, "PurchaseBillType", "2" }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                Assert.Equal(new[] { "钢化玻璃" }, Column(Lines(bill), "ItemNCodeName").Where(n => n != "").ToArray());
                FindEditor(bill, "Description").Text = "改为中空";
                Lines(bill).CurrentCell = Lines(bill).Rows[0].Cells["PurchaseQty"];
                FindButton(bill, "EditSubmit").PerformClick();
                Check();

                ZalveZa.UIBase.UIBill reopened = Assert.IsType<ZalveZa.PM.PurchaseOrderDetailGlass_b>(RequestPage.GetPageByURLParams(new[] { "39004",
                    "_PageStatus", "_View", "_BizObjID", "10171", "_PKeyValue", orderNo, "PurchaseBillType", "2" }));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("改为中空", FindEditor(reopened, "Description").Text.TrimEnd());
                main.Close();
            }
        }

        /// <summary>Page 39008 (business object 20087) opened as CM's system setting opens it: the purchase orders' headers
        /// of the database (select type 1016800), one row an order.</summary>
        [Fact]
        public void Page39008ListsThePurchaseOrders()
        {
            using (FrmMain main = LogIn())
            {
                PurchaseOrders();
                IPageApp page = Assert.IsType<ZalveZa.PM.PMPurchaseOrderHeader4SOLRELIA_q>(RequestPage.GetPageByURLParams(new[] { "39008", "_BizObjID", "20087" }));
                RequestPage.ShowMainPage(page, true);
                Check();
                Assert.Equal(Sql("select BillCoding from dbo.PMPurchaseOrderHeader").Cast<DataRowView>().Select(r => r[0].ToString()).OrderBy(c => c, StringComparer.Ordinal),
                    Column(Grid((Control)page), "PurchaseOrderCoding").OrderBy(c => c, StringComparer.Ordinal));
                Assert.Contains("PO-0003", Column(Grid((Control)page), "PurchaseOrderCoding"));
                main.Close();
            }
        }

        /// <summary>Page 39005 (object 10173, its lines 10174) opened as IM's material control opens a new fitting order
        /// with the chosen item (ImportItemInfo): the item's line is filled from the database; saved (PM's 1016800 and the
        /// line's 1016900), the order of fittings (kind 3) stands with its line.</summary>
        [Fact]
        public void Page39005SavesANewFittingOrderWithTheImportedItem()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 7, N'FS-1', N'配件供应商' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 20, N'FT-1', N'执手' ) "
                    + "insert dbo.FDCurrency ( CurrencyID, Currency, ExchangeRate, ConvertMode, IsNatural ) values ( 8, N'人民币', 1, 1, 1 ) "
                    + "insert dbo.MMUOMGroup ( UOMGroup ) values ( N'个' ) "
                    + "insert dbo.MMUOM ( UOMGroupID, UOM, IsBaseUOM ) select UOMGroupID, N'个', 1 from dbo.MMUOMGroup where UOMGroup = N'个' "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, UOMGroupID ) select n.NCodeItemID, n.NCodeName, g.UOMGroupID from dbo.BDNCode n, dbo.MMUOMGroup g where n.NCode = N'FT-1' and g.UOMGroup = N'个'");
                string item = Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'FT-1'").ToString();

                ZalveZa.UIBase.UIBill bill = Assert.IsType<ZalveZa.PM.PurchaseOrderDetailFitting_b>(RequestPage.GetPageByURLParams(new[] { "39005",
                    "_PageStatus", "_Add", "_BizObjID", "10173", "_ModuleLog", ">>配件", "ImportItemInfo", item + "\t\t\t\t\t\t\t5" }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                Assert.Equal(new[] { "执手" }, Column(Lines(bill), "ItemNCodeName").Where(n => n != "").ToArray());
                FindEditor(bill, "PurchaseOrderCoding").Text = "PO-0301";
                Pick(FindEditor(bill, "SupplierNCodeID"), "NCode", "FS-1");
                FindEditor(bill, "BillDate").Text = "2026-12-10";
                Lines(bill).CurrentCell = Lines(bill).Rows[0].Cells["PurchaseQty"];
                FindButton(bill, "AddSubmit").PerformClick();
                Check();
                Assert.Equal("3 执手 5", string.Join(" ", Sql("select h.PurchaseBillType, n.NCodeName, d.PurchaseQty from dbo.PMPurchaseOrderHeader h "
                    + "inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderNo = h.PurchaseOrderNo inner join dbo.BDNCode n on n.NCodeItemID = d.ItemNCodeID "
                    + "where h.BillCoding = N'PO-0301'").Cast<DataRowView>().Select(r => r[0] + " " + r[1] + " " + Convert.ToDecimal(r[2]).ToString("0"))));
                main.Close();
            }
        }

        private static DataGridView Lines(ZalveZa.UIBase.UIBill bill)
        {
            return bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
        }
    }
}
