using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.UIBase_Perm;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 063's page router (q.ao, joined by PageCommon's AssemblyStart through the module loader) opening its
    /// permission-aware query pages by URL: the quick query (306) and the prompt-return query (307). The server
    /// is a fake behind WSSynCaller's Transport seam answering empty tables.
    /// </summary>
    public class PageCommonRouterTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public PageCommonRouterTests()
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
        public void PageUrls306And307BuildTheQuickAndPromptReturnQueries()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp fast = RequestPage.GetPageByURL("306?_BizObjID=10003");
            using ((Control)fast)
            {
                Assert.IsType<UIQueryFast>(fast);
                Assert.Contains(WS.WS_BizObjConfig, wsTypes);
            }

            IPageApp promptReturn = RequestPage.GetPageByURL("307?_BizObjID=10003");
            using ((Control)promptReturn)
            {
                Assert.IsType<UIQueryPromptReturn>(promptReturn);
            }
        }
    }
}
