// The server half of WP's hinge machining defaults (the hinge setting query WPProduceHingeSetting_Query is
// pending on the client): WP's AssemblyStart hands out BLLWPProduceHinge for 1243300-1243303; saving a series'
// default glass and gauze programs adds the row while its ID is 0 and rewrites that row once it has one.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Client
{
    public class WPProduceHingeDefaultTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPProduceHingeDefaultTests()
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

        private long Save(long id, long unitProgramID, int glass, int gauze)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("ProduceHingeDefaultID", typeof(long));
            input.Columns.Add("FactorySeriesID", typeof(long));
            input.Columns.Add("UnitProgramID", typeof(long));
            input.Columns.Add("GlassProduceProgramType", typeof(int));
            input.Columns.Add("GauzeProduceProgramType", typeof(int));
            input.Rows.Add(id, 12L, unitProgramID, glass, gauze);
            DataSet result = ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(1243303)).Execute(1243303, args, input);
            return Convert.ToInt64(result.Tables[0].Rows[0]["@ProduceHingeDefaultID"]);
        }

        private DataTable Defaults()
        {
            return DBHelper.ExecuteQuery(args, "select ProduceHingeDefaultID, UnitProgramID, GlassProduceProgramType, GauzeProduceProgramType from dbo.WPProduceHingeDefault");
        }

        [Fact]
        public void ANewDefaultIsAddedAndASavedOneRewritten()
        {
            long id = Save(0, 30, 1, 2);
            Assert.True(id > 0);
            Assert.Equal(1, Defaults().Rows.Count);

            Assert.Equal(id, Save(id, 31, 3, 1));
            DataTable saved = Defaults();
            Assert.Equal(1, saved.Rows.Count);
            Assert.Equal(31L, Convert.ToInt64(saved.Rows[0]["UnitProgramID"]));
            Assert.Equal(3, Convert.ToInt32(saved.Rows[0]["GlassProduceProgramType"]));
            Assert.Equal(1, Convert.ToInt32(saved.Rows[0]["GauzeProduceProgramType"]));
        }
    }
}
