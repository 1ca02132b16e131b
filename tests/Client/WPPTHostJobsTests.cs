using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.PT;

namespace Tests.Client
{
    /// <summary>
    /// PT's material summary dialog (PTInvoiceMeterialCollect) against the server host, shown as its caller (the
    /// material list's summary action, pending) shows it.
    /// </summary>
    public class WPPTHostJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public WPPTHostJobsTests(ServerHostFixture fixture) { }

        /// <summary>Making a purchase order of the chosen materials logs the operation with their codes (SP 6000, read
        /// back from dbo.SBSysLog) and first asks about the chosen order lines the database shows already drawn into a
        /// stock bill; the question left unanswered, no order is made.</summary>
        [Fact]
        public void MaterialSummaryLogsThePurchaseAndAsksAboutTheLinesAlreadyInAStockBill()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceDetail (InvoiceNo, CustomBrand, OptimizeToStockBillNo) values (8401, N'L1', 5)");
                Sql("insert dbo.SMInvoiceDetail (InvoiceNo, CustomBrand) values (8401, N'L2')");
                DataTable collect = new DataTable();
                collect.Columns.Add("Z_Select", typeof(int));
                collect.Columns.Add("ItemNCode");
                collect.Columns.Add("ItemNCodeID", typeof(long));
                collect.Columns.Add("ItemAttrib1");
                collect.Columns.Add("ItemAttrib4");
                collect.Columns.Add("SndPutMeterialQty", typeof(decimal));
                collect.Columns.Add("SndPurchaseQty", typeof(decimal));
                collect.Rows.Add(1, "M01", 901, "6000", "白", 2m, 2m);
                collect.Rows.Add(1, "M02", 902, "6000", "白", 4m, 4m);
                DataTable current = new DataTable();
                current.Columns.Add("Z_Select", typeof(int));
                current.Columns.Add("InvoiceDetailID", typeof(long));
                foreach (DataRowView line in Sql("select InvoiceDetailID from dbo.SMInvoiceDetail where InvoiceNo = 8401"))
                    current.Rows.Add(1, line[0]);

                WhenDialogShows<PTInvoiceMeterialCollect>(dialog =>
                {
                    foreach (DataRowView row in (DataView)dialog.Controls.Find("grdMeterialCollect", true).OfType<DataGridView>().First().DataSource)
                        row["Z_Select"] = 1;
                    FindButton(dialog, "btnMeterialproduction").PerformClick();
                });
                RequestPage.ShowDialogPage(new PTInvoiceMeterialCollect(collect, current));
                // the question, a message box, which the base class closes unanswered and takes for a fault
                Assert.NotNull(failure);
                Assert.Contains("L1", failure.Message);
                Assert.DoesNotContain("L2", failure.Message);
                failure = null;
                Assert.Equal("M01,M02,", Convert.ToString(Scalar("select LogMoreInfo from dbo.SBSysLog where LogModule = N'算料派单'")));
                main.Close();
            }
        }
    }
}
