// IM's pages against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in: the new
// stock manager (38029, object 11139) hides a checked item (BLLBalWarehouse's 1014503 over 044's DALBalWarehouse) and its
// hide list (38020, object 20053) lists it from the database; the item in/out collection (38009, object 492) sums the
// stock book's periods through the framework's summary query.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMHostJobs8Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMHostJobs8Tests(ServerHostFixture fixture) { }

        [Fact]
        public void Page38029HidesACheckedItemThatPage38020ThenLists()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-81', N'框料81')");
                Sql("insert dbo.IMBalWarehouse (WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib4, PureQtyBal) select 81, NCodeItemID, 6000, N'白', 5 from dbo.BDNCode where NCode = 'XC-81'");

                UIQuery list = Assert.IsType<ZalveZa.IM.IMStockBillManagerNew_q>(RequestPage.GetPageByURLParams("38029", "_BizObjID", "11139"));
                RequestPage.ShowMainPage(list, true);
                Check();
                foreach (DataRowView row in ((DataView)Grid(list).DataSource).Cast<DataRowView>().Where(r => Convert.ToString(r["MeterialItemNCode"]) == "XC-81"))
                    row["Z_Select"] = 1;
                FindButton(list, "btnHide").PerformClick();
                Check();
                Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from dbo.MMItemCompany where IsHidden = 1 and ItemAttrib4 = N'白'")));

                string[] shown = null;
                WhenDialogShows<ZalveZa.IM.HiddenList_q>(hidden => shown = Column(Grid(hidden), "ItemNCodeName"));
                FindButton(list, "btnHideList").PerformClick();
                Check();
                Assert.Equal(new[] { "框料81" }, shown);
                main.Close();
            }
        }

        [Fact]
        public void Page38009SumsTheStockBooksPeriodsOfAnItem()
        {
            using (FrmMain main = LogIn())
            {
                Sql("delete dbo.FDFiscalPeriod delete dbo.FDFiscalYear insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (1, 2026)");
                Sql("insert dbo.FDFiscalPeriod (FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate, PeriodStatusIM) values (1, 5, '2026-05-01 00:00:00.000', '2026-05-31 00:00:00.000', '2026-06-01 00:00:00.000', 2)");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-91', N'框料91')");
                // the item's book in two warehouses
                Sql("insert dbo.IMStockBook (FiscalYear, FiscalPeriod, WarehouseNCodeID, ItemNCodeID, StartPureQty, InPureQty, OutPureQty) "
                    + "select 2026, 5, w.W, NCodeItemID, w.W, 5, 3 from dbo.BDNCode, (select 81 as W union all select 82) w where NCode = 'XC-91'");

                // the user's criteria: May 2026, confirmed as they stand
                Sql("update dbo.ERP_BizCriteria set DefaultValue = '2026' where BizObjID = 492 and FieldName like 'FiscalYear%' "
                    + "update dbo.ERP_BizCriteria set DefaultValue = '5' where BizObjID = 492 and FieldName like 'FiscalPeriod%'");
                Timer user = new Timer { Interval = 100 };
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f.AcceptButton != null);
                    if (dialog == null) return;
                    user.Dispose();
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                user.Start();
                IPageApp page = RequestPage.GetPageByURLParams("38009", "_BizObjID", "492", "_ModuleLog", "");
                Assert.IsType<ZalveZa.IM.ItemInOutCollectionNew_q>(page);
                try { RequestPage.ShowMainPage(page, true); }
                finally { ZalveZa.PageCommon.CommonHelper.ResetItemAttribConfig(); }
                Check();
                // the item's period over both warehouses (opening, in, out, closing), the period's subtotal and the total
                Assert.Equal(new[] { "2026.5 框料91 163 10 6 167", "2026.5合计  163 10 6 167", "  163 10 6 167" }, ((DataView)Grid((Control)page).DataSource).Cast<DataRowView>().Select(r => r["FiscalYearPeriod"] + " " + r["ItemNCodeName"] + " "
                    + string.Join(" ", new[] { "StartPureQty", "SumInPureQty", "SumOutPureQty", "EndPureQty" }.Select(c => Convert.ToDecimal(r[c]).ToString("0")))).ToArray());
                main.Close();
            }
        }
    }
}
