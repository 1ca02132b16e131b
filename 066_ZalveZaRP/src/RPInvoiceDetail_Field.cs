/*
 * Drives the header fields of an invoice edit page: it finds the bound editors by field name,
 * shows either the supplier and payable fields or the customer and receivable fields according to
 * the bill class, and narrows the bill-class prompt using page parameters. When the currency or
 * exchange rate changes, it pushes the new conversion to the detail rows and recalculates the
 * header's converted invoice amount and its outstanding amount. OnEditorCreated must run before
 * any handler, because it fills the editor fields and attaches every event handler. The
 * isSettingFieldsValue flag stops recalculation while the base class loads values, and
 * invoiceResult caches the first child presentation's result once it is found.
 */
using ZalveZa.Controls;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using System;
using System.Windows.Forms;
using System.Data;

namespace ZalveZa.RP
{
    namespace Adapter
    {
        #region 发票

        /// <summary>
        /// Field adapter for the invoice page, derived from the bill-coding page adapter. It keeps
        /// one editor reference for each bound field it works with, plus a few flags shared by its
        /// event handlers.
        /// </summary>
        public class RPInvoiceDetail_Field : ZalveZa.PageCommon.Adapter.BillCodingPage_Field
        {
            public RPInvoiceDetail_Field(System.Windows.Forms.Panel panel)
                : base(panel)
            {
            }

            #region 属性

