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
    /// BD's pages opened by their URL as BDMenu and the coding pages open them, through 058's BDPageFactory as the
    /// module loader joins it (BD's AssemblyStart subscribes BDPageFactory.GetPage). The server is a fake behind
    /// WSSynCaller's Transport seam.
    /// </summary>
    public class BDPageFactoryTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public BDPageFactoryTests()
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

        /// <summary>A bill's attachment list (page 1067), as the supplier and coding pages open it.</summary>
        [Fact]
        public void PageUrl1067BuildsTheAttachmentList()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("1067?_BizObjID=10160&AccessoryBillID=42&AccessorySourceType=1");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.BD.BDAccessory_q>(page);
                Assert.Contains(WS.WS_BizObjConfig, wsTypes);
            }
        }

        /// <summary>The coding tree prompt pages (31014, 31016), as the coding editors open them: their designer reads its resources.</summary>
        [Fact]
        public void PageUrls31014And31016BuildTheCodingTreePrompts()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("31014?_BizObjID=10015&_PromptMode=0&fTVNCodeClassID=1005");
            using ((Control)page)
                Assert.IsType<ZalveZa.BD.BDNCodeTreeReturn>(page);
            page = RequestPage.GetPageByURL("31016?_BizObjID=10015&_PromptMode=0&fTVNCodeClassID=1005");
            using ((Control)page)
                Assert.IsType<ZalveZa.BD.BDNCodeTreeReturn4Transfer>(page);
        }
    }
}
