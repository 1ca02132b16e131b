/*
 * Binds the header editors of a purchase order form, exposes their database values as typed
 * properties, and keeps the detail list in step with supplier and currency changes.
 * OnEditorCreated has to run first, because it looks up the editors by field name and wires their
 * events. Each property falls back to 0, an empty string or false when its editor is missing or
 * holds DBNull. While values are being loaded, OnSetFieldsValue raises _IsEditStatus so that
 * currency selection events caused by the load are ignored, and afterwards it records the loaded
 * supplier. Later supplier edits are compared against that recorded value.
 */
using System;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.PM.Adapter
{
    public class PurchaseOrderDetail_Field : BillCodingPage_Field
    {
        public PurchaseOrderDetail_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        TSEditor SupplierNCodeIDEditor;
        ITSEditor CurrencyIDEditor;
        ITSEditor ExchangeRateEditor;
        ITSEditor ConvertModeEditor;
        ITSEditor PurchaseOrderNoEditor;
        ITSEditor IsReadPriceEditor;
        TSEditor PurchaseOrderCodingEditor;
        TSEditor DescriptionEditor;
        /// <summary>
        /// Cached on the first successful lookup in CurrencyControlRefresh and reused after that.
        /// </summary>
        PurchaseOrderDetail_Result _DetailResult;

        /// <summary>
        /// 供应商编号，是修改供应商物料色号是否主动刷新的依据
        /// </summary>
        internal long SupplierNCodeID
        {
            get
            {
                // Text that is empty or only whitespace counts as no supplier, because TrimEnd
                // with an empty char array trims whitespace; for example "  " becomes "" and the
                // property returns 0.
                if (this.SupplierNCodeIDEditor != null &&
                    this.SupplierNCodeIDEditor.Value4DB != DBNull.Value &&
                    this.SupplierNCodeIDEditor.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return Convert.ToInt64(this.SupplierNCodeIDEditor.Value4DB);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 当前单据拥有的汇率
        /// </summary>
        internal decimal ExchangeRate
        {
            get
            {
                if (this.ExchangeRateEditor != null && this.ExchangeRateEditor.Value4DB != DBNull.Value &&
                    this.ExchangeRateEditor.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    // Any non-empty value that is not DBNull goes through Convert.ToDecimal, so a
                    // rate of "6.5" returns 6.5m.
                    return Convert.ToDecimal(this.ExchangeRateEditor.Value4DB);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 当前单据的币种编号
        /// </summary>
        internal int CurrencyID
        {
            get
            {
                if (this.CurrencyIDEditor != null && this.CurrencyIDEditor.Value4DB != DBNull.Value)
                {
                    return Convert.ToInt32(this.CurrencyIDEditor.Value4DB);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 当前单据的汇率模式
        /// </summary>
        internal byte ConvertMode
        {
            get
            {
                if (this.ConvertModeEditor != null && this.ConvertModeEditor.Value4DB != DBNull.Value)
                {
                    return Convert.ToByte(this.ConvertModeEditor.Value4DB);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 采购订单编号
        /// </summary>
        internal long PurchaseOrderNo
        {
            get
            {
                if (this.PurchaseOrderNoEditor != null && this.PurchaseOrderNoEditor.Value4DB != DBNull.Value)
                {
                    return Convert.ToInt64(this.PurchaseOrderNoEditor.Value4DB);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 当前单据编码
        /// </summary>
        internal string PurchaseOrderCoding
        {
            get
            {
                // Whitespace-only text returns string.Empty; any other text is returned as typed,
                // without trimming.
                if (this.PurchaseOrderCodingEditor != null && !string.IsNullOrWhiteSpace(this.PurchaseOrderCodingEditor.Text))
                {
                    return this.PurchaseOrderCodingEditor.Text;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 载入价格状态标志
        /// </summary>
        public bool IsReadPrice
        {
            get
            {
                // Without an IsReadPrice editor the flag reads as false.
                return this.IsReadPriceEditor != null && this.IsReadPriceEditor.Checked;
            }
        }


        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // Editors fetched with "as" become null if the found editor is not a TSEditor, while
            // the (ITSEditor) casts throw on a type mismatch.
            this.SupplierNCodeIDEditor = this.GetEditor("SupplierNCodeID") as TSEditor;
            this.CurrencyIDEditor = (ITSEditor)this.GetEditor("CurrencyID");
            this.ExchangeRateEditor = (ITSEditor)this.GetEditor("ExchangeRate");
            this.ConvertModeEditor = (ITSEditor)this.GetEditor("ConvertMode");
            this.PurchaseOrderNoEditor = (ITSEditor)this.GetEditor("PurchaseOrderNo");
            this.IsReadPriceEditor = (ITSEditor)this.GetEditor("IsReadPrice");
            this.DescriptionEditor = this.GetEditor("Description") as TSEditor;
            this.PurchaseOrderCodingEditor = this.GetEditor("PurchaseOrderCoding") as TSEditor;


            // Each handler is attached only when its editor exists, so a form without one of these
            // fields simply skips that behaviour.
            if (this.SupplierNCodeIDEditor != null)
            {
                this.SupplierNCodeIDEditor.ValueChangedByEdit +=new EventHandler(SupplierIDEditor_ValueChangedByEdit);
            }
            if (this.CurrencyIDEditor != null)
            {
                this.CurrencyIDEditor.PromptReturn += new PromptReturnEventHandler(CurrencyID_PromptReturn);
                this.CurrencyIDEditor.SelectedIndexChanged += new EventHandler(Currency_SelectedIndexChanged);
            }
            if (this.ExchangeRateEditor != null)
            {
                this.ExchangeRateEditor.LostFocus += new EventHandler(ExchangeRate_LostFocus);
            }
            if (this.DescriptionEditor != null)
            {
                this.DescriptionEditor.PromptStepAllowNotExists = true;//备注允许输入不存在的参考值
            }
        }

        /// <summary>
        /// 当更改供应商编号时，也更新物料色的判断
        /// </summary>
        void SupplierIDEditor_ValueChangedByEdit(object e, EventArgs o)
        {
            try
            {
                // Acts only when the first child presentation holds a
                // PurchaseOrderDetailMeterial_Result; for any other result type a supplier edit
                // does nothing.
                if (((PresentationEdit)this.Presentation).PresentationChildren[0].AdapterResult is PurchaseOrderDetailMeterial_Result)
                {
                    PurchaseOrderDetailMeterial_Result result =
                        ((PresentationEdit)this.Presentation).PresentationChildren[0].AdapterResult as PurchaseOrderDetailMeterial_Result;
                    // Example: a record is loaded with supplier 12 and the user picks 15, so 12
                    // differs from 15, the detail is reloaded for 15 and 15 is recorded. Picking
                    // 15 again triggers no reload.
                    if (_SupplierNCodeID != this.SupplierNCodeID)
                    {
                        // Supplier colors are reloaded before every row's supplier item is read
                        // again for the new supplier.
                        result.ReloadSupplierColor(this.SupplierNCodeID);
                        result.ReadAllRowsSupplierItem(this.SupplierNCodeID);
                        _SupplierNCodeID = this.SupplierNCodeID;//更新为当前供应商编号
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the reload is passed to DealWithError instead of escaping the
                // event handler.
                Helper.WinFunction.DealWithError(ex);
            }
            
        }

        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            // Currency_SelectedIndexChanged checks this flag, so selection changes raised while
            // the base class sets values do not push currency data to the detail list.
            this._IsEditStatus = true;

            base.OnSetFieldsValue(e);

            // Cleared right after loading so that later selections made by the user are handled
            // again.
            this._IsEditStatus = false;

            //更新供应商编号触发值
            _SupplierNCodeID = this.SupplierNCodeID;
        }

        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
 	        base.OnReadFieldsValue(e);
        }

        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            // Hidden on every status change; the ConvertMode property still reads its value.
            if (this.ConvertModeEditor != null)
            {
                this.ConvertModeEditor.Visible = false;
            }
            // The check compares the string form, so only a value whose text is exactly "1" locks
            // the rate. The editor is never unlocked here; CurrencyID_PromptReturn decides that.
            if (this.CurrencyIDEditor != null && this.CurrencyIDEditor.Value4DB.ToString() == "1")
            {
                //本币单据，禁用掉汇率编辑器
                this.ExchangeRateEditor.ReadOnly = true;
            }
            if (this.PurchaseOrderNoEditor != null)
            {
                //表头编号隐藏
                this.PurchaseOrderNoEditor.Visible = false;
            }
        }

        /// <summary>
        /// True only for the duration of the base OnSetFieldsValue call.
        /// </summary>
        bool _IsEditStatus = false;
        /// <summary>
        /// 当前供应商编号触发器，用于专门代表供应商编号的刷新
        /// </summary>
        long _SupplierNCodeID = 0;

        /// <summary>
        /// These three values are filled from the currency reference row in
        /// CurrencyID_PromptReturn.
        /// </summary>
        bool _IsFixedExchangeRate = false;
        bool _UseAutoExchange = false;
        byte _ConvertMode = 0;

        /// <summary>
        /// 币种选择变更时联动判断
        /// </summary>
        void Currency_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._IsEditStatus == false)
            {
                CurrencyControlRefresh();
            }
        }

        /// <summary>
        /// 释放时联动判断
        /// </summary>
        void ExchangeRate_LostFocus(object sender, EventArgs e)
        {
            // Runs on every focus loss, whether or not the rate was changed.
            CurrencyControlRefresh();
        }

        /// <summary>
        /// 将币种、汇率和换算模式传给明细列表
        /// </summary>
        void CurrencyControlRefresh()
        {
            // The lookup is tried again on each call until the first child's result turns out to
            // be a PurchaseOrderDetail_Result; "as" yields null for any other type.
            if (this._DetailResult == null)
            {
                if ((((PresentationEdit)this.Presentation).PresentationChildren.Count > 0) &&
                    (((PresentationEdit)this.Presentation).PresentationChildren[0] != null))
                {
                    this._DetailResult = ((PresentationEdit)this.Presentation).PresentationChildren[0].AdapterResult as PurchaseOrderDetail_Result;
                }
            }
            if (this._DetailResult != null)
            {
                // Passes the current property values, so a missing or DBNull editor sends 0 for
                // that argument.
                this._DetailResult.ReservedNoOp(this.CurrencyID, this.ExchangeRate, this.ConvertMode);
            }
        }

        private void CurrencyID_PromptReturn(object sender, PromptReturnArgs e)
        {
            //币种参考触发默认值取得
            this._IsFixedExchangeRate = Convert.ToBoolean(e.SelectedDataRow["IsFixedExchangeRate"]);
            // The IsNatural column sets _UseAutoExchange.
            this._UseAutoExchange = Convert.ToBoolean(e.SelectedDataRow["IsNatural"]);
            this._ConvertMode = Convert.ToByte(e.SelectedDataRow["ConvertMode"]);
            // Either flag makes the rate read-only; only when both are false can the rate be
            // edited. For example, IsFixedExchangeRate true with IsNatural false locks the rate.
            if (this._UseAutoExchange == true || this._IsFixedExchangeRate == true)
            {
                this.ExchangeRateEditor.ReadOnly = true;
            }
            else
            {
                this.ExchangeRateEditor.ReadOnly = false;
            }
        }
    }
}
