// SM 068 against the server host process (ServerHostFixture): the door sales order bill (page 30002) opened by the
// URL the door order list (30001) opens an order with, its record read from the database.
using System;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMHostJobs2Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMHostJobs2Tests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl30002OpensTheDoorOrderReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, Description ) values ( '7001', 'SO-7001', '2026-12-05', N'木门订单' )");
                try
                {
                    RequestPage.ShowMainPage(RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=7001&_PageStatus=_Edit"
                        + "&_MTPageStatus=_Edit&_PKeyValueSeq=7001&_PKeyValueSeqIndex=0&PreferenceBill=0&_ModuleLog=订单流程"), false);
                }
                catch (Exception ex) { throw failure ?? ex; }
                Check();

                var page = Assert.IsType<ZalveZa.SM.SMInvoiceDetailDoor_b>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal("木门订单", FindEditor(page, "Description").Text.TrimEnd());
                Assert.Equal("SO-7001", FindEditor(page, "InvoiceName").Text.TrimEnd());
                main.Close();
            }
        }
    }
}
