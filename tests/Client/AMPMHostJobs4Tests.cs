// More of AM's (056) and PM's (064) pages against the server host process (ServerHostFixture), opened by their URLs
// through the modules' PageRouters as the program opens them: the rows they show are read from the database.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class AMPMHostJobs4Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public AMPMHostJobs4Tests(ServerHostFixture fixture) { }

        /// <summary>Page 32017 (business object 20071, SP code 2007100): the order lines' amounts summed a customer in a
        /// column a month (dbo.FN_DateFormat's 'yyyy-MM') and sales type, captioned by the type's name; canceled orders
        /// left out.</summary>
        [Fact]
        public void Page32017SumsTheCustomersAmountsAMonthAndSalesType()
        {
            using (FrmMain main = LogIn())
            {
                string today = "cast('" + DateTime.Today.ToString("yyyy-MM-dd") + "' as datetime)";
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1007, N'ST-R', N'零售类' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'ST-C', N'类型客户' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName ) select NCodeItemID, NCode, NCodeName from dbo.BDNCode where NCode = N'ST-C' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID, SalesTypeNCodeID, InvoiceHeaderType, IsCanceled ) select 8631, " + today + ", c.NCodeItemID, t.NCodeItemID, 0, 0 from dbo.BDNCode c, dbo.BDNCode t where c.NCode = N'ST-C' and t.NCode = N'ST-R' "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, BillDate, CustomerNCodeID, SalesTypeNCodeID, InvoiceHeaderType, IsCanceled ) select 8632, " + today + ", c.NCodeItemID, t.NCodeItemID, 0, 1 from dbo.BDNCode c, dbo.BDNCode t where c.NCode = N'ST-C' and t.NCode = N'ST-R' "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, OriginalTotalAmount ) values ( 8631, 1, 120 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, OriginalTotalAmount ) values ( 8631, 1, 30 ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, InvoiceQty, OriginalTotalAmount ) values ( 8632, 1, 900 )");
                string column = DateTime.Today.ToString("yyyy-MM") + "_" + Scalar("select NCodeItemID from dbo.BDNCode where NCode = N'ST-R'");

                IPageApp page = Assert.IsType<ZalveZa.AM.CustomerSalesType4Month_q>(RequestPage.GetPageByURL("32017?_BizObjID=20071"));
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid((Control)page);
                Assert.Equal("零售类", grid.Columns[column].HeaderText);
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["CustomerNCodeName"].Value) == "类型客户");
                Assert.Equal(150m, Convert.ToDecimal(row.Cells[column].Value));
                main.Close();
            }
        }
    }
}
