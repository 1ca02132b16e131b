/*
 * Backs the refund bill edit page, whose header refund amount must match the total of its detail
 * lines. CustomAction handles three custom actions. "AddUp" sums the detail rows' real receive
 * amounts into the header. "Apportion" spreads the header amount across the detail lines. The
 * submit actions reject a zero header amount or one that differs from the detail total. Both
 * header and detail adapters are fetched lazily and cached on first use. OnChangeBillStatus
 * switches the page between edit and approved mode from the record's ApproveStatus.
 */
using System;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using System.Data;
using ZalveZa.SM.Adapter;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Presentation
{
	/// <summary>
	/// SM_InvoiceRefund_Bill表示层实现
    /// 表示层说明:退款单
	/// </summary>
	public class SMInvoiceRefund_Bill : PresentationEditPerm
    {
		public SMInvoiceRefund_Bill(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
			: base(pageParms, controls)
		{
		}
        #region 私有字段

        /// <summary>
        /// Header adapter, taken from AdapterField on the first CustomAction call and reused
        /// afterwards.
        /// </summary>
        private SMInvoiceRefund_Field refundField;
        /// <summary>
        /// Detail adapter of the first child query page, cached on first use.
        /// </summary>
        private SMInvoiceRefund_Result refundResult;
        /// <summary>
        /// Detail rows cached by "AddUp"; they are re-read only while this is null or empty.
        /// </summary>
        private DataView resultView;

        #endregion 私有字段

		#region 事件处理


		/// <summary>
		/// 自定义的Action事件
		/// </summary>
		/// <param name="strAction">Action名字</param>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void CustomAction(string strAction)
        {
            if (refundField == null)
                refundField = base.AdapterField as SMInvoiceRefund_Field;
            if (refundResult == null)
            {
                // Assumes child 0 exists and is a query page; ReceiveType is set to 9 only once,
                // when the adapter is first cached.
                refundResult = (this.PresentationChildren[0] as PresentationQuery).AdapterResult as SMInvoiceRefund_Result;
                refundResult.ReceiveType = 9;
            }

            // Header amount captured as text before any branch runs; it stays empty when the
            // header adapter is missing.
            string strAmount = "";
            if (refundField != null)
                strAmount = refundField.OriginalReceiveAmount.ToString();

            if (strAction == "AddSubmit" || strAction == "EditSubmit")//提交或者保存
            {
                if (refundField == null || refundResult == null)
                    return;
                // A zero header amount is refused before the detail total is even computed.
                if (refundField.OriginalReceiveAmount == decimal.Zero)
                {
                    throw new Exception("收款金额不能为空或者为零。");
                }
                decimal oldAmountSum = decimal.Zero;
                // SetDefaultValue returns the detail-line total through the ref argument, starting
                // from zero.
                refundResult.SetDefaultValue(ref oldAmountSum);
                // The header amount and detail total must be exactly equal, e.g. 150.50 against
                // 150.5 passes because decimal comparison ignores trailing zeros.
                if (Convert.ToDecimal(strAmount) != oldAmountSum)
                {
                    throw new Exception("明细行的合计值与单头的退款金额不一致!");
                }
            }
            else if (strAction == "AddUp")//支付汇总
            {
                if (refundResult == null)
                    return;
                if (resultView == null || resultView.Count == 0)
                    resultView = refundResult.ReadDataSource() as DataView;
                if (resultView.Count == 0)
                {
                    throw new Exception("请至少选择一张需要收款的销售订单!");
                }
                decimal subOriginalReceiveAmount = decimal.Zero;
                for (int i = 0; i < resultView.Count; i++)
                {
                    decimal thisOriginalReceiveAmount = decimal.Zero;
                    // Null amounts count as zero, so rows of 100, DBNull and 50.5 give a header
                    // amount of 150.5.
                    if (resultView[i]["OriginalRealReceiveAmount"] != DBNull.Value)
                        thisOriginalReceiveAmount = Convert.ToDecimal(resultView[i]["OriginalRealReceiveAmount"]);
                    subOriginalReceiveAmount = subOriginalReceiveAmount + thisOriginalReceiveAmount;
                }
                refundField.OriginalReceiveAmount = subOriginalReceiveAmount;
                // Returns without the submit checks, so the summed amount is only validated on a
                // later submit.
                return;
            }
            else if (strAction == "Apportion")//退款做按照实收金额自动分摊
            {
                if (refundResult == null)
                    return;
                decimal dt = Convert.ToDecimal(strAmount);
                if (dt == decimal.Zero)
                {
                    throw new Exception("请输入退款单的退款金额后再使用实收金额自动分摊功能!");
                }
                // CheckDefaultValue receives the header amount and hands back through dt what it
                // did not assign to detail lines.
                refundResult.CheckDefaultValue(ref dt);
                if (dt > decimal.Zero)
                {
                    // A positive remainder is only reported, not treated as an error; zero or
                    // negative leaves no message.
                    WinFunction.ShowNormalMessage("退款金额还余下" + dt.ToString() + "未被分摊完,请调整收款金额或者添加收款发票!");
                }
            }
        }

		
		#endregion 事件处理

        #region 状态变化事件

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            // The base handler runs first, so the view-mode check sees the status it sets.
            base.OnChangeBillStatus(e);
            DataRow dataRecord = e.DataRecord;
            // Read-only pages keep their status; only editable pages are switched below.
            if (this.EditPageStatus == "_View")
                return;

            if (dataRecord != null)
            {
                if (dataRecord.Table.Columns.Contains("ApproveStatus"))
                {
                    int appstatus = 0;
                    // A null ApproveStatus is treated as 0, which yields edit mode.
                    if (dataRecord["ApproveStatus"] != DBNull.Value)
                    { appstatus = Convert.ToInt32(dataRecord["ApproveStatus"]); }

                    // Only status 2 locks the page as approved; every other value, including
                    // records lacking the column's value, reopens editing.
                    if (appstatus == 2)
                    {
                        this.EditPageStatus = "_Approved";
                    }
                    else
                    {
                        this.EditPageStatus = "_Edit";
                    }
                }
            }
        }
        #endregion 状态变化事件

    }
}
