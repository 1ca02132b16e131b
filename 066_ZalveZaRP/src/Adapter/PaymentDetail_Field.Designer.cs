using System;
using System.Data;
using System.ComponentModel;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.RP.Adapter;
using ZalveZa.AppShop;
namespace ZalveZa.RP.Adapter
{
    /// <summary>
    /// BillCoding模式付款单页面的字段适配器对象。
    /// </summary>
    public partial class PaymentDetail_Field : BillCodingPage_Field
    {
        public PaymentDetail_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        // Lost editor fields, declared from their use (OnEditorCreated below fills them from GetEditor).
        private ITSEditor txtPaymentNo, txtPaymentType,
            txtPaymentAmount, txtSupplierNCodeID, txtCurrencyID, txtExchangeRate, txtConvertMode, txtIsNatural,
            txtOriginalPaymentAmount, txtRPBalInitUnPaymentedAmount, txtOriginalRPBalInitUnPaymentedAmount,
            txtOriginalRPBalInitUnPaymentdAmount, txtOriginalDiscountAmount, txtDiscountAmount,
            txtDiscountRate, txtDiscountSubjectID, txtPurchaseOrderNo, txtAccountNCodeID,
            txtOriginalChargeAmount, txtChargeAmount, txtChargeNCodeID, txtDepartmentNCodeID,
            txtSupplierAdvancePayment, txtCurrentAdvancePayment, txtCurrentShouldPayAmount,
            txtOriginalAmount4Discount;
        private PaymentDetail_Result paymentResult;
        private PaymentDetail_Button paymentButton;
        private bool isFixedExchangeRate, isChargeRequired, isCanConvert, isSettingFieldsValue, isAdvancePaymentMode, isPanelExpanded;
        private decimal valExcRate;
        private byte valConvertMode;
        private int lastPaymentTypeIndex = -1;
        private object defaultChargeNCodeID;

