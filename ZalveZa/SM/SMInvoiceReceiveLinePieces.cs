// The receipt and refund bills' line results (SMInvoiceReceiveAmount_Result, SMInvoiceRefund_Result, on
// SMInvoiceReceive_Result): the (grid) constructor their pages call, as their base takes it.
namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceReceiveAmount_Result
    {
        public SMInvoiceReceiveAmount_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            // a line's 实收金额 changed (typed, or by 分摊) is spread over its source details, as the advance result's is
            this.grdMain.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CurrentCellDirtyStateChanged_1);
        }
    }

    public partial class SMInvoiceRefund_Result
    {
        public SMInvoiceRefund_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
