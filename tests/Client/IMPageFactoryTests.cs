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
    /// IM's page 38014 (the bills left unapproved before a period close) opened by its URL as the fiscal-year
    /// page opens it, through 061's ClassCommandFactory as the module loader joins it (IM's AssemblyStart).
    /// The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class IMPageFactoryTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public IMPageFactoryTests()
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
        public void PageUrl38014BuildsTheUnapprovedBillList()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("38014?_BizObjID=899&STPeriodClose=true&DateFrom=2026-01-01"
                + "&LessThanDate=2026-02-01&ApproveStatus=0&BDBillClassID=9");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.IM.PeriodCloseBillUnAprove_q>(page);
                Assert.Contains(WS.WS_BizObjConfig, wsTypes);
            }
        }
    }
}
