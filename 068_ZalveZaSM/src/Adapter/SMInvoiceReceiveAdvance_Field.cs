/*
 * Runs a WinForms field panel for recording a customer advance receipt. It splits a receive amount
 * between the customer's available advance balance and the amount still due, and applies a
 * discount to that amount due. The named editors are looked up once the base panel creates them,
 * and their edit events are hooked so the other figures are recomputed each time one of them is
 * edited. Typed properties wrap the editors and turn DBNull or blank text into zero, so the
 * handlers can do plain decimal arithmetic. A status change reads page parameters, seeds a new
 * record, fetches the balance through a paged data call and redoes the split. Reading fields into
 * the data record adds extra columns, and validation rejects a negative advance use.
 */
using System;
using System.Data;
using System.Drawing;
using ZalveZa.Presentation;
using CYSAREX.Data.Contants;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using System.ComponentModel;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceReceiveAdvance_Field : ZalveZa.Adapter.AdapterFieldPanel
    {
        public SMInvoiceReceiveAdvance_Field(global::System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
        /// <summary>
        /// Every editor is fetched by field name in OnEditorCreated and stays null when the panel
        /// has no such field, which is why the property getters and the event wiring test for null
        /// first.
        /// </summary>
        private ITSEditor txtCustomerNCodeID;
        private TSEditor txtMarkUserNCodeID;
        private TSEditor txtDepartmentNCodeID;
        private ITSEditor txtReceiveAmount;
        private ITSEditor txtCurrencyID;
        private ITSEditor txtExchangeRate;
        private ITSEditor txtConvertMode;
        private ITSEditor txtIsNatural;
        private ITSEditor txtOriginalReceiveAmount;
        private ITSEditor txtOriginalDiscountAmount;
        private ITSEditor txtDiscountAmount;
        private ITSEditor txtDiscountRate;
        private ITSEditor txtDiscountSubjectID;
        private ITSEditor txtOriginalAmount4Discount;
        private ITSEditor txtOriginalRefundAmount;
        private ITSEditor txtOriginalShouldReceiveAmount;
        private ITSEditor txtOriginalCurrencyReceiveAmount;
        private TSEditor txtAccountNCodeID;
        private TSEditor txtSettlementNCodeID;
        private TSEditor txtDescription;
        private TSEditor txtLocalizeCurrentShouldReceiveAmount;
        private TSEditor txtLocalizeCurrentAdvanceAmount;
        private TSEditor txtLocalizeCustomerAdvanceReceived;
        /// <summary>
        /// These three are filled by ReadPageParms only when the page parameters carry a true
        /// IsFromReceive flag; otherwise they keep zero, and a new record is then seeded with zero
        /// amounts.
        /// </summary>
        private decimal pageOriginalShouldReceiveAmount;
        private decimal pageOriginalRefundAmount;
        private decimal pageOriginalCurrencyReceiveAmount;
        /// <summary>
        /// FIOPmode gates the advance/amount-due split in OnChangeFieldsStatus, and isFIMode
        /// decides in OnEditorCreated whether a customer edit refreshes the advance balance.
        /// </summary>
        private bool FIOPmode;
        private bool isFIMode;

        /// <summary>
        /// The getter gives 0 for a missing editor, DBNull, or text that is empty after TrimEnd
        /// with an empty char array (which trims trailing white space); otherwise Convert.ToDecimal
        /// runs and throws on non-numeric text. The setter writes straight to the editor, so it
        /// needs the editor to exist.
        /// </summary>
        internal decimal CustomerAdvanceReceived
        {
            get
            {
                if (txtLocalizeCustomerAdvanceReceived == null || txtLocalizeCustomerAdvanceReceived.Value4DB == DBNull.Value || ((string)txtLocalizeCustomerAdvanceReceived.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0M;

                return Convert.ToDecimal((txtLocalizeCustomerAdvanceReceived.Value4DB));
            }
            set
            {
                this.txtLocalizeCustomerAdvanceReceived.Value4DB = value;
            }
        }

        /// <summary>
        /// Same zero-on-blank pattern as above. The handlers keep it equal to OriginalReceiveAmount
        /// minus CurrentAdvanceAmount, and it is the base for every discount computation in this
        /// class.
        /// </summary>
        internal decimal CurrentShouldReceiveAmount
        {
            get
            {
                if (txtLocalizeCurrentShouldReceiveAmount == null || txtLocalizeCurrentShouldReceiveAmount.Value4DB == DBNull.Value || ((string)txtLocalizeCurrentShouldReceiveAmount.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0M;

                return Convert.ToDecimal((txtLocalizeCurrentShouldReceiveAmount.Value4DB));
            }
            set
            {
                this.txtLocalizeCurrentShouldReceiveAmount.Value4DB = value;


            }
        }

        /// <summary>
        /// This is the part of the receive amount covered by the customer's advance balance.
        /// OnValidateFields refuses a value below zero.
        /// </summary>
        internal decimal CurrentAdvanceAmount
        {
            get
            {
                if (txtLocalizeCurrentAdvanceAmount == null || txtLocalizeCurrentAdvanceAmount.Value4DB == DBNull.Value || ((string)txtLocalizeCurrentAdvanceAmount.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0M;

                return Convert.ToDecimal((txtLocalizeCurrentAdvanceAmount.Value4DB));
            }
            set
            {
                this.txtLocalizeCurrentAdvanceAmount.Value4DB = value;
            }
        }

        /// <summary>
        /// Read-only. It yields 0 when the customer editor is missing or blank, and that value is
        /// passed to GetAdvanceBalance as the row filter.
        /// </summary>
        internal long CustomerNCodeID
        {
            get
            {
                if (txtCustomerNCodeID == null || txtCustomerNCodeID.Value4DB == DBNull.Value || ((string)txtCustomerNCodeID.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0;

                return Convert.ToInt64((txtCustomerNCodeID.Value4DB));
            }
        }

        /// <summary>
        /// Its sign decides whether the advance and amount-due editors are read-only. Its value is
        /// the total that the handlers split into advance and amount due.
        /// </summary>
        internal decimal OriginalReceiveAmount
        {
            get
            {
                if (txtOriginalReceiveAmount == null || txtOriginalReceiveAmount.Value4DB == DBNull.Value || ((string)txtOriginalReceiveAmount.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0M;

                return Convert.ToDecimal((txtOriginalReceiveAmount.Value4DB));
            }
            set
            {
                this.txtOriginalReceiveAmount.Value4DB = value;
            }
        }

        internal decimal OriginalDiscountAmount
        {
            get
            {
                if (txtOriginalDiscountAmount == null || txtOriginalDiscountAmount.Value4DB == DBNull.Value || ((string)txtOriginalDiscountAmount.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0M;

                return Convert.ToDecimal((txtOriginalDiscountAmount.Value4DB));
            }
            set
            {
                this.txtOriginalDiscountAmount.Value4DB = value;
            }
        }

        /// <summary>
        /// The getter reads through decimal.TryParse instead of Convert, and the setter writes the
        /// decimal's string form into Text rather than Value4DB.
        /// </summary>
        internal decimal OriginalAmount4Discount
        {
            get
            {
                decimal tmp = 0;
                if (txtOriginalAmount4Discount == null || txtOriginalAmount4Discount.Value4DB == DBNull.Value || ((string)txtOriginalAmount4Discount.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0M;
                else if (!decimal.TryParse(txtOriginalAmount4Discount.Value4DB.ToString(), out tmp))
                    return 1M;

                return tmp;
            }
            set
            {
                this.txtOriginalAmount4Discount.Text = value.ToString().TrimEnd(new char[0]);
            }
        }

        /// <summary>
        /// Like the next two setters, this one writes Text instead of Value4DB.
        /// </summary>
        internal decimal OriginalCurrencyReceiveAmount
        {
            get
            {
                if (txtOriginalCurrencyReceiveAmount == null || txtOriginalCurrencyReceiveAmount.Value4DB == DBNull.Value || ((string)txtOriginalCurrencyReceiveAmount.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0M;

                return Convert.ToDecimal((txtOriginalCurrencyReceiveAmount.Value4DB));
            }
            set
            {
                this.txtOriginalCurrencyReceiveAmount.Text = value.ToString().TrimEnd(new char[0]);
            }
        }

        /// <summary>
        /// OnReadFieldsValue copies this value and OriginalRefundAmount into the data row.
        /// </summary>
        internal decimal OriginalShouldReceiveAmount
        {
            get
            {
                if (txtOriginalShouldReceiveAmount == null || txtOriginalShouldReceiveAmount.Value4DB == DBNull.Value || ((string)txtOriginalShouldReceiveAmount.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0M;

                return Convert.ToDecimal((txtOriginalShouldReceiveAmount.Value4DB));
            }
            set
            {
                this.txtOriginalShouldReceiveAmount.Text = value.ToString().TrimEnd(new char[0]);
            }
        }

        internal decimal OriginalRefundAmount
        {
            get
            {
                if (txtOriginalRefundAmount == null || txtOriginalRefundAmount.Value4DB == DBNull.Value || ((string)txtOriginalRefundAmount.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0M;

                return Convert.ToDecimal((txtOriginalRefundAmount.Value4DB));
            }
            set
            {
                this.txtOriginalRefundAmount.Text = value.ToString().TrimEnd(new char[0]);
            }
        }

        /// <summary>
        /// Holds a percentage. The setter rounds by formatting with "0.00" and converting back. For
        /// example, a discount of 50 on 300 gives 16.666…, which is stored as 16.67.
        /// </summary>
        internal decimal DiscountRate
        {
            get
            {
                decimal tmp = 0;
                if (txtDiscountRate == null || txtDiscountRate.Value4DB == DBNull.Value || ((string)txtDiscountRate.Value4DB.ToString().TrimEnd(new char[0])) == "")
                    return 0M;
                else if (!decimal.TryParse(txtDiscountRate.Value4DB.ToString(), out tmp))
                    return 1M;

                return tmp;
            }
            set
            {
                this.txtDiscountRate.Value4DB = Convert.ToDecimal(value.ToString("0.00"));
            }
        }

        #region 重载任务分载函数



        /// <summary>
        /// Must call the base first, because GetEditor can only return editors that the base has
        /// already created. Everything below hooks handlers that keep the amounts in step.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            // A direct cast leaves a missing editor as null but throws if the editor is of another
            // type. The `as TSEditor` lines give null in both cases.
            this.txtReceiveAmount = (ITSEditor)GetEditor("ReceiveAmount");
            this.txtCustomerNCodeID = (ITSEditor)GetEditor("CustomerNCodeID");
            this.txtDepartmentNCodeID = GetEditor("DepartmentNCodeID") as TSEditor;
            this.txtMarkUserNCodeID = GetEditor("MarkUserNCodeID") as TSEditor;
            this.txtCurrencyID = (ITSEditor)GetEditor("CurrencyID");
            this.txtExchangeRate = (ITSEditor)GetEditor("ExchangeRate");
            this.txtConvertMode = (ITSEditor)GetEditor("ConvertMode");
            this.txtIsNatural = (ITSEditor)GetEditor("IsNatural");
            this.txtOriginalReceiveAmount = (ITSEditor)GetEditor("OriginalReceiveAmount");
            this.txtOriginalDiscountAmount = (ITSEditor)GetEditor("OriginalDiscountAmount");
            this.txtOriginalAmount4Discount = (ITSEditor)GetEditor("OriginalAmount4Discount");
            this.txtDiscountAmount = (ITSEditor)GetEditor("DiscountAmount");
            this.txtDiscountRate = (ITSEditor)GetEditor("DiscountRate");
            this.txtDiscountSubjectID = (ITSEditor)GetEditor("DiscountSubjectID");
            this.txtOriginalRefundAmount = (ITSEditor)GetEditor("OriginalRefundAmount");
            this.txtOriginalCurrencyReceiveAmount = (ITSEditor)GetEditor("OriginalCurrencyReceiveAmount");
            this.txtOriginalShouldReceiveAmount = (ITSEditor)GetEditor("OriginalShouldReceiveAmount");
            this.txtAccountNCodeID = GetEditor("AccountNCodeID") as TSEditor;
            this.txtSettlementNCodeID = GetEditor("SettlementNCodeID") as TSEditor;
            this.txtDescription = GetEditor("Description") as TSEditor;
            this.txtLocalizeCurrentShouldReceiveAmount = GetEditor("CurrentShouldReceiveAmount") as TSEditor;
            this.txtLocalizeCurrentAdvanceAmount = GetEditor("CurrentAdvanceAmount") as TSEditor;
            this.txtLocalizeCustomerAdvanceReceived = GetEditor("CustomerAdvanceReceived") as TSEditor;

            #region 绑定事件
            // Each hookup is guarded, so a panel layout without one of these fields still loads.
            if (txtAccountNCodeID != null)
            {
                txtAccountNCodeID.PromptParmsNeed += new PromptParmsNeedEventHandler(this.AccountNCodeID_PromptParmsNeed);
                txtAccountNCodeID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.AccountNCodeID_PromptBizObjCreated);
            }

            if (txtSettlementNCodeID != null)
            {
                txtSettlementNCodeID.PromptParmsNeed += new PromptParmsNeedEventHandler(this.SettlementNCodeID_PromptParmsNeed);
                txtSettlementNCodeID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.SettlementNCodeID_PromptBizObjCreated);
            }

            if (txtDescription != null)
            {
                txtDescription.PromptParmsNeed += new PromptParmsNeedEventHandler(this.Description_PromptParmsNeed);
            }

            if (txtOriginalReceiveAmount != null)
                txtOriginalReceiveAmount.ValueChangedByEdit += new EventHandler(this.OriginalReceiveAmount_ValueChangedByEdit);

            if (txtOriginalDiscountAmount != null)
                txtOriginalDiscountAmount.ValueChangedByEdit += new EventHandler(this.OriginalDiscountAmount_ValueChangedByEdit);

            if (txtDiscountRate != null)
                txtDiscountRate.ValueChangedByEdit += new EventHandler(this.DiscountRate_ValueChangedByEdit);

            // Only the manage button of the department picker is hidden. The picker itself stays
            // usable.
            if (txtDepartmentNCodeID != null)
                this.txtDepartmentNCodeID.PopupManageButtonVisible = false;

            if (txtMarkUserNCodeID != null)
            {
                txtMarkUserNCodeID.PopupAddClicked += new HandledEventHandler(this.MarkUserNCodeID_PopupAddClicked);
                txtMarkUserNCodeID.PopupManageClicked += new HandledEventHandler(this.MarkUserNCodeID_PopupManageClicked);
            }

            if (txtLocalizeCurrentAdvanceAmount != null)
                this.txtLocalizeCurrentAdvanceAmount.ValueChangedByEdit += new EventHandler(this.txtLocalizeCurrentAdvanceAmount_ValueChangedByEdit);

            if (txtLocalizeCurrentShouldReceiveAmount != null)
                this.txtLocalizeCurrentShouldReceiveAmount.ValueChangedByEdit += new EventHandler(this.txtLocalizeCurrentShouldReceiveAmount_ValueChangedByEdit);

            // The events are declared on TSEditor, so the ITSEditor field is cast here. That cast
            // throws if the editor is some other ITSEditor.
            if (txtCustomerNCodeID != null)
            {
                ((TSEditor)txtCustomerNCodeID).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.CustomerNCodeID_PromptBizObjCreated);
                // The flag is read at this moment, so the balance refresh is hooked only if
                // isFIMode is already true when the editors are created.
                if (isFIMode)
                {
                    ((TSEditor)txtCustomerNCodeID).ValueChangedByEdit += new EventHandler(this.CustomerOrSupplierNCodeID_ValueChangedByEdit);
                }
            }

            if (txtOriginalAmount4Discount != null)
                txtOriginalAmount4Discount.ValueChangedByEdit += new EventHandler(this.OriginalAmount4Discount_ValueChangedByEdit);
            #endregion
        }

        /// <summary>
        /// Reloads the advance balance whenever the customer is changed by edit. Like every handler
        /// here, it sends any exception to WinFunction.DealWithError so it does not escape the
        /// event.
        /// </summary>
        private void CustomerOrSupplierNCodeID_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                txtLocalizeCustomerAdvanceReceived.Value4DB = GetAdvanceBalance(CustomerNCodeID);
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Narrows the customer picker to the data the current user may see, and only when customer
        /// data permission is turned on for the application.
        /// </summary>
        private void CustomerNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
                {
                    string strEmployeeIDList = "";
                    bool IsAllEmployeeData;

                    //获取该职员拥有的数据权限范围
                    string strCriteria = string.Empty;
                    string strNCodeItemID = "";
                    bool IsAllCustomerData;

                    // Each call returns a comma-separated ID list and an "all" flag. A restriction
                    // is added only when the flag is false and the list is non-empty.
                    CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.CR2BackPrice, out strNCodeItemID, out IsAllCustomerData);
                    EmployeeDataPermission.CDP4EmployeeData_Get(out strEmployeeIDList, out IsAllEmployeeData);

                    if (!IsAllCustomerData && strNCodeItemID != "")
                    {
                        // Any earlier criteria is wrapped in parentheses before the AND, so an OR
                        // inside it cannot bind to the new clause.
                        if (strCriteria != "")
                            strCriteria = "(" + strCriteria + ") and ";
                        // With item IDs "3,7" and employee IDs "12", the result is "NCodeItemID in
                        // (3,7) and  CustomerEmpNCodeID in (12)". The doubled space comes from the
                        // two appended strings.
                        strCriteria += "NCodeItemID in (" + strNCodeItemID + ")";
                    }

                    if (!IsAllEmployeeData && strEmployeeIDList != "")
                    {
                        if (strCriteria != "")
                            strCriteria += " and ";
                        strCriteria += " CustomerEmpNCodeID in (" + strEmployeeIDList + ")";
                    }

                    // The picker's own criteria is replaced only when a restriction was built;
                    // otherwise it is left untouched.
                    if (!string.IsNullOrWhiteSpace(strCriteria))
                    {
                        e.CriteriaCustomer = strCriteria;
                    }
                }
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Sets the page parameters for the description picker to NCodeClassID 1019 and TreeType 5,
        /// overriding whatever the caller passed.
        /// </summary>
        private void Description_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // The value is overwritten when the key exists, because Add alone would throw on a
                // duplicate key.
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = "1019";

                }
                else
                {
                    e.PageParms.Add("NCodeClassID", "1019");
                }

                if (e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms["TreeType"] = "5";

                }
                else
                {
                    e.PageParms.Add("TreeType", "5");
                }

            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Same overwrite-or-add pattern as for the description picker, here with NCodeClassID
        /// 1020.
        /// </summary>
        private void SettlementNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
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
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Appends to any criteria already set instead of replacing it. An existing "X" becomes "X
        /// and  NCodeClassID = 1020 and NCodeIsLeaf = 1", so only leaf items of that class are
        /// listed.
        /// </summary>
        private void SettlementNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                }
                e.CriteriaCustomer = e.CriteriaCustomer + " NCodeClassID = 1020 and NCodeIsLeaf = 1";
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Same as the settlement picker, with NCodeClassID 1021.
        /// </summary>
        private void AccountNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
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
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Appends the 1021 class and leaf filter to the existing criteria, as the settlement
        /// handler does.
        /// </summary>
        private void AccountNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                }
                e.CriteriaCustomer = e.CriteriaCustomer + " NCodeClassID = 1021 and NCodeIsLeaf = 1";
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Sends the click to CommonPopupManager and then sets Handled, so the editor is told the
        /// manage click was dealt with. The add handler below does not set Handled.
        /// </summary>
        private void MarkUserNCodeID_PopupManageClicked(object sender, HandledEventArgs e)
        {
            try
            {
                ZalveZa.BD.CommonPopupManager.PopupMakeBillEmpNCodeIDClick(sender, PopupClickType.ManageClick);
                e.Handled = true;
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        private void MarkUserNCodeID_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                ZalveZa.BD.CommonPopupManager.PopupMakeBillEmpNCodeIDClick(sender, PopupClickType.AddClick);
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Runs when the receive amount is edited. It redoes the whole chain in order: advance use,
        /// then amount due, then discount, then the after-discount amount.
        /// </summary>
        private void OriginalReceiveAmount_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                // A negative receive amount clears the prepaid use. An amount within the
                // customer's balance is covered in full. An amount above the balance uses the
                // whole balance. With receive 500 and balance 800, the advance is
                // 500 and the amount still due is 0.
                if (OriginalReceiveAmount < 0)
                {
                    CurrentAdvanceAmount = 0;
                }
                else if (OriginalReceiveAmount <= CustomerAdvanceReceived)
                {
                    CurrentAdvanceAmount = OriginalReceiveAmount;
                }
                else
                {
                    CurrentAdvanceAmount = CustomerAdvanceReceived;
                }
                // The amount due is the remainder. With receive 1200 and balance 800, the advance
                // is 800 and 400 is still due.
                CurrentShouldReceiveAmount = OriginalReceiveAmount - CurrentAdvanceAmount;

                // The discount is taken from the amount due, not from the receive amount. Due 400
                // at rate 5 gives a discount of 20 and 380 after discount.
                OriginalDiscountAmount = CurrentShouldReceiveAmount * DiscountRate / 100;
                OriginalAmount4Discount = CurrentShouldReceiveAmount - OriginalDiscountAmount;

                // A negative receive amount locks both editors; zero or a positive amount unlocks
                // them again.
                txtLocalizeCurrentAdvanceAmount.ReadOnly = OriginalReceiveAmount < 0;
                txtLocalizeCurrentShouldReceiveAmount.ReadOnly = OriginalReceiveAmount < 0;
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }

        }

        /// <summary>
        /// Derives the after-discount amount and the rate from an edited discount. With due 400 and
        /// discount 30, the result is 370 and 7.5. The rate is skipped when the amount due is zero,
        /// which avoids dividing by zero.
        /// </summary>
        private void OriginalDiscountAmount_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                OriginalAmount4Discount = CurrentShouldReceiveAmount - OriginalDiscountAmount;
                if (CurrentShouldReceiveAmount != 0)
                {
                    DiscountRate = (OriginalDiscountAmount / CurrentShouldReceiveAmount) * 100;
                }
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Works in the opposite direction: with due 400 and 350 after discount, the discount
        /// becomes 50 and the rate 12.5. A zero amount due again leaves the rate unchanged.
        /// </summary>
        private void OriginalAmount4Discount_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {

                OriginalDiscountAmount = CurrentShouldReceiveAmount - OriginalAmount4Discount;
                if (CurrentShouldReceiveAmount != 0)
                {
                    DiscountRate = (OriginalDiscountAmount / CurrentShouldReceiveAmount) * 100;
                }
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Recomputes both discount fields from the edited rate. With due 400 at rate 10, the
        /// discount is 40 and 360 remains.
        /// </summary>
        private void DiscountRate_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                OriginalDiscountAmount = CurrentShouldReceiveAmount * DiscountRate / 100;
                OriginalAmount4Discount = CurrentShouldReceiveAmount - OriginalDiscountAmount;
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// Here the amount due is the edited input and the advance is whatever is left. With
        /// receive 1000 and due 300, the advance is 700. If the due is 1200, the advance is -200,
        /// and validation later rejects it.
        /// </summary>
        private void txtLocalizeCurrentShouldReceiveAmount_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                //当前应收=初始应收-当前使用预收预付
                CurrentAdvanceAmount = OriginalReceiveAmount - CurrentShouldReceiveAmount;

                OriginalDiscountAmount = CurrentShouldReceiveAmount * DiscountRate / 100;
                OriginalAmount4Discount = CurrentShouldReceiveAmount - OriginalDiscountAmount;
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// The inverse of the handler above. With receive 1000 and an advance of 700, 300 is due,
        /// and the discount is recomputed from it.
        /// </summary>
        private void txtLocalizeCurrentAdvanceAmount_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                //当前应收=初始应收-当前使用预收预付
                CurrentShouldReceiveAmount = OriginalReceiveAmount - CurrentAdvanceAmount;

                //如果改变当前使用预收，那么折扣金额变动
                OriginalDiscountAmount = CurrentShouldReceiveAmount * DiscountRate / 100;
                OriginalAmount4Discount = CurrentShouldReceiveAmount - OriginalDiscountAmount;
            }
            catch (Exception e_)
            {
                WinFunction.DealWithError(e_);
            }
        }

        /// <summary>
        /// The flag is converted through a byte, so "1" is true and "0" is false. Once it is true,
        /// the three amount keys are read without further checks.
        /// </summary>
        private void ReadPageParms()
        {
            if (PageParms.ContainsKey("IsFromReceive") && Convert.ToBoolean(Convert.ToByte(PageParms["IsFromReceive"])))
            {
                pageOriginalShouldReceiveAmount = Convert.ToDecimal(PageParms["OriginalShouldReceiveAmount"]);
                pageOriginalRefundAmount = Convert.ToDecimal(PageParms["OriginalRefundAmount"]);
                pageOriginalCurrencyReceiveAmount = Convert.ToDecimal(PageParms["OriginalCurrencyReceiveAmount"]);
            }
        }

        /// <summary>
        /// Uses the same formula as the edit handlers. OnChangeFieldsStatus calls it after seeding
        /// a new record.
        /// </summary>
        private void CalculateDiscount()
        {
            this.OriginalDiscountAmount = this.CurrentShouldReceiveAmount * this.DiscountRate / 100;
            this.OriginalAmount4Discount = this.CurrentShouldReceiveAmount - this.OriginalDiscountAmount;
        }

        /// <summary>
        /// 获取该客户的预付款余额
        /// </summary>
        /// <param name="nCodeItemID">客户编辑框的值</param>
        /// <returns>预付款余额</returns>
        private decimal GetAdvanceBalance(long nCodeItemID)
        {
            DataView dv = null;
            CYSAREX.Data.Contants.enDataProxyError enError = enDataProxyError.None;
            int ret = 0;
            string SPName;
            SPName = "";
            dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, "NCodeItemID=" + nCodeItemID, ref ret, ref enError, ref SPName);
            // Checks the call's return code and error state before the view is read.
            WinFunction.ParseDBReturn(ret, enError, SPName);


            decimal CustomerLeaveAdvanceAmount = 0;
            if (dv.Count > 0)
            {
                DataRow dr = dv[0].Row;
                if (dr["CustomerLeaveAdvanceAmount"] != DBNull.Value)
                {
                    return Convert.ToDecimal(dr["CustomerLeaveAdvanceAmount"]);
                }
                else
                {
                    return 0;
                }
            }


            return CustomerLeaveAdvanceAmount;
        }

        /// <summary>
        /// Adds fields that have no editor on this panel to the outgoing record: a fixed
        /// ReceiveType of 1, the original amounts and the ignore-modify flag.
        /// </summary>
        protected override void OnReadFieldsValue(ZalveZa.Presentation.ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);

            System.Data.DataRow dr = (System.Data.DataRow)e.DataRecord;

            // Columns are added to the row's whole table and only if absent, so reading fields
            // again does not hit a duplicate column name.
            if (!dr.Table.Columns.Contains("ReceiveType"))
                dr.Table.Columns.Add("ReceiveType", typeof(int));
            dr["ReceiveType"] = 1;

            if (!dr.Table.Columns.Contains("OriginalShouldReceiveAmount"))
                dr.Table.Columns.Add("OriginalShouldReceiveAmount", typeof(decimal));
            if (!dr.Table.Columns.Contains("OriginalRefundAmount"))
                dr.Table.Columns.Add("OriginalRefundAmount", typeof(decimal));
            if (!dr.Table.Columns.Contains("IsIngoreModify"))
                dr.Table.Columns.Add("IsIngoreModify", typeof(bool));

            // The flag is written only when the page parameter exists: "1" gives 1 and any other
            // value gives 0.
            if (this.PageParms.ContainsKey("IsIngoreModify"))
                dr["IsIngoreModify"] = this.PageParms["IsIngoreModify"] == "1" ? 1 : 0;

            dr["OriginalShouldReceiveAmount"] = OriginalShouldReceiveAmount;
            dr["OriginalRefundAmount"] = this.OriginalRefundAmount;
        }


        /// <summary>
        /// The order matters here. ReadPageParms must run before a new record is seeded, and the
        /// balance must be loaded before the split that compares against it. The balance is fetched
        /// again on every status change.
        /// </summary>
        protected override void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);

            object pageStatus = e.PageStatus;
            if (this.txtConvertMode != null)
                this.txtConvertMode.Visible = false;
            if (this.txtIsNatural != null)
                this.txtIsNatural.Visible = false;
            // These two editors are used without a null check, so the panel must contain them.
            this.txtLocalizeCustomerAdvanceReceived.CaptionForeColor = Color.DarkRed;
            this.txtLocalizeCurrentAdvanceAmount.CaptionForeColor = Color.DarkRed;
            this.ReadPageParms();
            // A new record starts with receive and amount due both equal to the page's currency
            // receive amount, for example 1000 and 1000, and the discount is then taken from that
            // amount.
            if ((string)pageStatus == "_Add")
            {
                //初始值为初始应收款
                this.txtLocalizeCurrentShouldReceiveAmount.Value4DB = pageOriginalCurrencyReceiveAmount;
                this.txtOriginalReceiveAmount.Value4DB = pageOriginalCurrencyReceiveAmount;
                this.CalculateDiscount();
            }

            //通过客户或供应商设置客户供应商可用预收预付金额，当前可使用预收预付金额
            CustomerAdvanceReceived = GetAdvanceBalance(CustomerNCodeID);

            // Applies the same split as the receive handler, but only for a positive receive
            // amount and only when FIOPmode is set. That is why there is no negative branch.
            if (OriginalReceiveAmount > 0 && FIOPmode)
            {
                if (OriginalReceiveAmount <= CustomerAdvanceReceived)
                {
                    CurrentAdvanceAmount = OriginalReceiveAmount;
                }
                else
                {
                    CurrentAdvanceAmount = CustomerAdvanceReceived;
                }
                CurrentShouldReceiveAmount = OriginalReceiveAmount - CurrentAdvanceAmount;

                OriginalDiscountAmount = CurrentShouldReceiveAmount * DiscountRate / 100;
                OriginalAmount4Discount = CurrentShouldReceiveAmount - OriginalDiscountAmount;
            }

            // The lock on the two editors is refreshed on every status change, so a loaded record
            // with a negative receive amount opens read-only.
            txtLocalizeCurrentAdvanceAmount.ReadOnly = OriginalReceiveAmount < 0;
            txtLocalizeCurrentShouldReceiveAmount.ReadOnly = OriginalReceiveAmount < 0;
        }

        protected override void OnSetFieldsValue(ZalveZa.Presentation.SetFieldsValueEventArgs e)
        {
            base.OnSetFieldsValue(e);
        }

        /// <summary>
        /// The check runs only if the base validation passed. A negative advance use, such as one
        /// produced by editing the amount due above the receive amount, shows the message and fails
        /// validation.
        /// </summary>
        protected override void OnValidateFields(ZalveZa.Presentation.ValidateFieldsEventArgs e)
        {
            base.OnValidateFields(e);

            if (e.PassValidation)
            {

                if (this.CurrentAdvanceAmount < 0)
                {
                    WinFunction.ShowErrorMessage("本次使用的预收款或预付款的金额不能小于0");
                    e.PassValidation = false;
                }
            }
        }
        #endregion
    }
}
