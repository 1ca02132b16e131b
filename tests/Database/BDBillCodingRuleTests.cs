// BD's bill-coding rule lines as the server keeps them: BD's AssemblyStart hands out BLLBDBillCodingRule for
// 39500 (the coding-rule page's new line), through 043's DAL and DBHelper on the SQL Server stand-in of
// App.config.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class BDBillCodingRuleTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLBD.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public BDBillCodingRuleTests()
        {
            Assert.NotNull(started);
            if (Directory.Exists("testdata")) Directory.Delete("testdata", true);
            Sql("insert dbo.BDBillCodingRuleHeader (BDBillClassID) values (3)");
            Sql("insert dbo.BDBillCodingRuleHeader (BDBillClassID) values (220)");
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

        private long Line(string fill, string replace)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("BDBillClassID", typeof(long));
            input.Columns.Add("CodingLevel", typeof(int));
            input.Columns.Add("CodingFormat", typeof(string));
            input.Columns.Add("CodingLength", typeof(decimal));
            input.Columns.Add("FillInSymbol", typeof(string));
            input.Columns.Add("ReplaceSymbol", typeof(string));
            input.Rows.Add(220L, 1, "yyyyMM", 6m, fill, replace);
            return Convert.ToInt64(((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(39500)).Execute(39500, args, input).Tables[0].Rows[0]["@BillCodingRuleID"]);
        }

        /// <summary>A bill of a class with its rule header (its flags bit columns, read as Boolean) and no rule in use is
        /// numbered by the class's prefix, as the stock, sales and receipt BLLs number their bills (Verify_New).</summary>
        [Fact]
        public void AClassWithARuleHeaderNumbersItsBillByItsPrefix()
        {
            Sql("insert dbo.BDBillCodingRuleHeader (BDBillClassID) values (103)");
            CYSAREX.DWPUB.BLL.t_nDesc coding = new CYSAREX.DWPUB.BLL.t_nDesc("");
            CYSAREX.DWPUB.BLL.t_ID max;
            new ZENROVIO.BLLBD.BLLBDBillCoding().Verify_New(args, new CYSAREX.DWPUB.BLL.t_ID(103), new CYSAREX.DWPUB.BLL.t_DTSmall(new DateTime(2026, 12, 14)),
                new CYSAREX.DWPUB.BLL.t_Table(null), ref coding, out max);
            Assert.StartsWith("PY", coding.Value);
        }

        /// <summary>A door order numbered with no header passed in takes its date segment from the order fetched by its key.</summary>
        [Fact]
        public void ABillNumberedWithoutItsHeaderTakesTheDateOfTheFetchedBill()
        {
            Sql("insert dbo.BDBillCodingRuleHeader (BDBillClassID, UseBillCodingRule, CodingCreateType, BillNoAddType) values (11, 1, 1, 1)");
            Sql("insert dbo.BDBillCodingRule (BillCodingRuleHeaderNo, BDBillClassID, CodingLevel, ItemSourceID, CodingFormat, CodingLength, FillInSymbol, ReplaceSymbol) values (3, 11, 1, 1, '7', 6, '0', '')");
            Sql("insert dbo.BDBillCodingRule (BillCodingRuleHeaderNo, BDBillClassID, CodingLevel, ItemSourceID, CodingLength, FillInSymbol, ReplaceSymbol) values (3, 11, 2, 2, 3, '0', '')");
            Sql("insert dbo.SMInvoiceHeader (BillDate) values ('2026-01-05')");
            long invoiceNo = Convert.ToInt64(DBHelper.ExecuteQuery(args, "select max(InvoiceNo) from dbo.SMInvoiceHeader").Rows[0][0]);
            CYSAREX.DWPUB.BLL.t_nDesc coding = new CYSAREX.DWPUB.BLL.t_nDesc("");
            CYSAREX.DWPUB.BLL.t_Bool used;
            new ZENROVIO.BLLBD.BLLBDBillCodingRule().CreateBillCoding_New(args, new CYSAREX.DWPUB.BLL.t_BigID(11), new CYSAREX.DWPUB.BLL.t_BigID(invoiceNo),
                new CYSAREX.DWPUB.BLL.t_Table(null), new CYSAREX.DWPUB.BLL.t_Table(null), new CYSAREX.DWPUB.BLL.t_Desc("BillCoding"), ref coding, new CYSAREX.DWPUB.BLL.t_Bool((byte)0), out used);
            Assert.Equal("260105001", coding.Value);
        }

        /// <summary>A serial asked for with no bill date counts on today's year and month.</summary>
        [Fact]
        public void ASerialWithNoDateIsCountedOnTodaysMonth()
        {
            CYSAREX.DWPUB.BLL.t_BigID codingID;
            CYSAREX.DWPUB.BLL.t_ID max;
            new ZENROVIO.BLLBD.BLLBDBillCoding().GetMaxIndex(args, new CYSAREX.DWPUB.BLL.t_BigID(220), out codingID, new CYSAREX.DWPUB.BLL.t_Bool((byte)1), out max,
                new CYSAREX.DWPUB.BLL.t_DTSmall());
            DataRow saved = DBHelper.ExecuteQuery(args, "select BillDateYear, BillDateMonth from dbo.BDBillCoding where BDBillClassID = 220").Rows[0];
            Assert.Equal(DateTime.Today.Year, Convert.ToInt32(saved["BillDateYear"]));
            Assert.Equal(DateTime.Today.Month, Convert.ToInt32(saved["BillDateMonth"]));
        }

        /// <summary>The counter the rule header makes for a class with none yet comes back with its ID.</summary>
        [Fact]
        public void ANewCounterOfTheRuleHeaderComesBackWithItsID()
        {
            Sql("update dbo.BDBillCodingRuleHeader set BillNoAddType = 2 where BDBillClassID = 220");
            CYSAREX.DWPUB.BLL.t_BigID codingID = new CYSAREX.DWPUB.BLL.t_BigID(0L);
            CYSAREX.DWPUB.BLL.t_ID max = new CYSAREX.DWPUB.BLL.t_ID(0);
            new ZENROVIO.BLLBD.BLLBDBillCodingRuleHeader().UpdateBillCoding(args, ref codingID, new CYSAREX.DWPUB.BLL.t_BigID(220), ref max);
            Assert.Equal(Convert.ToInt64(DBHelper.ExecuteQuery(args, "select BillCodingID from dbo.BDBillCoding where BDBillClassID = 220").Rows[0][0]), codingID.Value);
            Assert.Equal(1, max.Value);
        }

        [Fact]
        public void ALineJoinsItsClassRuleAndNoSymbolHoldsTheSeparator()
        {
            long id = Line("0", null);
            DataRow saved = DBHelper.ExecuteQuery(args, "select BillCodingRuleID, BillCodingRuleHeaderNo, ReplaceSymbol from dbo.BDBillCodingRule").Rows[0];
            Assert.Equal(id, Convert.ToInt64(saved["BillCodingRuleID"]));
            Assert.Equal(2L, Convert.ToInt64(saved["BillCodingRuleHeaderNo"]));
            Assert.Equal("", saved["ReplaceSymbol"]);

            foreach (string[] symbols in new[] { new[] { "0#", "" }, new[] { "0", "#" } })
            {
                DbException refused = Assert.ThrowsAny<DbException>(() => Line(symbols[0], symbols[1]));
                Assert.Equal(80000, ((global::SqlServerStandIn.SqlStandInException)refused).Number);
            }
            Assert.Equal(1, DBHelper.ExecuteQuery(args, "select * from dbo.BDBillCodingRule").Rows.Count);
        }
    }
}
