// PM's purchase-order checks as the server runs them: PM's AssemblyStart (created as the host creates every
// part's) hands out BLLPurchaseOrderHeader for 1016800-1016809, which reads the order and its lines through
// 046's DAL and DBHelper on the SQL Server stand-in of App.config. The order tables are made here with the
// columns the reads use.
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class PMPurchaseOrderTests : IDisposable
    {
        private static readonly object started = Activator.CreateInstance(Assembly.LoadFrom(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENROVIO.BLLPM.dll")).GetType("ZENROVIO.BLLPM.Factory.AssemblyStart"));

        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public PMPurchaseOrderTests()
        {
            Assert.NotNull(started);
            if (Directory.Exists("testdata")) Directory.Delete("testdata", true);
            Sql("insert dbo.PMPurchaseOrderHeader (PurchaseOrderNo, CurrencyID, BDBillClassID) values (5, 1, 3)");
            Sql("insert dbo.PMPurchaseOrderDetail (PurchaseOrderNo) values (6)");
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

        private string Refusal(int spType, long order)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("PurchaseOrderNo", typeof(long));
            input.Rows.Add(order);
            BLLObjectBase bll = (BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType);
            return Assert.ThrowsAny<Exception>(() => bll.Execute(spType, args, input)).Message;
        }

        [Fact]
        public void AnOrderWithoutLinesIsNotApprovedAndAMissingOrderIsNotChanged()
        {
            Assert.Equal("该采购单没有明细行，不能审核！", Refusal(1016803, 5));
            Assert.Equal("该单据不存在！", Refusal(1016803, 6));
            Assert.Equal("该单据不存在！", Refusal(1016802, 7));
        }

        [Fact]
        public void ALinePromisedDaysBeforeTheBillDateIsRefused()
        {
            // the line's BLL reads the order's state and bill date through BD's bill object
            new ZENROVIO.BLLBD.Factory.AssemblyStart();
            Sql("insert dbo.PMPurchaseOrderHeader (PurchaseOrderNo, SupplierNCodeID, CurrencyID, ExchangeRate, BDBillClassID, BillDate) "
                + "values (8, 1, 1, 1, 3, '2026-03-10')");
            DataTable input = new DataTable("IN");
            input.Columns.Add("PurchaseOrderNo", typeof(long));
            input.Columns.Add("PurchaseQty", typeof(decimal));
            input.Columns.Add("PromiseDate", typeof(DateTime));
            input.Rows.Add(8L, 2m, new DateTime(2026, 3, 8));
            BLLObjectBase bll = (BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(1016900);
            Assert.Equal("承诺日期不能在单据日期前。", Assert.ThrowsAny<Exception>(() => bll.Execute(1016900, args, input)).Message);
        }
    }
}
