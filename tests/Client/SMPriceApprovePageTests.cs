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
    /// SM 068's price approval (page 30036) opened by its URL as the menus open it, through SM's PageFactory as the
    /// module loader joins it. The server is a fake behind WSSynCaller's Transport seam answering with no rows (the business object id is the test's own: the fake serves every id alike).
    /// </summary>
    public class SMPriceApprovePageTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public SMPriceApprovePageTests()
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

        [Fact]
        public void PageUrl30036BuildsThePriceApprovalQuery()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("30036?_BizObjID=3100");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.SM.SMInvoiceHeader4PriceApprove_q>(page);
                Assert.NotEmpty(wsTypes);
            }
        }
    }
}
