// WP's factory series level tree as the server runs it: WP's AssemblyStart hands out BLLWPFactorySeriesLevel
// for 1231207-1231209 and 1231254, which adds, renames, moves and deletes levels through 053's DAL and
// DBHelper on the SQL Server stand-in of App.config (the schema's level and series tables); a level with a child level or a series under it is refused.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class WPFactorySeriesLevelTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPFactorySeriesLevelTests()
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

        private DataSet Run(int spType, params object[] columnsAndValues)
        {
            DataTable input = new DataTable("IN");
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                input.Columns.Add((string)columnsAndValues[i], columnsAndValues[i + 1] == DBNull.Value ? typeof(long) : columnsAndValues[i + 1].GetType());
            DataRow row = input.NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2) row[i / 2] = columnsAndValues[i + 1];
            input.Rows.Add(row);
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private long Insert(string name, object parent)
        {
            DataSet result = Run(1231207, "DoorStructSeriesID", 3L, "FactorySeriesLevelName", name, "ParentLevelID", parent);
            return Convert.ToInt64(result.Tables[0].Rows[0]["@FactorySeriesLevelID"]);
        }

        private DataRow Level(long id)
        {
            DataTable levels = DBHelper.ExecuteQuery(args, "select FactorySeriesLevelName, ParentLevelID, ChangedBy from dbo.WPFactorySeriesLevel where FactorySeriesLevelID = " + id);
            return levels.Rows.Count == 0 ? null : levels.Rows[0];
        }

        [Fact]
        public void LevelsAreAddedRenamedMovedAndOnlyEmptyOnesDeleted()
        {
            long root = Insert("断桥铝", DBNull.Value);
            long child = Insert("60系列", root);
            Assert.Equal(root, Convert.ToInt64(Level(child)["ParentLevelID"]));
            Assert.Equal("admin", Level(child)["ChangedBy"]);

            Run(1231208, "FactorySeriesLevelID", child, "FactorySeriesLevelName", "70系列");
            Assert.Equal("70系列", Level(child)["FactorySeriesLevelName"]);

            // the root holds a child level: refused, nothing deleted
            Assert.Contains("子分级", Assert.ThrowsAny<Exception>(() => Run(1231209, "FactorySeriesLevelID", root)).Message);
            Assert.NotNull(Level(root));

            // moving the child to the top (parent 0 is stored as no parent) empties the root
            Run(1231254, "FactorySeriesLevelIDs", child.ToString(), "ParentLevelID", 0L);
            Assert.Equal(DBNull.Value, Level(child)["ParentLevelID"]);
            Run(1231209, "FactorySeriesLevelID", root);
            Assert.Null(Level(root));

            // a level a factory series stands under is refused as well
            DBHelper.ExecuteNonQuery(args, CommandType.Text, "insert dbo.WPFactorySeries (FactorySeriesLevelID) values (" + child + ")", new TSDbParameterCollection());
            Assert.Contains("子分级", Assert.ThrowsAny<Exception>(() => Run(1231209, "FactorySeriesLevelID", child)).Message);
            Assert.NotNull(Level(child));
        }
    }
}
