/*
 * Binds the header editors of a stock bill edit page and reacts to changes in them.
 * OnEditorCreated looks up each editor by column name, caches it in a field and subscribes
 * handlers, so it must run before any property or handler here is used. The read-only properties
 * turn lookup editors into an ID, code or display text, giving 0 or "" when the editor is empty.
 * Most change handlers lazily find the StockBillDetail_Result adapter of the first child
 * presentation and, when the BatchRultInUse setting is 1, call SetGridMainBatch(false). The
 * customer and supplier handlers also push item names and defaults to that adapter.
 * OnChangeFieldsStatus shows or hides the purchase and sales mode fields by bill class and
 * prefills fields in add mode.
 */
namespace ZalveZa.IM.Adapter
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Data;
  
  
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;
    using ZalveZa.Adapter;
    using ZalveZa.Helper;
    using CYSAREX.Data.Contants;
    using ZalveZa.Data;
    using ZalveZa.Controls;
    using ZalveZa.PageCommon.Adapter;
    using ZalveZa.PageCommon.PageCommonHelper;
    using ZalveZa.AppConfig;
    #endregion
    public partial class StockBillDetail_Field : BillCodingPage_Field
    {
        /// <summary>
        /// Only hands the panel to the base page; every editor field below stays null until
        /// OnEditorCreated fills it.
        /// </summary>
        public StockBillDetail_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        /// <summary>
        /// Each of these editor fields is set in OnEditorCreated from the editor for the column of
        /// the same name, minus the "Field" suffix. The code below checks most of them for null
        /// before use.
        /// </summary>
        internal ITSEditor ReasonNCodeIDField;
        internal ITSEditor WarehouseNCodeIDField;
        internal ITSEditor WarehouseNCodeField;
        internal ITSEditor TargetWarehouseNCodeIDField;
        internal ITSEditor PurchaseOrderNoField;
        internal ITSEditor SalesOrderNoField;
        internal ITSEditor CombinationHeaderNoField;
        internal ITSEditor TranslationHeaderNoField;
        internal ITSEditor StockBillNoField;
        internal ITSEditor StockBillNameField;
        internal ITSEditor DepartmentNCodeIDField;
        internal ITSEditor CustomerNCodeIDField;
        internal ITSEditor CustomerPhoneNumberField;
        internal ITSEditor CustomerContactManField;
        internal ITSEditor CustomerAddressField;
        internal ITSEditor EmployeeNCodeIDField;
        internal ITSEditor EmployeePhoneNumberField;
        internal ITSEditor SupplierNCodeIDField;
        internal ITSEditor SupplierNCodeField;
        internal ITSEditor SupplierPhoneNumberField;
        internal ITSEditor IsReturnedField;
        internal ITSEditor SumPurchaseQtyField;
        internal ITSEditor SumPurchaseAmountField;
        internal ITSEditor SumSalesQtyField;
        internal ITSEditor SumSalesAmountField;
        internal ITSEditor PurchaseModeField;
        internal ITSEditor SalesModeField;
        internal ITSEditor BillDateField;
        internal ITSEditor MarkUserNCodeIDField;
        internal ITSEditor PurchaseTypeNCodeIDField;
        internal ITSEditor IsReadPriceField;
        internal ITSEditor SupplyTypeIDField;
        internal ITSEditor DescriptionField;
        /// <summary>
        /// Filled lazily on the first event that needs it, from the AdapterResult of the first
        /// child presentation. If the "as" cast gives null, the next handler simply tries again.
        /// </summary>
        private StockBillDetail_Result resultAdapter;

        /// <summary>
        /// Gives the code of the selected department, read through a cast to TSTextBox, or "" when
        /// the stored value is DBNull. Unlike the later properties, it does not test the editor
        /// itself for null.
        /// </summary>
        public string DepartmentNCode
        {
            get 
            {
                if (DepartmentNCodeIDField.Value4DB != DBNull.Value)
                {
                    return ((TSTextBox)DepartmentNCodeIDField).SelectedCode.ToString();
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Gives the department text as shown in the editor, under the same DBNull rule as
        /// DepartmentNCode.
        /// </summary>
        public string DepartmentNCodeName
        {
            get 
            {
                if (DepartmentNCodeIDField.Value4DB != DBNull.Value)
                {
                    return DepartmentNCodeIDField.Text;
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Gives the displayed date text only when a value is stored and is not blank. TrimEnd with
        /// an empty char array trims trailing white space, so a stored "   " gives "".
        /// </summary>
        internal string BillDate
        {
            get 
            {
                if (BillDateField != null && BillDateField.Value4DB != DBNull.Value) 
                {
                    if (BillDateField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                    {
                        return BillDateField.Text;
                    }
                }
                return "";
            }
        }
        
        /// <summary>
        /// Gives the selected warehouse code through the TSEditor cast. It returns "" when the
        /// editor is missing, DBNull or blank, the same three-part test used by the properties that
        /// follow.
        /// </summary>
        internal string WarehouseNCode
        {
            get
            {
               
              if (WarehouseNCodeIDField != null && WarehouseNCodeIDField.Value4DB != DBNull.Value && (WarehouseNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) != ""))
                    {
                        return ((ZalveZa.Controls.TSEditor)WarehouseNCodeIDField).SelectedCode.ToString();
                    }
                return "";
            }
        }
        /// <summary>
        /// Gives the warehouse text as shown, under the same missing, DBNull or blank test as
        /// WarehouseNCode.
        /// </summary>
        internal string WarehouseNCodeName
        {
            get
            {
                
                if (WarehouseNCodeIDField != null && WarehouseNCodeIDField.Value4DB != DBNull.Value && WarehouseNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                 {
                     return WarehouseNCodeIDField.Text;
                 }
                return "";
            }
        }

        /// <summary>
        /// Gives the selected code of the mark-user lookup, or "" when there is nothing to read.
        /// </summary>
        internal string MarkUserNCode
        {
            get
            {
                if (MarkUserNCodeIDField != null && MarkUserNCodeIDField.Value4DB != DBNull.Value && MarkUserNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return ((ZalveZa.Controls.TSEditor)MarkUserNCodeIDField).SelectedCode.ToString();
                }
                return "";
            }
        }
        /// <summary>
        /// Gives the mark-user editor's shown text, or "" when it is empty.
        /// </summary>
        internal string MarkUserNCodeName
        {
            get
            {
                if (MarkUserNCodeIDField != null && MarkUserNCodeIDField.Value4DB != DBNull.Value && MarkUserNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return MarkUserNCodeIDField.Text;
                }
                return "";
            }
        }
        
        /// <summary>
        /// Converts the stored supplier value with Convert.ToInt64, so a stored "1005" gives 1005.
        /// A missing, DBNull or blank editor gives 0, which callers can treat as "no supplier".
        /// </summary>
        public long SupplierNCodeID
        {
            get
            {
                if (SupplierNCodeIDField != null && SupplierNCodeIDField.Value4DB != DBNull.Value && SupplierNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return Convert.ToInt64(SupplierNCodeIDField.Value4DB);
                }
                return 0;
            }
        }
        /// <summary>
        /// Gives the supplier's code from the lookup selection rather than its stored ID.
        /// </summary>
        public string SupplierNCode
        {
            get
            {
                if (SupplierNCodeIDField != null && SupplierNCodeIDField.Value4DB != DBNull.Value && SupplierNCodeIDField.Value4DB.ToString().TrimEnd(new char[] {} ) != "")
                {
                    return ((ZalveZa.Controls.TSEditor)SupplierNCodeIDField).SelectedCode.ToString();
                }
                return "";
            }        
        }
        /// <summary>
        /// Gives the supplier's shown text. OnReadFieldsValue copies this into the record as
        /// SupplierNCodeName.
        /// </summary>
        public string SupplierNCodeName
        {
            get
            {
                if (SupplierNCodeIDField != null && SupplierNCodeIDField.Value4DB != DBNull.Value && SupplierNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return SupplierNCodeIDField.Text;
                }
                return "";
            }
        }
        /// <summary>
        /// Gives the customer ID as a long, or 0 when empty, by the same rule as SupplierNCodeID.
        /// </summary>
        internal long CustomerNCodeID
        {
            get
            {
                if (CustomerNCodeIDField != null && CustomerNCodeIDField.Value4DB != DBNull.Value && CustomerNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return Convert.ToInt64(CustomerNCodeIDField.Value4DB);
                }
                return 0;
            }
        }
        /// <summary>
        /// Gives the customer's code from the TSEditor selection, or "" when empty.
        /// </summary>
        internal string CustomerNCode
        {
            get
            {
                if (CustomerNCodeIDField != null && CustomerNCodeIDField.Value4DB != DBNull.Value && CustomerNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return ((ZalveZa.Controls.TSEditor)CustomerNCodeIDField).SelectedCode.ToString();
                }
                return "";
            }
        }
        /// <summary>
        /// Gives the customer text as shown in the editor, or "" when empty.
        /// </summary>
        internal string CustomerNCodeName
        {
            get
            {
                if (CustomerNCodeIDField != null && CustomerNCodeIDField.Value4DB != DBNull.Value && CustomerNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return CustomerNCodeIDField.Text;
                }
                return "";
            }
        }
        /// <summary>
        /// Gives the bill number as a long through Convert.ToInt64, or 0 when empty. Stored text
        /// that is not numeric would make the conversion throw.
        /// </summary>
        internal long StockBillNo
        {
            get
            {
                if (StockBillNoField != null && StockBillNoField.Value4DB != DBNull.Value && StockBillNoField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return Convert.ToInt64(StockBillNoField.Value4DB);
                }
                return 0;
            }
        }
        /// <summary>
        /// Gives the same stored bill number as StockBillNo, but as its raw string, "" when empty.
        /// </summary>
        internal string StockBillNoStr
        {
            get
            {
                if (StockBillNoField != null && StockBillNoField.Value4DB != DBNull.Value && StockBillNoField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return StockBillNoField.Value4DB.ToString();
                }
                return "";
            }
        }
        /// <summary>
        /// Converts the stored value of the StockBillName editor to a long in the same way as
        /// StockBillNo, giving 0 when it is empty.
        /// </summary>
        internal long StockBillName
        {
            get
            {
                if (StockBillNameField != null && StockBillNameField.Value4DB != DBNull.Value && StockBillNameField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return Convert.ToInt64(StockBillNameField.Value4DB);
                }
                return 0;
            }
        }
        /// <summary>
        /// Gives the raw string form of the StockBillName value, or "" when empty.
        /// </summary>
        internal string StockBillNameStr
        {
            get
            {
                if (StockBillNameField != null && StockBillNameField.Value4DB != DBNull.Value && StockBillNameField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    return StockBillNameField.Value4DB.ToString();
                }
                return "";
            }
        }

      
        /// <summary>
        /// True only while base.OnSetFieldsValue runs. This lets the warehouse handlers ignore
        /// values that the page writes into the editors, as opposed to values the user picks.
        /// </summary>
        private bool isSettingFieldsValue; 
        /// <summary>
        /// When true, both warehouse handlers return at once without clearing batch data. It is
        /// changed only through HasPromptBizObjCreatedHandler.
        /// </summary>
        private bool hasPromptBizObjCreatedHandler; 
        /// <summary>
        /// Its setter passes the value through Convert.ToBoolean, which returns a bool argument
        /// unchanged.
        /// </summary>
        internal bool HasPromptBizObjCreatedHandler
        {
            get
            {
                return hasPromptBizObjCreatedHandler;
            }
            set
            {
                hasPromptBizObjCreatedHandler = Convert.ToBoolean(value);
            }
        }
        /// <summary>
        /// Gives false when the page has no IsReadPrice editor, otherwise whether its check box is
        /// ticked.
        /// </summary>
        public bool IsReadPrice
        {
            get
            {
                return IsReadPriceField != null && IsReadPriceField.Checked;
            }
        }
        /// <summary>
        /// Holds the warehouse ID for which batch data was last cleared. It goes back to 0 when the
        /// warehouse is emptied or ClearFieldsValue4Copy runs, so the next pick is again treated as
        /// a change.
        /// </summary>
        internal long lastWarehouseNCodeID; 
        /// <summary>
        /// Calls base first so that GetEditor can find the created editors, then caches every
        /// editor and subscribes handlers. Each subscription is skipped when its editor is null.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            DepartmentNCodeIDField = (ITSEditor)GetEditor("DepartmentNCodeID");
            ReasonNCodeIDField = (ITSEditor)GetEditor("ReasonNCodeID");
            WarehouseNCodeIDField = (ITSEditor)GetEditor("WarehouseNCodeID");
            TargetWarehouseNCodeIDField = (ITSEditor)GetEditor("TargetWarehouseNCodeID");
            SalesOrderNoField = (ITSEditor)GetEditor("SalesOrderNo");
            PurchaseOrderNoField = (ITSEditor)GetEditor("PurchaseOrderNo");
            CombinationHeaderNoField = (ITSEditor)GetEditor("CombinationHeaderNo");
            TranslationHeaderNoField = (ITSEditor)GetEditor("TranslationHeaderNo");
            StockBillNoField = (ITSEditor)GetEditor("StockBillNo");
            StockBillNameField = (ITSEditor)GetEditor("StockBillName");
            MarkUserNCodeIDField = (ITSEditor)GetEditor("MarkUserNCodeID");
            SupplierNCodeIDField = (ITSEditor)GetEditor("SupplierNCodeID");
            SupplierPhoneNumberField = (ITSEditor)GetEditor("SupplierPhoneNumber");
            CustomerNCodeIDField = (ITSEditor)GetEditor("CustomerNCodeID");
            CustomerPhoneNumberField = (ITSEditor)GetEditor("CustomerPhoneNumber");
            CustomerContactManField = (ITSEditor)GetEditor("CustomerContactMan");
            CustomerAddressField = (ITSEditor)GetEditor("CustomerAddress");
            EmployeeNCodeIDField = (ITSEditor)GetEditor("EmployeeNCodeID");
            EmployeePhoneNumberField = (ITSEditor)GetEditor("EmployeePhoneNumber");
            IsReturnedField = (ITSEditor)GetEditor("IsReturned");
            SumPurchaseQtyField = (ITSEditor)GetEditor("SumPurchaseQty");
            SumPurchaseAmountField = (ITSEditor)GetEditor("SumPurchaseAmount");
            SumSalesQtyField = (ITSEditor)GetEditor("SumSalesQty");
            SumSalesAmountField = (ITSEditor)GetEditor("SumSalesAmount");
            PurchaseModeField = (ITSEditor)GetEditor("PurchaseMode");
            SalesModeField = (ITSEditor)GetEditor("SalesMode");
            BillDateField = (ITSEditor)GetEditor("BillDate");
            WarehouseNCodeField = (ITSEditor)GetEditor("WarehouseNCode");
            SupplierNCodeField = (ITSEditor)GetEditor("SupplierNCode");
            PurchaseTypeNCodeIDField = (ITSEditor)GetEditor("PurchaseTypeNCodeID");
            IsReadPriceField = (ITSEditor)GetEditor("IsReadPrice");
            SupplyTypeIDField = (ITSEditor)GetEditor("SupplyTypeID");
            DescriptionField = (ITSEditor)GetEditor("Description");

            // Hides the manage button on the purchase type lookup, leaving only selection.
            if (PurchaseTypeNCodeIDField != null)
            {
                ((ZalveZa.Controls.TSEditor)PurchaseTypeNCodeIDField).PopupManageButtonVisible = false;
            }
            if (CustomerNCodeIDField != null)
            {
                CustomerNCodeIDField.ValueChangedByEdit += OnCustomerValueChanged;
            }
            if (SupplierNCodeIDField != null)
            {
                SupplierNCodeIDField.ValueChangedByEdit += OnSupplierValueChanged;
            }
            if (MarkUserNCodeIDField != null)
            {
                MarkUserNCodeIDField.ValueChangedByEdit += OnMarkUserValueChanged;
            }
            if (EmployeeNCodeIDField != null)
            {
                EmployeeNCodeIDField.ValueChangedByEdit += OnEmployeeValueChanged;
            }
            // BillDateField is wired twice: here for value edits, which refresh batch data, and
            // below for LostFocus, which fetches an exchange rate.
            if (BillDateField != null)
            {
                BillDateField.ValueChangedByEdit += OnBillDateValueChanged;
            }
            if (StockBillNoField != null)
            {
                StockBillNoField.ValueChangedByEdit += OnStockBillNoValueChanged;
            }
            if (StockBillNameField != null)
            {
                StockBillNameField.ValueChangedByEdit += OnStockBillNameValueChanged;
            }
            if (DepartmentNCodeIDField != null)
            {
                DepartmentNCodeIDField.ValueChangedByEdit += OnDepartmentValueChanged;
            }
            // The warehouse editor gets four hooks: value edits, selection changes and the prompt
            // filter are subscribed, and its manage button is hidden.
            if (WarehouseNCodeIDField != null)
            {
                ZalveZa.Controls.TSEditor warehouseEditor = (ZalveZa.Controls.TSEditor)WarehouseNCodeIDField;
                warehouseEditor.PopupManageButtonVisible = false;
                warehouseEditor.ValueChangedByEdit += OnWarehouseValueChanged;
                warehouseEditor.PromptBizObjCreated += OnWarehousePromptBizObjCreated;
                warehouseEditor.SelectedIndexChanged += OnWarehouseSelectedIndexChanged;
            }
            if (BillDateField != null)
            {
                BillDateField.LostFocus += OnBillDateLostFocus;
            }
            // The supply type and description lookups each fill in their own prompt parameters
            // when the prompt asks for them.
            if (SupplyTypeIDField != null)
            {
                ((ZalveZa.Controls.TSEditor)SupplyTypeIDField).PromptParmsNeed += OnSupplyTypePromptParmsNeed;
            }
            if (DescriptionField != null)
            {
                ((ZalveZa.Controls.TSEditor)DescriptionField).PromptParmsNeed += OnDescriptionPromptParmsNeed;
            }
        }

        /// <summary>
        /// Sets NCodeClassID to "1019" and TreeType to "5" for the description prompt. Each key is
        /// added when absent and overwritten when present, so a second opening of the prompt does
        /// not call Add on an existing key.
        /// </summary>
        private void OnDescriptionPromptParmsNeed(object o, PromptParmsNeedArgs p)
        {
            try
            {
                if (!p.PageParms.ContainsKey("NCodeClassID"))
                {
                    p.PageParms.Add("NCodeClassID", "1019");
                }
                else
                {
                    p.PageParms["NCodeClassID"] = "1019";
                }
                if (!p.PageParms.ContainsKey("TreeType"))
                {
                    p.PageParms.Add("TreeType", "5");
                }
                else
                {
                    p.PageParms["TreeType"] = "5";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex); //处理异常
            }
        }

        /// <summary>
        /// Works like OnDescriptionPromptParmsNeed, but the NCodeClassID value it writes is "2083".
        /// TreeType stays "5".
        /// </summary>
        private void OnSupplyTypePromptParmsNeed(object o, PromptParmsNeedArgs p)
        {
            try
            {
                if (!p.PageParms.ContainsKey("NCodeClassID"))
                {
                    p.PageParms.Add("NCodeClassID", "2083");
                }
                else
                {
                    p.PageParms["NCodeClassID"] = "2083";
                }
                if (!p.PageParms.ContainsKey("TreeType"))
                {
                    p.PageParms.Add("TreeType", "5");
                }
                else
                {
                    p.PageParms["TreeType"] = "5";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex); //处理异常
            }
        }

        /// <summary>
        /// Returns early on a null or DBNull value, so clearing the department does not touch the
        /// grid. Otherwise, when BatchRultInUse is 1, it asks the result adapter to redo its batch
        /// handling through SetGridMainBatch(false).
        /// </summary>
        private void OnDepartmentValueChanged(object o, EventArgs e)
        {
            if (DepartmentNCodeIDField.Value4DB == null || DepartmentNCodeIDField.Value4DB == DBNull.Value)
                return;
            if (resultAdapter == null)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            // Starts at 0, so the grid is refreshed only when the setting is read as exactly 1.
            long BatchRultInUse = 0;
            AppConfig.Settings.GetConfigValue("BatchRultInUse", ref BatchRultInUse);
            if (BatchRultInUse == 1)
            {
                resultAdapter.SetGridMainBatch(false);
            }
        }

        /// <summary>
        /// Follows the same pattern as the department handler, triggered by the StockBillName
        /// editor.
        /// </summary>
        private void OnStockBillNameValueChanged(object o, EventArgs e)
        {
            if (StockBillNameField.Value4DB == null || StockBillNameField.Value4DB == DBNull.Value)
                return;
            if (resultAdapter == null)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            long BatchRultInUse = 0;
            AppConfig.Settings.GetConfigValue("BatchRultInUse", ref BatchRultInUse);
            if (BatchRultInUse == 1)
            {
                resultAdapter.SetGridMainBatch(false);
            }
        }

        /// <summary>
        /// Follows the same pattern for edits to the bill number: nothing happens for an empty
        /// value, and the grid is refreshed when BatchRultInUse is 1.
        /// </summary>
        private void OnStockBillNoValueChanged(object o, EventArgs e)
        {
            if (StockBillNoField.Value4DB == null || StockBillNoField.Value4DB == DBNull.Value)
                return;
            if (resultAdapter == null)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            long BatchRultInUse = 0;
            AppConfig.Settings.GetConfigValue("BatchRultInUse", ref BatchRultInUse);
            if (BatchRultInUse == 1)
            {
                resultAdapter.SetGridMainBatch(false);
            }
        }

        /// <summary>
        /// Follows the same pattern for date edits. This is separate from OnBillDateLostFocus,
        /// which handles the exchange rate.
        /// </summary>
        private void OnBillDateValueChanged(object o, EventArgs e)
        {
            if (BillDateField.Value4DB == null || BillDateField.Value4DB == DBNull.Value)
                return;
            if (resultAdapter == null)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            long BatchRultInUse = 0;
            AppConfig.Settings.GetConfigValue("BatchRultInUse", ref BatchRultInUse);
            if (BatchRultInUse == 1)
            {
                resultAdapter.SetGridMainBatch(false);
            }
        }

        /// <summary>
        /// Follows the same pattern for the employee lookup.
        /// </summary>
        private void OnEmployeeValueChanged(object o, EventArgs e)
        {
            if (EmployeeNCodeIDField.Value4DB == null || EmployeeNCodeIDField.Value4DB == DBNull.Value)
                return;
            if (resultAdapter == null)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            long BatchRultInUse = 0;
            AppConfig.Settings.GetConfigValue("BatchRultInUse", ref BatchRultInUse);
            if (BatchRultInUse == 1)
            {
                resultAdapter.SetGridMainBatch(false);
            }
        }

        /// <summary>
        /// Follows the same pattern for the mark-user lookup. FillFromPurchaseOrder sets this
        /// editor's Value4DB directly rather than through an edit.
        /// </summary>
        private void OnMarkUserValueChanged(object o, EventArgs e)
        {
            if (MarkUserNCodeIDField.Value4DB == null || MarkUserNCodeIDField.Value4DB == DBNull.Value)
                return;
            if (resultAdapter == null)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            long BatchRultInUse = 0;
            AppConfig.Settings.GetConfigValue("BatchRultInUse", ref BatchRultInUse);
            if (BatchRultInUse == 1)
            {
                resultAdapter.SetGridMainBatch(false);
            }
        }

        /// <summary>
        /// An empty warehouse resets lastWarehouseNCodeID to 0 and stops. A real change clears the
        /// adapter's batch bill code, records the new ID and refreshes batch data. Example:
        /// lastWarehouseNCodeID is 0 and 12 is picked, so batch data is cleared and 12 is stored;
        /// picking 12 again returns at the comparison.
        /// </summary>
        private void OnWarehouseValueChanged(object o, EventArgs e)
        {
            if (WarehouseNCodeIDField.Value4DB == null || WarehouseNCodeIDField.Value4DB == DBNull.Value)
            {
                lastWarehouseNCodeID = 0;
                return;
            }
            // Values written by the page, or while the HasPromptBizObjCreatedHandler flag is set,
            // do not count as user changes.
            if (isSettingFieldsValue || hasPromptBizObjCreatedHandler)
                return;
            // Compares the trimmed stored text, parsed with Convert.ToInt64, against the last
            // handled ID.
            if (lastWarehouseNCodeID == Convert.ToInt64(WarehouseNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { })))
                return;
            if (resultAdapter == null)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            // The adapter is checked for null before clearing, but the new ID is recorded either
            // way.
            if (resultAdapter != null)
            {
                resultAdapter.ClearBatchBillNCodeID();
            }
            lastWarehouseNCodeID = Convert.ToInt64(WarehouseNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }));
            long BatchRultInUse = 0;
            AppConfig.Settings.GetConfigValue("BatchRultInUse", ref BatchRultInUse);
            if (BatchRultInUse == 1)
            {
                resultAdapter.SetGridMainBatch(false);
            }
        }

        /// <summary>
        /// Has two separate parts. The first refreshes batch data for bill classes 101, 102, 103,
        /// 107 and 109, and for 110 when the value is not null. It does so only when the adapter
        /// exists, BatchRultInUse is 1 and a non-blank customer is set. The second part runs only
        /// for bill class 122 and pushes the customer to the adapter.
        /// </summary>
        private void OnCustomerValueChanged(object obj, EventArgs evt)
        {
            int billClassID = ((PresentationEdit)Presentation).BDBillClassID;
            if (billClassID == 101 || billClassID == 102 || billClassID == 103 || billClassID == 107 || billClassID == 109
                || (billClassID == 110 && CustomerNCodeIDField.Value4DB != null))
            {
                if (resultAdapter == null)
                {
                    resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
                }
                long BatchRultInUse = 0;
                AppConfig.Settings.GetConfigValue("BatchRultInUse", ref BatchRultInUse);
                if (resultAdapter != null && BatchRultInUse == 1
                    && CustomerNCodeIDField.Value4DB != DBNull.Value
                    && CustomerNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) != "")
                {
                    resultAdapter.SetGridMainBatch(false);
                }
            }
            // From here on, every bill class except 122 has already left.
            if (billClassID != 122)
                return;
            if (CustomerNCodeIDField.Value4DB == null)
                return;
            if (resultAdapter == null)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            if (resultAdapter == null)
                return;
            if (CustomerNCodeIDField.Value4DB == DBNull.Value || CustomerNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) == "")
                return;
            long lngCustomerNCodeID = 0;
            // TryParse lets non-numeric text end the handler quietly. For example, "88" gives
            // SetCustomerItemName(88) and then SetCustomerDefaultValue(88).
            if (long.TryParse((CustomerNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { })), out lngCustomerNCodeID))
            {
                resultAdapter.SetCustomerItemName(lngCustomerNCodeID);
                resultAdapter.SetCustomerDefaultValue(lngCustomerNCodeID);
            }
        }

        /// <summary>
        /// Runs only for bill class 122 and needs both the adapter and the date editor. A
        /// single-space text is skipped. Otherwise, text that DateTime.TryParse accepts is passed
        /// to GetExchangeRate1, and unparsable text is ignored.
        /// </summary>
        private void OnBillDateLostFocus(object o, EventArgs e)
        {
            if (((PresentationEdit)Presentation).BDBillClassID != 122)
                return;
            if (resultAdapter == null)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            if (resultAdapter == null || BillDateField == null)
                return;
            if (BillDateField.Text == " ")
                return;
            DateTime billDate;
            if (DateTime.TryParse(BillDateField.Text.TrimEnd(new char[] { }), out billDate))
            {
                resultAdapter.GetExchangeRate1(billDate);
            }
        }

        /// <summary>
        /// Unlike the customer handler, this applies to every bill class. A numeric supplier ID
        /// first sets the supplier item names and then the defaults on the adapter, and batch data
        /// is refreshed after that when BatchRultInUse is 1.
        /// </summary>
        private void OnSupplierValueChanged(object obj, EventArgs evt)
        {
            if (SupplierNCodeIDField.Value4DB == null)
                return;
            if (resultAdapter == null)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            if (resultAdapter == null)
                return;
            // DBNull and blank are tested only after the adapter lookup, so an empty supplier
            // still fills resultAdapter.
            if (SupplierNCodeIDField.Value4DB == DBNull.Value || SupplierNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { }) == "")
                return;
            long lngSupplierNCodeID = 0;
            if (long.TryParse((SupplierNCodeIDField.Value4DB.ToString().TrimEnd(new char[] { })), out lngSupplierNCodeID))
            {
                resultAdapter.SetSupplierItemName(lngSupplierNCodeID);
                resultAdapter.SetSupplierDefaultValue(lngSupplierNCodeID);
            }
            long BatchRultInUse = 0;
            AppConfig.Settings.GetConfigValue("BatchRultInUse", ref BatchRultInUse);
            if (BatchRultInUse == 1)
            {
                resultAdapter.SetGridMainBatch(false);
            }
        }

        /// <summary>
        /// Brackets the base call with isSettingFieldsValue, so the warehouse handlers see the load
        /// that base performs as page-driven.
        /// </summary>
        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            isSettingFieldsValue = true;
            base.OnSetFieldsValue(e);
            isSettingFieldsValue = false;
        }

        /// <summary>
        /// Also forgets the last warehouse. On a copied bill, the first warehouse pick then clears
        /// batch data even when the ID is the same as before.
        /// </summary>
        public override void ClearFieldsValue4Copy()
        { 
            base.ClearFieldsValue4Copy();
            lastWarehouseNCodeID = 0;
        }

        /// <summary>
        /// Clears the adapter's batch bill code on every selection change unless values are being
        /// set or the handler flag is on. The Count check avoids indexing an empty child list.
        /// </summary>
        private void OnWarehouseSelectedIndexChanged(object o, EventArgs e)
        {
            if (isSettingFieldsValue)
                return;
            if (hasPromptBizObjCreatedHandler)
                return;
            if (resultAdapter == null && ((PresentationEdit)Presentation).PresentationChildren.Count != 0)
            {
                resultAdapter = ((PresentationEdit)Presentation).PresentationChildren[0].AdapterResult as StockBillDetail_Result;
            }
            if (resultAdapter != null)
            {
                resultAdapter.ClearBatchBillNCodeID();
            }
        }

        /// <summary>
        /// Calls base first, then applies rules by bill class and returns after the branch for 102,
        /// 122 or 152. Any other class hides both mode fields and, in add status, makes the date
        /// editable and sets it to today.
        /// </summary>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            int billClassID = ((PresentationEdit)Presentation).BDBillClassID;
            // Bill class 102: the purchase mode is shown, required and defaults to 1. The sales
            // mode is hidden, optional and cleared. Then the header is filled from purchase
            // orders.
            if (billClassID == 102)
            {
                if (PurchaseModeField != null)
                {
                    PurchaseModeField.Visible = true;
                    PurchaseModeField.CanBeEmpty = false;
                    if (PurchaseModeField.Value4DB == DBNull.Value)
                    {
                        PurchaseModeField.Value4DB = 1;
                    }
                }
                if (SalesModeField != null)
                {
                    SalesModeField.Visible = false;
                    SalesModeField.CanBeEmpty = true;
                    if (SalesModeField.Value4DB != DBNull.Value)
                    {
                        SalesModeField.Value4DB = DBNull.Value;
                    }
                }
                FillFromPurchaseOrder();
                return;
            }
            // Bill class 122 mirrors class 102: sales mode is required and defaults to 1, and
            // purchase mode is hidden and cleared.
            if (billClassID == 122)
            {
                if (PurchaseModeField != null)
                {
                    PurchaseModeField.Visible = false;
                    PurchaseModeField.CanBeEmpty = true;
                    if (PurchaseModeField.Value4DB != DBNull.Value)
                    {
                        PurchaseModeField.Value4DB = DBNull.Value;
                    }
                }
                if (SalesModeField != null)
                {
                    SalesModeField.Visible = true;
                    SalesModeField.CanBeEmpty = false;
                    if (SalesModeField.Value4DB == DBNull.Value)
                    {
                        SalesModeField.Value4DB = 1;
                    }
                }
                return;
            }
            // Bill class 152 makes the date read-only. In add status it then takes the date from
            // the current fiscal period, and nothing is set if STCurrentFiscalPeriodID reads as 0.
            if (billClassID == 152)
            {
                if (BillDateField != null)
                {
                    BillDateField.ReadOnly = true;
                }
                if ((string)PageStatus != "_Add")
                    return;
                long lngFiscalPeriodID = 0;
                AppConfig.Settings.GetConfigValue("STCurrentFiscalPeriodID", ref lngFiscalPeriodID);
                if (lngFiscalPeriodID == 0)
                    return;
                int _RetValue = 0;
                enDataProxyError ErrorNo = default(enDataProxyError);
                string ErrorInfo = "";
                // Fetches view 32100 rows filtered on the fiscal period ID. The return code and
                // error details come back through ref arguments and go to
                // WinFunction.ParseDBReturn before the result is used.
                DataView oPreConfigurationValues = WSSynCaller.GetOnePage(false, 32100
                    , ("FiscalPeriodID=" + lngFiscalPeriodID), ref _RetValue, ref ErrorNo, ref ErrorInfo);
                WinFunction.ParseDBReturn(_RetValue, ErrorNo, ErrorInfo);
                if (oPreConfigurationValues != null && oPreConfigurationValues.Count > 0)
                {
                    // Only the DateFrom value of the first returned row is used, written as the
                    // editor's text.
                    BillDateField.Text = oPreConfigurationValues[0]["DateFrom"].ToString();
                }
                return;
            }
            // Applies to every bill class not handled above: neither mode field is shown or
            // required, and any stored mode is removed.
            if (PurchaseModeField != null)
            {
                PurchaseModeField.Visible = false;
                PurchaseModeField.CanBeEmpty = true;
                if (PurchaseModeField.Value4DB != DBNull.Value)
                {
                    PurchaseModeField.Value4DB = DBNull.Value;
                }
            }
            if (SalesModeField != null)
            {
                SalesModeField.Visible = false;
                SalesModeField.CanBeEmpty = true;
                if (SalesModeField.Value4DB != DBNull.Value)
                {
                    SalesModeField.Value4DB = DBNull.Value;
                }
            }
            // Only a new bill gets today's date, as a short date string. Existing bills keep their
            // stored date.
            if (BillDateField != null && (string)PageStatus == "_Add")
            {
                BillDateField.ReadOnly = false;
                BillDateField.Text = DateTime.Now.ToShortDateString();
            }
        }

        /// <summary>
        /// Appends a WarehouseType condition to the prompt's CriteriaCustomer according to the bill
        /// class: 0, 2 or 1 for the three groups of cases. Bill classes not listed leave the
        /// criteria unchanged.
        /// </summary>
        private void OnWarehousePromptBizObjCreated(object o, PromptBizObjCreatedArgs p)
        {
            try
            {
                switch (((PresentationEdit)Presentation).BDBillClassID)
                {
                    case 101:
                    case 102:
                    case 103:
                    case 104:
                    case 108:
                    case 109:
                    case 121:
                    case 122:
                    case 123:
                    case 124:
                    case 127:
                    case 128:
                    case 129:
                        p.CriteriaCustomer = p.CriteriaCustomer + " WarehouseType = 0 ";
                        // For the first group only, the ItemType page parameter narrows the list
                        // further: "1", "2" and "3" add WarehouseItemType 0, 1 and 2. Any other
                        // value adds nothing.
                        if (PageParms.ContainsKey("ItemType"))
                        {
                            if (PageParms["ItemType"] == "1")
                            {
                                p.CriteriaCustomer = p.CriteriaCustomer + " and WarehouseItemType=0";
                            }
                            else if (PageParms["ItemType"] == "2")
                            {
                                p.CriteriaCustomer = p.CriteriaCustomer + " and WarehouseItemType=1";
                            }
                            else if (PageParms["ItemType"] == "3")
                            {
                                p.CriteriaCustomer = p.CriteriaCustomer + " and WarehouseItemType=2";
                            }
                        }
                        break;
                    case 107:
                    case 133:
                        p.CriteriaCustomer = p.CriteriaCustomer + " WarehouseType = 2 ";
                        break;
                    case 110:
                    case 130:
                        p.CriteriaCustomer = p.CriteriaCustomer + " WarehouseType = 1 ";
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex); //处理异常
            }
        }

        /// <summary>
        /// Unlike the properties above, this checks only null and DBNull, not blank text, before
        /// Convert.ToInt64.
        /// </summary>
        internal long GetWarehouseNCodeID()
        {
            if (WarehouseNCodeIDField != null && WarehouseNCodeIDField.Value4DB != DBNull.Value)
            {
                return Convert.ToInt64(WarehouseNCodeIDField.Value4DB);
            }
            return 0;
        }

        /// <summary>
        /// After base reads the fields into the record, adds a BDBillClassID column when the table
        /// lacks it and stores the presentation's bill class there.
        /// </summary>
        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);
            DataRow dataRecord = (DataRow)e.DataRecord;
            if (!dataRecord.Table.Columns.Contains("BDBillClassID"))
            {
                dataRecord.Table.Columns.Add("BDBillClassID", typeof(int));
            }
            dataRecord["BDBillClassID"] = ((PresentationEdit)Presentation).BDBillClassID;
            // and the supplier's name, which the supplier field shows from the record read back after a save (its
            // TSInitTextColumn): a supplier filled from a purchase order has no list to find its name in again
            if (SupplierNCodeIDField != null)
            {
                if (!dataRecord.Table.Columns.Contains("SupplierNCodeName"))
                {
                    dataRecord.Table.Columns.Add("SupplierNCodeName", typeof(string));
                }
                dataRecord["SupplierNCodeName"] = SupplierNCodeName;
            }
        }

        /// <summary>
        /// Runs only in add status and when the DownCreateStockBill page parameter ends with "1".
        /// It reads PurchaseOrderNoStr as comma-separated numbers. If any piece fails
        /// long.TryParse, the whole fill is dropped.
        /// </summary>
        private void FillFromPurchaseOrder()
        {
            if (PageParms["_PageStatus"] != "_Add")
                return;
            if (!PageParms.ContainsKey("DownCreateStockBill"))
                return;
            if (!PageParms["DownCreateStockBill"].EndsWith("1"))
                return;
            string purchaseOrderNoStr = PageParms["PurchaseOrderNoStr"];
            if (string.IsNullOrEmpty(purchaseOrderNoStr))
                return;
            List<string> purchaseOrderNos = new List<string>();
            foreach (string item in purchaseOrderNoStr.Split(','))
            {
                long purchaseOrderNo;
                if (!long.TryParse(item.Trim(), out purchaseOrderNo))
                    return;
                // The filter is built from the parsed numbers rather than the raw text. For
                // example, "15, 16" becomes "PurchaseOrderNo in (15,16)".
                purchaseOrderNos.Add(purchaseOrderNo.ToString());
            }
            // Queries view 60100. When several orders match, only the first returned row fills the
            // department, description, supplier and mark user.
            DataView purchaseOrders = (DataView)ClientExcuteSQL.ExecuteViewQuery(60100, "PurchaseOrderNo in (" + string.Join(",", purchaseOrderNos) + ")");
            if (purchaseOrders.Count <= 0)
                return;
            // The supplier is set through InitSelectedValue together with its name, so the editor
            // can show the name without looking it up.
            DataRowView purchaseOrder = purchaseOrders[0];
            ((ITSEditor)GetEditor("DepartmentNCodeID")).Value4DB = purchaseOrder["DepartmentNCodeID"];
            ((ITSEditor)GetEditor("Description")).Value4DB = purchaseOrder["Description"];
            ((ITSEditor)GetEditor("SupplierNCodeID")).InitSelectedValue(purchaseOrder["SupplierNCodeID"], DBNull.Value, purchaseOrder["SupplierNCodeName"]);
            ((ITSEditor)GetEditor("MarkUserNCodeID")).Value4DB = purchaseOrder["MarkUserNCodeID"];
        }

        /// <summary>
        /// Adds no checks of its own and only calls base validation.
        /// </summary>
        protected override void OnValidateFields(ValidateFieldsEventArgs e)
        {
            base.OnValidateFields(e);
        }
        /// <summary>
        /// Gives the purchase order number as a long, or 0 when the editor is missing or DBNull. It
        /// does not test for blank text.
        /// </summary>
        internal long PurchaseOrderNo
        {
            get
            {
                if (PurchaseOrderNoField != null && PurchaseOrderNoField.Value4DB != DBNull.Value)
                {
                    return Convert.ToInt64(PurchaseOrderNoField.Value4DB);
                }
                return 0;
            }
        }
    }
}
