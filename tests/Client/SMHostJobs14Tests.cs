// SM 068 against the server host process (ServerHostFixture), part fourteen, each page opened as the program opens it:
// the door parameters' list (30014, object 10033) read from the database.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMHostJobs14Tests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMHostJobs14Tests(ServerHostFixture fixture) { }

        private Control Open(FrmMain main, string url)
        {
            try { RequestPage.ShowMainPage(RequestPage.GetPageByURL(url), false); }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        /// <summary>Two door parameters, one forbidden: the parameters' list, opened as the group tree opens "all
        /// parameters", shows the other one read from the database.</summary>
        [Fact]
        public void PageUrl30014ListsTheParametersNotForbidden()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, Forbidden ) values ( N'P-1401', N'门宽', 0 ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, Forbidden ) values ( N'P-1402', N'门高', 1 )");
                Control page = Open(main, "30014?_BizObjID=10033");
                string[] codes = Column(Grid(Assert.IsType<ZalveZa.SM.BDParmDetail_q>(page)), "BOMParmCode");
                Assert.Contains("P-1401", codes);
                Assert.DoesNotContain("P-1402", codes);
                main.Close();
            }
        }
    }
}