            /// <summary>
            /// 汇率
            /// </summary>
            internal decimal ExchangeRate
            {
                // Returns 0 when the rate editor is missing, holds DBNull, or holds text that is
                // only white space. TrimEnd with an empty array trims white space.
                // CalculateAmounts treats 0 as no rate and stops before dividing, so a text of
                // "6.5" yields 6.5 and a text of "  " yields 0.
                get
                {
                    if (this.exchangeRateEditor != null && this.exchangeRateEditor.Value4DB != DBNull.Value)
                    {
                        if (this.exchangeRateEditor.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                            return Convert.ToDecimal(this.exchangeRateEditor.Value4DB);
                    }

                    return 0;
                }
            }

            /// <summary>
            /// 币别ID
            /// </summary>
            internal int CurrencyID
            {
                // Returns 0 when the currency editor is missing or holds DBNull; CalculateAmounts
                // reads 0 as no currency chosen and skips the header conversion.
                get
                {
                    if (this.currencyEditor != null && this.currencyEditor.Value4DB != DBNull.Value)
                        return Convert.ToInt32(this.currencyEditor.Value4DB);

                    return 0;
                }
            }

            /// <summary>
            /// 币别转换方式
            /// </summary>
            internal byte ConvertMode
            {
                // Returns 0 by default. In CalculateAmounts only the value 1 multiplies by the
                // rate, and every other value, 0 included, divides by it.
                get
                {
                    if (this.convertModeEditor != null && this.convertModeEditor.Value4DB != DBNull.Value)
                        return Convert.ToByte(this.convertModeEditor.Value4DB);

                    return 0;
                }
            }

            /// <summary>
            /// 是否正在计算
            /// </summary>
            internal bool IsCalculating
            {
                // Read by OnCurrencySelectedIndexChanged, which skips recalculation while this is
                // true; the internal setter lets other code in the same assembly raise or clear
                // it.
                get
                {
                    return this.isCalculating;
                }
                set
                {
                    this.isCalculating = value;
                }
            }

            #endregion

            #region 字段

            /// <summary>
            /// Each editor is looked up by field name in OnEditorCreated and may stay null when the
            /// page has no such field, which is why most uses check for null first.
            /// </summary>
            private ITSEditor customerEditor;
            private ITSEditor invoiceAmountEditor;
            private ITSEditor fiscalYearEditor;
            private ITSEditor fiscalPeriodEditor;
            /// <summary>
            /// Bound to "HookCheckFiscalPeriod"; it shows the fiscal year and period as one
            /// combined text while the two raw editors are hidden.
            /// </summary>
            private ITSEditor fiscalPeriodTextEditor;
            private ITSEditor billClassEditor;
            private ITSEditor supplierEditor;
            private ITSEditor paymentDeadlineEditor;
            private ITSEditor receiveDeadlineEditor;
            private ITSEditor paymentedAmountEditor;
            private ITSEditor unPaymentedAmountEditor;
            private ITSEditor receivedAmountEditor;
            private ITSEditor unReceivedAmountEditor;
            private ITSEditor currencyEditor;
            private ITSEditor exchangeRateEditor;
            /// <summary>
            /// Its value feeds ConvertMode, and OnChangeFieldsStatus hides it after every status
            /// change.
            /// </summary>
            private ITSEditor convertModeEditor;
            private ITSEditor originalInvoiceAmountEditor;

            /// <summary>
            /// 固定汇率标志
            /// </summary>
            private bool isFixedExchangeRate = false;

            /// <summary>
            /// 本位币标志
            /// </summary>
            private bool isNatural = false;

            /// <summary>
            /// 弹出窗口返回的币别转换方式
            /// </summary>
            private byte promptConvertMode = 0;

            /// <summary>
            /// 正在设置字段值
            /// </summary>
            private bool isSettingFieldsValue = false;

            /// <summary>
            /// Backing field for IsCalculating.
            /// </summary>
            private bool isCalculating = false;

            /// <summary>
            /// Filled lazily by CalculateAmounts from the first child presentation. It stays null,
            /// and the lookup is tried again on the next call, while that child is absent or its
            /// result is not an RPInvoiceDetail_Result.
            /// </summary>
            private RPInvoiceDetail_Result invoiceResult;

            #endregion

            /// <summary>
            /// Runs the base setup first, then caches the editors and attaches handlers, so nothing
            /// else in this class can react to editor events before this method has run.
            /// </summary>
            protected override void OnEditorCreated()
            {
                base.OnEditorCreated();

                this.supplierEditor = (ITSEditor)GetEditor("SupplierNCodeID");
                this.customerEditor = (ITSEditor)GetEditor("CustomerNCodeID");
                this.invoiceAmountEditor = (ITSEditor)GetEditor("InvoiceAmount");
                this.fiscalYearEditor = (ITSEditor)GetEditor("FiscalYear");
                this.fiscalPeriodEditor = (ITSEditor)GetEditor("FiscalPeriod");
                this.fiscalPeriodTextEditor = (ITSEditor)GetEditor("HookCheckFiscalPeriod");
                this.billClassEditor = (ITSEditor)GetEditor("RPInvoiceBillClassID");
                this.paymentDeadlineEditor = (ITSEditor)GetEditor("PaymentDeadline");
                this.receiveDeadlineEditor = (ITSEditor)GetEditor("ReceiveDeadline");
                this.paymentedAmountEditor = (ITSEditor)GetEditor("PaymentedAmount");
                this.unPaymentedAmountEditor = (ITSEditor)GetEditor("UnPaymentedAmount");
                this.receivedAmountEditor = (ITSEditor)GetEditor("ReceivedAmount");
                this.unReceivedAmountEditor = (ITSEditor)GetEditor("UnReceivedAmount");
                this.currencyEditor = (ITSEditor)GetEditor("CurrencyID");
                this.exchangeRateEditor = (ITSEditor)GetEditor("ExchangeRate");
                this.convertModeEditor = (ITSEditor)GetEditor("ConvertMode");
                this.originalInvoiceAmountEditor = (ITSEditor)GetEditor("OriginalInvoiceAmount");

                // When all three editors exist, the year and period merge into one text: year text
                // A and period text B become "A年第B期". The raw editors are hidden even when either
                // text is blank, and in that case the combined text is left unchanged.
                if (this.fiscalYearEditor != null && this.fiscalPeriodEditor != null && this.fiscalPeriodTextEditor != null)
                {
                    if (this.fiscalYearEditor.Text.TrimEnd(new char[] { }) != "" && this.fiscalPeriodEditor.Text.TrimEnd(new char[] { }) != "")
                    {
                        this.fiscalPeriodTextEditor.Text = this.fiscalYearEditor.Text.TrimEnd(new char[] { }) + "年第" + this.fiscalPeriodEditor.Text.TrimEnd(new char[] { }) + "期";
                    }
                    this.fiscalYearEditor.Visible = false;
                    this.fiscalPeriodEditor.Visible = false;
                }

                if (this.billClassEditor != null)
                {
                    // A change of selection re-applies the payable or receivable layout and clears
                    // the fields of the other side.
                    this.billClassEditor.SelectedIndexChanged += new System.EventHandler(this.OnBillClassSelectedIndexChanged);

                    // 弹出页面创建事件
                    ((TSEditor)this.billClassEditor).PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.OnBillClassPromptBizObjCreated);
                }

                // Choosing a currency in its prompt sets whether the rate can be edited, and a
                // change of selection recalculates the amounts.
                if (this.currencyEditor != null)
                {
                    ((ICreatePromptPageControl)this.currencyEditor).PromptReturn += new PromptReturnEventHandler(this.OnCurrencyPromptReturn);
                    this.currencyEditor.SelectedIndexChanged += new System.EventHandler(this.OnCurrencySelectedIndexChanged);
                }

                if (this.exchangeRateEditor != null)
                {
                    // The rate has no change event wired here, so leaving the rate editor is what
                    // triggers recalculation after a rate is typed.
                    this.exchangeRateEditor.LostFocus += new EventHandler(this.OnExchangeRateLostFocus);
                }
            }

