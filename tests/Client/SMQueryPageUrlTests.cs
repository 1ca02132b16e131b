using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;
using ZalveZa.Data;
using ZalveZa.IUI;

namespace Tests.Client
{
    /// <summary>
    /// SM 068's query pages opened by their URLs as the menus open them, through SM's PageFactory as the module loader
    /// joins it: price approval (30036) and the replenishment material list (30055). The server is a fake behind WSSynCaller's Transport seam answering with no rows (the business object id is the test's own: the fake serves every id alike).
    /// </summary>
    public class SMQueryPageUrlTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public SMQueryPageUrlTests()
        {
            RequestBizObjData.ClearCache();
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

        [Theory]
        [InlineData("30036?_BizObjID=3100", typeof(ZalveZa.SM.SMInvoiceHeader4PriceApprove_q))]
        [InlineData("30055?_BizObjID=3105", typeof(ZalveZa.SM.SMInvoiceMeterialList4Replenish_q))]
        public void PageUrlBuildsItsQueryPage(string url, System.Type pageType)
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL(url);
            using ((Control)page)
            {
                Assert.IsType(pageType, page);
                Assert.NotEmpty(wsTypes);
            }
        }
    }
}
