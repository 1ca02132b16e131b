// WP's produce (machining) codes as the server keeps them: WP's AssemblyStart hands out BLLWPFactoryProduceCode
// for 1235800-1235802, which saves a code with its G-code and knife through 053's DAL to the SQL Server
// stand-in of App.config.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class WPFactoryProduceCodeTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPFactoryProduceCodeTests()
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

        private DataSet Run(int spType, long? id, string code, string gCode, long knife)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("ProduceCodeID", typeof(long));
            input.Columns.Add("ProduceTypeID", typeof(long));
            input.Columns.Add("ProduceCode", typeof(string));
            input.Columns.Add("GCode", typeof(string));
            input.Columns.Add("Description", typeof(string));
            input.Columns.Add("ProduceKnifeID", typeof(long));
            input.Rows.Add(id.HasValue ? (object)id.Value : DBNull.Value, 4L, code, gCode, "锁孔", knife);
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private DataTable Codes()
        {
            return DBHelper.ExecuteQuery(args, "select ProduceCodeID, ProduceTypeID, ProduceCode, GCode, ProduceKnifeID, CreatedBy from dbo.WPFactoryProduceCode");
        }

        [Fact]
        public void CodeIsSavedWithItsGCodeEditedAndDeleted()
        {
            long id = Convert.ToInt64(Run(1235800, null, "LK01", "G01 X10 Y20", 2L).Tables[0].Rows[0]["@ProduceCodeID"]);
            DataRow saved = Codes().Rows[0];
            Assert.Equal(id, Convert.ToInt64(saved["ProduceCodeID"]));
            Assert.Equal(4L, Convert.ToInt64(saved["ProduceTypeID"]));
            Assert.Equal("G01 X10 Y20", saved["GCode"]);
            Assert.Equal("admin", saved["CreatedBy"]);

            Run(1235801, id, "LK02", "G02 X5", 3L);
            saved = Codes().Rows[0];
            Assert.Equal("LK02", saved["ProduceCode"]);
            Assert.Equal("G02 X5", saved["GCode"]);
            Assert.Equal(3L, Convert.ToInt64(saved["ProduceKnifeID"]));

            Run(1235802, id, "LK02", "", 3L);
            Assert.Equal(0, Codes().Rows.Count);
        }
    }
}