            /// <summary>
            /// 弹出页面创建事件处理方法
            /// </summary>
            private void OnBillClassPromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
            {
                // Adds a filter to the bill-class prompt so it lists only bill classes of the
                // page's kind and red-bill flag. Missing or null page parameters leave both values
                // at 0, which matches neither kind, so the criteria stay unchanged.
                int _billKind = 0;
                byte _isRedBill = 0;

                if (PageParms.ContainsKey("BDBillClassID") && PageParms["BDBillClassID"] != null)
                {
                    _billKind = Convert.ToInt32(PageParms["BDBillClassID"]);
                }

                if (PageParms.ContainsKey("IsRedBill") && PageParms["IsRedBill"] != null)
                {
                    _isRedBill = Convert.ToByte(PageParms["IsRedBill"]);
                }

                if (_billKind == 201)
                {
                    // " And " is added only when criteria already exist, so an empty criteria
                    // string becomes just "BDBillClassID = 201 And IsRedBill = 0" rather than
                    // starting with And.
                    if (e.CriteriaCustomer != "")
                    {
                        e.CriteriaCustomer += " And ";
                    }
                    // Any nonzero IsRedBill counts as red, and the filter then matches IsRedBill
                    // <> 0 rather than one particular value.
                    if (_isRedBill != 0)
                    {
                        e.CriteriaCustomer += "BDBillClassID = 201 And IsRedBill <> 0";
                    }
                    else
                    {
                        e.CriteriaCustomer += "BDBillClassID = 201 And IsRedBill = 0";
                    }
                }
                else if (_billKind == 202)
                {
                    if (e.CriteriaCustomer != "")
                    {
                        e.CriteriaCustomer += " And ";
                    }
                    if (_isRedBill != 0)
                    {
                        e.CriteriaCustomer += "BDBillClassID = 202 And IsRedBill <> 0";
                    }
                    else
                    {
                        e.CriteriaCustomer += "BDBillClassID = 202 And IsRedBill = 0";
                    }
                }
            }

            /// <summary>
            /// 根据单据类型切换供应商与客户相关字段的显示
            /// </summary>
            private void OnBillClassSelectedIndexChanged(object sender, System.EventArgs e)
            {
                // A null or DBNull bill class leaves the kind at 0, and any kind other than 201
                // takes the receivable branch.
                int _billKind = 0;
                if (this.billClassEditor.Value4DB != null && this.billClassEditor.Value4DB != DBNull.Value)
                {
                    _billKind = Convert.ToInt32(this.billClassEditor.Value4DB);
                }

                if (_billKind == 201)
                {
                    //应付发票
                    this.supplierEditor.Visible = true;
                    this.paymentedAmountEditor.Visible = true;
                    this.unPaymentedAmountEditor.Visible = true;
                    this.paymentDeadlineEditor.Visible = true;
                    this.customerEditor.Visible = false;
                    this.receivedAmountEditor.Visible = false;
                    this.unReceivedAmountEditor.Visible = false;
                    this.receiveDeadlineEditor.Visible = false;
                    // Hiding alone would keep old values. Clearing the customer, received amounts
                    // and receive deadline stops a payable invoice from carrying receivable data,
                    // and the other branch does the same for the supplier side.
                    this.customerEditor.Value4DB = null;
                    this.receivedAmountEditor.Text = string.Empty;
                    this.unReceivedAmountEditor.Text = string.Empty;
                    this.receiveDeadlineEditor.Text = string.Empty;
                }
                else
                {
                    //应收发票
                    this.supplierEditor.Visible = false;
                    this.paymentedAmountEditor.Visible = false;
                    this.unPaymentedAmountEditor.Visible = false;
                    this.paymentDeadlineEditor.Visible = false;
                    this.supplierEditor.Value4DB = null;
                    this.paymentedAmountEditor.Text = string.Empty;
                    this.unPaymentedAmountEditor.Text = string.Empty;
                    this.paymentDeadlineEditor.Text = string.Empty;
                    this.customerEditor.Visible = true;
                    this.receivedAmountEditor.Visible = true;
                    this.unReceivedAmountEditor.Visible = true;
                    this.receiveDeadlineEditor.Visible = true;
                }
            }

            protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
            {
                base.OnChangeFieldsStatus(e);
                PageControlStatus _state = e.PageStatus;
                if (this.billClassEditor != null)
                {
                    // This only sets visibility and clears nothing, so field values survive status
                    // changes. A null or DBNull bill class selects the receivable layout.
                    if (this.billClassEditor.Value4DB != DBNull.Value && Convert.ToInt32(this.billClassEditor.Value4DB) == 201)
                    {
                        this.supplierEditor.Visible = true;
                        this.paymentedAmountEditor.Visible = true;
                        this.unPaymentedAmountEditor.Visible = true;
                        this.paymentDeadlineEditor.Visible = true;
                        this.customerEditor.Visible = false;
                        this.receivedAmountEditor.Visible = false;
                        this.unReceivedAmountEditor.Visible = false;
                        this.receiveDeadlineEditor.Visible = false;
                    }
                    else
                    {
                        this.supplierEditor.Visible = false;
                        this.paymentedAmountEditor.Visible = false;
                        this.unPaymentedAmountEditor.Visible = false;
                        this.paymentDeadlineEditor.Visible = false;
                        this.customerEditor.Visible = true;
                        this.receivedAmountEditor.Visible = true;
                        this.unReceivedAmountEditor.Visible = true;
                        this.receiveDeadlineEditor.Visible = true;
                    }
                }

                // The convert-mode editor is hidden after every status change; its value is still
                // read through ConvertMode.
                if (this.convertModeEditor != null)
                {
                    this.convertModeEditor.Visible = false;
                }
            }

            protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
            {
                // The base class fills the record first, and only then is BDBillClassID set from
                // the presentation's business object: 821 gives 201 and 843 gives 202. For any
                // other business object the column keeps what the base class wrote.
                base.OnReadFieldsValue(e);
                DataRow _dataRecord = (DataRow)e.DataRecord;
                if (((PresentationEdit)this.Presentation).BizObjID == 821)
                {
                    //应付发票
                    _dataRecord["BDBillClassID"] = 201;
                }
                else if (((PresentationEdit)this.Presentation).BizObjID == 843)
                {
                    //应收发票
                    _dataRecord["BDBillClassID"] = 202;
                }
            }


            protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
            {
                // The flag is true only while the base class writes field values, so currency
                // selection events raised by that loading do not start a recalculation.
                this.isSettingFieldsValue = true;
                base.OnSetFieldsValue(e);
                this.isSettingFieldsValue = false;
            }

            /// <summary>
            /// 币别变化时重新计算金额
            /// </summary>
            private void OnCurrencySelectedIndexChanged(object sender, System.EventArgs e)
            {
                // Both guards must pass. Loading values or an outside calculation in progress each
                // suppresses recalculation.
                if (this.isSettingFieldsValue)
                    return;
                if (this.isCalculating)
                    return;
                this.CalculateAmounts();
            }

            /// <summary>
            /// 汇率失去焦点时重新计算金额
            /// </summary>
            private void OnExchangeRateLostFocus(object sender, EventArgs e)
            {
                // Unlike the currency handler, this checks neither flag and recalculates every
                // time the rate editor loses focus.
                this.CalculateAmounts();
            }

