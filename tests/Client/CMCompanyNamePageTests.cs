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
        private string saved = "  明光门窗厂 ";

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
            DataSet request = requests[requests.Count - 1];
            if (Convert.ToInt32(request.Tables["Parms"].Rows[0]["SPType"]) == 1009800)
                saved = Convert.ToString(request.Tables["IN"].Rows[0]["ConfigValue"]);
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            result.Columns.Add("@ConfigValue", typeof(string));
            result.Rows.Add(saved);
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

        [Fact]
        public void SaveWritesTheTrimmedNameAndTheReopenedPageShowsIt()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            using (Control page = (Control)RequestPage.GetPageByURL("46015"))
            {
                page.Controls.Find("txt_CompanyName", true)[0].Text = "  华东幕墙公司  ";
                // a click on save (the page is not shown, so Button.PerformClick would not reach it)
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(page.Controls.Find("btnsave", true)[0], new object[] { EventArgs.Empty });
            }
            DataSet sent = requests.Find(r => Convert.ToInt32(r.Tables["Parms"].Rows[0]["SPType"]) == 1009800);
            Assert.NotNull(sent);
            DataRow row = sent.Tables["IN"].Rows[0];
            Assert.Equal("CompanyName", row["ConfigKey"]);
            Assert.Equal("华东幕墙公司", row["ConfigValue"]);
            Assert.Equal(0, Convert.ToInt32(row["ConfigSort"]));

            using (Control page = (Control)RequestPage.GetPageByURL("46015"))
                Assert.Equal("华东幕墙公司", page.Controls.Find("txt_CompanyName", true)[0].Text);
        }
    }
}
