// The server half of WP's lattice style levels (the level tree of the pending lattice style pages): WP's
// AssemblyStart hands out BLLWPLatticeStyleLevel for 1990200-1990202; a new sublevel takes over the lattice
// styles its parent level held, in the same transaction; only a level without sublevels deletes.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Client
{
    public class WPLatticeStyleLevelTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPLatticeStyleLevelTests()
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

        private long AddLevel(string name, long parentID)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("LatticeStyleLevelID", typeof(long));
            input.Columns.Add("LatticeStyleLevelName", typeof(string));
            input.Columns.Add("LatticeStyleLevelParentID", typeof(long));
            input.Rows.Add(DBNull.Value, name, parentID);
            DataSet result = ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(1990200)).Execute(1990200, args, input);
            return Convert.ToInt64(result.Tables[0].Rows[0]["@LatticeStyleLevelID"]);
        }

        private void DeleteLevel(long levelID)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("LatticeStyleLevelID", typeof(long));
            input.Rows.Add(levelID);
            ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(1990202)).Execute(1990202, args, input);
        }

        private long LevelOf(string style)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            ps.Add(new TSDbParameter("LatticeStyleName", new CYSAREX.DWPUB.BLL.t_nDesc(style)));
            return Convert.ToInt64(DBHelper.ExecuteQuery(args, "select LatticeStyleLevelID from dbo.WPLatticeStyle where LatticeStyleName = @LatticeStyleName", ps).Rows[0][0]);
        }

        [Fact]
        public void ANewSublevelTakesOverItsParentsStyles()
        {
            long root = AddLevel("推拉窗", 0);
            long other = AddLevel("平开窗", 0);
            DBHelper.ExecuteNonQuery(args, CommandType.Text, "insert dbo.WPLatticeStyle (LatticeStyleName, LatticeStyleLevelID) values ('田字格', " + root + ")",
                new TSDbParameterCollection());
            DBHelper.ExecuteNonQuery(args, CommandType.Text, "insert dbo.WPLatticeStyle (LatticeStyleName, LatticeStyleLevelID) values ('井字格', " + other + ")",
                new TSDbParameterCollection());

            long sub = AddLevel("两扇", root);
            Assert.Equal(sub, LevelOf("田字格"));
            Assert.Equal(other, LevelOf("井字格"));
            DataTable level = DBHelper.ExecuteQuery(args, "select LatticeStyleLevelParentID, CreateBy from dbo.WPLatticeStyleLevel where LatticeStyleLevelID = " + sub);
            Assert.Equal(root, Convert.ToInt64(level.Rows[0][0]));
            Assert.Equal("admin", level.Rows[0][1]);
        }

        // A level that still has a sublevel is refused; a leaf level is deleted.
        [Fact]
        public void OnlyALevelWithoutSublevelsDeletes()
        {
            long root = AddLevel("推拉窗", 0);
            long sub = AddLevel("两扇", root);
            Exception refused = Record.Exception(() => DeleteLevel(root));
            Assert.Contains("子分级", (refused.InnerException ?? refused).Message);
            DeleteLevel(sub);
            DataTable left = DBHelper.ExecuteQuery(args, "select LatticeStyleLevelID from dbo.WPLatticeStyleLevel");
            Assert.Equal(root, Convert.ToInt64(left.Rows[0][0]));
            Assert.Equal(1, left.Rows.Count);
        }
    }
}
