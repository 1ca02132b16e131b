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
    /// SM 068's stock by warehouse and series (page 30050, as the material order opens it as a picker) and web
    /// orders (page 30065) opened by their URLs through SM's PageFactory as the module loader joins it. The server
    /// is a fake behind WSSynCaller's Transport seam answering every call with an empty result.
    /// </summary>
    public class SMStockAndWebOrderPagesTests : System.IDisposable
    {
        public SMStockAndWebOrderPagesTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private static byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            answer.Tables.Add("Result");
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrls30050And30065BuildTheirPages()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp stock = RequestPage.GetPageByURL("30050?_BizObjID=20086&_PromptMode=1&ItemType=3");
            using ((Control)stock)
            {
                Assert.IsType<ZalveZa.SM.MaterialConfig.MMItemCompany_q>(stock);
            }
            IPageApp webOrders = RequestPage.GetPageByURL("30065?_BizObjID=20001");
            using ((Control)webOrders)
            {
                Assert.IsType<ZalveZa.SM.SMInvoiceHeader4WebOrder_q>(webOrders);
            }
        }
    }
}
