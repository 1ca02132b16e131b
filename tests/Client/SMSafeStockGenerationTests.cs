// SM 068 against the server host process (ServerHostFixture): the safe-stock generation (30056 over object
// 11070, opened in a dialog as IM's purchase material control opens it) generating an item's safety stock from its
// stock-outs of the past months read from the database, and the safety stock saved to the item's preset and read back.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMSafeStockGenerationTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMSafeStockGenerationTests(ServerHostFixture fixture) { }

        /// <summary>An item issued 910 last month (three purchase periods, a preset of safety stock 5): the default criteria
        /// (the past three whole months) give 3 × its daily issue, rounded up; the value edited is saved and read back.</summary>
        [Fact]
        public void PageUrl30056GeneratesAnItemsSafetyStockAndSavesIt()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'SS-91', N'安全库存料' )");
                long item = Convert.ToInt64(Scalar("select max(NCodeItemID) from dbo.BDNCode where NCode = N'SS-91'"));
                DateTime month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                Sql("insert dbo.MMItemBase ( NCodeItemID, NCode, NCodeName, ItemType, PurchasePeriods ) values ( " + item + ", N'SS-91', N'安全库存料', 0, 3 ) "
                    + "insert dbo.MMItemCompany ( ItemNCodeID, ItemAttrib4, SaftyStorage ) values ( " + item + ", N'白', 5 ) "
                    + "insert dbo.IMStockBillHeader ( BDBillClassID, ApproveStatus, BillDate ) values ( 121, 1, '" + month.AddMonths(-1).AddDays(14).ToString("yyyy-MM-dd") + "' )");
                Sql("insert dbo.IMStockBillDetail ( StockBillNo, ItemNCodeID, ItemAttrib4, PureQty ) select max(StockBillNo), " + item + ", N'白', 910 from dbo.IMStockBillHeader");
                decimal generated = Math.Ceiling(3 * 910m / (month - month.AddMonths(-3)).Days);

                WhenDialogShows<ZalveZa.SM.MaterialConfig.IMSafeStockQtyGen_q>(page =>
                {
                    Func<DataGridViewRow> row = () => Grid(page).Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["ItemNCode"].Value) == "SS-91");
                    Assert.Equal("白", Convert.ToString(row().Cells["ItemAttrib4"].Value));
                    Assert.Equal(5m, Convert.ToDecimal(row().Cells["ItemSaftyStorage"].Value));
                    Assert.Equal(generated, Convert.ToDecimal(row().Cells["SaftyStorage"].Value));

                    row().Cells["SaftyStorage"].Value = generated + 2;
                    FindButton(page, "btnSave").PerformClick();
                    Assert.Equal(generated + 2, Convert.ToDecimal(row().Cells["ItemSaftyStorage"].Value));
                });
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "30056", "_BizObjID", "11070", "_PageStatus", "_Add" }));
                Check();
                Assert.Equal(generated + 2, Convert.ToDecimal(Scalar("select SaftyStorage from dbo.MMItemCompany where ItemNCodeID = " + item)));
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }
    }
}