        #region ------------------------------- 属性定义 -------------------------------
        internal decimal PaymentAmount
        {
            get { return this.txtPaymentAmount == null || this.txtPaymentAmount.Value4DB == DBNull.Value || this.txtPaymentAmount.Value4DB.ToString().TrimEnd(new char[] { }) == "" ? 0 : Convert.ToDecimal(this.txtPaymentAmount.Value4DB); }
            set { this.txtPaymentAmount.Value4DB = value; }
        }
        internal Decimal OriginalPaymentAmount
        {
            get { return this.txtOriginalPaymentAmount == null || this.txtOriginalPaymentAmount.Value4DB == DBNull.Value || this.txtOriginalPaymentAmount.Value4DB.ToString().TrimEnd(new char[] { }) == "" ? 0 : Convert.ToDecimal(this.txtOriginalPaymentAmount.Value4DB); }
            set { this.txtOriginalPaymentAmount.Value4DB = value; }
        }
        internal long SupplierNCodeID
        {
            get { return this.txtSupplierNCodeID.Value4DB == DBNull.Value ? 0 : Convert.ToInt64(this.txtSupplierNCodeID.Value4DB); }
            set
            {
                if (value == -1)
                    this.txtSupplierNCodeID.Value4DB = null;
                else
                    this.txtSupplierNCodeID.Value4DB = Convert.ToInt64(value);
            }
        }
        internal int PaymentType
        {
            get { return Convert.ToInt32(this.txtPaymentType.Value4DB); }
        }
        internal decimal ExchangeRate
        {
            get { return this.txtExchangeRate == null || this.txtExchangeRate.Value4DB == DBNull.Value || this.txtExchangeRate.Value4DB.ToString().TrimEnd(new char[] { }) == "" ? 0 : Convert.ToDecimal(this.txtExchangeRate.Value4DB); }
        }
        internal int CurrencyID
        {
            get { return this.txtCurrencyID != null && this.txtCurrencyID.Value4DB != DBNull.Value ? Convert.ToInt32(this.txtCurrencyID.Value4DB) : 0; }
        }
        internal byte ConvertMode
        {
            get { return this.txtConvertMode != null && this.txtConvertMode.Value4DB != DBNull.Value ? Convert.ToByte(this.txtConvertMode.Value4DB) : (byte)0; }
        }
        internal bool IsNatural
        {
            get { return this.txtIsNatural != null && this.txtIsNatural.Value4DB != DBNull.Value && Convert.ToBoolean(this.txtIsNatural.Value4DB); }
        }
        internal Decimal DiscountAmount
        {
            get { return this.txtDiscountAmount == null || this.txtDiscountAmount.Value4DB == DBNull.Value || this.txtDiscountAmount.Value4DB.ToString().TrimEnd(new char[] { }) == "" ? 0 : Convert.ToDecimal(this.txtDiscountAmount.Value4DB); }
            set { this.txtDiscountAmount.Value4DB = value; }
        }
        internal decimal OriginalDiscountAmount
        {
            get { return this.txtOriginalDiscountAmount == null || this.txtOriginalDiscountAmount.Value4DB == DBNull.Value || this.txtOriginalDiscountAmount.Value4DB.ToString().TrimEnd(new char[] { }) == "" ? 0 : Convert.ToDecimal(this.txtOriginalDiscountAmount.Value4DB); }
            set
            {
                this.txtOriginalDiscountAmount.Value4DB = value;
                if (this.CurrencyID != 0 && this.ExchangeRate != 0)
                    this.DiscountAmount = this.ConvertMode == 1 ? value * this.ExchangeRate : value / this.ExchangeRate;
                else
                    this.DiscountAmount = value;
            }
        }
        internal Decimal DiscountRate
        {
            get { return this.txtDiscountRate == null || this.txtDiscountRate.Value4DB == DBNull.Value || this.txtDiscountRate.Value4DB.ToString().TrimEnd(new char[] { }) == "" ? 0 : Convert.ToDecimal(this.txtDiscountRate.Value4DB); }
            set { this.txtDiscountRate.Value4DB = value; }
        }
        internal decimal SupplierAdvancePayment
        {
            get { return this.txtSupplierAdvancePayment == null || this.txtSupplierAdvancePayment.Value4DB == DBNull.Value || this.txtSupplierAdvancePayment.Value4DB.ToString().TrimEnd(new char[] { }) == "" ? 0 : Convert.ToDecimal(this.txtSupplierAdvancePayment.Value4DB); }
            set { this.txtSupplierAdvancePayment.Value4DB = value; }
        }
        internal decimal CurrentAdvancePayment
        {
            get { return this.txtCurrentAdvancePayment == null || this.txtCurrentAdvancePayment.Value4DB == DBNull.Value || this.txtCurrentAdvancePayment.Value4DB.ToString().TrimEnd(new char[] { }) == "" ? 0 : Convert.ToDecimal(this.txtCurrentAdvancePayment.Value4DB); }
            set { this.txtCurrentAdvancePayment.Value4DB = value; }
        }
        internal decimal CurrentShouldPayAmount
        {
            get { return this.txtCurrentShouldPayAmount == null || this.txtCurrentShouldPayAmount.Value4DB == DBNull.Value || this.txtCurrentShouldPayAmount.Value4DB.ToString().TrimEnd(new char[] { }) == "" ? 0 : Convert.ToDecimal(this.txtCurrentShouldPayAmount.Value4DB); }
            set { this.txtCurrentShouldPayAmount.Value4DB = value; }
        }
        internal decimal OriginalAmount4Discount
        {
            get { return this.txtOriginalAmount4Discount == null || this.txtOriginalAmount4Discount.Value4DB == DBNull.Value || this.txtOriginalAmount4Discount.Value4DB.ToString().TrimEnd(new char[] { }) == "" ? 0 : Convert.ToDecimal(this.txtOriginalAmount4Discount.Value4DB); }
            set { this.txtOriginalAmount4Discount.Value4DB = value; }
        }
        #endregion


        /// <summary>
        /// 编辑器创建事件响应函数
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            this.txtPaymentNo = (ITSEditor)this.GetEditor("PaymentNo");
            this.txtPaymentType = (ITSEditor)this.GetEditor("PaymentType");
            this.txtPaymentType.SelectedIndexChanged += new EventHandler(this.txtPaymentType_SelectedIndexChanged);
            this.txtPaymentAmount = (ITSEditor)this.GetEditor("PaymentAmount");
            this.txtSupplierNCodeID = (ITSEditor)this.GetEditor("SupplierNCodeID");
            this.txtCurrencyID = (ITSEditor)this.GetEditor("CurrencyID");
            this.txtExchangeRate = (ITSEditor)this.GetEditor("ExchangeRate");
            this.txtConvertMode = (ITSEditor)this.GetEditor("ConvertMode");
            this.txtIsNatural = (ITSEditor)this.GetEditor("IsNatural");
            this.txtOriginalPaymentAmount = (ITSEditor)this.GetEditor("OriginalPaymentAmount");
            this.txtRPBalInitUnPaymentedAmount = (ITSEditor)this.GetEditor("RPBalInitUnPaymentedAmount");
            this.txtOriginalRPBalInitUnPaymentedAmount = (ITSEditor)this.GetEditor("OriginalRPBalInitUnPaymentedAmount");
            this.txtOriginalRPBalInitUnPaymentdAmount = (ITSEditor)this.GetEditor("OriginalRPBalInitUnPaymentdAmount");
            this.txtOriginalDiscountAmount = (ITSEditor)this.GetEditor("OriginalDiscountAmount");
            this.txtDiscountAmount = (ITSEditor)this.GetEditor("DiscountAmount");
            this.txtDiscountRate = (ITSEditor)this.GetEditor("DiscountRate");
            this.txtDiscountSubjectID = (ITSEditor)this.GetEditor("DiscountSubjectID");
            this.txtPurchaseOrderNo = (ITSEditor)this.GetEditor("PurchaseOrderNo");
            this.txtAccountNCodeID = (ITSEditor)this.GetEditor("AccountNCodeID");
            this.txtOriginalChargeAmount = (ITSEditor)this.GetEditor("OriginalChargeAmount");
            this.txtChargeAmount = (ITSEditor)this.GetEditor("ChargeAmount");
            this.txtChargeNCodeID = (ITSEditor)this.GetEditor("ChargeNCodeID");
            this.txtDepartmentNCodeID = (ITSEditor)this.GetEditor("DepartmentNCodeID");
            this.txtSupplierAdvancePayment = (ITSEditor)this.GetEditor("SupplierAdvancePayment");
            this.txtCurrentAdvancePayment = (ITSEditor)this.GetEditor("CurrentAdvancePayment");
            this.txtCurrentShouldPayAmount = (ITSEditor)this.GetEditor("CurrentShouldPayAmount");
            this.txtOriginalAmount4Discount = (ITSEditor)this.GetEditor("OriginalAmount4Discount");

