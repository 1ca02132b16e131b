/*
 * Drives the toolbar actions of a payment document edit page that pays against a list of bills.
 * CustomAction binds the page's field adapter and the result adapter of its first child query on
 * first use, then takes a snapshot of the header amounts and branches on the action name. Submits
 * check the header amounts and reconcile them with the bill line totals. AddUp and Apportion move
 * amounts between the header and the lines, and other actions open related pages or set a log
 * description. Logged actions go to the system log, UnSubmit may write a ratify record, and the
 * base class handles the action last.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.RP.Adapter;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Data;
using ZalveZa.PageCommon;
using ZalveZa.AppConfig;

namespace ZalveZa.RP.Presentation
{
    public class PaymentDetail_Bill : PresentationEditPerm
    {
        public PaymentDetail_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Resolved on the first CustomAction call from AdapterField. It is null when the adapter
        /// is of another type, and then the header values fall back to empty strings or zero.
        /// </summary>
        private ZalveZa.RP.Adapter.PaymentDetail_Field paymentField;
        /// <summary>
        /// Bill line adapter taken from the first child presentation. It supplies the bill view and
        /// the routines that sum and recalculate line amounts.
        /// </summary>
        private ZalveZa.RP.Adapter.PaymentDetail_Result paymentResult;
        /// <summary>
        /// Cached bill view used by AddUp. It is read again from paymentResult when it is null,
        /// when it is empty, or when bReloadBills is set.
        /// </summary>
        private DataView dwAPPBills;
        /// <summary>
        /// Copied from the header on every CustomAction call. Types 2, 4 and 7 skip the
        /// reconciliation with line totals on submit, and type 10 lets a zero original amount pass
        /// the submit check.
        /// </summary>
        private int intPaymentType;
        /// <summary>
        /// True while Apportion recalculates line amounts. It is set before the amount check, so an
        /// exception from the check or from the recalculation leaves it true.
        /// </summary>
        private bool bPendingChange;
        /// <summary>
        /// Set by EnterAdd so the next AddUp reloads the bill view even when a cached one exists.
        /// AddUp clears it once it has totalled.
        /// </summary>
        private bool bReloadBills;

        private void OnUISetPageTitle(object sender, string title)
        {
            // The title argument is ignored, and the page title is always set to an empty string.
            this.PageTitle = "";
        }

        /// <summary>
        /// Lets other classes in the assembly see whether an apportion is in progress.
        /// </summary>
        internal bool ReadPendingChange()
        {
            return bPendingChange;
        }

        internal void WritePendingChange(bool value)
        {
            bPendingChange = value;
        }

        #region RatifyLog
        /// <summary>
        /// Writes one ratify-log row for the current payment through the synchronous service
        /// caller. It does so only when the RPPaymentNeedRatify setting is true, and in this class
        /// it runs only for UnSubmit.
        /// </summary>
        private void SubmitRatifyLog()
        {
            bool blnRatifyRequest = false;
            //操作码信息
            int operationType = 0;
            enDataProxyError enError = enDataProxyError.None;
            string strMessage = "";
            int intSessionID = 0;

            DataView dwEmptyView = null;
            DataSet dsEmpty = null;

            AppConfig.Settings.GetConfigValue("RPPaymentNeedRatify", ref blnRatifyRequest);
            if (!blnRatifyRequest)
            {
                return;
            }

            //插入审核日志记录的信息
            DataTable dtLog = new DataTable("IN");
            // The table name and these four columns make up the input sent by the service call
            // below.
            dtLog.Columns.Add("SessionID", typeof(long));
            dtLog.Columns.Add("LoginName", typeof(string));
            dtLog.Columns.Add("PaymentNo", typeof(long));
            dtLog.Columns.Add("RatifyDesc", typeof(string));

            DataRow newLogRow = dtLog.NewRow();
            newLogRow["SessionID"] = AppConfig.Settings.SessionID;
            newLogRow["LoginName"] = AppConfig.Settings.LoginName;
            // The payment number comes from the current master record.
            newLogRow["PaymentNo"] = this.MTRecordDR["PaymentNo"];
            newLogRow["RatifyDesc"] = "";
            dtLog.Rows.Add(newLogRow);
            // Marks the single row as unchanged before the table is sent.
            dtLog.AcceptChanges();

            // Operation code 80521 with the log table. The ref arguments receive the outcome,
            // which ParseDBReturn then handles together with the session id.
            ZalveZa.Data.WSSynCaller.Execute_ByUIBase(
                0,
                0,
                "",
                false,
                80521, dtLog, 0L, "", ref dwEmptyView, ref dsEmpty,
                ref operationType, ref enError, ref strMessage, ref intSessionID
                );
            WinFunction.ParseDBReturn(operationType, enError, strMessage, intSessionID);
        }
        #endregion

        #region 单据工具条处理
        /// <summary>
        /// Submit runs its amount checks only while this is false.
        /// </summary>
        bool bFinSubReq = false;
        protected override void CustomAction(string strAction)
        {
            string strOriginalPaymentAmount;
            string strPaymentAmount;
            int intCurrencyID;
            decimal decExchangeRate;
            byte byteConvertMode;
            bool blnIsNatural;

            decimal decDocBalance;
            decimal decLocalDocBalance;
            decimal decRealPaymentAmount;
            decimal decOriginalRealPaymentAmount;
            decimal decCrrntAdvncdRcptAmnt;

            //操作码信息
            int operationType = 0;
            enDataProxyError enError = enDataProxyError.None;
            string strMessage = "";

            string strBillTitle = "应付管理";
            string strBillAction = "操作";
            string strBillDesc = "";
            string strBillObj = "";
            string strPaymentName = "";
            string strARPBillNo;
            int rowPos = 0;
            DataView dwPaymentBills;

            // The adapters are resolved once and kept for later calls. The cast below requires the
            // first child presentation to be a PresentationQuery, otherwise it throws.
            if (paymentField == null)
            {
                paymentField = this.AdapterField as ZalveZa.RP.Adapter.PaymentDetail_Field;
            }
            if (paymentResult == null)
            {
                paymentResult = ((PresentationQuery)base.PresentationChildren[0]).AdapterResult as ZalveZa.RP.Adapter.PaymentDetail_Result;
            }

            // The later checks use this snapshot, except where the code reads the field again.
            if (paymentField != null)
            {
                strOriginalPaymentAmount = paymentField.OriginalPaymentAmount.ToString();
                strPaymentAmount = paymentField.PaymentAmount.ToString();
                intCurrencyID = paymentField.CurrencyID;
                decExchangeRate = paymentField.ExchangeRate;
                byteConvertMode = paymentField.ConvertMode;
                blnIsNatural = paymentField.IsNatural;
                intPaymentType = paymentField.PaymentType;
            }
            else
            {
                strOriginalPaymentAmount = "";
                strPaymentAmount = "";
                intCurrencyID = 0;
                decExchangeRate = 0;
                byteConvertMode = 0;
                blnIsNatural = false;
                intPaymentType = 0;
            }

            switch (strAction)
            {
                case "AddSubmit":
                case "EditSubmit":
                    if (!bFinSubReq && paymentField != null && paymentResult != null)
                    {
                        // An empty or zero original amount fails submit unless the type is 10. For
                        // types other than 2, 4 and 7 the amount is read again from the field
                        // first, and if it is still zero an exception stops the save.
                        if (strOriginalPaymentAmount == "" || System.Convert.ToDecimal(strOriginalPaymentAmount) == 0)
                        {
                            if (intPaymentType != 10)
                            {
                                if (intPaymentType != 2 && intPaymentType != 4 && intPaymentType != 7)
                                {
                                    strOriginalPaymentAmount = paymentField.OriginalPaymentAmount.ToString();
                                }
                                if (System.Convert.ToDecimal(strOriginalPaymentAmount) == 0)
                                {
                                    throw new Exception("付款金额不能为空或者为零。");
                                }
                            }
                        }
                        else if (intPaymentType != 2 && intPaymentType != 4 && intPaymentType != 7)
                        {
                            decRealPaymentAmount = 0;
                            decOriginalRealPaymentAmount = 0;
                            paymentResult.SumRealPaymentAmounts(ref decRealPaymentAmount, ref decOriginalRealPaymentAmount);
                            if (System.Convert.ToDecimal(strOriginalPaymentAmount) != decOriginalRealPaymentAmount)
                            {
                                this.PerformAction("AddUp");
                            }
                        }

                        // An empty or zero local amount is filled from the original amount, so an
                        // original amount of 500 gives a PaymentAmount of 500. Otherwise the local
                        // amount is compared with the RealPaymentAmount line total in the same
                        // way.
                        if (strPaymentAmount == "" || System.Convert.ToDecimal(strPaymentAmount) == 0)
                        {
                            paymentField.PaymentAmount = decimal.Parse(strOriginalPaymentAmount);
                        }
                        else if (intPaymentType != 2 && intPaymentType != 4 && intPaymentType != 7)
                        {
                            decRealPaymentAmount = 0;
                            decOriginalRealPaymentAmount = 0;
                            paymentResult.SumRealPaymentAmounts(ref decRealPaymentAmount, ref decOriginalRealPaymentAmount);
                            if (System.Convert.ToDecimal(strPaymentAmount) != decRealPaymentAmount)
                            {
                                this.PerformAction("AddUp");
                            }
                        }
                    }
                    strBillDesc = "供应链_应付管理_添加付款单_保存";
                    break;
                case "Cancel":
                    strBillDesc = "供应链_应付管理_添加付款单_作废";
                    break;
                case "Delete":
                    strBillDesc = "供应链_应付管理_添加付款单_删除";
                    break;
                case "EnterAdd":
                    // Makes the next AddUp reload the bill view for the new document.
                    bReloadBills = true;
                    break;
                case "SendMsg":
                    // Sending a message needs a saved document. In add status the method returns
                    // before the base action runs.
                    if ((string)this.EditPageStatus == "_Add")
                    {
                        WinFunction.ShowNormalMessage("请先保存单据再发送消息");
                        return;
                    }
                    if ((string)this.PKey != "" && (string)this.PKeyValue != "")
                    {
                        // The dialog receives the business object id, the key value, the page
                        // title and the trimmed payment name of the current record.
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[]
                        {
                            "14002", "_BizObjID", "1301",
                            "MCPageType", "41001",
                            "MCBizObjID", this.BizObjID.ToString(),
                            "MCPKeyValue", (string)this.PKeyValue,
                            "BDBillCodeName", (string)this.PageTitle,
                            "BillCoding", this.MTRecordDR["PaymentName"].ToString().TrimEnd()
                        }));
                    }
                    break;
                case "AddUp":          //明细金额汇总
                    if (paymentResult != null)
                    {
                        // The cached view is reused unless it is missing, empty or flagged for
                        // reload.
                        if (dwAPPBills == null || dwAPPBills.Count == 0 || bReloadBills)
                        {
                            dwAPPBills = (DataView)paymentResult.ReadDataSource();
                        }
                        // An empty bill list stops the action with an exception.
                        if (dwAPPBills.Count == 0)
                        {
                            throw new Exception("请至少选择一张需要付款的采购发票!");
                        }

                        decOriginalRealPaymentAmount = 0;
                        decRealPaymentAmount = 0;
                        rowPos = 0;
                        // Sums both amount columns over every row, counting DBNull as zero.
                        // Example: OriginalRealPaymentAmount values of 100 and null with
                        // RealPaymentAmount values of 700 and 50 give totals of 100 and 750.
                        for (; rowPos < dwAPPBills.Count; rowPos++)
                        {
                            decCrrntAdvncdRcptAmnt = (dwAPPBills[rowPos]["OriginalRealPaymentAmount"] != System.DBNull.Value
                                ? System.Convert.ToDecimal(dwAPPBills[rowPos]["OriginalRealPaymentAmount"])
                                : decimal.Zero);

                            decOriginalRealPaymentAmount += decCrrntAdvncdRcptAmnt;

                            decCrrntAdvncdRcptAmnt = (dwAPPBills[rowPos]["RealPaymentAmount"] != System.DBNull.Value
                                ? System.Convert.ToDecimal(dwAPPBills[rowPos]["RealPaymentAmount"])
                                : decimal.Zero);

                            decRealPaymentAmount += decCrrntAdvncdRcptAmnt;
                        }

                        // When blnIsNatural is true, both header amounts take the
                        // RealPaymentAmount total. Otherwise both take the
                        // OriginalRealPaymentAmount total.
                        if (blnIsNatural)
                        {
                            paymentField.OriginalPaymentAmount = decRealPaymentAmount;
                            paymentField.PaymentAmount = decRealPaymentAmount;
                        }
                        else
                        {
                            paymentField.OriginalPaymentAmount = decOriginalRealPaymentAmount;
                            paymentField.PaymentAmount = decOriginalRealPaymentAmount;
                        }
                        // Both discount fields use the OriginalRealPaymentAmount total, less
                        // CurrentAdvancePayment, times DiscountRate as a percent, whatever
                        // blnIsNatural is. Example: (1000 - 200) * 5 / 100 = 40.
                        paymentField.OriginalDiscountAmount = (decOriginalRealPaymentAmount - paymentField.CurrentAdvancePayment) * paymentField.DiscountRate / 100;
                        paymentField.DiscountAmount = (decOriginalRealPaymentAmount - paymentField.CurrentAdvancePayment) * paymentField.DiscountRate / 100;
                        bReloadBills = false;
                    }
                    break;
                case "Apportion":
                    if (paymentResult != null)
                    {
                        bPendingChange = true;
                        if (strOriginalPaymentAmount == "" || System.Convert.ToDecimal(strOriginalPaymentAmount) == 0)
                        {
                            throw new Exception("请输入付款单的付款金额后再使用实收金额自动分摊功能!");
                        }
                        // Both balances start at the header's original amount.
                        // RecalcPaymentAmounts spreads them over the lines and leaves in
                        // decDocBalance the part it could not place.
                        decLocalDocBalance = System.Convert.ToDecimal(strOriginalPaymentAmount);
                        decDocBalance = decLocalDocBalance;
                        paymentResult.RecalcPaymentAmounts(intCurrencyID, decExchangeRate, byteConvertMode, blnIsNatural, ref decDocBalance, ref decLocalDocBalance);
                        // A remainder is only reported, not treated as an error. Example: 500
                        // against lines that absorb 480 shows 20.00.
                        if (decDocBalance != 0)
                        {
                            WinFunction.ShowNormalMessage("付款金额（本位币）还余下" + decDocBalance.ToString("0.00") + "未被分摊完,请调整付款金额（本位币）或者添加付款发票!");
                        }
                        bPendingChange = false;
                    }
                    break;
                case "btnApprove":
                    strBillDesc = "供应链_应付管理_添加付款单_审核";
                    break;
                case "btnDownAPPBill":
                    // Reads the related records whose PaymentNo equals the current key, and
                    // ParseDBReturn handles the outcome before the count is used. With no rows the
                    // method returns before the base action.
                    dwPaymentBills = ZalveZa.Data.WSSynCaller.GetOnePage(false, 80900, "PaymentNo=" + (string)this.PKeyValue, ref operationType, ref enError, ref strMessage);
                    WinFunction.ParseDBReturn(operationType, enError, strMessage);
                    if (dwPaymentBills.Count <= 0)
                    {
                        WinFunction.ShowNormalMessage("没有生成关联的费用支出单！");
                        return;
                    }
                    // Only the first row's ARPBillNo is opened, in view mode.
                    strARPBillNo = dwPaymentBills[0]["ARPBillNo"].ToString();
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[]
                    {
                        "10018", "_BizObjID", "809",
                        "_PKeyValue", strARPBillNo,
                        "_PageStatus", "_View"
                    }));
                    break;
                case "UnApprove":
                    strBillDesc = "供应链_应付管理_添加付款单_反审核";
                    break;
            }
            // Only actions that set a description are logged, with the name read from the
            // PaymentName editor.
            if (!string.IsNullOrEmpty(strBillDesc))
            {
                strPaymentName = paymentField.GetEditorValue("PaymentName").ToString();
                strBillObj = string.Format("", strPaymentName);
                CommonHelper.SysLog(strBillTitle, strBillAction, strBillDesc, strBillObj);
            }
            // The ratify log is written after the switch and before the base action.
            if (strAction == "UnSubmit")
            {
                SubmitRatifyLog();
            }
            // Base handling runs last, so the checks and amount changes above finish first. A
            // thrown exception or an early return skips it.
            base.CustomAction(strAction);
        }
        #endregion
    }
}