            /// <summary>
            /// 汇率兑换折本位币，折本位币自动计算
            /// </summary>
            private void CalculateAmounts()
            {
                // The detail rows are converted first and receive the current currency, rate and
                // mode even when either is 0; only the header conversion further down is skipped
                // by the guards.
                if (this.invoiceResult == null)
                {
                    if (((PresentationEdit)this.Presentation).PresentationChildren.Count > 0)
                    {
                        if (((PresentationEdit)this.Presentation).PresentationChildren[0] != null)
                        {
                            this.invoiceResult = ((PresentationEdit)this.Presentation).PresentationChildren[0].AdapterResult as RPInvoiceDetail_Result;
                        }
                    }
                }
                if (this.invoiceResult != null)
                {
                    this.invoiceResult.ConvertRowAmounts(this.CurrencyID, this.ExchangeRate, this.ConvertMode);
                }

                // The order of these guards matters: the rate must be nonzero before the division
                // below, and blank original text ends the method before it is parsed.
                if (this.CurrencyID == 0) return;
                if (this.ExchangeRate == 0) return;
                if (this.originalInvoiceAmountEditor == null || this.invoiceAmountEditor == null) return;
                if (this.originalInvoiceAmountEditor.Text.TrimEnd(new char[] { }) == "") return;

                decimal _o = 0;
                // Text that does not parse as a decimal leaves the header amounts unchanged.
                if (decimal.TryParse(this.originalInvoiceAmountEditor.Text.TrimEnd(new char[] { }), out _o))
                {
                    // With an original amount of 100 and a rate of 6.5, mode 1 gives 650, while
                    // mode 0 gives 100 / 6.5, about 15.38.
                    this.invoiceAmountEditor.Text = this.ConvertMode == 1 ? (_o * this.ExchangeRate).ToString() : (_o / this.ExchangeRate).ToString();
                    // Counts as payable only when the bill-class editor exists and holds exactly
                    // 201; a null, DBNull or other value counts as receivable.
                    bool _isPayable = this.billClassEditor != null && this.billClassEditor.Value4DB != null && this.billClassEditor.Value4DB != DBNull.Value && Convert.ToInt32(this.billClassEditor.Value4DB) == 201;
                    if (this.unPaymentedAmountEditor != null && (_isPayable || this.billClassEditor == null))
                    {
                        // Only the outstanding-amount field of the current bill type is reset to
                        // the full converted amount; without a bill type editor both are.
                        this.unPaymentedAmountEditor.Text = this.ConvertMode == 1 ? (_o * this.ExchangeRate).ToString() : (_o / this.ExchangeRate).ToString();
                    }
                    // With no bill-class editor, _isPayable is false, so this branch runs
                    // alongside the one above and both outstanding fields receive the converted
                    // amount.
                    if (this.unReceivedAmountEditor != null && !_isPayable)
                    {
                        this.unReceivedAmountEditor.Text = this.ConvertMode == 1 ? (_o * this.ExchangeRate).ToString() : (_o / this.ExchangeRate).ToString();
                    }
                }
            }

            /// <summary>
            /// 弹出窗口返回处理方法
            /// </summary>
            /// <param name="sender">事件发出者</param>
            /// <param name="e">参数</param>
            private void OnCurrencyPromptReturn(object sender, PromptReturnArgs e)
            {
                // Reads the chosen currency's row. The rate editor becomes read-only for the base
                // currency or for a fixed-rate currency and editable otherwise. The returned
                // convert mode is stored in a field, not written to the convert-mode editor.
                this.isFixedExchangeRate = Convert.ToBoolean(e.SelectedDataRow["IsFixedExchangeRate"]);
                this.isNatural = Convert.ToBoolean(e.SelectedDataRow["IsNatural"]);
                this.promptConvertMode = Convert.ToByte(e.SelectedDataRow["ConvertMode"]);
                if (this.isNatural)
                {
                    this.exchangeRateEditor.ReadOnly = true;
                }
                else if (this.isFixedExchangeRate)
                {
                    this.exchangeRateEditor.ReadOnly = true;
                }
                else
                {
                    this.exchangeRateEditor.ReadOnly = false;
                }
            }


            #region 获取信息的方法

            /// <summary>
            /// Writes the given amount into the invoice amount editor as text, formatted by
            /// Convert.ToString with the current culture. Nothing happens when the page has no
            /// InvoiceAmount editor.
            /// </summary>
            internal void SetInvoiceAmount(decimal bg)
            {
                if (this.invoiceAmountEditor != null)
                {
                    this.invoiceAmountEditor.Text = Convert.ToString(bg);
                }
            }

            #endregion
        }

        #endregion
    }
}
