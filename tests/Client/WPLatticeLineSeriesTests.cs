// The server half of WP's lattice line series (the lattice page frmLatticeLineSeries_q and its edit page are
// pending on the client): WP's AssemblyStart hands out BLLWPLatticeLineSeries for 1222501-1222503, which
// saves a series with its detail rows through 053's DAL to the SQL Server stand-in of App.config.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Client
{
    public class WPLatticeLineSeriesTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPLatticeLineSeriesTests()
        {
            Assert.NotNull(started);
            if (Directory.Exists("testdata")) Directory.Delete("testdata", true);
        }

        public void Dispose()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete("testdata", true); } catch (IOException) { }
        }

        private DataSet Run(int spType, long? id, string name, params object[] details)
        {
            DataTable grid = new DataTable();
            grid.Columns.Add("LatticeLineSeriesDetailID");
            grid.Columns.Add("BOMDoorStructNCodeID");
            grid.Columns.Add("ChildItemNCodeID");
            grid.Columns.Add("ChildItemColorFormula");
            grid.Columns.Add("ChildItemQtyFormula");
            for (int i = 0; i < details.Length; i += 2) grid.Rows.Add(details[i], 7, 8, "C1", details[i + 1]);
            DataTable input = new DataTable("IN");
            input.Columns.Add("LatticeLineSeriesID", typeof(long));
            input.Columns.Add("LatticeLineSeriesName", typeof(string));
            input.Columns.Add("ChildItemNCodeID", typeof(long));
            input.Columns.Add("LatticeLineWidth", typeof(double));
            input.Columns.Add("LatticeLineColorFormula", typeof(string));
            input.Columns.Add("DetailCount", typeof(decimal));
            input.Columns.Add("Description", typeof(string));
            input.Columns.Add("dtDetail", typeof(object));
            input.Rows.Add(id.HasValue ? (object)id.Value : DBNull.Value, name, 5L, 20.0, "C1", details.Length / 2, "", grid);
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private DataTable Details()
        {
            return DBHelper.ExecuteQuery(args, "select LatticeLineSeriesDetailID, LatticeLineSeriesID, ChildItemQtyFormula from dbo.WPLatticeLineSeriesDetail order by LatticeLineSeriesDetailID");
        }

        [Fact]
        public void SeriesIsSavedWithItsLinesAndAnEditKeepsOnlyTheListedLines()
        {
            long id = Convert.ToInt64(Run(1222501, null, "十字格", "", "W/100", "", "H/100").Tables[0].Rows[0]["@LatticeLineSeriesID"]);
            DataTable saved = Details();
            Assert.Equal(2, saved.Rows.Count);
            Assert.Equal(id, Convert.ToInt64(saved.Rows[1]["LatticeLineSeriesID"]));

            // The edit updates the listed line, drops the left-out one and adds the new one.
            long kept = Convert.ToInt64(saved.Rows[1][0]);
            Run(1222502, id, "井字格", kept.ToString(), "H/50", "", "W/50");
            saved = Details();
            Assert.Equal(2, saved.Rows.Count);
            Assert.Equal(kept, Convert.ToInt64(saved.Rows[0][0]));
            Assert.Equal("H/50", saved.Rows[0]["ChildItemQtyFormula"]);
            Assert.Equal("W/50", saved.Rows[1]["ChildItemQtyFormula"]);
            Assert.Equal("井字格", DBHelper.ExecuteQuery(args, "select LatticeLineSeriesName from dbo.WPLatticeLineSeries").Rows[0][0]);

            Run(1222503, id, "井字格");
            Assert.Equal(0, Details().Rows.Count);
            Assert.Equal(0, DBHelper.ExecuteQuery(args, "select * from dbo.WPLatticeLineSeries").Rows.Count);
        }
    }
}
