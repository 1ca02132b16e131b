using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.PT;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// 065's stock bill dialog (frmOuterOrderCreateStockBill), which the outer order in/out stock query shows when the
    /// ticked orders go to more than one warehouse: it reads the profile warehouse (view 30400) as it loads, and its
    /// confirm hands that warehouse back to the query, which creates the in-stock bills into it. The server is a fake
    /// behind WSSynCaller's Transport seam.
    /// </summary>
    public class PTOuterOrderStockBillDialogTests : IDisposable
    {
        private readonly List<string> queries = new List<string>();

        public PTOuterOrderStockBillDialogTests()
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
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            if (wsType == WS.WS_GetOnePage)
            {
                DataRow parms = WSSynCaller.UnpackDataSet(command).Tables["Parms"].Rows[0];
                queries.Add(parms["ViewType"] + ":" + parms["Filter"]);
                if (Convert.ToInt32(parms["ViewType"]) == 30400)
                {
                    result.Columns.Add("NCode", typeof(string));
                    result.Columns.Add("NCodeName", typeof(string));
                    result.Columns.Add("NCodeItemID", typeof(long));
                    result.Rows.Add("XCC", "型材仓", 4012L);
                }
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void ConfirmHandsBackTheProfileWarehouseReadOnLoad()
        {
            using (frmOuterOrderCreateStockBill dialog = new frmOuterOrderCreateStockBill())
            {
                Exception failure = null;
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    if (!dialog.Visible) return;
                    timer.Dispose();
                    try { dialog.Controls.Find("btnCreate", true).OfType<Button>().Single().PerformClick(); }
                    catch (Exception ex) { failure = ex; }
                    if (dialog.Visible) dialog.Close();
                };
                // An error box the dialog raises would keep its modal loop open: closed after a while, as a failure.
                Timer watchdog = new Timer { Interval = 5000 };
                watchdog.Tick += delegate
                {
                    watchdog.Dispose();
                    failure = failure ?? new TimeoutException("the dialog did not close");
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                        open.Close();
                };
                timer.Start();
                watchdog.Start();
                dialog.ShowDialog();
                watchdog.Dispose();
                if (failure != null) throw failure;

                Assert.Equal(new[] { "30400:NCode = 'XCC' and NCodeName = '型材仓'" }, queries);
                Assert.Equal(4012L, dialog.WarehouseNCodeID);
                Assert.Equal(0L, dialog.DepartmentNCodeID);
            }
        }
    }
}
