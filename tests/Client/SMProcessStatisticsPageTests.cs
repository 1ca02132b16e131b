using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;

namespace Tests.Client
{
    /// <summary>
    /// SM 068's process statistics (page 30101, whose query adds the door-parameter columns) opened by its URL
    /// through SM's PageFactory as the module loader joins it. The server is a fake behind WSSynCaller's
    /// Transport seam answering every call with an empty result.
    /// </summary>
    public class SMProcessStatisticsPageTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public SMProcessStatisticsPageTests()
        {
            WSSynCaller.Transport = Serve;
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
        public void PageUrl30101BuildsTheProcessStatistics()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("30101?_BizObjID=10222");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.SM.SMProcessStatistics_q>(page);
            }
        }
    }
}
