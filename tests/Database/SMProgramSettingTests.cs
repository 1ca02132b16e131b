// SM's preset pricing schemes as the server keeps them: SM's AssemblyStart hands out BLLCMProgramSetting for
// 126100-126102 (the CM program-setting page's save and delete), through 050's DAL and DBHelper on the SQL
// Server stand-in of App.config. The scheme tables are made here with the columns the DAL writes.
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class SMProgramSettingTests : IDisposable
    {
        private static readonly object started = Activator.CreateInstance(typeof(ZENROVIO.BLLSM.BLLCMProgramSetting).Assembly.GetTypes().Single(t => t.Name == "AssemblyStart"));
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        private static readonly string[] Prices = { "TotalAreaPrice", "MinTotalArea", "SingleFanPrice", "SingleActiveFanAreaPrice", "MinSingleActiveFanArea",
            "TotalActiveFanAreaPrice", "MinTotalActiveFanArea", "SingleFixedFanPrice", "SingleFixedFanAreaPrice", "MinSingleFixedFanArea", "TotalFixedFanAreaPrice",
            "MinTotalFixedFanArea", "IsUseTotalAreaMLYAreaPrice", "IsUseActiveFanQtyMLYSingleFanPrice", "IsUseActiveFanAreaMLYAreaPrice", "IsUseActiveAreaMLYAreaPrice",
            "IsUseFixedFanMLYFanPrice", "IsUseFixedFanAreaMLYAreaPrice", "IsUseFixedAreaMLYAreaPrice" };

        public SMProgramSettingTests()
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

        private void Sql(string text)
        {
            DBHelper.ExecuteNonQuery(args, CommandType.Text, text, new TSDbParameterCollection());
        }

        private DataRow Run(int spType, long? scheme, long item)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("ProductionPriceID", typeof(long));
            input.Columns.Add("ItemNCodeID", typeof(long));
            input.Columns.Add("TotalAreaPrice", typeof(decimal));
            input.Rows.Add(scheme.HasValue ? (object)scheme.Value : DBNull.Value, item, 120m);
            DataTable output = ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input).Tables[0];
            return output.Rows.Count > 0 ? output.Rows[0] : null;
        }

        private long[] Schemes(string column, string table)
        {
            return DBHelper.ExecuteQuery(args, "select " + column + " from dbo." + table + " order by 1").Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])).ToArray();
        }

        [Fact]
        public void AnItemHasOneSchemeAndDeletingASchemeTakesOnlyItsOwnExtras()
        {
            long first = Convert.ToInt64(Run(126100, null, 7)["@ProductionPriceID"]);
            Assert.Equal("该物料已关联预设计价方案", Assert.ThrowsAny<Exception>(() => Run(126100, null, 7)).Message);
            long second = Convert.ToInt64(Run(126100, null, 8)["@ProductionPriceID"]);
            Assert.Equal(new[] { 7L, 8L }, Schemes("ItemNCodeID", "CMProductionPrice"));

            // A scheme keeps its own item on saving, and is not moved onto an item that has one.
            Run(126101, second, 8);
            Assert.Equal("该物料已关联预设计价方案", Assert.ThrowsAny<Exception>(() => Run(126101, second, 7)).Message);

            // Scheme 2's extra charge, then scheme 1's, whose own id is scheme 2's id: deleting scheme 2 leaves 1's.
            Sql("insert dbo.CMProductionAddPriceConfig (ProductionPriceID, ProductionAddPriceName) values (" + second + ", N'Freight')");
            Sql("insert dbo.CMProductionAddPriceConfig (ProductionPriceID, ProductionAddPriceName) values (" + first + ", N'Install')");
            Run(126102, second, 8);
            Assert.Equal(new[] { first }, Schemes("ProductionPriceID", "CMProductionPrice"));
            Assert.Equal(new[] { first }, Schemes("ProductionPriceID", "CMProductionAddPriceConfig"));
        }
    }
}
