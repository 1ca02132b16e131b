using System.Collections.Generic;
using System.Data;
using System.Linq;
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

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void PageUrl38006BuildsTheStockBookWithItsItemTreeAndNavigation()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            // as the new stock manager's stock book button opens it
            IPageApp page = RequestPage.GetPageByURLParams("38006", "_BizObjID", "420", "_ModuleLog", "");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.IM.StockDeskBook_q>(page);
                // its item tree and its item navigation, laid out beside the grid
                Assert.Single(All((Control)page).OfType<TreeView>(), t => t.Name == "tvItemBase");
                Assert.Single(All((Control)page).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()), i => i.Name == "btnItemFirst");
                Assert.Contains(WS.WS_BizObjConfig, wsTypes);
            }
        }
    }
}
