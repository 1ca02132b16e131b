// The server half of WP's vertical limit lock settings (the result grid WPVerticalViewLockSettingSeries_Result is
// pending on the client): WP's AssemblyStart hands out BLLWPVerticalViewLockSettingProgram for 1991700-1991706,
// which keeps a lock setting program and the factory series it applies to; a series belongs to one program only.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Client
{
    public class WPVerticalViewLockSettingTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPVerticalViewLockSettingTests()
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

        private long Run(int spType, string idName, params object[] namesAndValues)
        {
            DataTable input = new DataTable("IN");
            for (int i = 0; i < namesAndValues.Length; i += 2)
                input.Columns.Add((string)namesAndValues[i], namesAndValues[i + 1] is DBNull ? typeof(long) : namesAndValues[i + 1].GetType());
            DataRow row = input.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                row[i / 2] = namesAndValues[i + 1];
            input.Rows.Add(row);
            DataSet result = ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
            return idName == null ? 0 : Convert.ToInt64(result.Tables[0].Rows[0]["@" + idName]);
        }

        private long AddProgram(string name)
        {
            return Run(1991700, "VerticalViewLockSettingProgramID", "VerticalViewLockSettingProgramID", DBNull.Value, "DoorStructSeriesID", 3L,
                "ProgramName", name, "LockSettingInfo", "<Lock Top=\"120\" />");
        }

        private long AddSeries(long program, long series)
        {
            return Run(1991702, "VerticalViewLockSettingSeriesID", "VerticalViewLockSettingSeriesID", DBNull.Value,
                "VerticalViewLockSettingProgramID", program, "FactorySeriesID", series);
        }

        [Fact]
        public void ASeriesTakesOneLockSettingProgramOnly()
        {
            long a = AddProgram("上下限位");
            long b = AddProgram("中梃限位");
            AddSeries(a, 10);
            long bRow = AddSeries(b, 11);

            Assert.Contains("系列已设置", Assert.ThrowsAny<Exception>(() => AddSeries(b, 10)).Message);
            Assert.Contains("系列已设置", Assert.ThrowsAny<Exception>(() => Run(1991703, null, "VerticalViewLockSettingSeriesID", bRow,
                "VerticalViewLockSettingProgramID", b, "FactorySeriesID", 10L)).Message);
            Assert.Equal(2, DBHelper.ExecuteQuery(args, "select 1 from dbo.WPVerticalViewLockSettingSeries").Rows.Count);

            // The program's lock settings and name are saved and read back.
            Run(1991701, null, "VerticalViewLockSettingProgramID", a, "LockSettingInfo", "<Lock Top=\"90\" />");
            Run(1991706, null, "VerticalViewLockSettingProgramID", a, "ProgramName", "顶部限位");
            DataRow program = DBHelper.ExecuteQuery(args, "select ProgramName, LockSettingInfo from dbo.WPVerticalViewLockSettingProgram where VerticalViewLockSettingProgramID = " + a).Rows[0];
            Assert.Equal("顶部限位", program["ProgramName"]);
            Assert.Equal("<Lock Top=\"90\" />", program["LockSettingInfo"]);

            // Once its row under the first program is deleted, the series may go to the second.
            long aRow = Convert.ToInt64(DBHelper.ExecuteQuery(args, "select VerticalViewLockSettingSeriesID from dbo.WPVerticalViewLockSettingSeries where FactorySeriesID = 10").Rows[0][0]);
            Run(1991704, null, "VerticalViewLockSettingSeriesID", aRow);
            Run(1991703, null, "VerticalViewLockSettingSeriesID", bRow, "VerticalViewLockSettingProgramID", b, "FactorySeriesID", 10L);
            Assert.Equal(b, Convert.ToInt64(DBHelper.ExecuteQuery(args, "select VerticalViewLockSettingProgramID from dbo.WPVerticalViewLockSettingSeries where FactorySeriesID = 10").Rows[0][0]));
        }

        [Fact]
        public void ASeriesRowMovesToAnotherProgram()
        {
            long a = AddProgram("上下限位");
            long b = AddProgram("中梃限位");
            long row = AddSeries(a, 10);

            // The row's own link to the first program does not block moving it to the second.
            Run(1991703, null, "VerticalViewLockSettingSeriesID", row, "VerticalViewLockSettingProgramID", b, "FactorySeriesID", 10L);
            Assert.Equal(b, Convert.ToInt64(DBHelper.ExecuteQuery(args, "select VerticalViewLockSettingProgramID from dbo.WPVerticalViewLockSettingSeries where VerticalViewLockSettingSeriesID = " + row).Rows[0][0]));
        }
    }
}
