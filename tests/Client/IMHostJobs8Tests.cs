// IM's pages against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in: the new
// stock manager (38029, object 11139) hides a checked item (BLLBalWarehouse's 1014503 over 044's DALBalWarehouse) and its
// hide list (38020, object 20053) lists it from the database.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.BaseType;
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
    }
}
