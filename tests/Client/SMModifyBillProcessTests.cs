using System;
using System.Data;
using System.Windows.Forms;
using Xunit;
using ZalveZa.SM.ModifyBill;

namespace Tests.Client
{
    /// <summary>
    /// SM 068, change requests: the approval flow of a change request (UCModifyBillProcess) shows the applicant's
    /// step and then only the steps the request needs (stock checker, producer, receiver), each one active once
    /// its handler has answered, laid out top to bottom.
    /// </summary>
    public class SMModifyBillProcessTests
    {
        private static DataView Request(int status, bool stocker, int stockerStatus, bool producer, bool receiver, int receiverStatus)
        {
            DataTable t = new DataTable();
            foreach (string c in new[] { "ModifyApplyer", "ModifyApplyTime", "ProducerName", "ProducerApproveTime", "ProducerExplain",
                "StockerName", "StockerApproveTime", "StockerExplain", "ReceiverName", "FinancerApproveTime", "ReceiverExplain" })
                t.Columns.Add(c, typeof(string));
            t.Columns.Add("BillModifyStatus", typeof(int));
            t.Columns.Add("IsNeedProducerApprove", typeof(bool));
            t.Columns.Add("IsNeedStockerApprove", typeof(bool));
            t.Columns.Add("IsNeedReceiverApprove", typeof(bool));
            t.Columns.Add("ProducerApproveStatus", typeof(short));
            t.Columns.Add("StockerApproveStatus", typeof(short));
            t.Columns.Add("ReceiverApproveStatus", typeof(short));
            DataRow r = t.NewRow();
            r["ModifyApplyer"] = "Li  ";
            r["ModifyApplyTime"] = "2026-12-01";
            r["StockerName"] = "Wang";
            r["StockerApproveTime"] = "2026-12-02";
            r["StockerExplain"] = "checked";
            r["ReceiverName"] = "Zhao";
            r["BillModifyStatus"] = status;
            r["IsNeedStockerApprove"] = stocker;
            r["IsNeedProducerApprove"] = producer;
            r["IsNeedReceiverApprove"] = receiver;
            r["StockerApproveStatus"] = stockerStatus;
            r["ReceiverApproveStatus"] = receiverStatus;
            t.Rows.Add(r);
            return t.DefaultView;
        }

        [Fact]
        public void Flow_ShowsTheNeededSteps_ActiveOnceAnswered()
        {
            using (UCModifyBillProcess flow = new UCModifyBillProcess())
            using (LinkLabel view = new LinkLabel())
            {
                flow.Size = new System.Drawing.Size(281, 245);
                flow.BeginAjustItem(Request(3, true, 2, false, true, 0), view);

                Assert.True(view.Enabled);
                Assert.Equal(3, flow.Controls.Count);
                UCModifyBillProcessItem applyer = (UCModifyBillProcessItem)flow.Controls[0];
                UCModifyBillProcessItem stocker = (UCModifyBillProcessItem)flow.Controls[1];
                UCModifyBillProcessItem receiver = (UCModifyBillProcessItem)flow.Controls[2];
                Assert.True(applyer.Enabled);
                Assert.Equal("(Li   2026-12-01)", applyer.ProcessInfo);
                Assert.True(stocker.Enabled);
                Assert.Equal("(Wang   2026-12-02)", stocker.ProcessInfo);
                Assert.Equal("checked", stocker.ApproveDescription);
                Assert.False(receiver.Enabled);
                Assert.Equal("", receiver.ProcessInfo);
                Assert.True(applyer.Top < stocker.Top && stocker.Top < receiver.Top);
            }
        }

        [Fact]
        public void Flow_NotYetSubmitted_OrEmpty()
        {
            using (UCModifyBillProcess flow = new UCModifyBillProcess())
            using (LinkLabel view = new LinkLabel())
            {
                flow.BeginAjustItem(Request(1, false, 0, false, false, 0), view);
                Assert.False(view.Enabled);
                Assert.Equal(1, flow.Controls.Count);
                Assert.False(flow.Controls[0].Enabled);

                // no request rows: the flow shown before stays as it was
                DataView none = Request(1, false, 0, false, false, 0);
                none.RowFilter = "BillModifyStatus = 99";
                flow.BeginAjustItem(none, view);
                Assert.Equal(1, flow.Controls.Count);
            }
        }
    }
}
