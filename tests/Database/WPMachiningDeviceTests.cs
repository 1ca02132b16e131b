// WP's machining devices as the server keeps them (the machines the machining code, lock hole and drain hole
// settings name): WP's AssemblyStart hands out BLLWPDevice for 1242600-1242602, which saves a device through
// 053's DAL on the SQL Server stand-in of App.config and refuses a second device of the same maker and model,
// naming the maker as the constant configuration spells it.
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class WPMachiningDeviceTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPMachiningDeviceTests()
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

        private DataSet Run(int spType, int? id, string model, int maker)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("WPDeviceID", typeof(int));
            input.Columns.Add("WPDeviceModel", typeof(string));
            input.Columns.Add("WPDeviceFactory", typeof(int));
            input.Columns.Add("WPDeviceType", typeof(int));
            input.Rows.Add(id.HasValue ? (object)id.Value : DBNull.Value, model, maker, 2);
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private DataTable Devices()
        {
            return DBHelper.ExecuteQuery(args, "select WPDeviceID, WPDeviceModel, WPDeviceFactory from dbo.WPDevice order by WPDeviceID");
        }

        [Fact]
        public void ASecondDeviceOfTheSameMakerAndModelIsRefused()
        {
            int id = Convert.ToInt32(Run(1242600, null, "X-100", 1).Tables[0].Rows[0]["@WPDeviceID"]);
            Assert.Equal("X-100", Devices().Rows[0]["WPDeviceModel"]);

            TSDbException refused = Assert.Throws<TSDbException>(() => Run(1242600, null, "X-100", 1));
            Assert.Equal(60004, refused.ErrorCode);
            Assert.Contains("【大族】", refused.Message);
            Assert.Contains("【X-100】", refused.Message);
            Assert.Single(Devices().Rows.Cast<DataRow>());

            Run(1242600, null, "X-100", 3);
            Assert.Equal(2, Devices().Rows.Count);

            Run(1242602, id, "", 0);
            Assert.Equal(3, Convert.ToInt32(Assert.Single(Devices().Rows.Cast<DataRow>())["WPDeviceFactory"]));
        }

        [Fact]
        public void ADeviceKeepingItsMakerAndModelCanBeUpdated()
        {
            int id = Convert.ToInt32(Run(1242600, null, "X-100", 1).Tables[0].Rows[0]["@WPDeviceID"]);
            Run(1242601, id, "X-100", 1);
            Assert.Equal("X-100", Assert.Single(Devices().Rows.Cast<DataRow>())["WPDeviceModel"]);
        }
    }
}
