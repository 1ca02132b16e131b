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
    /// SM 068's advance receipt (page 30025) opened by its URL as the quick receipt query opens it, through SM's
    /// PageFactory as the module loader joins it (SM's AssemblyStart). The server is a fake behind WSSynCaller's
    /// Transport seam: the page builds its fields from its business object's configuration.
    /// </summary>
    public class SMAdvanceReceivePageTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public SMAdvanceReceivePageTests()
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
        public void PageUrl30025BuildsTheAdvanceReceipt()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("30025?_BizObjID=10104&CustomerNCodeID=5&_PageStatus=_Add");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.SM.SMInvoiceAdvanceReceive_d>(page);
                Assert.Contains(WS.WS_BizObjConfig, wsTypes);
            }
        }
    }
}
