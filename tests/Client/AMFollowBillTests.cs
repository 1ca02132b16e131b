using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.AM.FollowBill;
using ZalveZa.Data;

namespace Tests.Client
{
    /// <summary>
    /// AM (056) order follow-up: the detail status panel and the production strip read views through the shared
    /// data calls; the server is a fake behind WSSynCaller's Transport seam that answers each view with its rows.
    /// </summary>
    public class AMFollowBillTests : IDisposable
    {
        private readonly Dictionary<int, DataTable> views = new Dictionary<int, DataTable>();
        private readonly List<string> asked = new List<string>();

        public AMFollowBillTests()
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
            DataRow parms = WSSynCaller.UnpackDataSet(command).Tables["Parms"].Rows[0];
            int viewType = Convert.ToInt32(parms["ViewType"]);
            asked.Add(viewType + ":" + parms["Filter"]);
            errorDataBase = 0;
            errorRowIndex = 0;
            errorDescription = "";
            errorDataProxy = enDataProxyError.None;
            DataSet answer = new DataSet("OUT");
            DataTable result = views[viewType].Copy();
            result.TableName = "Result";
            answer.Tables.Add(result);
            return WSSynCaller.PackDataSet(answer);
        }

        private static List<string> Lines(DetailStatusMain panel, string field)
        {
            DetailStatusFollowItem item = (DetailStatusFollowItem)typeof(DetailStatusMain)
                .GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            return item.TSLstDetailFollowItem.ConvertAll(d => d.TSCaption + "=" + d.TSValue);
        }

        private static DataRow Detail(long bomHeaderID)
        {
            DataTable t = new DataTable();
            foreach (string c in new[] { "BOMHeaderID", "InvoiceDetailID", "SNQty", "InStockedQty", "OutStockFactQty", "FramOutStockFactQty" })
                t.Columns.Add(c, typeof(long));
            t.Columns.Add("IsPlanned", typeof(bool));
            t.Columns.Add("IsCalculateMeterial", typeof(bool));
            foreach (string c in new[] { "FanOutStockFactQty", "GlassOutStockFactQty", "BoardOutStockFactQty", "WaistOutStockFactQty", "FittingOutStockFactQty", "OtherOutStockFactQty" })
                t.Columns.Add(c, typeof(int));
            DataRow r = t.NewRow();
            r["BOMHeaderID"] = bomHeaderID;
            r["InvoiceDetailID"] = 9001;
            r["SNQty"] = 5;
            r["InStockedQty"] = 3;
            r["OutStockFactQty"] = 1;
            r["FramOutStockFactQty"] = 1;
            r["IsPlanned"] = true;
            r["IsCalculateMeterial"] = false;
            t.Rows.Add(r);
            return r;
        }

        [Fact]
        public void DetailStatusCountsCalculatedRowsByKindAndShowsOnlyLabelledPartsInStock()
        {
            DataTable formulas = new DataTable();
            formulas.Columns.Add("BOMDoorFormulaType", typeof(int));
            foreach (int kind in new[] { 0, 0, 1, 2, 2, 2 }) formulas.Rows.Add(kind);
            views[55300] = formulas;
            DataTable invoice = new DataTable();
            foreach (string c in new[] { "FactFramSNQty", "FactFanSNQty", "FactGlassSNQty", "FactBoardSNQty", "FactWaistSNQty",
                "FactFittingSNQty", "FactOtherSNQty", "InStockedFramSNQty", "InStockedFanSNQty", "InStockedGlassSNQty",
                "InStockedWaistSNQty", "InStockedBoardSNQty", "InStockedFittingSNQty", "InStockedOhterSNQty" })
                invoice.Columns.Add(c, typeof(int));
            DataRow inv = invoice.NewRow();
            inv["FactFramSNQty"] = 2;
            inv["InStockedFramSNQty"] = 1;
            inv["FactFanSNQty"] = 0;
            invoice.Rows.Add(inv);
            views[1011800] = invoice;

            using (DetailStatusMain panel = new DetailStatusMain())
            {
                panel.BeginInitData(Detail(77));

                Assert.Equal(new[] { "55300:BOMHeaderID = 77", "1011800:InvoiceDetailID=9001" }, asked);
                Assert.Equal(new[] { "派单情况=已派单", "算料情况=未算料", "标签数=5件", "已算料型材行数=2条",
                    "已算料玻璃行数=1块", "已算料配行数=3个" }, Lines(panel, "tsDetailStatus4Plan"));
                Assert.Equal(new[] { "入库总体情况=3/5", "门框入库=1/2" }, Lines(panel, "tsDetailStatus4InStock"));
                Assert.Equal(new[] { "发货总体情况=1/5", "门框发货=1/2" }, Lines(panel, "tsDetailStatus4OutStock"));
            }
        }

        [Fact]
        public void DetailWithoutBOMAsksNothing()
        {
            using (DetailStatusMain panel = new DetailStatusMain())
            {
                panel.BeginInitData(Detail(0));
                Assert.Empty(asked);
            }
        }

        [Fact]
        public void ProductionStripShowsOneItemPerProcedureAndLeavesUnfinishedTimeEmpty()
        {
            DataTable procedures = new DataTable();
            procedures.Columns.Add("WorkProcedureNCodeName", typeof(string));
            procedures.Columns.Add("ProcedureFinishQty", typeof(int));
            procedures.Columns.Add("ActualEndDate", typeof(DateTime));
            procedures.Rows.Add("下料  ", 12, new DateTime(2026, 3, 1, 8, 30, 0));
            procedures.Rows.Add("组装", DBNull.Value, DBNull.Value);
            views[210900] = procedures;

            using (ProduceStatusMain strip = new ProduceStatusMain())
            {
                strip.BeginInitData(5);

                Assert.Equal(new[] { "210900:InvoiceDetailID=5" }, asked);
                Assert.Equal(2, strip.Controls.Count);
                ProduceStatusFollowItem cut = (ProduceStatusFollowItem)strip.Controls[0];
                ProduceStatusFollowItem build = (ProduceStatusFollowItem)strip.Controls[1];
                Assert.Equal("下料", cut.TSProcessName);
                Assert.Equal(12, cut.TSFinishQty);
                Assert.Equal(new DateTime(2026, 3, 1, 8, 30, 0), cut.TSFinishTime);
                Assert.Equal(0, build.TSFinishQty);
                Assert.Equal(default(DateTime), build.TSFinishTime);
                Assert.True(build.Left > cut.Left);

                strip.BeginInitData(0);
                Assert.Empty(strip.Controls);
                Assert.Single(asked);
            }
        }
    }
}
