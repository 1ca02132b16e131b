// SM 068's material pages opening IM 061's stock bills against the server host process (ServerHostFixture), each as
// the user does it: the material orders to plan out of stock (30070) create a profile stock-out bill (38002 over
// object 11101) with the checked order lines, which saves and the list reads back as dispatched.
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
    public class SMIMHostJobs11Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMIMHostJobs11Tests(ServerHostFixture fixture) { }

        /// <summary>The stock-prep warehouse (备料仓, default location 7) and the bill coding tables, as IM's tests make
        /// them, and a profile item.</summary>
        private static object Seed()
        {
            Sql("create table dbo.IMWarehouse (NCodeItemID bigint primary key, WarehouseItemType int null, DefaultLocationNCodeID bigint null)");
            Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'CK-11', N'备料仓')");
            Sql("insert dbo.IMWarehouse (NCodeItemID, WarehouseItemType, DefaultLocationNCodeID) select NCodeItemID, 0, 7 from dbo.BDNCode where NCode = 'CK-11'");
            Sql("create table dbo.BDBillCodingRuleHeader (BillCodingRuleHeaderNo bigint identity(1, 1) primary key, BDBillClassID bigint null, "
                + "UseBillCodingRule bit null, CodingCreateType int null, AllowRepeat bit null, AllowUserEditBillCoding bit null, BillNoAddType int null)");
            Sql("create table dbo.BDBillCodingRule (BDBillClassID bigint null, ItemSourceID bigint null, CodingLength decimal(18, 4) null)");
            Sql("insert dbo.BDBillClass (BDBillClassID, BillCodingFont, BillHeaderTable) values (101, 'CK', 'IMStockBillHeaderQuery')");
            Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-11', N'型材11')");
            Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, 1 from dbo.BDNCode where NCode = 'XC-11'");
            return Scalar("select NCodeItemID from dbo.BDNCode where NCode = 'XC-11'");
        }

        /// <summary>An approved order allowed out of stock with a profile line: checking "all" on its line in 30070 and
        /// "create stock-out order" opens 38002 with the line carried over; saved, the stock-out bill holds the
        /// order's customer and line, and the list reads the line's quantity back as dispatched.</summary>
        [Fact]
        public void PlanOutStockCreatesTheProfileStockOutBill()
        {
            using (FrmMain main = LogIn())
            {
                object item = Seed();
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, CustomerNCodeID, PreferenceBill, ApproveStatus, IsAllowOutStock, AllowOutStockTime, IsCompleted ) "
                    + "values ( 8801, N'MO-8801', 55, 0, 2, 1, '" + today + "', 0 )");
                Sql("insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, InvoiceQty, SndInvoiceQty, OutStockStatus ) values ( 8801, " + item + ", 5, 0, 0 )");
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("30070?_BizObjID=10076"), false);
                Check();
                Control page = main.TabApp.SelectedTab.Controls[0];
                DataGridView grid = Grid(page);
                grid.Rows[0].Cells["IsPlanOutStockAll"].Value = true;

                // the bills open in the main window's tabs (the client's TSUseTabAppStyle), as ShowPage4TabApp shows them
                ZalveZa.AppConfig.Settings.SetConfigValue("TSUseTabAppStyle", "1");
                try { FindButton(page, "btnCreateOutStockOrder").PerformClick(); }
                finally { ZalveZa.AppConfig.Settings.SetConfigValue("TSUseTabAppStyle", "0"); }
                Check();
                UIBill bill = Assert.IsType<ZalveZa.IM.StockBillDetailMeterial_b>(main.TabApp.SelectedTab.Controls[0]);
                DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                Assert.Equal(new[] { "XC-11" }, Column(lines, "ItemNCode").Where(c => c != "").ToArray());
                FindEditor(bill, "BillDate").Text = today;
                lines.CurrentCell = lines.Rows[0].Cells["PureQty"];
                FindButton(bill, "btnSaveAdd").PerformClick();
                Check();
                System.Data.DataView saved = Sql("select h.CustomerNCodeID, d.InvoiceDetailID, d.PureQty from dbo.IMStockBillHeader h "
                    + "inner join dbo.IMStockBillDetail d on d.StockBillNo = h.StockBillNo where h.BDBillClassID = 101");
                Assert.Equal(55L, Convert.ToInt64(saved[0]["CustomerNCodeID"]));
                Assert.Equal(Scalar("select InvoiceDetailID from dbo.SMInvoiceDetail where InvoiceNo = 8801"), saved[0]["InvoiceDetailID"]);
                Assert.Equal(5m, Convert.ToDecimal(saved[0]["PureQty"]));
                Assert.Equal(new[] { "5" }, Column(Grid(page), "GenedDispatchQty").Select(q => Convert.ToDecimal(q).ToString("0")).ToArray());
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }
    }
}
