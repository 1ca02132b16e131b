using System;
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
    /// IM's fiscal years (page 38008), opened by its URL as the stock bill manager opens it, through 061's
    /// ClassCommandFactory as the module loader joins it: the page reads the years from the server's view 32000
    /// into its year list. The server is a fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class IMFiscalYearPageTests : IDisposable
    {
        private readonly List<int> viewTypes = new List<int>();

        public IMFiscalYearPageTests()
        {
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            if (wsType == WS.WS_GetOnePage)
            {
                int viewType = Convert.ToInt32(WSSynCaller.UnpackDataSet(command).Tables["Parms"].Rows[0]["ViewType"]);
                viewTypes.Add(viewType);
                if (viewType == 32000)
                {
                    // the fiscal years kept on the server
                    result.Columns.Add("FiscalYearID", typeof(int));
                    result.Columns.Add("FiscalYear", typeof(int));
                    result.Rows.Add(7, 2025);
                    result.Rows.Add(8, 2026);
                }
            }
            return WSSynCaller.PackDataSet(answer);
        }

        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).FirstOrDefault();
        }

        [Fact]
        public void PageUrl38008ListsTheServersFiscalYears()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("38008?_BizObjID=10201&FiscalPeriodOperation=true");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.IM.FDFiscalYear_q>(page);
                Assert.Contains(32000, viewTypes);
                ComboBox years = Assert.IsType<ComboBox>(Find((Control)page, "cbFiscalYear"));
                DataTable listed = Assert.IsType<DataTable>(years.DataSource);
                Assert.Equal(new[] { 2025, 2026 }, listed.Rows.Cast<DataRow>().Select(r => (int)r["FiscalYear"]));
                Assert.Equal("FiscalYearID", years.ValueMember);
            }
        }
    }
}
