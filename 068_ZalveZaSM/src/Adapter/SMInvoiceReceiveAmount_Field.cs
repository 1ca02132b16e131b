/*
 * Backs a receipt entry panel that keeps a received amount, a discount rate and a discount amount
 * consistent, and that narrows the customer, account, settlement and description lookups.
 * OnEditorCreated looks up each editor by field name and wires the lookup and lost-focus handlers,
 * skipping editors that are missing. On each page status change, LoadReceiveParms copies amounts
 * passed in the page parameters into fields. In add mode those amounts then seed the received
 * amount before CalculateDiscount runs. The three lost-focus handlers recompute whichever of rate,
 * discount and net amount the user did not edit, and OnReadFieldsValue adds and fills extra
 * columns on the record row.
 */
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceReceiveAmount_Field : AdapterFieldPanel
    {
        /// <summary>
        /// Editors are assigned only later, in OnEditorCreated, so every editor field below is null
        /// until that override runs.
        /// </summary>
        public SMInvoiceReceiveAmount_Field(global::System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
        /// <summary>
        /// Editors typed ITSEditor are fetched with a hard cast and those typed TSEditor with 'as';
        /// any of them stays null when the form has no such field, which is why most uses check for
        /// null first.
        /// </summary>
        private ITSEditor customerEditor;
        private TSEditor markUserEditor;
        private TSEditor departmentEditor;
        private ITSEditor receiveAmountEditor;
        private ITSEditor currencyEditor;
        private ITSEditor exchangeRateEditor;
        private ITSEditor convertModeEditor;
        private ITSEditor isNaturalEditor;
        private ITSEditor originalReceiveAmountEditor;
        private ITSEditor originalDiscountAmountEditor;
        private ITSEditor discountAmountEditor;
        private ITSEditor discountRateEditor;
        private ITSEditor discountSubjectEditor;
        private ITSEditor originalAmount4DiscountEditor;
        private ITSEditor originalRefundAmountEditor;
        private ITSEditor originalShouldReceiveAmountEditor;
        private ITSEditor originalCurrencyReceiveAmountEditor;
        private TSEditor accountEditor;
        private TSEditor settlementEditor;
        private TSEditor descriptionEditor;
        private TSEditor txtAfterReceiveAmount;
        /// <summary>
        /// Filled only by LoadReceiveParms when the page was opened with IsFromReceive set;
        /// otherwise they stay 0, so in add mode the received amount is seeded with 0.
        /// </summary>
        private decimal beforeReceiveAmount;
        private decimal refundAmount;
        private decimal currencyReceiveAmount;

        /// <summary>
        /// Text-based accessors: reads return the editor text with trailing blanks trimmed and
        /// writes store the trimmed text; neither parses nor checks that the text is numeric.
        /// </summary>
        internal string OriginalReceiveAmount
        {
            get { return originalReceiveAmountEditor.Text.TrimEnd(); }
            set { originalReceiveAmountEditor.Text = value.ToString().TrimEnd(); }
        }
        internal string OriginalDiscountAmount
        {
            get { return originalDiscountAmountEditor.Text.TrimEnd(); }
            set { originalDiscountAmountEditor.Text = value.ToString().TrimEnd(); }
        }
        /// <summary>
        /// Read-only; yields 0 when the editor is missing, holds DBNull or holds blank text, and
        /// otherwise applies Convert.ToDecimal to the stored value, which throws if that value is
        /// not numeric.
        /// </summary>
        internal decimal DiscountRate
        {
            get
            {
                if (null != discountRateEditor && discountRateEditor.Value4DB != System.DBNull.Value && discountRateEditor.Value4DB.ToString().TrimEnd() != "")
                {
                    return Convert.ToDecimal(discountRateEditor.Value4DB);
                }
                else
                {
                    return 0.00M;
                }
            }
        }
        internal string OriginalAmount4Discount
        {
            get { return originalAmount4DiscountEditor.Text.TrimEnd(); }
            set { originalAmount4DiscountEditor.Text = value.ToString().TrimEnd(); }
        }
        /// <summary>
        /// Reads with the same 0 fallback as DiscountRate; the setter writes the decimal's string
        /// form in the current culture into the editor text, e.g. 12.50M becomes "12.50".
        /// </summary>
        internal decimal OriginalCurrencyReceiveAmount
        {
            get
            {
                if (null != originalCurrencyReceiveAmountEditor && originalCurrencyReceiveAmountEditor.Value4DB != System.DBNull.Value && originalCurrencyReceiveAmountEditor.Value4DB.ToString().TrimEnd() != "")
                {
                    return Convert.ToDecimal(originalCurrencyReceiveAmountEditor.Value4DB);
                }
                else
                {
                    return 0.00M;
                }
            }
            set { originalCurrencyReceiveAmountEditor.Text = value.ToString().TrimEnd(); }
        }
        /// <summary>
        /// Read by OnReadFieldsValue to fill the record column of the same name, so a blank editor
        /// saves 0 rather than DBNull.
        /// </summary>
        internal decimal OriginalShouldReceiveAmount
        {
            get
            {
                if (null != originalShouldReceiveAmountEditor && originalShouldReceiveAmountEditor.Value4DB != System.DBNull.Value && originalShouldReceiveAmountEditor.Value4DB.ToString().TrimEnd() != "")
                {
                    return Convert.ToDecimal(originalShouldReceiveAmountEditor.Value4DB);
                }
                else
                {
                    return 0.00M;
                }
            }
            set { originalShouldReceiveAmountEditor.Text = value.ToString().TrimEnd(); }
        }
        /// <summary>
        /// Also copied into the record row by OnReadFieldsValue, with the same 0 fallback for a
        /// missing or blank editor.
        /// </summary>
        internal decimal OriginalRefundAmount
        {
            get
            {
                if (null != originalRefundAmountEditor && originalRefundAmountEditor.Value4DB != System.DBNull.Value && originalRefundAmountEditor.Value4DB.ToString().TrimEnd() != "")
                {
                    return Convert.ToDecimal(originalRefundAmountEditor.Value4DB);
                }
                else
                {
                    return 0.00M;
                }
            }
            set { originalRefundAmountEditor.Text = value.ToString().TrimEnd(); }
        }
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // A hard cast throws InvalidCastException if the field's editor is some other type,
            // while a null from GetEditor passes through as null.
            receiveAmountEditor = (ITSEditor)GetEditor("ReceiveAmount");
            customerEditor = (ITSEditor)GetEditor("CustomerNCodeID");
            departmentEditor = GetEditor("DepartmentNCodeID") as TSEditor;
            markUserEditor = GetEditor("MarkUserNCodeID") as TSEditor;
            currencyEditor = (ITSEditor)GetEditor("CurrencyID");
            exchangeRateEditor = (ITSEditor)GetEditor("ExchangeRate");
            convertModeEditor = (ITSEditor)GetEditor("ConvertMode");
            isNaturalEditor = (ITSEditor)GetEditor("IsNatural");
            originalReceiveAmountEditor = (ITSEditor)GetEditor("OriginalReceiveAmount");
            originalDiscountAmountEditor = (ITSEditor)GetEditor("OriginalDiscountAmount");
            originalAmount4DiscountEditor = (ITSEditor)GetEditor("OriginalAmount4Discount");
            discountAmountEditor = (ITSEditor)GetEditor("DiscountAmount");
            discountRateEditor = (ITSEditor)GetEditor("DiscountRate");
            discountSubjectEditor = (ITSEditor)GetEditor("DiscountSubjectID");
            originalRefundAmountEditor = (ITSEditor)GetEditor("OriginalRefundAmount");
            originalCurrencyReceiveAmountEditor = (ITSEditor)GetEditor("OriginalCurrencyReceiveAmount");
            originalShouldReceiveAmountEditor = (ITSEditor)GetEditor("OriginalShouldReceiveAmount");
            accountEditor = GetEditor("AccountNCodeID") as TSEditor;
            settlementEditor = GetEditor("SettlementNCodeID") as TSEditor;
            descriptionEditor = GetEditor("Description") as TSEditor;
            // Handlers are attached only to editors that exist, so a form without one of these
            // fields simply lacks that behaviour.
            if (null != accountEditor)
            {
                accountEditor.PromptParmsNeed += new PromptParmsNeedEventHandler(OnAccountPromptParmsNeed);
                accountEditor.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(OnAccountPromptBizObjCreated);
                // The manage button is hidden on the account popup and, below, on the department
                // popup; the settlement editor keeps its default.
                accountEditor.PopupManageButtonVisible = false;
            }
            if (null != settlementEditor)
            {
                settlementEditor.PromptParmsNeed += new PromptParmsNeedEventHandler(OnSettlementPromptParmsNeed);
                settlementEditor.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(OnSettlementPromptBizObjCreated);
            }
            if (null != descriptionEditor)
            {
                descriptionEditor.PromptParmsNeed += new PromptParmsNeedEventHandler(OnDescriptionPromptParmsNeed);
            }
            // Leaving the amount, discount amount or rate editor triggers recomputation of the
            // other two values through the three handlers at the end of the class.
            if (null != originalReceiveAmountEditor)
            {
                originalReceiveAmountEditor.LostFocus += new EventHandler(OnOriginalReceiveAmountLostFocus);
            }
            if (null != originalDiscountAmountEditor)
            {
                originalDiscountAmountEditor.LostFocus += new EventHandler(OnOriginalDiscountAmountLostFocus);
            }
            if (null != discountRateEditor)
            {
                discountRateEditor.LostFocus += new EventHandler(OnDiscountRateLostFocus);
            }
            if (null != departmentEditor)
            {
                departmentEditor.PopupManageButtonVisible = false;
            }
            if (null != markUserEditor)
            {
                markUserEditor.PopupAddClicked += new HandledEventHandler(OnMarkUserPopupAddClicked);
                markUserEditor.PopupManageClicked += new HandledEventHandler(OnMarkUserPopupManageClicked);
            }
            // PromptBizObjCreated is reached through the concrete TSEditor, so the customer editor
            // is cast here; this throws if the customer field uses another ITSEditor
            // implementation.
            if (null != customerEditor)
            {
                ((TSEditor)customerEditor).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(OnCustomerPromptBizObjCreated);
            }
            // Looked up after the handlers are wired, and no handler is attached to it here.
            txtAfterReceiveAmount = GetEditor("AfterReceiveAmount") as TSEditor;
        }

        /// <summary>
        /// Narrows the customer lookup to the customers and salespeople the current user's data
        /// permission allows; when the application-level customer permission is off, the prompt is
        /// left untouched.
        /// </summary>
        private void OnCustomerPromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            string customerIds = null;
            bool isAllCustomer = false, isAllEmployee = false;
            string criteria = null;
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string employeeIds = "";
                    criteria = string.Empty;
                    // Each call reports through its out flag whether the user may see all records;
                    // the matching id string is consulted only when that flag is false.
                    CustomerDataPermission.CDP4CustomerData_Get((DataPermissionType)0, out customerIds, out isAllCustomer);
                    EmployeeDataPermission.CDP4EmployeeData_Get(out employeeIds, out isAllEmployee);
                    // A customer filter is built only when the user is limited to some customers. If
                    // only the employee list is limited, only the employee clause is applied. Example: customerIds
                    // "3,7" and employeeIds "12" give "NCodeItemID in (3,7) and
                    // CustomerEmpNCodeID in (12)".
                    if (!isAllCustomer && "" != customerIds)
                    {
                        if ("" != criteria)
                        {
                            criteria = "(" + criteria + ") and ";
                        }
                        criteria = criteria + "NCodeItemID in (" + customerIds + ")";
                    }
                    if (!isAllEmployee && "" != employeeIds)
                    {
                        if ("" != criteria)
                        {
                            criteria = criteria + " and ";
                        }
                        criteria = criteria + " CustomerEmpNCodeID in (" + employeeIds + ")";
                    }
                    // The criteria replace whatever the prompt already had. Either clause reaches
                    // the prompt on its own.
                    if ("" != criteria)
                    {
                        e.CriteriaCustomer = criteria;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported through DealWithError and swallowed; because the
                // criteria are assigned last, the prompt then keeps its previous filter.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Opens the shared salesperson popup in manage mode and marks the event handled; the add
        /// handler below leaves Handled as it was.
        /// </summary>
        private void OnMarkUserPopupManageClicked(object sender, HandledEventArgs e)
        {
            try
            {
                ZalveZa.BD.CommonPopupManager.PopupMakeBillEmpNCodeIDClick(sender, PopupClickType.ManageClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Forwards the add click to the same shared popup routine with AddClick.
        /// </summary>
        private void OnMarkUserPopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                ZalveZa.BD.CommonPopupManager.PopupMakeBillEmpNCodeIDClick(sender, PopupClickType.AddClick);
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sets the parameters passed to the description lookup page; Add is used only when the key
        /// is absent, so an existing NCodeClassID or TreeType is overwritten rather than
        /// duplicated.
        /// </summary>
        private void OnDescriptionPromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms.Add("NCodeClassID", "1019");
                }
                else
                {
                    e.PageParms["NCodeClassID"] = "1019";
                }

                if (!e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms.Add("TreeType", "5");
                }
                else
                {
                    e.PageParms["TreeType"] = "5";
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Appends a leaf-only filter on class 1020 to the lookup's existing criteria, joining with
        /// " and " when they are non-empty, e.g. "X = 1" becomes "X = 1 and  NCodeClassID = 1020
        /// and NCodeIsLeaf = 1".
        /// </summary>
        private void OnSettlementPromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if ("" != e.CriteriaCustomer)
                {
                    e.CriteriaCustomer += " and ";
                }
                e.CriteriaCustomer += " NCodeClassID = 1020 and NCodeIsLeaf = 1";
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Passes class 1020, the same class the settlement filter above restricts to, and TreeType
        /// 5 to the lookup page.
        /// </summary>
        private void OnSettlementPromptParmsNeed(object sender, PromptParmsNeedArgs e)//结算科目
        {
            try
            {
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms.Add("NCodeClassID", "1020");
                }
                else
                {
                    e.PageParms["NCodeClassID"] = "1020";
                }
                if (!e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms.Add("TreeType", "5");
                }
                else
                {
                    e.PageParms["TreeType"] = "5";
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Uses the same pattern as the settlement filter, restricting the account lookup to leaf
        /// entries of class 1021.
        /// </summary>
        private void OnAccountPromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if ("" != e.CriteriaCustomer)
                {
                    e.CriteriaCustomer += " and ";
                }
                e.CriteriaCustomer += " NCodeClassID = 1021 and NCodeIsLeaf = 1";
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        
        /// <summary>
        /// Sets the lookup page parameters for the account editor, matching the 1021 class used in
        /// its filter.
        /// </summary>
        private void OnAccountPromptParmsNeed(object sender, PromptParmsNeedArgs e)//科目
        {
            try
            {
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms.Add("NCodeClassID", "1021");
                }
                else
                {
                    e.PageParms["NCodeClassID"] = "1021";
                }
                if (!e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms.Add("TreeType", "5");
                }
                else
                {
                    e.PageParms["TreeType"] = "5";
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Reads the amounts handed over in the page parameters when the page is opened with
        /// IsFromReceive; it runs on every status change, so each change reloads the same values.
        /// </summary>
        private void LoadReceiveParms()
        {
            if (!PageParms.ContainsKey("IsFromReceive"))
            {
                return;
            }
            // The flag goes through Convert.ToByte first, so "1" means true, "0" means false, and
            // a non-numeric value such as "true" throws FormatException.
            if (!Convert.ToBoolean(Convert.ToByte(PageParms["IsFromReceive"])))
            {
                return;
            }
            // With the flag set, the three amount parameters must be numeric; a non-numeric value
            // throws FormatException here, before any editor is touched.
            beforeReceiveAmount = Convert.ToDecimal(PageParms["OriginalShouldReceiveAmount"]);
            refundAmount = Convert.ToDecimal(PageParms["OriginalRefundAmount"]);
            currencyReceiveAmount = Convert.ToDecimal(PageParms["OriginalCurrencyReceiveAmount"]);
            // Only the before-receipt amount is shown directly; OnChangeFieldsStatus uses
            // currencyReceiveAmount to seed the received amount in add mode.
            SetEditorValue("BeforeReceiveAmount", beforeReceiveAmount);
            // The customer passed by its id shows the name the caller passes with it (RP's other receipt).
            if (null != customerEditor && PageParms.ContainsKey("CustomerNCodeName"))
            {
                customerEditor.InitSelectedValue(PageParms["CustomerNCodeID"], DBNull.Value, PageParms["CustomerNCodeName"]);
            }
        }

        /// <summary>
        /// Recomputes the discount and net amount from the received amount and the rate text; it
        /// does nothing when the amount editor is missing or its text is not a number, and the two
        /// results keep their old text.
        /// </summary>
        private void CalculateDiscount()
        {
            decimal amount = 0.00M, rate = 0.00M;

            if (null == originalReceiveAmountEditor)
            {
                return;
            }
            if (decimal.TryParse(originalReceiveAmountEditor.Text.TrimEnd(), out amount))
            {
                // The rate field holds a percentage, so 5 means 5%. Blank or non-numeric rate text
                // counts as a rate of 0. Example:
                // amount 200 and rate 5 give a discount of 10 and a net amount of 190.
                decimal.TryParse(discountRateEditor.Text.TrimEnd(), out rate);
                rate = rate / 100;
                // Results are written unrounded, e.g. 333 at a rate of 1.5 gives a discount of
                // 4.995 and a net amount of 328.005.
                originalDiscountAmountEditor.Text = (amount * rate).ToString();
                originalAmount4DiscountEditor.Text = Convert.ToString(amount - amount * rate);
            }
        }

        #region 字段/数据库操作

        /// <summary>
        /// Adds and fills columns the save needs beyond what the base class reads from the editors;
        /// the Contains checks let the same table pass through here more than once without
        /// duplicate columns.
        /// </summary>
        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            DataRow row;

            base.OnReadFieldsValue(e);
            row = e.DataRecord;
            if (!row.Table.Columns.Contains("ReceiveType"))
            {
                row.Table.Columns.Add("ReceiveType", typeof(int));
            }
            // ReceiveType is forced to 1 on every read, whatever the row held.
            row["ReceiveType"] = 1;
            if (!row.Table.Columns.Contains("OriginalShouldReceiveAmount"))
            {
                row.Table.Columns.Add("OriginalShouldReceiveAmount", typeof(decimal));
            }
            if (!row.Table.Columns.Contains("OriginalRefundAmount"))
            {
                row.Table.Columns.Add("OriginalRefundAmount", typeof(decimal));
            }
            if (!row.Table.Columns.Contains("IsIngoreModify"))
            {
                row.Table.Columns.Add("IsIngoreModify", typeof(bool));
            }
            // Written only when the page parameter exists: "1" stores 1 and any other value stores
            // 0; without the parameter the column keeps its value, which is DBNull for a column
            // added just above.
            if (PageParms.ContainsKey("IsIngoreModify"))
            {
                row["IsIngoreModify"] = PageParms["IsIngoreModify"] == "1" ? 1 : 0;
            }
            // Both come from the editor-backed properties, so a blank editor stores 0 instead of
            // DBNull.
            row["OriginalShouldReceiveAmount"] = this.OriginalShouldReceiveAmount;
            row["OriginalRefundAmount"] = this.OriginalRefundAmount;
        }

        /// <summary>
        /// Runs after the base status handling: it hides the conversion-mode and natural editors,
        /// reloads the passed-in amounts, and then in add mode seeds the received amount.
        /// </summary>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            object status;

            base.OnChangeFieldsStatus(e);
            status = e.PageStatus;
            if (null != convertModeEditor)
            {
                convertModeEditor.Visible = false;
            }
            if (null != isNaturalEditor)
            {
                isNaturalEditor.Visible = false;
            }
            LoadReceiveParms();
            // The status object is cast to string, so a non-string status throws
            // InvalidCastException; LoadReceiveParms must run first because it sets
            // currencyReceiveAmount. Example: a passed amount of 500 with rate text 2 gives 500, a
            // discount of 10 and a net amount of 490.
            if ("_Add" == (string)status)
            {
                originalReceiveAmountEditor.Value4DB = currencyReceiveAmount;
                CalculateDiscount();
            }
        }

        /// <summary>
        /// Only defers to the base class; no field is set here.
        /// </summary>
        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            base.OnSetFieldsValue(e);
        }

        #endregion

        #region 以下为您的辅助方法

        /// <summary>
        /// An amount edit reuses CalculateDiscount, which keeps the rate fixed and recomputes the
        /// discount and net amount.
        /// </summary>
        private void OnOriginalReceiveAmountLostFocus(object sender, EventArgs e)
        {
            try
            {
                CalculateDiscount();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Keeps the rate and recomputes the discount from it; a non-numeric rate is reset to
        /// "0.00" without recomputing, and a missing or non-numeric amount leaves the discount and
        /// net amount unchanged.
        /// </summary>
        private void OnDiscountRateLostFocus(object sender, EventArgs e)
        {
            decimal amount = 0.00M, discount = 0.00M;

            try
            {
                decimal rate = 0.00M;

                if (decimal.TryParse(discountRateEditor.Text.TrimEnd(), out rate))
                {
                    if (null != originalReceiveAmountEditor && decimal.TryParse(originalReceiveAmountEditor.Text.TrimEnd(), out amount))
                    {
                        // Multiplying before dividing gives the same result as CalculateDiscount,
                        // e.g. 200 at a rate of 5 gives a discount of 10 and a net amount of 190.
                        discount = amount * rate / 100;
                        originalDiscountAmountEditor.Text = Convert.ToString(discount);
                        originalAmount4DiscountEditor.Text = Convert.ToString(amount - discount);
                    }
                }
                else
                {
                    discountRateEditor.Text = "0.00";
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Keeps the typed discount and derives the rate from it: a discount of 10 on 200 gives a
        /// rate of 5 and a net amount of 190.
        /// </summary>
        private void OnOriginalDiscountAmountLostFocus(object sender, EventArgs e)
        {
            decimal discount = 0.00M, amount = 0.00M;
            try
            {
                if (null != originalDiscountAmountEditor)
                {
                    if (decimal.TryParse(originalDiscountAmountEditor.Text.TrimEnd(), out discount) && null != originalReceiveAmountEditor)
                    {
                        amount = 0.00M;
                        // The zero check keeps discount / amount from dividing by zero; when the
                        // amount is zero or non-numeric, it counts as 0 and the rate becomes
                        // "0.00", so the net amount shown is the negated discount, e.g. -10.
                        if (decimal.TryParse(originalReceiveAmountEditor.Text.TrimEnd(), out amount) && 0.00M != amount)
                        {
                            discountRateEditor.Text = Convert.ToString(discount / amount * 100);
                        }
                        else
                        {
                            discountRateEditor.Text = "0.00";
                        }
                        originalAmount4DiscountEditor.Text = Convert.ToString(amount - discount);
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #endregion
    }
}
