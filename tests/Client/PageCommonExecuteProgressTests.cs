using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.PageCommon;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 063's procedure run with a progress window (ExecuteProgress.Execute, as the modules' batch actions call it):
    /// the procedure runs once for each input row, the rows the server answers are gathered into one result, and
    /// a row the server refuses is listed in the window under its key with the reason. The server is a fake behind
    /// WSSynCaller's Transport seam.
    /// </summary>
    public class PageCommonExecuteProgressTests : IDisposable
    {
        private readonly List<string> calls = new List<string>();

        public PageCommonExecuteProgressTests()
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
            DataSet request = WSSynCaller.UnpackDataSet(command);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            if (wsType == WS.WS_ExecuteByUIBase)
            {
                DataTable input = request.Tables.Cast<DataTable>().Single(t => t.TableName != "Parms");
                string billNo = Convert.ToString(input.Rows[0]["BillNo"]);
                calls.Add(request.Tables["Parms"].Rows[0]["SPType"] + ":" + billNo + "/" + input.Rows.Count);
                if (billNo == "B")
                {
                    // the server refuses bill B
                    errorDataBase = 50000;
                    errorDescription = "库存不足";
                }
                else
                {
                    result.Columns.Add("BillNo", typeof(string));
                    result.Rows.Add(billNo);
                }
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void EachRowRunsOnceAndARefusedRowIsListedUnderItsKey()
        {
            DataTable bills = new DataTable("IN");
            bills.Columns.Add("BillNo", typeof(string));
            foreach (string billNo in new[] { "A", "B", "C" })
                bills.Rows.Add(billNo);
            List<string> listed = new List<string>();
            using (Timer user = new Timer { Interval = 200 })
            {
                // the window stays open with the refused row listed: the user reads it and closes the window
                user.Tick += (sender, e) =>
                {
                    Form window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmExecuteProgress);
                    ListView list = window == null ? null : window.Controls.Find("lvErrorMsg", true).OfType<ListView>().FirstOrDefault();
                    if (list == null || list.Items.Count == 0 || calls.Count < 3) return;
                    foreach (ListViewItem item in list.Items)
                        listed.Add(string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text)));
                    window.Close();
                };
                user.Start();

                DataSet returned;
                DataView rows;
                ExecuteProgress.Execute(4100, bills, "BillNo", "单号", out returned, out rows);

                Assert.Equal(new[] { "4100:A/1", "4100:B/1", "4100:C/1" }, calls);
                Assert.Equal(new[] { "A", "C" }, rows.Cast<DataRowView>().Select(r => (string)r["BillNo"]).OrderBy(s => s));
                Assert.Single(listed);
                Assert.StartsWith("B|", listed[0]);
                Assert.Contains("库存不足", listed[0]);
            }
        }
    }
}
