// SN's serial codes as the server deletes them: SN's AssemblyStart hands out BLLInvoiceSN for 1013300, whose
// DeleteSNCode runs 051's T-SQL through DBHelper on the SQL Server stand-in of App.config.
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class SNCodeDeleteTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLSN.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public SNCodeDeleteTests()
        {
            Assert.NotNull(started);
            if (Directory.Exists("testdata")) Directory.Delete("testdata", true);
            Sql("insert dbo.SMInvoiceDetailSN (InvoiceDetailID, FactFanSNQty, FactGlassSNQty, InStockedFanSNQty) values (10, 2, 0, 2)");
            Sql("insert dbo.SMInvoiceDetail (InvoiceDetailID, InvoiceNo) values (10, 8501)");
            Sql("insert dbo.IMSN (SNID, InvoiceDetailID, SNCodeType, SNStatus, SNOuStockStatus) values (1, 10, 1, 1, 0), (2, 10, 2, 1, 0), (3, 10, 1, 3, 1), (4, 10, 1, 3, 2)");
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

        private void Delete(long snID)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("SNID", typeof(long));
            input.Rows.Add(snID);
            ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(1013300)).Execute(1013300, args, input);
        }

        private int Count(string column, string table)
        {
            return Convert.ToInt32(DBHelper.ExecuteQuery(args, "select " + column + " from dbo." + table + " where InvoiceDetailID = 10").Rows[0][0]);
        }

        [Fact]
        public void DeletingACodeTakesItOffItsKindsCountAndRecountsStockedCodes()
        {
            Delete(1);
            Assert.Equal(1, Count("FactFanSNQty", "SMInvoiceDetailSN"));
            Assert.Equal(3, DBHelper.ExecuteQuery(args, "select * from dbo.IMSN").Rows.Count);

            // A count at 0 stays at 0.
            Delete(2);
            Assert.Equal(0, Count("FactGlassSNQty", "SMInvoiceDetailSN"));

            // A stocked and planned-out code: the line's stocked and out-stock counts are made again from the codes left.
            Delete(3);
            Assert.Equal(0, Count("FactFanSNQty", "SMInvoiceDetailSN"));
            Assert.Equal(1, Count("InStockedFanSNQty", "SMInvoiceDetailSN"));
            Assert.Equal(1, Count("FanOutStockPlanQty", "SMInvoiceDetail"));
            Assert.Equal(1, Count("FanOutStockFactQty", "SMInvoiceDetail"));
        }
    }
}
