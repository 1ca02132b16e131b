// The bill-status checks of 043's DALBDBill as PM's purchase-order approve runs them: PM's AssemblyStart hands
// out BLLPurchaseOrderHeader, whose approve asks BD's BLLBDBill (1009900, reading SBBase's setting) to verify the order's state before
// writing it, on the SQL Server stand-in of App.config. The order tables are made here with the columns used.
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class BDBillStatusTests : IDisposable
    {
        private static readonly object started = Start();

        private static object Start()
        {
            new ZENROVIO.BLLBD.Factory.AssemblyStart();
            foreach (string part in new[] { "SBBase", "PM" })
                Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENROVIO.BLL" + part + ".dll")).GetType("ZENROVIO.BLL" + part + ".Factory.AssemblyStart"));
            return true;
        }
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public BDBillStatusTests()
        {
            Assert.NotNull(started);
            if (Directory.Exists("testdata")) Directory.Delete("testdata", true);
            Sql("insert dbo.PMPurchaseOrderHeader (PurchaseOrderNo, CurrencyID, BDBillClassID) values (5, 1, 3)");
            Sql("insert dbo.PMPurchaseOrderDetail (PurchaseOrderNo) values (5)");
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

        private void Run(int spType, long order)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("PurchaseOrderNo", typeof(long));
            input.Rows.Add(order);
            ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        [Fact]
        public void AnOrderPassesItsStatusCheckOnceAndAnApprovedOrderIsNotApprovedAgain()
        {
            Run(1016803, 5);
            DataRow order = DBHelper.ExecuteQuery(args, "select ApproveStatus, BillVersionDone from dbo.PMPurchaseOrderHeader where PurchaseOrderNo = 5").Rows[0];
            Assert.Equal(2, Convert.ToInt32(order["ApproveStatus"]));
            Assert.True(Convert.ToBoolean(order["BillVersionDone"]));
            // 63039: the bill's state does not allow the change.
            Assert.Contains("63039", Assert.ThrowsAny<Exception>(() => Run(1016803, 5)).Message);
        }
    }
}
