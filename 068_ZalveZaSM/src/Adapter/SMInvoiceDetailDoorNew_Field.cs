/*
 * Binds the editors of an invoice header page, found by field name, and hooks their lookup events.
 * The handlers narrow each lookup to leaf nodes and to the user's customer, employee, region or
 * department permission lists, and fill related fields when a customer or marker is picked. When a
 * record loads, OnSetFieldsValue caches the row, shows a bill-type badge and stores the discount
 * rate, region and credit level that the internal properties expose. OnChangeFieldsStatus reads
 * the approval-version flags from that cached row, applies modify mode, sets defaults for new
 * bills and applies the simple-bill layout. OnEditorCreated has to run first, because every editor
 * field is null until it fills them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using ZalveZa.AppConfig;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using System.ComponentModel;
using System.Collections.Generic;
using ZalveZa.AppShop;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.UIBase_Perm;


namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceDetailDoorNew_Field : BillCodingPage_Field
    {
        /// <summary>
        /// Exposes the rate cached by the customer lookup or by OnSetFieldsValue; the field stays
        /// at the decimal default of 0 until one of them runs.
        /// </summary>
        internal decimal MeterialDiscountRate => MeterialDiscountRateField;

        /// <summary>
        /// Filled only in OnChangeFieldsStatus and only when multi-approve is on; it is false
        /// otherwise or while no row has been cached.
        /// </summary>
        internal bool BillVersionDone1 => BillVersionDone1Field;

        internal bool BillVersionDone2 => BillVersionDone2Field;

        #region ITSandHRFieldAdapter 成员

        /// <summary>
        /// Calls the base first so the editors exist, then caches them by field name. Handlers are
        /// attached only to editors that were found, since a lookup that misses leaves the field
        /// null.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            Editor_InvoiceNo = (ITSEditor)this.GetEditor("InvoiceNo");
            Editor_CustomerNCodeID = this.GetEditor("CustomerNCodeID") as TSEditor;
            Editor_CustomerNCode = this.GetEditor("CustomerNCode") as TSEditor;
            Editor_SalesTypeNCodeID = this.GetEditor("SalesTypeNCodeID") as TSEditor;
            Editor_MarkUserNCodeID = this.GetEditor("MarkUserNCodeID") as TSEditor;
            Editor_Description = this.GetEditor("Description") as TSEditor;
            Editor_DepartmentNCodeID = this.GetEditor("DepartmentNCodeID") as TSEditor;
            Editor_DepartmentNCode = this.GetEditor("DepartmentNCode") as TSEditor;
            Editor_CustomerPhoneNumber = this.GetEditor("CustomerPhoneNumber") as TSEditor;
            Editor_CustomerRequireDate = this.GetEditor("CustomerRequireDate") as TSEditor;
            Editor_PreferenceBill = this.GetEditor("PreferenceBill") as TSEditor;
            Editor_OrderCustomerAddress = this.GetEditor("OrderCustomerAddress") as TSEditor;
            Editor_DispatchAddress = this.GetEditor("DispatchAddress") as TSEditor;
            Editor_EngineeringAddress = this.GetEditor("EngineeringAddress") as TSEditor;
            Editor_RegionNCodeName = this.GetEditor("RegionNCodeName") as TSEditor;
            Editor_CustomerFaxNumber = this.GetEditor("CustomerFaxNumber") as TSEditor;
            Editor_GuaranteeAmount = this.GetEditor("GuaranteeAmount") as TSEditor;
            Editor_ProduceMode = this.GetEditor("ProduceMode") as TSEditor;
            Editor_CustomerLeaveAdvanceAmount = this.GetEditor("CustomerLeaveAdvanceAmount") as TSEditor;

            // The customer ID editor gets the full set of hooks: lookup parameters, permission
            // criteria, fill-on-return and the popup add/manage buttons.
            if (Editor_CustomerNCodeID != null)
            {
                Editor_CustomerNCodeID.PromptParmsNeed += new PromptParmsNeedEventHandler(Editor_CustomerNCodeID_PromptParmsNeed);
                Editor_CustomerNCodeID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(Editor_CustomerNCodeID_PromptBizObjCreated);
                Editor_CustomerNCodeID.PromptReturn += new PromptReturnEventHandler(Editor_CustomerNCodeID_PromptReturn);
                Editor_CustomerNCodeID.PopupManageClicked += new HandledEventHandler(Editor_CustomerNCodeID_PopupManageClicked);
                Editor_CustomerNCodeID.PopupAddClicked += new HandledEventHandler(Editor_CustomerNCodeID_PopupAddClicked);
            }
            if (Editor_CustomerNCode != null)
            {
                Editor_CustomerNCode.PromptParmsNeed += new PromptParmsNeedEventHandler(Editor_CustomerNCode_PromptParmsNeed);
                Editor_CustomerNCode.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(Editor_CustomerNCode_PromptBizObjCreated);
            }
            if (Editor_SalesTypeNCodeID != null)
            {
                Editor_SalesTypeNCodeID.PromptParmsNeed += new PromptParmsNeedEventHandler(Editor_SalesTypeNCodeID_PromptParmsNeed);
                Editor_SalesTypeNCodeID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(Editor_SalesTypeNCodeID_PromptBizObjCreated);
                Editor_SalesTypeNCodeID.PopupAddClicked += new HandledEventHandler(Editor_SalesTypeNCodeID_PopupAddClicked);
                Editor_SalesTypeNCodeID.PopupManageClicked += new HandledEventHandler(Editor_SalesTypeNCodeID_PopupManageClicked);
            }
            if (Editor_MarkUserNCodeID != null)
            {
                Editor_MarkUserNCodeID.PromptParmsNeed += new PromptParmsNeedEventHandler(Editor_MarkUserNCodeID_PromptParmsNeed);
                Editor_MarkUserNCodeID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(Editor_MarkUserNCodeID_PromptBizObjCreated);
                Editor_MarkUserNCodeID.PopupAddClicked += new HandledEventHandler(Editor_MarkUserNCodeID_PopupAddClicked);
                Editor_MarkUserNCodeID.PopupManageClicked += new HandledEventHandler(Editor_MarkUserNCodeID_PopupManageClicked);
                Editor_MarkUserNCodeID.PromptReturn += new PromptReturnEventHandler(Editor_MarkUserNCodeID_PromptReturn);
            }
            if (Editor_Description != null)
            {
                Editor_Description.PromptParmsNeed += new PromptParmsNeedEventHandler(Editor_Description_PromptParmsNeed);
            }
            if (Editor_DepartmentNCodeID != null)
            {
                Editor_DepartmentNCodeID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(Editor_DepartmentNCodeID_PromptBizObjCreated);
                // The department editor never shows a manage button, and it gets a parameter hook
                // only when DepartmentTreeID is not "All".
                Editor_DepartmentNCodeID.PopupManageButtonVisible = false;
                if (DepartmentTreeID != "All")
                {
                    Editor_DepartmentNCodeID.PromptParmsNeed += new PromptParmsNeedEventHandler(Editor_DepartmentNCodeID_PromptParmsNeed);
                }
            }
            if (Editor_DepartmentNCode != null)
            {
                Editor_DepartmentNCode.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(Editor_DepartmentNCode_PromptBizObjCreated);
            }
            if (Editor_PreferenceBill != null)
            {
                Editor_PreferenceBill.PromptConstData += new PromptConstDataEventHandler(Editor_PromptConstData);
            }
        }

        #region c 设计

        /// <summary>
        /// Handles constant-list prompts for the PreferenceBill editor. When simple-bill mode is on
        /// it limits the choices to the constant values 0, 1 and 3; otherwise it leaves the
        /// criteria as the prompt built it.
        /// </summary>
        private void Editor_PromptConstData(object sender, PromptConstDataArgs e)
        {
            try
            {
                if (ApplicationPermission.App_SimpleBill)
                {
                    e.CustomerCriteria = "ConstValue in (0,1,3)";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion


        /// <summary>
        /// Runs after a customer is picked from the lookup. It copies the customer's region and
        /// credit level into the fields behind CustomerRegionNCodeName and CreditLevelNCodeName,
        /// and copies the raw discount rate into MeterialDiscountRateField.
        /// </summary>
        private void Editor_CustomerNCodeID_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                if (e.SelectedDataRow != null)
                {
                    //联系人手机
                    string mobilePhoneNo = e.SelectedDataRow["MobilePhoneNo"].ToString().TrimEnd();
                    //联系人电话
                    string phoneNumber = e.SelectedDataRow["PhoneNumber"].ToString().TrimEnd();
                    CustomerRegionNCodeNameField = e.SelectedDataRow["RegioinNCodeNameFull"].ToString();
                    CreditLevelNCodeNameField = e.SelectedDataRow["CreditLevelNCodeName"].ToString();
                    MeterialDiscountRateField = Convert.ToDecimal(e.SelectedDataRow["MeterialDiscountRate"]);

                    // Puts both numbers, trailing blanks trimmed, into one labelled text; for
                    // example, phone "123 " and mobile "456" give "电话：123；手机：456".
                    this.Editor_CustomerPhoneNumber.Value4DB = "电话：" + phoneNumber + "；手机：" + mobilePhoneNo;

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 新建
        /// </summary>
        private void Editor_CustomerNCodeID_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                // Passes the popup editor to the shared helper with the click kind, then flags the
                // event as handled, following the HandledEventArgs convention.
                PopupCriteriaHelper.DealCustomerCriteria(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 打开
        /// </summary>
        private void Editor_CustomerNCodeID_PopupManageClicked(object sender, HandledEventArgs e)
        {
            try
            {
                PopupCriteriaHelper.DealCustomerCriteria(sender, PopupClickType.ManageClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same pattern as the customer popups, using the marker-user helper for the manage button.
        /// </summary>
        private void Editor_MarkUserNCodeID_PopupManageClicked(object sender, HandledEventArgs e)
        {
            try
            {
                PopupCriteriaHelper.DealMarkUserCriteria(sender, PopupClickType.ManageClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void Editor_MarkUserNCodeID_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                PopupCriteriaHelper.DealMarkUserCriteria(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same pattern again, using the sales-type helper; the add handler below differs only in
        /// the click kind.
        /// </summary>
        private void Editor_SalesTypeNCodeID_PopupManageClicked(object sender, HandledEventArgs e)
        {
            try
            {
                PopupCriteriaHelper.DealSalesTypeCriteria(sender, PopupClickType.ManageClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void Editor_SalesTypeNCodeID_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                PopupCriteriaHelper.DealSalesTypeCriteria(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Each parameter handler below casts PageParms to a string dictionary and forces two keys.
        /// A missing key is added and an existing one is overwritten, so any earlier value is
        /// replaced. If PageParms is some other type the cast throws and the error goes to
        /// DealWithError.
        /// </summary>
        private void Editor_Description_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                Dictionary<string, string> pageParms = (Dictionary<string, string>)e.PageParms;
                if (!pageParms.ContainsKey("NCodeClassID"))
                    pageParms.Add("NCodeClassID", "1019");
                else
                    pageParms["NCodeClassID"] = "1019";
                if (!pageParms.ContainsKey("TreeType"))
                    pageParms.Add("TreeType", "5");
                else
                    pageParms["TreeType"] = "5";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Forces the marker-user lookup to class "9" with tree type "0".
        /// </summary>
        private void Editor_MarkUserNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                Dictionary<string, string> pageParms = (Dictionary<string, string>)e.PageParms;
                if (!pageParms.ContainsKey("NCodeClassID"))
                    pageParms.Add("NCodeClassID", "9");
                else
                    pageParms["NCodeClassID"] = "9";
                if (!pageParms.ContainsKey("TreeType"))
                    pageParms.Add("TreeType", "0");
                else
                    pageParms["TreeType"] = "0";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Forces the sales-type lookup to class "1007" with tree type "5". The same class number
        /// appears again in the filter in Editor_SalesTypeNCodeID_PromptBizObjCreated.
        /// </summary>
        private void Editor_SalesTypeNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                Dictionary<string, string> pageParms = (Dictionary<string, string>)e.PageParms;
                if (!pageParms.ContainsKey("NCodeClassID"))
                    pageParms.Add("NCodeClassID", "1007");
                else
                    pageParms["NCodeClassID"] = "1007";
                if (!pageParms.ContainsKey("TreeType"))
                    pageParms.Add("TreeType", "5");
                else
                    pageParms["TreeType"] = "5";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The customer-code editor and the customer ID editor below force identical parameters:
        /// class "6" and tree type "0".
        /// </summary>
        private void Editor_CustomerNCode_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                Dictionary<string, string> pageParms = (Dictionary<string, string>)e.PageParms;
                if (!pageParms.ContainsKey("NCodeClassID"))
                    pageParms.Add("NCodeClassID", "6");
                else
                    pageParms["NCodeClassID"] = "6";
                if (!pageParms.ContainsKey("TreeType"))
                    pageParms.Add("TreeType", "0");
                else
                    pageParms["TreeType"] = "0";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void Editor_CustomerNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                Dictionary<string, string> pageParms = (Dictionary<string, string>)e.PageParms;
                if (!pageParms.ContainsKey("NCodeClassID"))
                    pageParms.Add("NCodeClassID", "6");
                else
                    pageParms["NCodeClassID"] = "6";
                if (!pageParms.ContainsKey("TreeType"))
                    pageParms.Add("TreeType", "0");
                else
                    pageParms["TreeType"] = "0";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        #endregion

        /// <summary>
        /// Builds the customer lookup filter from up to three permission lists, and only when
        /// customer data permission is on. A list is used only when the user lacks the matching
        /// "all" right and the list is not empty. The clauses are joined with " and ". For example,
        /// customers "3,5", an "all" employee right and regions "7" give "NCodeItemID in (3,5) and
        /// RegionNCodeID in (7)".
        /// </summary>
        private void Editor_CustomerNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string employeeData = "";
                    string factoryBanCriteria = string.Empty;
                    string regionData = "";
                    string customerData = null;
                    bool customerAll = false;
                    bool employeeAll = false;
                    bool regionAll = false;
                    CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.Customer, out customerData, out customerAll);
                    EmployeeDataPermission.CDP4EmployeeData_Get(out employeeData, out employeeAll);
                    RegionDataPermission.CDP4RegionData_Get(out regionData, out regionAll);
                    if (!customerAll && customerData != "")
                    {
                        factoryBanCriteria += "NCodeItemID in (" + customerData + ")";
                    }
                    if (!employeeAll && employeeData != "")
                    {
                        if (factoryBanCriteria != "")
                        {
                            factoryBanCriteria += " and ";
                        }
                        factoryBanCriteria += " CustomerEmpNCodeID in (" + employeeData + ")";
                    }
                    if (!regionAll && !string.IsNullOrWhiteSpace(regionData))
                    {
                        if (factoryBanCriteria != "")
                        {
                            factoryBanCriteria += " and ";
                        }
                        factoryBanCriteria += " RegionNCodeID in (" + regionData + ")";
                    }
                    // The filter replaces, rather than extends, any criteria the prompt already
                    // had. It is skipped when no list applied, which leaves the prompt's own
                    // criteria in place.
                    if (!string.IsNullOrWhiteSpace(factoryBanCriteria))
                    {
                        e.CriteriaCustomer = factoryBanCriteria;
                    }
                }
            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Appends to whatever criteria the prompt already has and adds " and " only when it is
        /// non-empty. The result limits sales types to leaf items of class 1007.
        /// </summary>
        private void Editor_SalesTypeNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (!e.CriteriaCustomer.Equals(""))
                {
                    e.CriteriaCustomer += " and ";
                }
                e.CriteriaCustomer += " NCodeClassID = 1007 and NCodeIsLeaf = 1";


            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Limits the department-code lookup to leaf nodes of the tree view, with the same append
        /// pattern.
        /// </summary>
        private void Editor_DepartmentNCode_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (!e.CriteriaCustomer.Equals(""))
                {
                    e.CriteriaCustomer += " and ";
                }
                e.CriteriaCustomer += " fTVNCodeIsLeaf = 1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Builds the department filter in three stages: leaf nodes, then the DepartmentTreeID
        /// scope, then the department permission list.
        /// </summary>
        private void Editor_DepartmentNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                string employeeData;
                bool apparr = false;
                if (!e.CriteriaCustomer.Equals(""))
                {
                    e.CriteriaCustomer += " and ";
                }
                e.CriteriaCustomer += " fTVNCodeIsLeaf = 1";
                // DepartmentTreeID is read as "Null" (restrict to item 0), "All" or empty (no
                // scope clause), or a comma list. For example, "4,8" adds " and fTVItemID
                // in(4,8)". These three forms match what GetCustomerRegionNCodeCriteria returns.
                if (!string.IsNullOrEmpty(DepartmentTreeID))
                {
                    if (DepartmentTreeID == "Null")
                    {
                        e.CriteriaCustomer += " and fTVItemID = 0";
                    }
                    else if (DepartmentTreeID != "All")
                    {
                        e.CriteriaCustomer += " and fTVItemID in(" + DepartmentTreeID + ")";
                    }
                }
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    employeeData = "";
                    DepartmentDataPermission.CDP4DepartmentData_Get(out employeeData, out apparr);
                    // The leaf clause above means the criteria is never empty here, so the ternary
                    // always adds " and ".
                    if (!apparr && !string.IsNullOrWhiteSpace(employeeData))
                    {
                        e.CriteriaCustomer += (e.CriteriaCustomer.Equals("") ? "" : " and ") + " fTVItemID  in (" + employeeData + ")";
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void Editor_DepartmentNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            throw new Exception("");
        }

        /// <summary>
        /// Copies the picked marker's department into the department editor when the returned row
        /// has any columns.
        /// </summary>
        private void Editor_MarkUserNCodeID_PromptReturn(object sender, PromptReturnArgs e)
        {
            if (e.SelectedDataRow.ItemArray.Length > 0)
                this.Editor_DepartmentNCodeID.Value4DB = e.SelectedDataRow["DepartmentNcodeID"];
        }

        /// <summary>
        /// Limits the marker lookup to leaf items and, under data permission, to the employee list
        /// unless the user has the "all" right. After the leaf clause the criteria is non-empty, so
        /// the joiner is always " and ".
        /// </summary>
        private void Editor_MarkUserNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                string employeeData = "";
                bool hasAllEmployee = false;
                if (!e.CriteriaCustomer.Equals(""))
                {
                    e.CriteriaCustomer += " and ";
                }
                e.CriteriaCustomer += " NCodeIsLeaf = 1";
                string factoryBanCriteria = "";
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    EmployeeDataPermission.CDP4EmployeeData_Get(out employeeData, out hasAllEmployee);
                    if (!hasAllEmployee && employeeData != "")
                    {
                        if (e.CriteriaCustomer != "")
                        {
                            factoryBanCriteria = " and ";
                        }
                        e.CriteriaCustomer += factoryBanCriteria + " NCodeItemID in (" + employeeData + ")";
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Adds the leaf-node clause to the customer-code lookup, joining with " and " only when
        /// criteria already exist.
        /// </summary>
        private void Editor_CustomerNCode_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {

                string factoryBanCriteria = "";
                if (e.CriteriaCustomer != "")
                {
                    factoryBanCriteria = " and ";
                }
                e.CriteriaCustomer += factoryBanCriteria + " NCodeIsLeaf = 1 ";

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Lets the base fill the editors first, then caches the record in drow so
        /// OnChangeFieldsStatus can read the approval flags from it. The ActionTime calls only mark
        /// timing points.
        /// </summary>
        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            ActionTime.SMInvoiceDetailDoor("基类开始OnSetFieldsValue", enActionTime.Action);
            base.OnSetFieldsValue(e);
            ActionTime.SMInvoiceDetailDoor("基类结束OnSetFieldsValue", enActionTime.Action);
            drow = (DataRow)e.DataRecord;
            string BillType = "";
            // A DBNull preference is treated as 0, the regular bill. The shipping-address control
            // is hidden first and shown again only for value 2.
            int preferenceBill = drow["PreferenceBill"] == DBNull.Value ? 0 : Convert.ToInt16(drow["PreferenceBill"]);
            BillShippingAddress.Visible = false;
            // Values 1 to 6 show the badge, and 0 or any unknown value hides it. For example, 2
            // shows both the badge and the shipping address and labels the bill "返修".
            switch (preferenceBill)
            {
                case 0:
                    pictureBox_BillType.Visible = false;
                    BillType = "常规";
                    break;
                case 1:
                    pictureBox_BillType.Visible = true;
                    BillType = "加急";
                    break;
                case 2:
                    pictureBox_BillType.Visible = true;
                    BillShippingAddress.Visible = true;
                    BillType = "返修";
                    break;
                case 3:
                    pictureBox_BillType.Visible = true;
                    BillType = "样品";
                    break;
                case 4:
                    pictureBox_BillType.Visible = true;
                    BillType = "生产";
                    break;
                case 5:
                    pictureBox_BillType.Visible = true;
                    BillType = "补料";
                    break;
                case 6:
                    pictureBox_BillType.Visible = true;
                    BillType = "售后";
                    break;
                default:
                    pictureBox_BillType.Visible = false;
                    BillType = "未定义";
                    break;
            }
            // The badge image is rebuilt from the chosen label on every load, even when the badge
            // is hidden.
            this.pictureBox_BillType.Image = BillImage.CreateImage(BillType, 18);

            // Unlike the prompt path, this checks the discount rate for DBNull, so a null rate
            // is read as 100, no discount.
            MeterialDiscountRateField = drow["MeterialDiscountRate"] == DBNull.Value ? 100m : Convert.ToDecimal(drow["MeterialDiscountRate"]);
            // The repair invoice's name is shown as text, and its number is kept in the control's
            // Tag.
            txt_RepairInvoiceName.Text = drow["RepairInvoiceName"].ToString();
            txt_RepairInvoiceName.Tag = drow["RepairInvoiceNo"].ToString();
            CustomerRegionNCodeNameField = drow["RegioinNCodeNameFull"].ToString();
            CreditLevelNCodeNameField = drow["CreditLevelNCodeName"].ToString();
            ActionTime.SMInvoiceDetailDoor("自定义结束OnSetFieldsValue", enActionTime.Action);
        }

        /// <summary>
        /// After the base has read the editors into the row, this adds a string column
        /// DescriptionLong to the row's table if it is missing. A DataRow indexer with an unknown
        /// column name throws, so this keeps access by that name working. The local drow here
        /// shadows the cached field.
        /// </summary>
        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            ActionTime.SMInvoiceDetailDoor("开始OnReadFieldsValue", enActionTime.Action);
            base.OnReadFieldsValue(e);
            DataRow drow = (DataRow)e.DataRecord;
            if (!drow.Table.Columns.Contains("DescriptionLong"))
                drow.Table.Columns.Add("DescriptionLong", typeof(string));
            ActionTime.SMInvoiceDetailDoor("结束OnReadFieldsValue", enActionTime.Action);
        }

        /// <summary>
        /// Runs after the base has set the editor states, and applies page-specific visibility,
        /// read-only states and defaults on top of them.
        /// </summary>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            string modifyMode;
            ActionTime.SMInvoiceDetailDoor("基类开始OnChangeFieldsStatus", enActionTime.Action);
            base.OnChangeFieldsStatus(e);
            ActionTime.SMInvoiceDetailDoor("基类结束OnChangeFieldsStatus", enActionTime.Action);
            // Both flags are reset before reading, so a page with no cached row reports false.
            // This relies on OnSetFieldsValue having set drow earlier.
            if (ApplicationPermission.App_MultiApprove)
            {
                BillVersionDone1Field = false;
                BillVersionDone2Field = false;
                if (drow != null)
                {
                    BillVersionDone1Field = Convert.ToBoolean(drow["BillVersionDone1"]);
                    BillVersionDone2Field = Convert.ToBoolean(drow["BillVersionDone2"]);
                }
            }
            // Modify mode defaults to "0" when PageParms has no "ModifyMode" key. Only "1" makes
            // description and both addresses editable again.
            modifyMode = "0";
            if (((Dictionary<string, string>)PageParms).ContainsKey("ModifyMode"))
            {
                modifyMode = ((Dictionary<string, string>)PageParms)["ModifyMode"];
            }
            if (modifyMode == "1")
            {
                Editor_Description.ReadOnly = false;
                Editor_OrderCustomerAddress.ReadOnly = false;
                Editor_DispatchAddress.ReadOnly = false;
            }
            if (Editor_InvoiceNo != null)
                Editor_InvoiceNo.Visible = false;
            // Only for a new bill: the required date becomes today plus the configured number of
            // days. addDay starts at 0, so a config value of 3 gives a date three days ahead, and
            // the department defaults to the logged-in user's.
            if (e.PageStatus == "_Add" && Editor_CustomerRequireDate != null)
            {
                long addDay = 0;
                Settings.GetConfigValue("CustomerRequireDateAutoAddDay", ref addDay);
                Editor_CustomerRequireDate.Text = DateTime.Now.AddDays(addDay).ToShortDateString();
                long departmentNCodeID = GetCustomerDepartmentNCode(Settings.LoginName);
                Editor_DepartmentNCodeID.Value4DB = departmentNCodeID;
            }

            // The simple-bill layout is used only when simple-bill mode is on and all four editors
            // it hides exist. The remaining phone, fax, engineering-address and description
            // editors are then re-placed to fill the space.
            if (ApplicationPermission.App_SimpleBill
                && Editor_RegionNCodeName != null
                && Editor_GuaranteeAmount != null
                && Editor_ProduceMode != null
                && Editor_CustomerLeaveAdvanceAmount != null)
            {
                Editor_RegionNCodeName.Visible = false;
                Editor_GuaranteeAmount.Visible = false;
                Editor_ProduceMode.Visible = false;
                Editor_CustomerLeaveAdvanceAmount.Visible = false;
                PlaceControl(Editor_CustomerPhoneNumber, Editor_CustomerPhoneNumber.Name, false, 0, 0, 3, 2, 1);
                PlaceControl(Editor_CustomerFaxNumber, Editor_CustomerFaxNumber.Name, false, 0, 2, 3, 2, 1);
                PlaceControl(Editor_EngineeringAddress, Editor_EngineeringAddress.Name, false, 0, 0, 3, 4, 1);
                PlaceControl(Editor_Description, Editor_Description.Name, false, 0, 2, 6, 6, 1);
            }
            ActionTime.SMInvoiceDetailDoor("自定义结束OnChangeFieldsStatus", enActionTime.Action);
        }

        #region Adapter的初始化过程

        /// <summary>
        /// Editor references cached by OnEditorCreated; any of them stays null when the page has no
        /// editor for that field name.
        /// </summary>
        ITSEditor Editor_InvoiceNo;
        TSEditor Editor_CustomerNCodeID;
        TSEditor Editor_CustomerNCode;
        TSEditor Editor_SalesTypeNCodeID;
        TSEditor Editor_MarkUserNCodeID;
        TSEditor Editor_Description;
        TSEditor Editor_DepartmentNCodeID;
        TSEditor Editor_DepartmentNCode;
        TSEditor Editor_CustomerPhoneNumber;
        TSEditor Editor_CustomerRequireDate;
        TSEditor Editor_PreferenceBill;
        TSEditor Editor_OrderCustomerAddress;
        TSEditor Editor_DispatchAddress;
        TSEditor Editor_EngineeringAddress;
        TSEditor Editor_RegionNCodeName;
        TSEditor Editor_CustomerFaxNumber;
        TSEditor Editor_GuaranteeAmount;
        TSEditor Editor_ProduceMode;
        TSEditor Editor_CustomerLeaveAdvanceAmount;

        /// <summary>
        /// The record last loaded by OnSetFieldsValue; it is null until the first load.
        /// </summary>
        DataRow drow;
        bool BillVersionDone1Field;
        bool BillVersionDone2Field;
        /// <summary>
        /// Set by the customer lookup and by OnSetFieldsValue, and read through the internal
        /// properties near the top of the class.
        /// </summary>
        decimal MeterialDiscountRateField;
        string CustomerRegionNCodeNameField;
        string CreditLevelNCodeNameField;
        #endregion

        #region 属性获取
        /// <summary>
        /// Returns 0 when the editor is missing or holds DBNull; otherwise it converts the stored
        /// value to long.
        /// </summary>
        internal long InvoiceNo
        {
            get
            {
                if (Editor_InvoiceNo != null && Editor_InvoiceNo.Value4DB != DBNull.Value)
                {
                    return Convert.ToInt64(Editor_InvoiceNo.Value4DB);
                }
                return 0;
            }
        }
        internal long CustomerNCodeID
        {
            get
            {
                if (Editor_CustomerNCodeID != null && Editor_CustomerNCodeID.Value4DB != DBNull.Value)
                {
                    return Convert.ToInt64(Editor_CustomerNCodeID.Value4DB);
                }
                return 0;
            }
        }
        /// <summary>
        /// Returns the customer editor's display text only while an ID value is present, so a
        /// cleared customer gives "".
        /// </summary>
        internal string CustomerNCodeName
        {
            get
            {
                if (Editor_CustomerNCodeID != null && Editor_CustomerNCodeID.Value4DB != DBNull.Value)
                {
                    return Editor_CustomerNCodeID.Text;
                }
                return "";
            }
        }
        internal string CustomerRegionNCodeName { get { return CustomerRegionNCodeNameField; } }
        internal string CreditLevelNCodeName { get { return CreditLevelNCodeNameField; } }
        #endregion

        /// <summary>
        /// Works out a user's department scope in two queries. No single matching user row gives
        /// "". The all-department right gives "All". A permission group with no departments gives
        /// "Null". Otherwise the result is a comma list, such as "4,8" for departments 4 and 8.
        /// </summary>
        private string GetCustomerRegionNCodeCriteria(string userName)
        {
            string regionCodeCondition = "";
            int rowCount = 0;
            enDataProxyError code = enDataProxyError.None;
            string msg = "";
            DataView dView = null;
            DataView departmentView = null;
            dView = WSSynCaller.GetOnePage(false, 1021700, "UserID = " + userName, ref rowCount, ref code, ref msg);
            // ParseDBReturn checks each query's result code and message before the view is used.
            WinFunction.ParseDBReturn(rowCount, code, msg);
            if (dView.Count != 1)
            {
                return regionCodeCondition;
            }
            if (Convert.ToInt32(dView[0]["HasAllDepartmentRight"]) == 1)
            {
                return "All";
            }
            departmentView = WSSynCaller.GetOnePage(false, 1021800, "PermissionDepartmentID = " + dView[0]["PermissionDepartmentID"], ref rowCount, ref code, ref msg);
            WinFunction.ParseDBReturn(rowCount, code, msg);
            if (departmentView.Count <= 0)
                return "Null";
            foreach (DataRowView drv in departmentView)
            {
                if (regionCodeCondition != "")
                {
                    regionCodeCondition += ",";
                }
                regionCodeCondition += drv["DepartmentNCodeID"];
            }
            return regionCodeCondition;
        }
        /// <summary>
        /// Looks up the login's employee department through a direct SQL query, using only the
        /// first row. It returns 0 when there is no row or the value is DBNull.
        /// </summary>
        private long GetCustomerDepartmentNCode(string userName)
        {
            int rowCount = 0;
            enDataProxyError code = enDataProxyError.None;
            string msg = "";
            int pageCount = 0;
            DataView dView = null;
            // Single quotes in the login name are doubled before it is formatted into the SQL
            // literal; for example, a'b becomes a''b.
            dView = WSSynCaller.DirectQuery(string.Format(@"
select e.DepartmentNCodeID
from dbo.BDEmployee e
	inner join dbo.SBUser u on
		u.EmployeeNCodeID = e.NCodeItemID
where u.LoginName = '{0}'
", userName == null ? null : userName.Replace("'", "''")
), "", ref rowCount, ref code, ref msg, ref pageCount);
            WinFunction.ParseDBReturn(rowCount, code, msg);
            if (dView.Count > 0)
            {
                if (dView[0]["DepartmentNCodeID"] != DBNull.Value)
                {
                    return Convert.ToInt64(dView[0]["DepartmentNCodeID"]);
                }
            }
            return 0;
        }
    }
}
