// Record locks as the server host takes them (049's DALSBLocker through 038's DataOpeartion) and frees them
// through SBBase's own codes, its AssemblyStart created as the host creates it: 1006400 unlocks one record,
// 1006500 ends a session with its locks. The T-SQL runs on the SQL Server stand-in of App.config.
using System;
using System.Data;
using System.IO;
using System.Reflection;
using CYSAREX.DWPUB.BLL;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class SBBaseLockTests : IDisposable
    {
        private static readonly object started = Activator.CreateInstance(Assembly.LoadFrom(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENROVIO.BLLSBBase.dll")).GetType("ZENROVIO.BLLSBBase.Factory.AssemblyStart"));

        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public SBBaseLockTests()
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

        private byte? Lock(long session, string key, out t_BigID locker)
        {
            t_Bool locked = new t_Bool();
            ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBLocker().SBLocker_Lock(args, new t_BigID(session), out locker,
                new t_nUser("admin"), new t_Desc("vSMInvoiceHeader"), new t_nDesc(key), new t_nDesc("order"), ref locked);
            return locked.Value;
        }

        private void Run(int spType, string first, long firstValue, string second, long secondValue)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add(first, typeof(long));
            input.Columns.Add(second, typeof(long));
            input.Rows.Add(firstValue, secondValue);
            ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        [Fact]
        public void ARecordIsLockedOnceTillItsUnlockOrItsSessionsEnd()
        {
            t_BigID locker, refused, other;
            Assert.Equal((byte)1, Lock(1, "7", out locker));
            Assert.NotNull(locker.Value);
            // Another session is refused the record and gets no lock; another record is free.
            Assert.Equal((byte)0, Lock(2, "7", out refused));
            Assert.Null(refused.Value);
            Assert.Equal((byte)1, Lock(2, "8", out other));

            Run(1006400, "SessionID", 1, "LockerID", locker.Value.Value);
            Assert.Equal((byte)1, Lock(2, "7", out other));

            // Ending session 2 frees both its records, and only its own.
            Assert.Equal((byte)1, Lock(1, "9", out locker));
            Run(1006500, "SessionID", 2, "SessionIDActive", 2);
            DataTable left = DBHelper.ExecuteQuery(args, "select SessionID, LockPKeyValue from dbo.SBLocker");
            Assert.Equal(1, left.Rows.Count);
            Assert.Equal("9", left.Rows[0]["LockPKeyValue"]);
            Assert.Equal((byte)1, Lock(1, "7", out locker));
        }
    }
}
