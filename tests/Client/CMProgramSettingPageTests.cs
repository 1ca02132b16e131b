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
    /// CM's pricing-plan page (46008) opened by its URL through CM's AssemblyStart as the module loader joins
    /// it. The server is a fake behind WSSynCaller's Transport seam: the page's edit presentation builds from
    /// its business object's configuration.
    /// </summary>
    public class CMProgramSettingPageTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public CMProgramSettingPageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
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
        public void PageUrl46008BuildsThePricingPlanPage()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("46008?_BizObjID=2551&_PKeyValue=7&_PageStatus=_Edit");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.CM.CMProgramSetting_b>(page);
                Assert.Contains(WS.WS_BizObjConfig, wsTypes);
                Assert.NotEmpty(((Control)page).Controls.Find("txtItemNCodeName", true));
            }
        }
    }
}
