/*
 * Runs the header of a receipt bill form. It checks the header's receipt amount and spreads it
 * over the detail rows, which belong to the adapter result of the first child presentation. It
 * also totals those rows back into the header and checks before add or edit submits that header
 * and rows agree. The detail result and the header field object are fetched on first use and
 * cached in fields, so later actions reuse them. The "EnterAdd" action sets a flag that makes the
 * next "AddUp" re-read the detail data source instead of reusing its cached view. Bill status
 * changes switch the page between edit and approved states.
 */
using System;
using System.Linq;
using ZalveZa.Presentation;
using System.Windows.Forms;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.Helper;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 收款单表头的表示逻辑
    /// </summary>
    public partial class SMInvoiceReceiveAmount_Bill : ZalveZa.Presentation.PresentationEditPerm
    {
        /// <summary>
        /// Hands page parameters and controls straight to the base class; this class has no setup
        /// of its own.
        /// </summary>
        public SMInvoiceReceiveAmount_Bill(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// 窗体加载时设置相关属性
        /// </summary>
        private void PresentationEdit_Load(object sender, string th)
        {

			// This title is also sent as BDBillCodeName when the "SendMsg" action opens its
			// dialog.
			PageTitle = "收款单";

        }

        /// <summary>
        /// Cached detail result from PresentationChildren[0]; it stays null until the first action,
        /// so the page needs at least one child presentation.
        /// </summary>
        Adapter.SMInvoiceReceiveAmount_Result sourceAdapterResult = null;

        /// <summary>
        /// Header field object cast from AdapterField; if the cast fails it stays null and is tried
        /// again on the next action.
        /// </summary>
        ZalveZa.SM.Adapter.SMInvoiceReceiveAmount_Field fldSalesOrder4AR = null;

        /// <summary>
        /// View of the detail rows used by "AddUp". It is reused until it is empty or isEnterAdd is
        /// set.
        /// </summary>
        DataView sourceAdapterView = null;

        /// <summary>
        /// Set only while the "Apportion" case runs and read back through IsApportioning.
        /// </summary>
        bool isApportioning = false;

        /// <summary>
        /// Set by "EnterAdd" and cleared at the end of a successful "AddUp".
        /// </summary>
        bool isEnterAdd = false;

        /// <summary>
        /// 是否正在分摊
        /// </summary>
        internal bool IsApportioning
        {
            get { return isApportioning; }
            set { isApportioning = Convert.ToBoolean(value); }
        }

        /// <summary>
        /// 对当前的表进行编辑时, cancel:取消
        /// </summary>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            // The base decides IsCancel; this override does not read it and goes on with its own
            // work anyway.
            base.BeforePerformAction(strAction, out IsCancel);

            if (sourceAdapterResult == null)
            {
                sourceAdapterResult = this.PresentationChildren[0].AdapterResult as Adapter.SMInvoiceReceiveAmount_Result;
            }

            if ((strAction == "AddSubmit") || (strAction == "EditSubmit"))
            {
                // Reloads the detail data on both kinds of submit, so the rows reflect the current
                // state of the source.
                sourceAdapterResult.ReadDataSource();
            }
        }

        /// <summary>
        /// 按操作分摊、合计或检查金额
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            if (fldSalesOrder4AR == null)
            {
                fldSalesOrder4AR = this.AdapterField as ZalveZa.SM.Adapter.SMInvoiceReceiveAmount_Field;
            }
            if (sourceAdapterResult == null)
            {
                sourceAdapterResult = this.PresentationChildren[0].AdapterResult as Adapter.SMInvoiceReceiveAmount_Result;
            }

            // Kept as a string because an empty value means no amount was entered yet.
            string str收款单总金额;
            if (fldSalesOrder4AR != null)
            {
                str收款单总金额 = fldSalesOrder4AR.OriginalReceiveAmount;
            }
            else
            {
                str收款单总金额 = "";
            }

            decimal decdrvrefund = fldSalesOrder4AR.OriginalRefundAmount;
            decimal decShouldReceiveAmount = fldSalesOrder4AR.OriginalShouldReceiveAmount;
            decimal decCurrencyReceiveAmount = fldSalesOrder4AR.OriginalCurrencyReceiveAmount;
            // The discount and receive amounts arrive as strings, so an empty string counts as
            // zero; the refund, should-receive and currency-receive amounts arrive as decimals.
            decimal deczktotaltrl = fldSalesOrder4AR.OriginalAmount4Discount == "" ? decimal.Zero : Convert.ToDecimal(fldSalesOrder4AR.OriginalAmount4Discount);
            decimal decdrvre = fldSalesOrder4AR.OriginalReceiveAmount == "" ? decimal.Zero : Convert.ToDecimal(fldSalesOrder4AR.OriginalReceiveAmount);

            switch (strAction)
            {
                #region 使用实收金额分摊
                case "Apportion":
                    if (sourceAdapterResult != null)
                    {
                        isApportioning = true;

                        // A missing or zero receipt is rejected only when the refund or the
                        // should-receive amount is zero.
                        if (decdrvrefund == 0 || decShouldReceiveAmount == 0)
                        {
                            if (str收款单总金额 == "" || Convert.ToDecimal(str收款单总金额) == 0)
                            {
                                throw new Exception("请输入收款单的收款金额后再使用实收金额自动分摊功能!");
                            }
                        }

                        if (decCurrencyReceiveAmount == 0 && Convert.ToDecimal(str收款单总金额) != 0)
                        {
                            throw new Exception("本次应收金额为零，则输入的收款金额必须为零!");
                        }

                        // The product is negative only when the signs differ: for example,
                        // currency amount -500 and receipt 200 give -100000, which is rejected.
                        if (decCurrencyReceiveAmount != 0 && decCurrencyReceiveAmount * Convert.ToDecimal(str收款单总金额) < 0)
                        {
                            throw new Exception("收款金额的正负符号必须与本次应收金额相同!");
                        }

                        decimal decremain = Convert.ToDecimal(str收款单总金额);
                        // Keeps the full receipt, because decremain is changed by the call below.
                        decimal decApportionAmount = decremain;
                        // AutoMakeOriginalReceivableAmount takes decremain by ref and leaves in it the part
                        // of the receipt that could not be spread over the rows; that remainder is
                        // reported below.
                        this.sourceAdapterResult.AutoMakeOriginalReceivableAmount(ref decremain, decCurrencyReceiveAmount, decShouldReceiveAmount, decdrvrefund);
                        // Real amounts are worked out from the full receipt, not the remainder,
                        // together with the header discount total.
                        this.sourceAdapterResult.CalOriginalRealAmount(decApportionAmount, deczktotaltrl);

                        // Only a positive remainder is reported; a zero or negative remainder
                        // passes without a message.
                        if (decremain > 0)
                        {
                            WinFunction.ShowNormalMessage("收款金额还余下" + decremain.ToString() + "未被分摊完,请调整收款金额或者添加收款发票!");
                        }

                        isApportioning = false;
                    }
                    break;
                #endregion

                #region 发送消息
                case "SendMsg":
                    // "_Add" means the bill is unsaved, so there is no key value to send yet.
                    if (this.EditPageStatus == "_Add")
                    {
                        WinFunction.ShowNormalMessage("请先保存单据再发送消息");
                        return;
                    }
                    if (this.PKey != "" && this.PKeyValue != "")
                    {
                        // The first element is followed by name/value pairs. BillCoding is the
                        // header row's ReceiveName with trailing spaces removed.
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] {
                            14002.ToString(), "_BizObjID", Convert.ToString(1301),
                            "MCPageType", 10020.ToString(),
                            "MCBizObjID", this.BizObjID.ToString(),
                            "MCPKeyValue", this.PKeyValue,
                            "BDBillCodeName", this.PageTitle,
                            "BillCoding", this.MTRecordDR["ReceiveName"].ToString().TrimEnd() }));
                    }
                    break;
                #endregion

                #region 保存之前进行合计检查
                case "AddSubmit":
                case "EditSubmit":
                    if (fldSalesOrder4AR != null && sourceAdapterResult != null)
                    {
                        // Row real amounts are recalculated only when there is a header discount,
                        // using the header receive amount.
                        if (deczktotaltrl != 0)
                        {
                            this.sourceAdapterResult.CalOriginalRealAmount(decdrvre, deczktotaltrl);
                        }

                        // If the header amount is empty or zero it is read once more from the
                        // field; if it is still empty or zero, the save is refused.
                        if (str收款单总金额 == "" || Convert.ToDecimal(str收款单总金额) == 0)
                        {
                            str收款单总金额 = fldSalesOrder4AR.OriginalReceiveAmount;
                            if (str收款单总金额 == "" || Convert.ToDecimal(str收款单总金额) == 0)
                            {
                                throw new Exception("收款金额不能为空或者为零。");
                            }
                        }
                        else
                        {
                            decimal decTotalofReceive = 0;
                            // The row total comes back by ref and must match the header exactly: a
                            // header of 1000 against rows summing to 999.99 is refused.
                            this.sourceAdapterResult.CalceDiscountBeforAmount(ref decTotalofReceive);
                            if (Convert.ToDecimal(str收款单总金额) != decTotalofReceive)
                            {
                                throw new Exception("明细行的合计值与单头的收款金额不一致，请先执行【分摊】或者【合计】操作后再保存!");
                            }
                        }

                        // The discount total is compared only when the header discount is
                        // positive.
                        if (deczktotaltrl > 0)
                        {
                            decimal decTotalofDiscount = 0;
                            this.sourceAdapterResult.CalceInDiscountBeforAmount(ref decTotalofDiscount);
                            if (deczktotaltrl != decTotalofDiscount)
                            {
                                throw new Exception("明细行的折扣额合计值与单头的折扣金额不一致，请先执行【分摊】或者【合计】操作后再保存!");
                            }
                        }

                        if (ApplicationPermission.App_SimpleBill)
                        {
                            // In simple-bill mode the remaining amount is before minus received,
                            // for example 5000 - 1200 = 3800. It is written only if that editor
                            // exists.
                            decimal decBeforeReceiveAmount = Convert.ToDecimal(fldSalesOrder4AR.GetEditorValue("BeforeReceiveAmount").ToString());
                            decimal decReceiveAmount = Convert.ToDecimal(fldSalesOrder4AR.GetEditorValue("OriginalReceiveAmount").ToString());
                            if (fldSalesOrder4AR.GetEditor("AfterReceiveAmount") != null)
                            {
                                fldSalesOrder4AR.SetEditorValue("AfterReceiveAmount", decBeforeReceiveAmount - decReceiveAmount);
                            }
                        }
                    }
                    break;
                #endregion

                case "EnterAdd":
                    isEnterAdd = true;
                    break;

                #region 合计
                case "AddUp":
                    if (sourceAdapterResult != null)
                    {
                        // The view is re-read when it was never loaded, when it is empty, or after
                        // "EnterAdd".
                        if (sourceAdapterView == null || sourceAdapterView.Count == 0 || isEnterAdd)
                        {
                            sourceAdapterView = (DataView)this.sourceAdapterResult.ReadDataSource();
                        }

                        if (sourceAdapterView.Count == 0)
                        {
                            throw new Exception("请至少选择一张需要收款的销售订单!");
                        }

                        decimal decTotalofReceive = 0;
                        decimal decrealremain = 0;
                        for (int drvi = 0; drvi < sourceAdapterView.Count; drvi++)
                        {
                            // A DBNull cell counts as zero in the sum.
                            if (sourceAdapterView[drvi]["OriginalRealReceiveAmount"] != System.DBNull.Value)
                            {
                                decrealremain = Convert.ToDecimal(sourceAdapterView[drvi]["OriginalRealReceiveAmount"]);
                            }
                            else
                            {
                                decrealremain = decimal.Zero;
                            }
                            decTotalofReceive = decTotalofReceive + decrealremain;
                        }

                        // The header takes the row sum. The discount is sum × DiscountRate / 100,
                        // so 1000 at rate 5 gives a discount of 50 and an amount for discount of
                        // 950.
                        fldSalesOrder4AR.OriginalReceiveAmount = decTotalofReceive.ToString().TrimEnd();
                        decimal decDiscountAmount = decTotalofReceive * fldSalesOrder4AR.DiscountRate / 100;
                        fldSalesOrder4AR.OriginalDiscountAmount = decDiscountAmount.ToString().TrimEnd();
                        fldSalesOrder4AR.OriginalAmount4Discount = (decTotalofReceive - decDiscountAmount).ToString().TrimEnd();

                        // deczktotaltrl still holds the value read at the start of the method,
                        // before OriginalAmount4Discount was rewritten above.
                        this.sourceAdapterResult.CalOriginalRealAmount(decTotalofReceive, deczktotaltrl);
                        isEnterAdd = false;
                    }
                    break;
                #endregion

                // Approving or unapproving changes only the status image here; the edit state
                // follows from OnChangeBillStatus.
                case "btnApprove":
                    ((SMInvoiceReceiveAmount_b)mPage).DisplayStatusImage("已审核");
                    break;

                case "UnApprove":
                    ((SMInvoiceReceiveAmount_b)mPage).DisplayStatusImage("");
                    break;
            }

            // The base action runs after the switch for every action. The exceptions are a thrown
            // check and "SendMsg" on an unsaved bill, which returns early.
            base.CustomAction(strAction);
        }

        /// <summary>
        /// 单据状态变化时按审核状态切换编辑状态
        /// </summary>
        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            // The record is cast directly to a DataRow.
            DataRow dr = (DataRow)e.DataRecord;

            // The status is left alone in view mode, when there is no row, or when the row has no
            // ApproveStatus column.
            if (this.EditPageStatus == "_View" || dr == null || !dr.Table.Columns.Contains("ApproveStatus"))
            {
                return;
            }

            int approveStatus;
            if (dr["ApproveStatus"] != System.DBNull.Value)
            {
                approveStatus = Convert.ToInt32(dr["ApproveStatus"]);
            }
            else
            {
                approveStatus = 0;
            }

            // Only a status of 2 switches to approved; any other value, including DBNull read as
            // 0, returns the page to edit.
            if (approveStatus == 2)
            {
                this.EditPageStatus = "_Approved";
                ((SMInvoiceReceiveAmount_b)mPage).DisplayStatusImage("已审核");
            }
            else
            {
                this.EditPageStatus = "_Edit";
                ((SMInvoiceReceiveAmount_b)mPage).DisplayStatusImage("");
            }
        }
    }
}
