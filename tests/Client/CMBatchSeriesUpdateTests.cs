using System;
using System.Data;
using CYSAREX.Data.Contants;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.MainForm;

namespace Tests.Client
{
    /// <summary>
    /// CM's batch series update (page 46014, as CMSystemSetting 191 opens it) against the server host: its factories
    /// are the vendor's, which the page asks the server for by its object's SP (SB's 8001013, over the update server).
    /// </summary>
    public class CMBatchSeriesUpdateTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public CMBatchSeriesUpdateTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl46014AsksTheServerForTheVendorsFactoriesOfTheCustomerType()
        {
            using (FrmMain main = LogIn())
            {
                WSTransport host = WSSynCaller.Transport;
                DataSet asked = null;
                string answered = null;
                WSSynCaller.Transport = (string session, int type, byte[] command, out enDataProxyError proxy, out int db, out string text, out int row) =>
                {
                    byte[] answer = host(session, type, command, out proxy, out db, out text, out row);
                    DataSet request = WSSynCaller.UnpackDataSet(command);
                    DataTable parms = request.Tables["Parms"];
                    if (parms.Columns.Contains("SPType") && Convert.ToInt32(parms.Rows[0]["SPType"]) == 8001013)
                    {
                        asked = request;
                        answered = text;
                    }
                    return answer;
                };
                IPageApp page = RequestPage.GetPageByURL("46014?_BizObjID=20067");
                Assert.IsType<ZalveZa.CM.SeriesUpdate.BDFactory_q>(page);
                // the list is the vendor's: the page asks for it with the operator's customer type, and the server's
                // answer, an error while the update server can't be had, is what the page's opening reports
                // (opened as ShowDialogPage opens a page not yet ready, by its PreShowPage: ShowDialogPage would keep its
                // static lock when the opening throws)
                Exception refused = Record.Exception(() => page.PreShowPage());
                Assert.True(asked.Tables["IN"].Columns.Contains("CustomerType"));
                Assert.NotEqual("", answered);
                Assert.Equal(answered, refused.Message);
                main.Close();
            }
        }
    }
}
