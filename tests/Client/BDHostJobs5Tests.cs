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
    /// <summary>
    /// BD's further jobs against the server host, each page opened by its URL as its callers open it: the warehouses (31056).
    /// </summary>
    public class BDHostJobs5Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDHostJobs5Tests(ServerHostFixture fixture) { }

        /// <summary>The warehouses (31056 over business object 304, as the stock coding page opens it for code class 4):
        /// the warehouses read from the database, the forbidden one left out.</summary>
        [Fact]
        public void WarehousesAreListedFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'W1', N'主仓' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName, NCodeForbidden ) values ( 4, N'W9', N'停用仓', 1 ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 5, N'A1', N'一号架' )");

                UIQuery page = Assert.IsType<ZalveZa.BD.IMWarehouse_q>(RequestPage.GetPageByURLParams(
                    new string[] { "31056", "_PageStatus", "_Add", "_BizObjID", "304", "NCodeClassID", "4" }));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "主仓" }, Column(Grid(page), "NCodeName"));
                main.Close();
            }
        }
    }
}
