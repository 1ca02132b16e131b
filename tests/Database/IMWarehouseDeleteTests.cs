// IM's warehouse deletion as the server runs it: IM's AssemblyStart hands out BLLIMWarehouse for 30400, which
// refuses the system's default warehouse and runs 044's checks before deleting, through DBHelper on the SQL
// Server stand-in of App.config.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class IMWarehouseDeleteTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLIM.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public IMWarehouseDeleteTests()
        {
            Assert.NotNull(started);
            if (Directory.Exists("testdata")) Directory.Delete("testdata", true);
            for (int id = 1; id <= 5; id++)
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (4, 'W" + id + "', 'W" + id + "')");
                Sql("insert dbo.IMWarehouse (NCodeItemID, IsSystemDefault) values (" + id + ", " + (id == 1 ? 1 : 0) + ")");
            }
            Sql("insert dbo.IMLocation (NCodeItemID, WarehouseItemID) values (100, 2)");
            Sql("insert dbo.IMStockBillHeader (StockBillNo, WarehouseNCodeID, IsCanceled) values (7, 3, 1), (8, 4, 0)");
            Sql("insert dbo.IMStockBillDetail (StockBillDetailID, StockBillNo) values (70, 7), (80, 8)");
            Sql("insert dbo.MMItemCompany (ItemCompanyID, DefaultWarehouseNCodeID) values (9, 5)");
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

        private void Delete(long warehouse)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("NCodeItemID", typeof(long));
            input.Rows.Add(warehouse);
            ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(30400)).Execute(30400, args, input);
        }

        private int Left(string table)
        {
            return DBHelper.ExecuteQuery(args, "select * from dbo." + table).Rows.Count;
        }

        [Fact]
        public void AWarehouseInUseIsKeptAndAFreeOneLeavesWithItsCode()
        {
            Assert.Equal(90011, Assert.Throws<TSDbException>(() => Delete(1)).ErrorCode);
            // Its locations, a live stock bill, an item's default warehouse: each keeps the warehouse.
            foreach (long used in new long[] { 2, 4, 5 })
                Assert.Equal(80000, ((global::SqlServerStandIn.SqlStandInException)Assert.ThrowsAny<DbException>(() => Delete(used))).Number);
            Assert.Equal(5, Left("IMWarehouse"));

            // A cancelled bill does not hold it.
            Delete(3);
            Assert.Equal(4, Left("IMWarehouse"));
            Assert.Equal(0, DBHelper.ExecuteQuery(args, "select * from dbo.BDNCode where NCode = 'W3'").Rows.Count);
            Assert.Equal(4, Left("BDNCode"));
        }
    }
}
