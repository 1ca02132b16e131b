/*
 * Handles toolbar clicks on the sales refund edit page, taking the refund header result and the
 * source detail result from the first two child query presentations and keeping them in fields.
 * Only the AddSubmit and EditSubmit buttons get extra work. Before the base handling runs, the
 * header's amount check must pass, then the details get AfterDeleteRow and the header selection is
 * cleared. After the base handling, the details' original amounts are updated.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 销售退款按钮
    /// </summary>
    public class SMInvoiceRefund_Button : AdapterButtonToolStripPerm
    {
        public SMInvoiceRefund_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }

        /// <summary>
        /// 退款主表结果
        /// </summary>
        private SMInvoiceRefund_Result refundResult;

        /// <summary>
        /// 来源明细结果
        /// </summary>
        private SMInvoiceReceiveDetailSourceDetail_Result detailResult;

        /// <summary>
		/// 按钮按下后事件
		/// </summary>
		/// <param name="sender">事件来源</param>
		/// <param name="e">事件数据</param>
        protected override void OnButtonClicked(object sender, EventArgs e)
        {
            ZalveZa.Presentation.PresentationEdit pasem = this.Presentation as ZalveZa.Presentation.PresentationEdit;
            // Each result is looked up only while its field is null and is then reused on later
            // clicks; child 0 must be the refund query and child 1 the detail query for the casts
            // to yield them.
            if (this.refundResult == null)
            {
                this.refundResult = (pasem.PresentationChildren[0] as ZalveZa.Presentation.PresentationQuery).AdapterResult as SMInvoiceRefund_Result;
            }
            if (this.detailResult == null)
            {
                this.detailResult = (pasem.PresentationChildren[1] as ZalveZa.Presentation.PresentationQuery).AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
            }

            ToolStripButton tsb = sender as ToolStripButton;
            // Any other button name, or a sender that is not a ToolStripButton, skips the checks
            // and goes straight to the base handler.
            bool bsubmit = tsb != null && (tsb.Name == "AddSubmit" || tsb.Name == "EditSubmit");
            if (bsubmit)
            {
                string smsg = null;
                bool bpass = true;
                this.refundResult.CheckAmount(ref smsg, ref bpass);
                // CheckAmount reports through both ref values. A non-empty message is shown and
                // ends the click, while a false flag with no message ends it silently.
                if (!string.IsNullOrEmpty(smsg))
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage(smsg);
                    return;
                }
                if (!bpass)
                {
                    return;
                }
                this.detailResult.AfterDeleteRow(true, 0L, 0, 0);
                this.refundResult.ClearSelection();
            }

            base.OnButtonClicked(sender, e);

            if (bsubmit)
            {
                // This runs only after the base handler has returned, and only for the two submit
                // buttons.
                this.detailResult.UpdateOriAmount();
            }
        }
    }
}
