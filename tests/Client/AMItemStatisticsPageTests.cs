using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// AM's item statistics (page 32014) opened by its URL as the menus open it, through 056's PageRouter as the
    /// module loader joins it (AM's AssemblyStart). The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class AMItemStatisticsPageTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public AMItemStatisticsPageTests()
        {
            WSSynCaller.Transport = Serve;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            wsTypes.Add(wsType);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            answer.Tables.Add("Result");
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl32014BuildsTheItemStatistics()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("32014?_BizObjID=10320");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.AM.ItemStatistics_q>(page);
                Assert.Contains(WS.WS_BizObjConfig, wsTypes);
            }
        }
            /// <summary>AM's other query pages from the same router: each code opens its own page class.</summary>
        [Fact]
        public void AMPageUrlsBuildTheirPages()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            var pages = new Dictionary<string, System.Type>
            {
                { "32002?_BizObjID=10300", typeof(ZalveZa.AM.RPCurrentAccount4AM_q) },
                { "32009?_BizObjID=10300", typeof(ZalveZa.AM.MarkUserSalesAmountStatistics_q) },
                { "32013?_BizObjID=10300", typeof(ZalveZa.AM.MonthArea4ItemProperty_q) },
                { "32018?_BizObjID=10300", typeof(ZalveZa.AM.SMMaterialSalesCustomCurrent) },
                { "32019?_BizObjID=10300", typeof(ZalveZa.AM.SMMaterialSalesYearProfitReport) },
                { "32020?_BizObjID=10300", typeof(ZalveZa.AM.SMMaterialSalesCustomerTotalSales) },
                { "32021?_BizObjID=10300", typeof(ZalveZa.AM.SMMaterialCustomerSalesYearReport) },
            };
            foreach (var entry in pages)
            {
                IPageApp page = RequestPage.GetPageByURL(entry.Key);
                using ((Control)page)
                {
                    Assert.IsType(entry.Value, page);
                }
            }
        }
    }
}
