/*
 * Runs the edit page of a receipt bill, adding checks and amount calculations around the base
 * edit-page actions. Header values come from the field adapter, and detail rows come from the
 * result adapter of the first child presentation; both are cached in fields on first use. Before
 * an add or edit submit, the invoice numbers in the detail rows are collected into a table and
 * passed to server procedure 1002603. The custom action handler totals detail amounts into the
 * header, spreads the header amount and discount over the rows, opens a message dialog, and checks
 * header totals against detail sums before saving. After a status change in view mode, the page
 * switches to approved or edit status according to ApproveStatus.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Adapter;
using ZalveZa.SM.Adapter;
using ZalveZa.StyleResource;
using System.Runtime.CompilerServices;
namespace ZalveZa.SM.Presentation {
    public class SMInvoiceReceiveAdvance_Bill:PresentationEditPerm {
        public SMInvoiceReceiveAdvance_Bill(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Static, so one picture box is shared by every instance of this page rather than held per
        /// page.
        /// </summary>
        static PictureBox picApprove;
        public static PictureBox GetPicApprove { [MethodImpl(MethodImplOptions.NoInlining)]get { return picApprove; } [MethodImpl(MethodImplOptions.NoInlining)]set { picApprove = value; } }
        static Panel panel;
        public static Panel GetPanel { [MethodImpl(MethodImplOptions.NoInlining)]get { return panel; } [MethodImpl(MethodImplOptions.NoInlining)]set { panel = value; } }
        #region 保存前事件
        /// <summary>
        /// Set lazily in CustomAction from AdapterField and reused on later actions.
        /// </summary>
        SMInvoiceReceiveAdvance_Field _adapterField;
        SMInvoiceReceiveAdvance_Result _adapterResult;//适配器的返回结果集
        /// <summary>
        /// Detail rows used by "AddUp". They are reloaded only when the view is missing, when it is
        /// empty, or after "EnterAdd" sets IsNeedRefreshDataList.
        /// </summary>
        DataView dvSalesConsign;
        /// <summary>
        /// True only while "Apportion" distributes amounts, so other code reading
        /// ModifyOriginalShouldReceiveAmount can tell a distribution is under way.
        /// </summary>
        bool IsModifyOriginalShouldReceiveAmount;
        /// <summary>
        /// Set by "EnterAdd" and cleared after "AddUp" has reloaded and summed the rows.
        /// </summary>
        bool IsNeedRefreshDataList;
        bool IsSkipSubmitCheck;
        internal bool ModifyOriginalShouldReceiveAmount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return IsModifyOriginalShouldReceiveAmount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { IsModifyOriginalShouldReceiveAmount = Convert.ToBoolean(value); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforePerformAction(string strAction, out bool IsCancel) {
            base.BeforePerformAction(strAction, out IsCancel);
            if (_adapterResult == null) {
                // Assumes PresentationChildren holds at least one child; the cast yields null if
                // that child's result is another type.
                _adapterResult =base.PresentationChildren[0].AdapterResult as SMInvoiceReceiveAdvance_Result;
            }
            #region 获取订单标识,存储到临时表中
            // Only submits send invoice numbers; any other action leaves this method after the
            // base call.
            if (strAction == "AddSubmit" || strAction == "EditSubmit") {
                System.Data.DataTable dt = new DataTable();
                dt.Columns.Add("InvoiceNo", typeof(long));
                foreach (DataRowView drv in (DataView)_adapterResult.ReadDataSource()) {
                    // Rows without an invoice number are skipped, so three rows with one null give
                    // two table rows.
                    if (drv["InvoiceNo"] == System.DBNull.Value) {
                        continue;
                    }
                    DataRow dr = dt.NewRow();
                    dr["InvoiceNo"] = drv["InvoiceNo"];
                    dt.Rows.Add(dr);
                }
                // AcceptChanges marks the added rows as unchanged before the table is sent.
                dt.AcceptChanges();
                // With no invoice numbers the procedure is not called at all. Its output view and
                // data set are not read afterwards.
                if (dt.Rows.Count > 0) {
                    DataView dataView = null;
                    DataSet ResultDataSet = null;
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1002603, dt, ref dataView, ref ResultDataSet);
                }
            }
            #endregion
        }
        #endregion
        #region 自定义事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CustomAction(string strAction) {
            if (_adapterField == null) {
                _adapterField = this.AdapterField as SMInvoiceReceiveAdvance_Field;
            }
            if(_adapterResult==null){
                _adapterResult=base.PresentationChildren[0].AdapterResult as SMInvoiceReceiveAdvance_Result;
            }
            // The header amount is kept as text so "Apportion" can tell an empty value from zero.
            string strReceiveAmount = "";
            if (_adapterField != null) {
                strReceiveAmount = _adapterField.OriginalReceiveAmount.ToString();
            }
            // These header values are read once, before the switch, so the changes "AddUp" makes
            // to the header are not seen by these locals in the same call.
            decimal refundAmount = _adapterField.OriginalRefundAmount;
            decimal shouldReceiveAmount = _adapterField.OriginalShouldReceiveAmount;
            decimal currencyReceiveAmount = _adapterField.OriginalCurrencyReceiveAmount;
            decimal amount4Discount = _adapterField.OriginalAmount4Discount;
            switch (strAction) {
                case "AddUp": {
                        if (_adapterResult == null) {
                            break;
                        }
                        if (dvSalesConsign == null || dvSalesConsign.Count == 0 || IsNeedRefreshDataList) {
                            dvSalesConsign = (DataView)_adapterResult.ReadDataSource();
                        }
                        // Throws a message asking the user to select at least one sales order.
                        if (dvSalesConsign.Count == 0) {
                            throw new Exception("请至少选择一张需要收款的销售订单!");
                        }
                        decimal SoldRealReceiveAmount = 0;
                        // Sums OriginalRealReceiveAmount over all rows, counting null as zero.
                        for (int i = 0; i < dvSalesConsign.Count; i++) {
                            decimal rowAmount = 0;
                            if (dvSalesConsign[i]["OriginalRealReceiveAmount"] != DBNull.Value) {
                                rowAmount = Convert.ToDecimal(dvSalesConsign[i]["OriginalRealReceiveAmount"]);
                            }
                            SoldRealReceiveAmount += rowAmount;
                        }
                        _adapterField.OriginalReceiveAmount = SoldRealReceiveAmount;
                        // Example: rows of 300 and 200 give 500; with an advance of 100 the
                        // should-receive amount is 400. DiscountRate is a percentage, so a rate of
                        // 5 gives a discount of 20 and an after-discount amount of 380.
                        _adapterField.CurrentShouldReceiveAmount = _adapterField.OriginalReceiveAmount - _adapterField.CurrentAdvanceAmount;
                        _adapterField.OriginalDiscountAmount = _adapterField.CurrentShouldReceiveAmount * _adapterField.DiscountRate / 100;
                        _adapterField.OriginalAmount4Discount = _adapterField.CurrentShouldReceiveAmount - _adapterField.OriginalDiscountAmount;
                        IsNeedRefreshDataList = false;
                    }
                    break;
                case "Apportion": {
                        if (_adapterResult == null) {
                            break;
                        }
                        IsModifyOriginalShouldReceiveAmount = true;
                        // When either the refund or the should-receive amount is zero, a non-zero
                        // entered receive amount is required.
                        if (refundAmount == 0 || shouldReceiveAmount == 0) {
                            if (strReceiveAmount == "" || Convert.ToDecimal(strReceiveAmount) == 0) {
                                throw new Exception("请输入收款单的收款金额后再使用实收金额自动分摊功能!");
                            }
                        }
                        // A zero current receive amount allows only a zero entered amount.
                        if (currencyReceiveAmount == 0 && Convert.ToDecimal(strReceiveAmount) != 0) {
                            throw new Exception("本次应收金额为零，则输入的收款金额必须为零!");
                        }
                        // A negative product means opposite signs: 500 against -100 gives -50000,
                        // which throws.
                        if (currencyReceiveAmount != 0 && currencyReceiveAmount * Convert.ToDecimal(strReceiveAmount) < 0) {
                            throw new Exception("收款金额的正负符号必须与本次应收金额相同!");
                        }
                        // receiveAmount keeps the entered total for the discount spread, because
                        // DistributeRealReceiveAmount takes remainAmount by ref and may lower it.
                        decimal remainAmount = Convert.ToDecimal(strReceiveAmount);
                        decimal receiveAmount = remainAmount;
                        _adapterResult.DistributeRealReceiveAmount(ref remainAmount, currencyReceiveAmount, shouldReceiveAmount, refundAmount);
                        _adapterResult.DistributeDiscountAmount(receiveAmount, amount4Discount);
                        // Only a positive leftover is reported; it means part of the entered
                        // amount found no row to take it.
                        if (remainAmount > 0) {
                            WinFunction.ShowNormalMessage("收款金额还余下" + remainAmount.ToString() + "未被分摊完,请调整收款金额或者添加收款发票!");
                        }
                        IsModifyOriginalShouldReceiveAmount = false;
                    }
                    break;
                case "SendMsg":
                    // An unsaved bill has no key yet, so the method returns here without reaching
                    // base.CustomAction.
                    if (this.EditPageStatus == "_Add") {
                        WinFunction.ShowNormalMessage("请先保存单据再发送消息");
                        return;
                    }
                    if (this.PKey != "" && this.PKeyValue != "") {
                        // Opens a dialog page built from name/value pairs that carry this bill's
                        // object id, key value, title and ReceiveName. An empty char array makes
                        // TrimEnd remove trailing whitespace.
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] {
                            14002.ToString(), "_BizObjID", Convert.ToString(1301),
                            "MCPageType", 10020.ToString(),
                            "MCBizObjID", this.BizObjID.ToString(),
                            "MCPKeyValue", this.PKeyValue,
                            "BDBillCodeName", this.PageTitle,
                            "BillCoding", this.MTRecordDR["ReceiveName"].ToString().TrimEnd(new char[0]) }));
                    }
                    break;
                #region 增删改之前校验
                case "AddSubmit":
                case "EditSubmit": {
                        // Checks are skipped when either adapter is missing or IsSkipSubmitCheck
                        // is set.
                        if (_adapterField == null || _adapterResult == null || IsSkipSubmitCheck) {
                            break;
                        }
                        if (_adapterField.OriginalReceiveAmount == 0) {
                            throw new Exception("收款金额不能为空或者为零。");
                        }
                        decimal totalReceiveAmount = 0;
                        _adapterResult.SumRealReceiveAmount(ref totalReceiveAmount);
                        // The header must equal the detail sum exactly. For example, a header of
                        // 500 with details of 300 and 150 (450) throws.
                        if (Convert.ToDecimal(strReceiveAmount) != totalReceiveAmount) {
                            throw new Exception("明细行的合计值与单头的收款金额不一致，请先执行【分摊】或者【合计】操作后再保存!");
                        }
                        decimal totalDiscountAmount = 0;
                        _adapterResult.SumDiscountAmount(ref totalDiscountAmount);
                        // The discount check applies only when either side is positive: both zero
                        // passes, while a header of 20 against a detail sum of 15 throws.
                        if ((amount4Discount > 0 || totalDiscountAmount > 0) && amount4Discount != totalDiscountAmount) {
                            throw new Exception("明细行的折扣额合计值与单头的折扣金额不一致，请先执行【分摊】或者【合计】操作后再保存!");
                        }
                    }
                    break;
                case "EnterAdd":
                    // Forces the next "AddUp" to reload the detail rows instead of reusing the
                    // cached view.
                    IsNeedRefreshDataList = true;
                    break;
                #endregion
            }
            // The base action runs after the checks above, so any exception they throw stops it.
            base.CustomAction(strAction);
        }
        #endregion
        #region 变更单据状态后事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e) {
            base.OnChangeBillStatus(e);
            DataRow dr = (DataRow)e.DataRecord;
            // Status is adjusted only in view mode, and only for a row that has an ApproveStatus
            // column.
            if (this.EditPageStatus != "_View") { return; }
            if (dr == null) { return; }
            if (!dr.Table.Columns.Contains("ApproveStatus")) { return; }
            // A null ApproveStatus counts as 0.
            int approveStatus = 0;
            if (dr["ApproveStatus"] != System.DBNull.Value) {
                approveStatus = Convert.ToInt32(dr["ApproveStatus"]);
            }
            // Status 2 opens the page as approved; every other value, including 0, opens it for
            // editing.
            if (approveStatus == 2) {
                this.EditPageStatus = "_Approved";
                return;
            }
            this.EditPageStatus = "_Edit";
        }
        #endregion
        #region 设置日志
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetLogMoreInfo(int iSPType) {
            return base.OnGetLogMoreInfo(iSPType);
        }
        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FSalesInvoice_Bill_UISetPageTitle(object sender, string strPageTitle)
        {
            this.PageTitle = "收款单";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UseDescription()
        {
            // Each call adds one more subscription, so the handler runs once per call made.
            this.UISetPageTitle += new UISetPageTitleEventHandler(FSalesInvoice_Bill_UISetPageTitle);
        }
    }
}