            if (this.txtCurrencyID != null)
            {
                ((ICreatePromptPageControl)this.txtCurrencyID).PromptReturn += new ZalveZa.UIControl.PromptReturnEventHandler(this.txtCurrencyID_PromptReturn);
                this.txtCurrencyID.SelectedIndexChanged += new EventHandler(this.txtCurrencyID_SelectedIndexChanged);
            }
            if (this.txtExchangeRate != null)
            {
                this.txtExchangeRate.LostFocus += new EventHandler(this.txtExchangeRate_LostFocus);
            }
            if (this.txtOriginalPaymentAmount != null)
            {
                this.txtOriginalPaymentAmount.LostFocus += new EventHandler(this.txtOriginalPaymentAmount_LostFocus);
                this.txtOriginalPaymentAmount.ValueChangedByEdit += new EventHandler(this.txtOriginalPaymentAmount_ValueChanged);
            }
            if (this.txtPaymentAmount != null)
            {
                this.txtPaymentAmount.LostFocus += new EventHandler(this.txtPaymentAmount_LostFocus);
                this.txtPaymentAmount.TextChanged += new EventHandler(this.txtPaymentAmount_TextChanged);
            }
            if (this.txtOriginalDiscountAmount != null)
            {
                this.txtOriginalDiscountAmount.ValueChangedByEdit += new EventHandler(this.txtOriginalDiscountAmount_ValueChanged);
            }
            if (this.txtDiscountRate != null)
            {
                this.txtDiscountRate.ValueChangedByEdit += new EventHandler(this.txtDiscountRate_ValueChanged);
            }
            if (this.txtDiscountSubjectID != null)
            {
                ((ZalveZa.Controls.TSEditor)this.txtDiscountSubjectID).PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtDiscountSubjectID_PromptBizObjCreated);
            }
            if (this.txtChargeNCodeID != null)
            {
                this.txtChargeNCodeID.CanBeEmpty = !this.isChargeRequired;
            }
            if (this.txtOriginalChargeAmount != null)
            {
                this.txtOriginalChargeAmount.CanBeEmpty = !this.isChargeRequired;
                this.txtChargeAmount.CanBeEmpty = !this.isChargeRequired;
                this.txtOriginalChargeAmount.LostFocus += new EventHandler(this.txtOriginalChargeAmount_LostFocus);
            }
            if (this.txtCurrentAdvancePayment != null)
            {
                this.txtCurrentAdvancePayment.ValueChangedByEdit += new EventHandler(this.txtCurrentAdvancePayment_ValueChanged);
            }
            if (this.txtCurrentShouldPayAmount != null)
            {
                this.txtCurrentShouldPayAmount.ValueChangedByEdit += new EventHandler(this.txtCurrentShouldPayAmount_ValueChanged);
            }
            if (this.txtOriginalAmount4Discount != null)
            {
                this.txtOriginalAmount4Discount.ValueChangedByEdit += new EventHandler(this.txtOriginalAmount4Discount_ValueChanged);
            }

            ZalveZa.Controls.TSEditor editor = this.txtAccountNCodeID as ZalveZa.Controls.TSEditor;
            if (editor != null)
            {
                editor.PopupManageButtonVisible = false;
            }
            editor = this.txtDepartmentNCodeID as ZalveZa.Controls.TSEditor;
            if (editor != null)
            {
                editor.PopupManageButtonVisible = false;
            }

