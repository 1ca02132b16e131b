using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.BaseType;
using ZalveZa.IUI;

namespace Tests.Client
{
    /// <summary>
    /// CM's company-name page (46015, as CMSystemSetting opens it after the company logo) through CM's
    /// AssemblyStart as the module loader joins it. The server is a fake behind WSSynCaller's Transport seam:
    /// the page asks for the CompanyName setting (procedure 1009811) and shows the value it answers.
    /// </summary>
    public class CMCompanyNamePageTests : IDisposable
    {
        private readonly List<DataSet> requests = new List<DataSet>();

        public CMCompanyNamePageTests()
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
            requests.Add(WSSynCaller.UnpackDataSet(command));
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            result.Columns.Add("@ConfigValue", typeof(string));
            result.Rows.Add("  明光门窗厂 ");
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl46015ShowsTheCompanyNameTheServerHolds()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("46015");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.CM.CMCompanyNameUpdate>(page);
                DataSet sent = requests[0];
                Assert.Equal(1009811, Convert.ToInt32(sent.Tables["Parms"].Rows[0]["SPType"]));
                Assert.Equal("CompanyName", sent.Tables["IN"].Rows[0]["ConfigKey"]);
                Control name = ((Control)page).Controls.Find("txt_CompanyName", true)[0];
                Assert.Equal("明光门窗厂", name.Text);
            }
        }
    }
}
