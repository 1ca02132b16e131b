using System;
using System.Linq;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.UIBase;

namespace Tests.Client
{
    /// <summary>
    /// PM's purchase order list (page 39007, business object 20055) opened as IM's stock bill manager opens it, with
    /// the chosen items (NCodeItemIDstr), against the server host: it lists the order lines of those items still to
    /// be received, read from the database. The purchase orders (page 39001, object 10168), as PM's menu tab opens them,
    /// list the order lines of the database; a purchase order saved with a line from the bill their new-order button opens
    /// (39003) is read back with its line.
    /// </summary>
    public class PMHostJobTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public PMHostJobTests(ServerHostFixture fixture) { }

        [Fact]
        public void PurchaseOrderListShowsTheChosenItemsLinesToReceiveFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                PurchaseOrders();
                UIQuery list = Assert.IsType<ZalveZa.PM.PurchaseOrderList_q>(RequestPage.GetPageByURLParams(
                    new[] { "39007", "_BizObjID", "20055", "_ModuleLog", "", "NCodeItemIDstr", "5,7" }));
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Equal(new[] { "PO-0001", "PO-0002" }, Column(Grid(list), "PurchaseOrderCoding").OrderBy(c => c).ToArray());
                main.Close();
            }
        }

        [Fact]
        public void PurchaseOrdersListTheOrderLinesOfTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                PurchaseOrders();
                UIQuery list = Assert.IsType<ZalveZa.PM.PurchaseOrderHeader_q>(RequestPage.GetPageByURL("39001?_BizObjID=10168"));
                RequestPage.ShowMainPage(list, true);
                Check();
                Assert.Equal(new[] { "PO-0001", "PO-0001", "PO-0002", "PO-0003" }, Column(Grid(list), "PurchaseOrderCoding").OrderBy(c => c).ToArray());
                main.Close();
            }
        }

        /// <summary>A purchase order of materials as the purchase orders' new-order button opens it (39003, object 10168 with
        /// its lines object 10169 from the relation rows), saved with a line (PM's 1016800 and the line's 1016900), is read
        /// back with its line by its key.</summary>
        [Fact]
        public void APurchaseOrderSavedWithALineIsReadBack()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.FDCurrency (CurrencyID, Currency, ExchangeRate, ConvertMode, IsNatural) values (1, N'人民币', 1, 1, 1)");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (7, 'S01', N'供应商甲')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (20, 'M01', N'型材甲')");
                Sql("insert dbo.MMUOMGroup (UOMGroup) values (N'支')");
                Sql("insert dbo.MMUOM (UOMGroupID, UOM, IsBaseUOM) select UOMGroupID, N'支', 1 from dbo.MMUOMGroup");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, UOMGroupID) select n.NCodeItemID, n.NCodeName, g.UOMGroupID from dbo.BDNCode n, dbo.MMUOMGroup g where n.NCode = 'M01'");
                UIBill bill = Assert.IsType<ZalveZa.PM.PurchaseOrderDetailMeterial_b>(RequestPage.GetPageByURLParams(new[] { "39003",
                    "_PageStatus", "_Add", "_BizObjID", "10168", "_ModuleLog", "_型材采购单", "PurchaseBillType", "1" }));
                RequestPage.ShowMainPage(bill, true);
                Check();
                FindEditor(bill, "PurchaseOrderCoding").Text = "PO-0101";
                FindEditor(bill, "SupplierNCodeID").Text = Convert.ToString(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'S01'"));
                FindEditor(bill, "Description").Text = "加急";
                FindEditor(bill, "BillDate").Text = "2026-12-10";
                System.Data.DataTable line = new System.Data.DataTable();
                line.Columns.Add("ItemNCodeID", typeof(long));
                line.Columns.Add("PurchaseQty", typeof(decimal));
                line.Rows.Add(Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'M01'"), 6m);
                bill.EditPresentation.PresentationChildren[0].AdapterResult.ImportMultiInputData(line);
                Lines(bill).CurrentCell = Lines(bill).Rows[0].Cells["PurchaseQty"];
                FindButton(bill, "btnSaveAdd").PerformClick();
                Check();

                UIBill reopened = Assert.IsAssignableFrom<UIBill>(RequestPage.GetPageByURLParams(new[] { "39003", "_PageStatus", "_View", "_BizObjID", "10168",
                    "_PKeyValue", Convert.ToString(Scalar("select PurchaseOrderNo from dbo.PMPurchaseOrderHeader where BillCoding = N'PO-0101'")) }));
                RequestPage.ShowMainPage(reopened, true);
                Check();
                Assert.Equal("加急", FindEditor(reopened, "Description").Text.TrimEnd());
                Assert.Equal(new[] { "型材甲" }, Column(Lines(reopened), "ItemNCodeName").Where(n => n != "").ToArray());
                main.Close();
            }
        }

        private static System.Windows.Forms.DataGridView Lines(UIBill bill)
        {
            return bill.Controls.Find("grdChild", true).OfType<System.Windows.Forms.DataGridView>().First();
        }
    }
}
