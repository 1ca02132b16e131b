// WP's series formula job as the server runs it: WP's AssemblyStart hands out BLLWPDoorStructSeriesFormula
// for 1230800-1230802, which saves the formula and its condition rows through 053's DAL and DBHelper to
// the SQL Server stand-in of App.config.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class WPSeriesFormulaTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPSeriesFormulaTests()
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

        private DataSet Run(int spType, long? id, string code, params object[] conditions)
        {
            DataTable grid = new DataTable();
            grid.Columns.Add("DoorStructSeriesFormulaConditionID");
            grid.Columns.Add("ConditionFormula");
            grid.Columns.Add("ValueFormula");
            grid.Columns.Add("DetailIndex");
            for (int i = 0; i < conditions.Length; i += 2) grid.Rows.Add(conditions[i], "W>1000", conditions[i + 1], "");
            DataTable input = new DataTable("IN");
            input.Columns.Add("DoorStructSeriesFormulaID", typeof(long));
            input.Columns.Add("DoorStructSeriesID", typeof(long));
            input.Columns.Add("UnitProgramID", typeof(long));
            input.Columns.Add("FormulaCode", typeof(string));
            input.Columns.Add("dtDoorStructSeriesFormulaCondition", typeof(object));
            input.Rows.Add(id.HasValue ? (object)id.Value : DBNull.Value, 3L, 4L, code, grid);
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private DataTable Conditions()
        {
            return DBHelper.ExecuteQuery(args, "select DoorStructSeriesFormulaConditionID, DoorStructSeriesFormulaID, ValueFormula, DetailIndex from dbo.WPDoorStructSeriesFormulaCondition order by DoorStructSeriesFormulaConditionID");
        }

        [Fact]
        public void FormulaIsSavedWithItsConditionsAndACodeIsUsedOncePerSeries()
        {
            long id = Convert.ToInt64(Run(1230800, null, "H1", "", "W-10", "", "W-20").Tables[0].Rows[0]["@DoorStructSeriesFormulaID"]);
            DataTable saved = Conditions();
            Assert.Equal(2, saved.Rows.Count);
            Assert.Equal(id, Convert.ToInt64(saved.Rows[0]["DoorStructSeriesFormulaID"]));
            // A blank index is stored as 0.
            Assert.Equal(0, Convert.ToInt32(saved.Rows[0]["DetailIndex"]));

            DbException repeated = Assert.ThrowsAny<DbException>(() => Run(1230800, null, "H1"));
            Assert.Equal(80001, ((global::SqlServerStandIn.SqlStandInException)repeated).Number);
            Assert.Equal(1, DBHelper.ExecuteQuery(args, "select * from dbo.WPDoorStructSeriesFormula").Rows.Count);

            // Saving keeps the listed rows (updated), drops the left-out one and adds the new one.
            long kept = Convert.ToInt64(saved.Rows[1][0]);
            Run(1230801, id, "H1", kept.ToString(), "W-25", "", "W-30");
            saved = Conditions();
            Assert.Equal(2, saved.Rows.Count);
            Assert.Equal(kept, Convert.ToInt64(saved.Rows[0][0]));
            Assert.Equal("W-25", saved.Rows[0]["ValueFormula"]);
            Assert.Equal("W-30", saved.Rows[1]["ValueFormula"]);

            Run(1230802, id, "H1");
            Assert.Equal(0, Conditions().Rows.Count);
            Assert.Equal(0, DBHelper.ExecuteQuery(args, "select * from dbo.WPDoorStructSeriesFormula").Rows.Count);
        }
    }
}
