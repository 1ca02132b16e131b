using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.SBBase;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 067's user management (page 210, UserManageNew, the seeded admin menu's first item) opened by its URL as the
    /// menus open it, through 067's PageFactory as the module loader joins it: a permission query page (UIQueryPerm)
    /// whose users' grid is built from its business object's configuration, with the groups' grid below it. The
    /// server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class SBUserPagesTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public SBUserPagesTests()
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
        public void PageUrl210BuildsTheUserManagementPage()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("210?_BizObjID=10036");
            using ((Control)page)
            {
                Assert.IsType<UserManageNew>(page);
                Assert.Contains(WS.WS_BizObjConfig, wsTypes);
                Control groups = ((Control)page).Controls.Find("panGroup", true).Single();
                Assert.Single(groups.Controls.Find("grdGroup", true).OfType<TSDataGridViewExt>());
            }
        }
    }
}
