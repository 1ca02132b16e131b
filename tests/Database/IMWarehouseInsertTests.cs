// IM's warehouse insert as the server runs it: IM's AssemblyStart hands out BLLIMWarehouse for 30401, which
// inserts the warehouse (044's DALIMWarehouse) and its default location (044's DALIMLocation) in one
// transaction on the SQL Server stand-in of App.config.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class IMWarehouseInsertTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLIM.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public IMWarehouseInsertTests()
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

        [Fact]
        public void AWarehouseIsInsertedWithItsDefaultLocation()
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("NCodeName", typeof(string));
            input.Columns.Add("WarehouseItemType", typeof(int));
            input.Columns.Add("WarehouseType", typeof(int));
            input.Rows.Add("Main", 1, 0);
            ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(30401)).Execute(30401, args, input);

            DataRow warehouse = DBHelper.ExecuteQuery(args, "select NCodeItemID, DefaultLocationNCodeID from dbo.IMWarehouse").Rows[0];
            DataTable location = DBHelper.ExecuteQuery(args, "select l.NCodeItemID, l.WarehouseItemID, c.NCodeName from dbo.IMLocation l inner join dbo.BDNCode c on c.NCodeItemID = l.NCodeItemID");
            Assert.Equal(1, location.Rows.Count);
            Assert.Equal(Convert.ToInt64(warehouse["DefaultLocationNCodeID"]), Convert.ToInt64(location.Rows[0]["NCodeItemID"]));
            Assert.Equal(Convert.ToInt64(warehouse["NCodeItemID"]), Convert.ToInt64(location.Rows[0]["WarehouseItemID"]));
            Assert.Equal("Main仓位", location.Rows[0]["NCodeName"]);
        }
    }
}
