using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.Data;
using ZalveZa.PageCommon.NewOptimize;

namespace Tests.Client
{
    /// <summary>
    /// 063's new optimiser window (frmOptimizeProcess_New, as PT's material list opens it with the run settings, the
    /// required pieces by profile and colour, and the bar lengths to buy): the pieces are cut first from the long stock
    /// bars, what they cannot hold from new bars of the given lengths, and the window closes with one result row per
    /// bar kind and plan. The server is a fake behind WSSynCaller's Transport seam answering empty tables.
    /// </summary>
    public class PageCommonNewOptimizeTests : IDisposable
    {
        public PageCommonNewOptimizeTests()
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
            answer.Tables.Add("Result");
            return WSSynCaller.PackDataSet(answer);
        }

        private static OptimizeDataItem Piece(decimal length, int count)
        {
            return new OptimizeDataItem { ItemName = "9", ItemColor = "白色", ItemLength = length, ItemCount = count, ItemLable = "9**_**白色**_****_****_**0" };
        }

        [Fact]
        public void PiecesAreCutFromStockFirstThenFromNewBars()
        {
            ZalveZa.GA.Population population = new ZalveZa.GA.Population();
            population.Config.SawKerf = 10;
            OptimizeDataNew data = new OptimizeDataNew();
            data.DictRequireData.Add("9**_**白色", new OptimizeDataItemCollection { Piece(2000, 3), Piece(1500, 2) });
            // one long 6000 bar in stock
            data.DictLongStockData.Add("9**_**白色", new OptimizeDataItemCollection { new OptimizeDataItem { ItemName = "9", ItemColor = "白色", ItemLength = 6000, ItemCount = 1 } });

            using (Timer user = new Timer { Interval = 10000 })
            using (frmOptimizeProcess_New window = new frmOptimizeProcess_New(population, data, new List<decimal> { 6000 }))
            {
                // a window left open (a failed run) is closed
                user.Tick += (sender, e) => window.Close();
                user.Start();
                window.ShowDialog();

                Assert.True(window.IsOptimizeSuccess);
                Assert.Equal(new[] { "6000 x1 left 480", "6000 x1 left 2490" },
                    window.DTOptimizeResult.Rows.Cast<DataRow>().Select(r => r["ItemLength"] + " x" + r["ItemQty"] + " left " + r["MeterialRemainLength"]));
            }
        }
    }
}
