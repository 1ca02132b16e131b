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
    }
}
