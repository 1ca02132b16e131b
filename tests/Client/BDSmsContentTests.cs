using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BD;
using ZalveZa.Data;

namespace Tests.Client
{
    /// <summary>
    /// BD's SMS settings: SetSMSContent builds the message for an approved order from the order's lines, its door
    /// parameters and the SMS template of the order's stage, all read through the data gateway. The server is a
    /// fake behind WSSynCaller's Transport seam.
    /// </summary>
    public class BDSmsContentTests : IDisposable
    {
        private readonly List<KeyValuePair<int, string>> views = new List<KeyValuePair<int, string>>();
        private DataTable lines;
        private DataTable template;

        public BDSmsContentTests()
        {
            lines = new DataTable("Result");
            foreach (string c in new[] { "InvoiceNo", "CustomerNCodeID", "InvoiceInStockStatus", "InvoiceDispatchStatus", "BOMDoorHeaderID", "ItemName" })
                lines.Columns.Add(c, typeof(string));
            lines.Columns.Add("InvoiceQty", typeof(decimal));
            lines.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
            lines.Rows.Add("5001", "77", "2", "2", "9", "Door A", 2m, 120.5m);
            lines.Rows.Add("5001", "77", "2", "2", "9", "Door B", 1.5m, 120.5m);
            template = Template("Order [InvoiceNo]: {[ItemName] x[InvoiceQty] H[DoorParm_H]}");
            WSSynCaller.Transport = Serve;
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private static DataTable Template(string body)
        {
            DataTable t = new DataTable("Result");
            t.Columns.Add("SMSFormulaField", typeof(string));
            t.Columns.Add("SMSStart", typeof(string));
            t.Columns.Add("SMSEnd", typeof(string));
            t.Rows.Add(body, "Hi:", " Bye");
            return t;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            DataRow parms = WSSynCaller.UnpackDataSet(command).Tables["Parms"].Rows[0];
            int view = Convert.ToInt32(parms["ViewType"]);
            views.Add(new KeyValuePair<int, string>(view, Convert.ToString(parms["Filter"])));
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataTable result;
            if (view == 1000000)
                result = lines.Copy();
            else if (view == 34901)
            {
                result = new DataTable("Result");
                result.Columns.Add("BOMParmCode", typeof(string));
                result.Columns.Add("BOMDoorParmValue", typeof(string));
                result.Rows.Add("W", "900");
                result.Rows.Add("H", "2100");
            }
            else
                result = template == null ? new DataTable("Result") : template.Copy();
            DataSet answer = new DataSet("OUT");
            answer.Tables.Add(result);
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void TheMessageRepeatsTheBracedPartForEveryOrderLine()
        {
            long customer;
            string sms = new SetSMSContent().GetSMS(5001, out customer);

            Assert.Equal("Hi:Order 5001: Door A x2 H2100，\nDoor B x1.50 H2100，\n Bye", sms);
            Assert.Equal(77L, customer);
            Assert.Equal(new KeyValuePair<int, string>(1000000, "InvoiceNo = 5001 and ApproveStatus = 2"), views[0]);
            Assert.Equal(new KeyValuePair<int, string>(34901, "BOMDoorHeaderID = 9"), views[1]);
            // dispatched (2) wins over in stock (2): the dispatch template
            Assert.Equal(new KeyValuePair<int, string>(1009801, "OrderType = 2"), views[2]);
        }

        [Fact]
        public void AnOrderInStockButNotDispatchedTakesTheStockTemplate()
        {
            foreach (DataRow r in lines.Rows)
                r["InvoiceDispatchStatus"] = DBNull.Value;
            long customer;
            new SetSMSContent().GetSMS(5001, out customer);

            Assert.Equal("OrderType = 1", views[2].Value);
        }

        [Fact]
        public void HeaderAmountsLoseTheirZeroCentsAndATrailingCommaBecomesAFullStop()
        {
            template = Template("Order [InvoiceNo] comes to [OriginalInvoiceAmount],");
            long customer;
            Assert.Equal("Hi:Order 5001 comes to 120.50。 Bye", new SetSMSContent().GetSMS(5001, out customer));

            foreach (DataRow r in lines.Rows)
                r["OriginalInvoiceAmount"] = 120m;
            Assert.Equal("Hi:Order 5001 comes to 120。 Bye", new SetSMSContent().GetSMS(5001, out customer));
        }

        [Fact]
        public void WithoutATemplateForTheStageTheMessageIsEmptyButTheCustomerIsKnown()
        {
            template = null;
            long customer;
            string sms = new SetSMSContent().GetSMS(5001, out customer);

            Assert.Equal("", sms);
            Assert.Equal(77L, customer);
        }

        [Fact]
        public void AnOrderThatIsNotApprovedGivesNoMessageAndNoCustomer()
        {
            lines.Rows.Clear();
            long customer;
            string sms = new SetSMSContent().GetSMS(5001, out customer);

            Assert.Equal("", sms);
            Assert.Equal(0L, customer);
            Assert.Single(views);
        }
    }
}
