// RP's other-payment bill as the server runs it: RP's AssemblyStart (created as the host creates every part's)
// hands out BLLRPOtherPaymentHeader for 1109700-1109704; its checks read the bill through 048's DAL and
// DBHelper on the SQL Server stand-in of App.config (its tables as RP's section of the schema makes them).
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class RPOtherPaymentTests : IDisposable
    {
        private static readonly object started = Start();

        private static object Start()
        {
            new ZENROVIO.BLLBD.Factory.AssemblyStart();
            return Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENROVIO.BLLRP.dll")).GetType("ZENROVIO.BLLRP.Factory.AssemblyStart"));
        }

        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public RPOtherPaymentTests()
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

        private string Refusal(int spType, object supplier, object customer)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("OtherPaymentNo", typeof(long));
            input.Columns.Add("SupplierNCodeID", typeof(long));
            input.Columns.Add("CustomerNCodeID", typeof(long));
            input.Rows.Add(9L, supplier, customer);
            BLLObjectBase bll = (BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType);
            return Assert.ThrowsAny<Exception>(() => bll.Execute(spType, args, input)).Message;
        }

        [Fact]
        public void ABillIsForASupplierOrACustomerAndAMissingBillIsNotUpdated()
        {
            Assert.Equal("客户与供应商要输入其中一个。", Refusal(1109700, DBNull.Value, DBNull.Value));
            Assert.Equal("不能同时输入客户与供应商。", Refusal(1109700, 3L, 4L));
            Assert.Equal("不能同时输入客户与供应商。", Refusal(1109701, 3L, 4L));
            Assert.Equal("单据已不存在", Refusal(1109701, 3L, DBNull.Value));
        }
    }
}