            if (this.isAdvancePaymentMode && this.txtSupplierNCodeID != null)
            {
                this.txtSupplierNCodeID.ValueChangedByEdit += new EventHandler(this.txtSupplierNCodeID_ValueChanged);
            }
        }

        /// <summary>
        /// 字段设置完成事件响应函数
        /// </summary>
        protected override void OnSetFieldsValue(ZalveZa.Presentation.SetFieldsValueEventArgs e)
        {
            this.txtOriginalPaymentAmount.ValueChangedByEdit -= new EventHandler(this.txtOriginalPaymentAmount_ValueChanged);
            this.txtPaymentAmount.TextChanged -= new EventHandler(this.txtPaymentAmount_TextChanged);

            this.isSettingFieldsValue = true;
            base.OnSetFieldsValue(e);
            this.isSettingFieldsValue = false;

            this.txtOriginalPaymentAmount.ValueChangedByEdit += new EventHandler(this.txtOriginalPaymentAmount_ValueChanged);
            this.txtPaymentAmount.TextChanged += new EventHandler(this.txtPaymentAmount_TextChanged);
        }

        /// <summary>
        /// 字段读取完成事件响应函数
        /// </summary>
        protected override void OnReadFieldsValue(ZalveZa.Presentation.ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);
            // the record keeps the supplier's name (its TSInitTextColumn), by which the editor shows it when set from the record
            if (!e.DataRecord.Table.Columns.Contains("SupplierNCodeName"))
                e.DataRecord.Table.Columns.Add("SupplierNCodeName", typeof(string));
            e.DataRecord["SupplierNCodeName"] = this.txtSupplierNCodeID.SelectedText;
        }

        /// <summary>
        /// 新增编辑时用来设置默认取值的虚函数
        /// </summary>
        protected override void OnEditorDefaultValueSet()
        {
            base.OnEditorDefaultValueSet();
            if (this.isChargeRequired)
            {
                this.txtChargeNCodeID.Value4DB = this.defaultChargeNCodeID;
            }
        }
        /// <summary>
        /// 状态改变调用的方法
        /// </summary>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            //获取当前状态    
            string state = (string)e.PageStatus;

            if (state == "_Add" && this.PageParms.ContainsKey("DefaultSupplierNCodeID") && this.PageParms["DefaultSupplierNCodeID"] != "")
            {
                if (Convert.ToInt64(this.PageParms["DefaultSupplierNCodeID"]) > 0)
                {
                    // the supplier shown by its name, as a chosen one is
                    DataRowView supplier = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(31200, "NCodeItemID = " + Convert.ToInt64(this.PageParms["DefaultSupplierNCodeID"]))[0];
                    this.txtSupplierNCodeID.InitSelectedValue(supplier["NCodeItemID"], supplier["NCode"], supplier["NCodeName"]);
                }

                decimal totalAmount = 0;
                DataView dvwDetail = (DataView)((PresentationEdit)this.Presentation).PresentationChildren[0].AdapterResult.ReadDataSource();
                foreach (System.Data.DataRowView drwResult in dvwDetail)
                {
                    totalAmount += drwResult["OriginalRealPaymentAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drwResult["OriginalRealPaymentAmount"]);
                }
                this.OriginalPaymentAmount = totalAmount;
                this.CurrentShouldPayAmount = totalAmount;
                this.OriginalAmount4Discount = 0;
                this.OriginalDiscountAmount = totalAmount;
            }

            if (this.txtConvertMode != null)
            {
                this.txtConvertMode.Visible = false;
            }
            if (this.txtIsNatural != null)
            {
                this.txtIsNatural.Visible = false;
            }

            if (state == "_Add" || state == "_Edit")
            {
                if (this.txtPaymentType.Text == "预付款")
                {
                    this.txtPurchaseOrderNo?.ReadOnly = false;
                    this.txtDiscountAmount.ReadOnly = true;
                    this.txtDiscountRate.ReadOnly = true;
                    this.txtOriginalDiscountAmount.ReadOnly = true;
                    this.ResetFieldValues();
                }
                else if (this.txtPaymentType.Text == "本位币补差")
                {
                    this.txtAccountNCodeID?.ReadOnly = true;
                    this.txtOriginalChargeAmount?.ReadOnly = true;
                    this.txtOriginalPaymentAmount.ReadOnly = true;
                    this.txtChargeNCodeID?.ReadOnly = true;
                    this.txtPaymentAmount.ReadOnly = false;
                    this.txtDiscountRate.ReadOnly = true;
                    this.txtDiscountAmount.ReadOnly = true;
                    this.txtOriginalDiscountAmount.ReadOnly = true;
                    this.ResetFieldValues();
                }
            }

            decimal discountRate = 100;
            if (decimal.TryParse(this.txtDiscountRate.Text.TrimEnd(new char[] { }), out discountRate) && this.txtDiscountSubjectID != null)
            {
                if (discountRate != 100)
                {
                    this.txtDiscountSubjectID.ReadOnly = false;
                }
                else
                {
                    this.txtDiscountSubjectID.ReadOnly = true;
                    this.txtDiscountSubjectID.Value4DB = DBNull.Value;
                }
            }

            //从采购订单付款传递进来的标记
            if (this.PageParms.ContainsKey("FromPurchaseOrder") && this.PageParms["FromPurchaseOrder"] == "1")
            {
                this.txtSupplierNCodeID.ReadOnly = true;
                this.txtCurrencyID.ReadOnly = true;
                this.txtPaymentType.ReadOnly = true;
                this.txtDiscountAmount.ReadOnly = true;
                this.txtDiscountRate.ReadOnly = true;
                this.txtOriginalDiscountAmount.ReadOnly = true;
            }

            if (state == "_Add" || state == "_Edit")
            {
                ((ZalveZa.Controls.TSEditor)this.txtPaymentType).DataSource = null;
                if (this.txtCurrencyID != null)
                {
                    if (this.txtCurrencyID.Value4DB.ToString() == "1")
                    {
                        this.txtExchangeRate.ReadOnly = true;
                    }
                    else
                    {
                        this.txtExchangeRate.ReadOnly = false;
                    }
                }
            }

            this.SupplierAdvancePayment = this.GetSupplierAdvancePayment(this.SupplierNCodeID);
            this.txtCurrentAdvancePayment.ReadOnly = this.OriginalPaymentAmount < 0;
            this.txtCurrentShouldPayAmount.ReadOnly = this.OriginalPaymentAmount < 0;
        }

        /// <summary>
        /// 供应商变更时更新供应商预付款
        /// </summary>
        private void txtSupplierNCodeID_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.SupplierAdvancePayment = this.GetSupplierAdvancePayment(this.SupplierNCodeID);
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 折前折扣金额变更时更新折扣金额、折扣率和折后金额
        /// </summary>
        private void txtOriginalDiscountAmount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtPaymentType != null && this.txtPaymentType.Text != "本位币补差")
                {
                    if (this.CurrencyID != 0 && this.ExchangeRate != 0)
                        this.DiscountAmount = this.ConvertMode == 1 ? this.OriginalDiscountAmount * this.ExchangeRate : this.OriginalDiscountAmount / this.ExchangeRate;
                    else
                        this.DiscountAmount = this.OriginalDiscountAmount;

                    //折扣率
                    this.DiscountRate = this.CurrentShouldPayAmount == 0 ? 100 : ((this.OriginalDiscountAmount / this.CurrentShouldPayAmount) * 100);
                    this.OriginalAmount4Discount = this.CurrentShouldPayAmount - this.OriginalDiscountAmount;
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 折后金额变更时更新折扣率和折前折扣金额
        /// </summary>
        private void txtOriginalAmount4Discount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.DiscountRate = this.CurrentShouldPayAmount == 0 ? 100 : (((Decimal)1 - (this.OriginalAmount4Discount / this.CurrentShouldPayAmount)) * 100);
                this.OriginalDiscountAmount = ((this.CurrentShouldPayAmount * this.DiscountRate) / 100);
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 折扣率变更时控制折扣会计科目并更新折扣金额
        /// </summary>
        private void txtDiscountRate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.DiscountRate != 100)
                {
                    if (this.txtDiscountSubjectID != null)
                    {
                        this.txtDiscountSubjectID.ReadOnly = false;
                    }
                }
                else if (this.txtDiscountSubjectID != null)
                {
                    this.txtDiscountSubjectID.ReadOnly = true;
                    this.txtDiscountSubjectID.Value4DB = DBNull.Value;
                }

                if (this.txtPaymentType != null && this.txtPaymentType.Text != "本位币补差")
                {
                    this.OriginalDiscountAmount = ((this.CurrentShouldPayAmount * this.DiscountRate) / 100);
                    this.OriginalAmount4Discount = this.CurrentShouldPayAmount - this.OriginalDiscountAmount;
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        #region 各种事件处理函数

        #region 应付金额变更事件
        private void txtCurrentShouldPayAmount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.CurrentAdvancePayment = this.OriginalPaymentAmount - this.CurrentShouldPayAmount;
                this.OriginalDiscountAmount = ((this.CurrentShouldPayAmount * this.DiscountRate) / 100);
                this.OriginalAmount4Discount = this.CurrentShouldPayAmount - this.OriginalDiscountAmount;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        #endregion
        #region 预付款变更事件
        private void txtCurrentAdvancePayment_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.CurrentShouldPayAmount = this.OriginalPaymentAmount - this.CurrentAdvancePayment;
                this.OriginalDiscountAmount = ((this.CurrentShouldPayAmount * this.DiscountRate) / 100);
                this.OriginalAmount4Discount = this.CurrentShouldPayAmount - this.OriginalDiscountAmount;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        #endregion
        #region 本次支付金额变更事件
        private void txtPaymentAmount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtPaymentType != null && this.txtPaymentType.Text == "本位币补差")
                {
                    this.txtDiscountAmount.Text = this.txtPaymentAmount.Text;
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void txtPaymentAmount_LostFocus(object sender, EventArgs e)
        {
        }
        #endregion
        #region 原币支付金额变更事件
        private void txtOriginalPaymentAmount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.OriginalPaymentAmount < 0)
                {
                    this.CurrentAdvancePayment = 0;
                }
                this.CurrentShouldPayAmount = this.OriginalPaymentAmount - this.CurrentAdvancePayment;
                this.OriginalDiscountAmount = ((this.CurrentShouldPayAmount * this.DiscountRate) / 100);
                this.OriginalAmount4Discount = this.CurrentShouldPayAmount - this.OriginalDiscountAmount;
                this.RefreshPayment();
                this.txtCurrentAdvancePayment.ReadOnly = this.OriginalPaymentAmount < 0;
                this.txtCurrentShouldPayAmount.ReadOnly = this.OriginalPaymentAmount < 0;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void txtOriginalPaymentAmount_LostFocus(object sender, EventArgs e)
        {
        }
        #endregion
        #region 原币费用金额变更事件
        private void txtOriginalChargeAmount_LostFocus(object sender, System.EventArgs e)
        {
            decimal tempOriginalCharge;
            try
            {
                if (this.txtOriginalChargeAmount != null)
                {
                    tempOriginalCharge = 0;
                    if (!decimal.TryParse(this.txtOriginalChargeAmount.Text.TrimEnd(new char[] { }), out tempOriginalCharge))
                        return;

                    this.txtChargeAmount.Text = tempOriginalCharge.ToString();
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        #endregion
        #region 币别变更事件
        private void txtCurrencyID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.isSettingFieldsValue)
            {
                this.RefreshPayment();
            }
        }

        private void txtCurrencyID_PromptReturn(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
            DataRow drwCurrent = e.SelectedDataRow;
            this.isFixedExchangeRate = Convert.ToBoolean(drwCurrent["IsFixedExchangeRate"]);
            this.isCanConvert = Convert.ToBoolean(drwCurrent["IsNatural"]);
            this.valConvertMode = Convert.ToByte(drwCurrent["ConvertMode"]);

            if (this.isCanConvert || this.isFixedExchangeRate)
                this.txtExchangeRate.ReadOnly = true;
            else
                this.txtExchangeRate.ReadOnly = false;
        }

        private void txtCurrencyID_BalancePromptReturn(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
            Decimal originalAmount;

            DataRow drwCurrent = e.SelectedDataRow;
            this.isFixedExchangeRate = Convert.ToBoolean(drwCurrent["IsFixedExchangeRate"]);
            this.isCanConvert = Convert.ToBoolean(drwCurrent["IsNatural"]);
            this.valConvertMode = Convert.ToByte(drwCurrent["ConvertMode"]);
            this.valExcRate = Convert.ToDecimal(drwCurrent["ExchangeRate"]);

            if (this.isCanConvert || this.isFixedExchangeRate)
                this.txtExchangeRate.ReadOnly = true;
            else
                this.txtExchangeRate.ReadOnly = false;

            if (this.txtOriginalRPBalInitUnPaymentedAmount != null && this.txtRPBalInitUnPaymentedAmount != null
                && this.txtOriginalRPBalInitUnPaymentedAmount.Text.TrimEnd(new char[] { }) != "")
            {
                originalAmount = 0;
                if (decimal.TryParse(this.txtOriginalRPBalInitUnPaymentedAmount.Text.TrimEnd(new char[] { }), out originalAmount))
                {
                    this.txtRPBalInitUnPaymentedAmount.Text = this.valConvertMode == 1 ?
                        (originalAmount * this.valExcRate).ToString() :
                        (originalAmount / this.valExcRate).ToString();
                }
            }
        }
        #endregion
        #region 汇率变更事件
        private void txtExchangeRate_LostFocus(object sender, EventArgs e)
        {
            this.RefreshPayment();
        }
        #endregion
        #region 折扣会计科目搜索事件
        private void txtDiscountSubjectID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            if (((string)e.CriteriaCustomer != ""))
            {
                e.CriteriaCustomer = e.CriteriaCustomer + " And ";
            }
            e.CriteriaCustomer = e.CriteriaCustomer + " ( SubjectIsLeaf <> 0 ) ";
        }
        #endregion
        #region 付款类型变更事件
        private void txtPaymentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ResetFieldValues();
        }
        #endregion
        #endregion

        #region 辅助方法
        /// <summary>
        /// 同步明细的币别设置并刷新费用金额
        /// </summary>
        private void RefreshPayment()
        {
            PresentationEdit presentation = (PresentationEdit)this.Presentation;
            if (this.paymentResult == null && presentation.PresentationChildren.Count > 0 && presentation.PresentationChildren[0] != null)
            {
                this.paymentResult = presentation.PresentationChildren[0].AdapterResult as PaymentDetail_Result;
            }
            if (this.paymentResult != null)
            {
                this.paymentResult.SyncConvertSettings(this.CurrencyID, this.ExchangeRate, this.ConvertMode);
            }

            if (this.txtPaymentType == null || this.txtPaymentType.Text == "本位币补差")
            {
                this.txtDiscountAmount.Text = this.txtPaymentAmount.Text;
            }
            else if (this.txtOriginalChargeAmount != null && this.txtChargeAmount != null)
            {
                decimal tempOriginalCharge = 0;
                if (decimal.TryParse(this.txtOriginalChargeAmount.Text.TrimEnd(new char[] { }), out tempOriginalCharge))
                {
                    this.txtChargeAmount.Text = tempOriginalCharge.ToString();
                }
            }
        }

        /// <summary>
        /// 按付款类型重置各字段的取值和编辑状态
        /// </summary>
        internal void ResetFieldValues()
        {
            PresentationEdit presentation = (PresentationEdit)this.Presentation;
            if (presentation.PresentationChildren.Count == 0)
            {
                return;
            }
            if (this.lastPaymentTypeIndex == this.txtPaymentType.SelectedIndex)
            {
                return;
            }
            // a new bill's lines go when its type changes, not at its first choice: the bills it was opened to pay stay
            bool typeChanged = this.lastPaymentTypeIndex != -1;
            this.lastPaymentTypeIndex = this.txtPaymentType.SelectedIndex;

            if (this.paymentButton == null)
            {
                this.paymentButton = presentation.AdapterButton as PaymentDetail_Button;
            }
            if (this.paymentResult == null)
            {
                this.paymentResult = presentation.PresentationChildren[0].AdapterResult as PaymentDetail_Result;
            }

            switch (Convert.ToInt32(this.txtPaymentType.Value4DB))
            {
                case 1:
                case 3:
                    this.paymentButton.SetButtonsEnabled(true);
                    this.ClearAmountTexts();
                    this.txtPurchaseOrderNo?.ReadOnly = true;
                    this.txtPurchaseOrderNo?.Value4DB = DBNull.Value;
                    this.txtDiscountRate.ReadOnly = false;
                    this.txtDiscountAmount.ReadOnly = false;
                    this.txtOriginalDiscountAmount.ReadOnly = false;
                    this.ClearChargeTexts();
                    this.txtAccountNCodeID?.Value4DB = null;
                    this.txtAccountNCodeID?.ReadOnly = false;
                    this.txtOriginalChargeAmount?.ReadOnly = false;
                    this.txtOriginalPaymentAmount.ReadOnly = false;
                    this.txtChargeNCodeID?.ReadOnly = false;
                    this.txtPaymentAmount.ReadOnly = true;
                    this.paymentResult.ApplyColumnStates(false, 1, typeChanged);
                    break;
                case 2:
                case 4:
                    this.paymentButton.SetButtonsEnabled(false);
                    this.ClearAmountTexts();
                    this.txtPurchaseOrderNo?.ReadOnly = false;
                    this.txtDiscountRate.ReadOnly = true;
                    this.txtDiscountAmount.ReadOnly = true;
                    this.txtOriginalDiscountAmount.ReadOnly = true;
                    this.paymentResult.ApplyColumnStates(true, 0);
                    break;
                case 9:
                    this.paymentButton.SetButtonsEnabled(true);
                    this.ClearAmountTexts();
                    this.txtPurchaseOrderNo?.ReadOnly = true;
                    this.txtPurchaseOrderNo?.Value4DB = DBNull.Value;
                    this.txtDiscountRate.ReadOnly = false;
                    this.txtDiscountAmount.ReadOnly = false;
                    this.txtOriginalDiscountAmount.ReadOnly = false;
                    this.ClearChargeTexts();
                    this.txtAccountNCodeID?.Value4DB = null;
                    this.txtAccountNCodeID?.ReadOnly = false;
                    this.txtOriginalChargeAmount?.ReadOnly = false;
                    this.txtOriginalPaymentAmount.ReadOnly = false;
                    this.txtChargeNCodeID?.ReadOnly = false;
                    this.txtPaymentAmount.ReadOnly = true;
                    this.paymentResult.ApplyColumnStates(false, 9, typeChanged);
                    break;
                case 10:
                    this.paymentButton.SetButtonsEnabled(false);
                    this.ClearAmountTexts();
                    this.txtPurchaseOrderNo?.ReadOnly = true;
                    this.txtDiscountRate.ReadOnly = true;
                    this.txtDiscountAmount.ReadOnly = true;
                    this.txtOriginalDiscountAmount.ReadOnly = true;
                    this.ClearChargeTexts();
                    this.txtAccountNCodeID?.Value4DB = null;
                    this.txtAccountNCodeID?.ReadOnly = true;
                    this.txtOriginalChargeAmount?.ReadOnly = true;
                    this.txtOriginalPaymentAmount.ReadOnly = true;
                    this.txtChargeNCodeID?.ReadOnly = true;
                    this.txtChargeNCodeID?.Value4DB = null;
                    this.txtPaymentAmount.ReadOnly = false;
                    this.ExpandGroup(1);
                    this.paymentResult.ApplyColumnStates(true, 0);
                    break;
                default:
                    this.paymentButton.SetButtonsEnabled(false);
                    this.ClearAmountTexts();
                    this.txtPurchaseOrderNo?.ReadOnly = true;
                    this.txtPurchaseOrderNo?.Value4DB = DBNull.Value;
                    this.txtDiscountRate.ReadOnly = false;
                    this.txtDiscountAmount.ReadOnly = false;
                    this.ClearChargeTexts();
                    this.txtAccountNCodeID?.Value4DB = null;
                    this.txtAccountNCodeID?.ReadOnly = false;
                    this.txtOriginalChargeAmount?.ReadOnly = false;
                    this.txtOriginalPaymentAmount.ReadOnly = false;
                    this.txtChargeNCodeID?.ReadOnly = false;
                    this.txtPaymentAmount.ReadOnly = true;
                    this.paymentResult.ApplyColumnStates(true, 0);
                    break;
            }
        }

        /// <summary>
        /// 清空支付金额和折扣相关字段
        /// </summary>
        private void ClearAmountTexts()
        {
            this.txtPaymentAmount.Text = "0";
            this.txtOriginalPaymentAmount.Text = "0";
            this.txtDiscountAmount.Text = "0";
            this.txtOriginalDiscountAmount.Text = "0";
            this.txtDiscountRate.Text = "100";
        }

        /// <summary>
        /// 清空费用和支付金额字段
        /// </summary>
        private void ClearChargeTexts()
        {
            this.txtOriginalChargeAmount?.Text = "0";
            this.txtOriginalPaymentAmount.Text = "0";
            this.txtChargeAmount?.Text = "0";
            this.txtPaymentAmount.Text = "0";
        }

        /// <summary>
        /// 获取供应商预付款账户
        /// </summary>
        private decimal GetSupplierAdvancePayment(long supplierNCodeID)
        {
            decimal retResult = 0;
            DataView dvwResult = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(31200, "NCodeItemID = " + supplierNCodeID);
            if (dvwResult.Count > 0)
            {
                retResult = Convert.ToDecimal(dvwResult[0].Row["SupplierLeaveAdvanceAmount"]);
            }
            return retResult;
        }
        #endregion

        #region 字段校验
        protected override void OnValidateFields(ValidateFieldsEventArgs e)
        {
            base.OnValidateFields(e);
            if (!e.PassValidation || this.isAdvancePaymentMode)
            {
                return;
            }

            decimal detailAmount = 0;
            DataView dvwDetail = (DataView)((PresentationEdit)this.Presentation).PresentationChildren[0].AdapterResult.ReadDataSource();
            foreach (System.Data.DataRowView drwResult in dvwDetail)
            {
                detailAmount += drwResult["OriginalRealPaymentAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drwResult["OriginalRealPaymentAmount"]);
            }

            decimal paymentAmount = this.OriginalPaymentAmount;
            if (paymentAmount > detailAmount)
            {
                WinFunction.ShowErrorMessage("付款单[付款金额]大于明细行[实付金额]之和，请选先点击[分摊]按钮。");
                e.PassValidation = false;
            }
            else if (paymentAmount < detailAmount)
            {
                WinFunction.ShowErrorMessage("付款单[付款金额]小于于明细行[实付金额]之和，请选先点击[合计]按钮。");
                e.PassValidation = false;
            }

            if (this.CurrentAdvancePayment < 0)
            {
                WinFunction.ShowErrorMessage("本次使用预付款金额不能小于0");
                e.PassValidation = false;
            }
            else if (this.CurrentAdvancePayment > this.SupplierAdvancePayment)
            {
                WinFunction.ShowErrorMessage("本次使用预付款金额不能大于可使用预付金额。");
                e.PassValidation = false;
            }

            if (this.CurrentShouldPayAmount < 0 && this.CurrentShouldPayAmount * this.OriginalPaymentAmount < 0)
            {
                WinFunction.ShowErrorMessage("本次支付金额不能小于0");
                e.PassValidation = false;
            }
        }
        #endregion

        #region 本位币补差时的分组折叠控制
        public override void CollapseGroup(int iGroupSeq)
        {
            if (this.isPanelExpanded && this.txtPaymentType.Text == "本位币补差")
            {
                this.isPanelExpanded = false;
                return;
            }
            base.CollapseGroup(iGroupSeq);
        }
        #endregion
    }
}
