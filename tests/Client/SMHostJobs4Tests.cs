// SM 068 against the server host process (ServerHostFixture): a new door sales order on the door sales order bill
// (page 30002) opened as the door order list (30001) opens it for a new order, saved from the bill's own save button
// (btnSaveAdd: BLLSMInvoiceHeader.Insert, 1000000, the order number the header's identity), read back from the
// database and reopened by the new number.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMHostJobs4Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMHostJobs4Tests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl30002SavesANewOrder()
        {
            using (FrmMain main = LogIn())
            {
                // the tables the insert reads that no section of the schema makes (the fittings' warehouse, BD's bill coding
                // rules), as SMHostJobs2Tests and IM's tests make them
                Make("IMWarehouse", "(NCodeItemID bigint primary key, NCodeName nvarchar(255) null, DefaultLocationNCodeID bigint null)");
                Make("BDBillCodingRuleHeader", "(BillCodingRuleHeaderNo bigint identity(1, 1) primary key, BDBillClassID bigint null, "
                    + "UseBillCodingRule bit null, CodingCreateType int null, AllowRepeat bit null)");
                Make("BDBillCodingSpecRule", "(SpecRuleName varchar(255) null, SpecRuleSQL nvarchar(max) null)");
                Make("BDBillCodingRule", "(BDBillClassID bigint null, ItemSourceID bigint null, CodingLength decimal(18, 4) null)");
                object before = Scalar("select count(*) from dbo.SMInvoiceHeader");
                var page = Open(main, "30002?_BizObjID=10000&_PageStatus=_Add&_ModuleLog=订单流程_订单接单");
                FindEditor(page, "BillDate").Text = "2026-12-07";
                FindEditor(page, "Description").Text = "新木门订单";
                DataGridView g = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                // the lines grid (read-only on a new order: lines come from the line dialog) has no cell to commit: Mono's grid
                // would write its current blank cell back on the save's commit
                g.CurrentCell = null;
                FindButton(page, "btnSaveAdd").PerformClick();
                Check();

                Assert.Equal(Convert.ToInt32(before) + 1, Convert.ToInt32(Scalar("select count(*) from dbo.SMInvoiceHeader")));
                // the order number is the header's identity, past the schema's orders
                long invoiceNo = Convert.ToInt64(Scalar("select max(InvoiceNo) from dbo.SMInvoiceHeader"));
                Assert.True(invoiceNo > 10003);
                var saved = Sql("select Description, BillDate from dbo.SMInvoiceHeader where InvoiceNo = " + invoiceNo)[0];
                Assert.Equal("新木门订单", Convert.ToString(saved["Description"]).TrimEnd());
                Assert.Equal(new DateTime(2026, 12, 7), Convert.ToDateTime(saved["BillDate"]).Date);

                var reopened = Open(main, "30002?_BizObjID=10000&_PKeyValue=" + invoiceNo + "&_PageStatus=_Edit&_ModuleLog=订单流程");
                Assert.Equal("新木门订单", FindEditor(reopened, "Description").Text.TrimEnd());
                main.Close();
            }
        }

        /// <summary>A table the tests make (not the schema), made once for the class's host.</summary>
        private static void Make(string table, string columns)
        {
            if (Convert.ToInt32(Scalar("select count(*) from sysobjects where name = '" + table + "'")) == 0)
                Sql("create table dbo." + table + " " + columns);
        }

        private ZalveZa.SM.SMInvoiceDetailDoor_b Open(FrmMain main, string url)
        {
            try { RequestPage.ShowMainPage(RequestPage.GetPageByURL(url), false); }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return Assert.IsType<ZalveZa.SM.SMInvoiceDetailDoor_b>(main.TabApp.SelectedTab.Controls[0]);
        }
    }
}
