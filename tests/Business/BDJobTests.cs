// BD's short-message job as the server runs it: BD's AssemblyStart hands out BLLSMSMobileMsg for 1009807,
// its Insert splits the receiver's numbers and saves a message for each in one transaction, through the
// BD DAL and DBHelper to the SQL Server stand-in of the test assembly's App.config.
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Business
{
    public class BDJobTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLBD.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public BDJobTests()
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

        private DataSet Send(string numbers)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("MsgReceiverType", typeof(byte));
            input.Columns.Add("MsgReceiverName", typeof(string));
            input.Columns.Add("MobilePhoneNo", typeof(string));
            input.Columns.Add("MobileMsgContent", typeof(string));
            input.Rows.Add((byte)1, "Zhang", numbers, "Order 7 is ready");
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(1009807)).Execute(1009807, args, input);
        }

        private DataTable Saved()
        {
            return DBHelper.ExecuteQuery(args, "select MobileMsgID, MobilePhoneNo, MsgSentBy from dbo.MCMobileMsg order by MobileMsgID");
        }

        [Fact]
        public void MessageIsSavedForEachNumberAndABadNumberSavesNone()
        {
            // ';' and '/' separate numbers as ',' does; the id handed back is the last row's.
            DataSet answer = Send("13900000001;13900000002/13900000003");
            DataTable rows = Saved();
            Assert.Equal(new[] { "13900000001", "13900000002", "13900000003" }, new[] { rows.Rows[0][1], rows.Rows[1][1], rows.Rows[2][1] });
            Assert.Equal("admin", rows.Rows[0][2]);
            Assert.Equal(Convert.ToInt64(rows.Rows[2][0]), Convert.ToInt64(answer.Tables[0].Rows[0]["@MobileMsgID"]));

            // A number with a letter stops the job inside its transaction: the first number is not kept.
            Exception bad = Assert.ThrowsAny<Exception>(() => Send("13900000004,1390000a005"));
            Assert.Contains("Zhang", bad.Message);
            Assert.Equal(3, Saved().Rows.Count);

            Exception none = Assert.ThrowsAny<Exception>(() => Send(" "));
            Assert.Contains("Zhang", none.Message);
        }

        [Fact]
        public void ASeparatorAtTheEndSavesNoBlankNumber()
        {
            Send("13900000001;13900000002;");
            DataTable rows = Saved();
            Assert.Equal(new object[] { "13900000001", "13900000002" }, rows.Rows.Cast<DataRow>().Select(r => r[1]).ToArray());
        }
    }
}
