// WP's window calculation samples as the server keeps them: the windows a factory series is checked against
// (WindowSerialize, the drawn window the calculation runs on, and its picture). WP's AssemblyStart hands out
// BLLWPFactorySeriesValidateWindow for 1231501-1231507, which saves a sample window and copies the samples of
// another series into a series, and deletes a sample with its expected result rows, through 053's DAL on the SQL Server stand-in of App.config.
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class WPFactorySeriesValidateWindowTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPFactorySeriesValidateWindowTests()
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
            for (int i = 0; i < columnsAndValues.Length; i += 2) input.Columns.Add((string)columnsAndValues[i], columnsAndValues[i + 1].GetType());
            input.Rows.Add();
            for (int i = 0; i < columnsAndValues.Length; i += 2) input.Rows[0][i / 2] = columnsAndValues[i + 1];
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private DataTable Windows(long series)
        {
            return DBHelper.ExecuteQuery(args, "select FactorySeriesValidateWindowID, WindowSerialize, WindowImage from dbo.WPFactorySeriesValidateWindow " +
                "where FactorySeriesID = " + series + " order by FactorySeriesValidateWindowID");
        }

        [Fact]
        public void SampleWindowsAreSavedAndCopiedFromAnotherSeries()
        {
            long first = Convert.ToInt64(Run(1231501, "FactorySeriesID", 1L, "WindowSerialize", new byte[] { 1 }, "WindowImage", new byte[] { 11 })
                .Tables[0].Rows[0]["@FactorySeriesValidateWindowID"]);
            Run(1231501, "FactorySeriesID", 1L, "WindowSerialize", new byte[] { 2 }, "WindowImage", new byte[] { 12 });
            Run(1231501, "FactorySeriesID", 3L, "WindowSerialize", new byte[] { 3 }, "WindowImage", new byte[] { 13 });
            Assert.Equal(first, Convert.ToInt64(Windows(1).Rows[0]["FactorySeriesValidateWindowID"]));

            // series 2 takes series 1's samples, series 3 keeps its own
            Run(1231507, "FactorySeriesID", 2L, "RefFactorySeriesID", 1L);
            DataTable copied = Windows(2);
            Assert.Equal(2, copied.Rows.Count);
            Assert.Equal(new byte[] { 2 }, (byte[])copied.Rows[1]["WindowSerialize"]);
            Assert.Equal(new byte[] { 12 }, (byte[])copied.Rows[1]["WindowImage"]);
            Assert.Equal(2, Windows(1).Rows.Count);
            Assert.Equal(1, Windows(3).Rows.Count);

            // a deleted sample takes its expected result rows with it
            foreach (long window in new[] { first, first + 1 })
                DBHelper.ExecuteNonQuery(args, CommandType.Text, "insert dbo.WPFactorySeriesValidateDetail (FactorySeriesValidateWindowID, ChildItemNCodeID) values (" + window + ", 8)",
                    new TSDbParameterCollection());
            Run(1231503, "FactorySeriesValidateWindowID", first);
            Assert.Equal(1, Windows(1).Rows.Count);
            DataTable details = DBHelper.ExecuteQuery(args, "select FactorySeriesValidateWindowID from dbo.WPFactorySeriesValidateDetail");
            Assert.Equal(first + 1, Convert.ToInt64(Assert.Single(details.Rows.Cast<DataRow>())[0]));
        }
    }
}
