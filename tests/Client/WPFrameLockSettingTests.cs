// The server half of WP's frame locks (the lock setting page frmWPFrameLockConfig_q is pending on the
// client): WP's AssemblyStart hands out BLLWPFrameLockSetting for 1991400-1991402, which saves a lock with
// its size, lock core and pictures through 053's DAL to the SQL Server stand-in of App.config.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Client
{
    public class WPFrameLockSettingTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPFrameLockSettingTests()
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

        private DataSet Run(int spType, long? id, string name, decimal width, byte[] image)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("FrameLockSettingID", typeof(long));
            input.Columns.Add("FrameLockSettingName", typeof(string));
            input.Columns.Add("LockReallyWidth", typeof(decimal));
            input.Columns.Add("LockReallyHeight", typeof(decimal));
            input.Columns.Add("LockCoreX", typeof(decimal));
            input.Columns.Add("LockCoreY", typeof(decimal));
            input.Columns.Add("FrameLockImg", typeof(byte[]));
            input.Columns.Add("FrameLockThumbImg", typeof(byte[]));
            input.Rows.Add(id.HasValue ? (object)id.Value : DBNull.Value, name, width, 180m, width / 2, 90m, image, image);
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private DataTable Locks()
        {
            return DBHelper.ExecuteQuery(args, "select FrameLockSettingID, FrameLockSettingName, LockReallyWidth, LockCoreX, FrameLockImg, CreatedBy from dbo.WPFrameLockSetting");
        }

        [Fact]
        public void LockIsSavedWithItsPictureEditedAndDeleted()
        {
            long id = Convert.ToInt64(Run(1991400, null, "执手锁", 40m, new byte[] { 1, 2, 3 }).Tables[0].Rows[0]["@FrameLockSettingID"]);
            DataRow saved = Locks().Rows[0];
            Assert.Equal(id, Convert.ToInt64(saved["FrameLockSettingID"]));
            Assert.Equal(20m, Convert.ToDecimal(saved["LockCoreX"]));
            Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])saved["FrameLockImg"]);
            Assert.Equal("admin", saved["CreatedBy"]);

            Run(1991401, id, "月牙锁", 60m, new byte[] { 9 });
            saved = Locks().Rows[0];
            Assert.Equal("月牙锁", saved["FrameLockSettingName"]);
            Assert.Equal(60m, Convert.ToDecimal(saved["LockReallyWidth"]));
            Assert.Equal(new byte[] { 9 }, (byte[])saved["FrameLockImg"]);

            Run(1991402, id, "月牙锁", 60m, null);
            Assert.Equal(0, Locks().Rows.Count);
        }
    }
}
