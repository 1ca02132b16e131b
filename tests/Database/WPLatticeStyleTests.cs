// WP's lattice styles as the server keeps them: WP's AssemblyStart hands out BLLWPLatticeStyle for
// 1990300-1990302, which saves a style and its panes in one transaction through 053's DAL to the SQL Server
// stand-in of App.config; an edit replaces the panes, a delete takes them with the style.
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class WPLatticeStyleTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPLatticeStyleTests()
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

        private static DataTable Panes(params int[] indexes)
        {
            DataTable panes = new DataTable();
            panes.Columns.Add("WindowSerialize", typeof(byte[]));
            panes.Columns.Add("LatticeSingleImage", typeof(byte[]));
            panes.Columns.Add("LatticeStyleIndex", typeof(int));
            foreach (int index in indexes) panes.Rows.Add(new byte[] { (byte)index }, new byte[] { (byte)(index + 100) }, index);
            return panes;
        }

        private DataSet Run(int spType, long? id, string name, DataTable panes)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("LatticeStyleID", typeof(long));
            input.Columns.Add("LatticeStyleName", typeof(string));
            input.Columns.Add("LatticeStyleLevelID", typeof(long));
            input.Columns.Add("FanCount", typeof(int));
            input.Columns.Add("WindowSerialize", typeof(byte[]));
            input.Columns.Add("LatticeImage", typeof(byte[]));
            input.Columns.Add("DTLatticeStyleSingle", typeof(object));
            input.Rows.Add(id.HasValue ? (object)id.Value : DBNull.Value, name, 2L, panes.Rows.Count, new byte[] { 5 }, new byte[] { 6 }, panes);
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private DataTable Query(string sql)
        {
            return DBHelper.ExecuteQuery(args, sql);
        }

        [Fact]
        public void StyleIsSavedWithItsPanesWhichAnEditReplacesAndADeleteRemoves()
        {
            long id = Convert.ToInt64(Run(1990300, null, "田字格", Panes(1, 2)).Tables[0].Rows[0]["@LatticeStyleID"]);
            Assert.Equal("田字格", Query("select LatticeStyleName from dbo.WPLatticeStyle where LatticeStyleID = " + id).Rows[0][0]);
            DataTable saved = Query("select LatticeStyleID, WindowSerialize, LatticeSingleImage, LatticeStyleIndex from dbo.WPLatticeStyleSingle order by LatticeStyleIndex");
            Assert.Equal(2, saved.Rows.Count);
            Assert.Equal(id, Convert.ToInt64(saved.Rows[1]["LatticeStyleID"]));
            Assert.Equal(new byte[] { 2 }, (byte[])saved.Rows[1]["WindowSerialize"]);
            Assert.Equal(new byte[] { 102 }, (byte[])saved.Rows[1]["LatticeSingleImage"]);

            Run(1990301, id, "井字格", Panes(3));
            Assert.Equal("井字格", Query("select LatticeStyleName from dbo.WPLatticeStyle where LatticeStyleID = " + id).Rows[0][0]);
            saved = Query("select LatticeStyleIndex from dbo.WPLatticeStyleSingle");
            Assert.Equal(3, Convert.ToInt32(Assert.Single(saved.Rows.Cast<DataRow>())[0]));

            Run(1990302, id, "", Panes());
            Assert.Equal(0, Query("select LatticeStyleID from dbo.WPLatticeStyle").Rows.Count);
            Assert.Equal(0, Query("select LatticeStyleID from dbo.WPLatticeStyleSingle").Rows.Count);
        }

        [Fact]
        public void APaneThatCannotBeReadUndoesTheWholeStyle()
        {
            DataTable panes = Panes(1);
            panes.Columns.Remove("LatticeStyleIndex");
            Assert.ThrowsAny<Exception>(() => Run(1990300, null, "田字格", panes));
            Assert.Equal(0, Query("select LatticeStyleID from dbo.WPLatticeStyle").Rows.Count);
        }
    }
}
