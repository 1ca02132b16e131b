/*
 * Drives the header editors of a bill-entry page built on BillCodingPage_Field. OnEditorCreated
 * must run first: it fetches the editors by field name and subscribes the lookup handlers that the
 * later overrides and events rely on. OnSetFieldsValue caches the data row, sets the bill-type
 * badge and fills the customer region, credit level and discount rate behind the internal
 * properties. A customer picked in a lookup overwrites those same values. OnChangeFieldsStatus
 * reads approval flags from the cached row and sets visibility, read-only state and defaults by
 * page mode and permissions, while OnReadFieldsValue writes the long description back into the
 * row. The lookup handlers append " and "-joined filter text to e.CriteriaCustomer or force fixed
 * NCodeClassID and TreeType page parameters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.AppConfig;
using ZalveZa.Data;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using ZalveZa.WP;
using ZalveZa.AppShop;
using ZalveZa.SLDBAction;
using ZalveZa.StyleResource;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM.Adapter
{
    #region  销售单录入  适配器类
   /// <summary>
   /// 销售单录入  适配器类
   /// </summary>
   public partial class SMInvoiceDetailDoor_Field : BillCodingPage_Field 
   {
       #region 属性
        /// <summary>
        /// 物料折扣率
        /// </summary>
        internal decimal MeterialDiscountRate
        {
            get
            {
                // Holds the value cached by OnSetFieldsValue, where a null column becomes 100, or
                // by a customer pick in tbCustomerNCodeID_PromptReturn, whichever ran last.
                return dcMeterialDiscountRate;
            }
        }
        /// <summary>
        /// 内部编码ID
        /// </summary>
        internal long InvoiceNo
        {
            get
            {
                // Yields 0 both when the editor was not found and when its value is DBNull, so a
                // caller cannot tell these two cases apart.
                if ((tbInvoiceNo != null) && (tbInvoiceNo.Value4DB != DBNull.Value))
                {
                    return Convert.ToInt64(tbInvoiceNo.Value4DB);
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 是否已审批完成1
        /// </summary>
        internal bool BillVersionDone1
        {
            get
            {
                // Refreshed only in OnChangeFieldsStatus and only while App_MultiApprove is on;
                // otherwise it keeps whatever value it last had.
                return blBillVersionDone1;
            }
        }
        /// <summary>
        /// 是否已审批完成2
        /// </summary>
        internal bool BillVersionDone2
        {
            get
            {
                return blBillVersionDone2;
            }
        }
        /// <summary>
        /// 客户ID
        /// </summary>
        internal long CustomerNCodeID 
        {
            get 
            {
                // Same pattern as InvoiceNo: a missing editor or a DBNull value gives 0.
                if (tbCustomerNCodeID != null && tbCustomerNCodeID.Value4DB != DBNull.Value)
                {
                    return Convert.ToInt64(tbCustomerNCodeID.Value4DB);
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 客户名称
        /// </summary>
        internal String CustomerNCodeName
        {
            get
            {
                // The name is returned only once an ID is set, so text typed into the editor
                // without a chosen customer still yields "".
                if (tbCustomerNCodeID != null && tbCustomerNCodeID.Value4DB != DBNull.Value)
                {
                    return tbCustomerNCodeID.Text;
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// 客户省份
        /// </summary>
        internal String CustomerRegionNCodeName
        {
            get
            {
                // Comes from the RegioinNCodeNameFull column when a record loads and is replaced
                // when a customer is picked in the lookup.
                return strCustomerRegionNCodeName;
            }
        }
        /// <summary>
        /// 信誉等级
        /// </summary>
        internal String CreditLevelNCodeName
        {
            get
            {
                return strCreditLevelNCodeName;
            }
        }
       #endregion 属性

       #region 方法
        /// <summary>
        /// 按用户权限获取部门范围
        /// </summary>
        /// <param name="strUserId">用户ID</param>
        /// <returns></returns>
        private string GetDepartmentIDByUserID(string strUserId)
        {
            // The result is one of four forms: "All" for full department rights, "Null" when the
            // user has a permission department with no members, a comma list such as "12,15", or
            // "" when the user row is missing or matched more than once.
            // tbDepartmentNCodeID_PromptBizObjCreated and OnEditorCreated read these same forms
            // from strDepartmentIDs.
            string strDepartmentIDs = ""; // 返回用，分割的部门ID

            int iTotal = 0;
            CYSAREX.Data.Contants.enDataProxyError eError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strMessage = string.Empty;

            System.Data.DataView dvUserData = null;
            System.Data.DataView dvDepartmentData = null;
            // The user id is placed unquoted into the filter text, so it has to be numeric text.
            // ParseDBReturn is given the returned total, error and message before the view is
            // read.
            dvUserData = WSSynCaller.GetOnePage(false, 1021700, "UserID = " + strUserId,
                                                        ref iTotal, ref eError, ref strMessage);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iTotal, eError, strMessage);
            // Zero or several matching users leave the result as "", which the department filter
            // treats as no restriction.
            if (dvUserData.Count == 1)
            {
                // A flag of 1 skips the second query entirely.
                if (Convert.ToInt32(dvUserData[0]["HasAllDepartmentRight"]) == 1)
                {
                    strDepartmentIDs = "All";
                }
                else
                {
                    // The second query reuses the same ref variables, so the first query's total,
                    // error and message are overwritten.
                    dvDepartmentData = WSSynCaller.GetOnePage(false, 1021800, "PermissionDepartmentID = " + dvUserData[0]["PermissionDepartmentID"],
                                                                ref iTotal, ref eError, ref strMessage);
                    ZalveZa.Helper.WinFunction.ParseDBReturn(iTotal, eError, strMessage);
                    // "Null" is kept apart from "" on purpose: the department lookup turns it into
                    // fTVItemID = 0 instead of leaving the list unfiltered.
                    if (dvDepartmentData.Count <= 0)
                    {
                        strDepartmentIDs = "Null";
                    }
                    else
                    {
                        foreach (DataRowView rowv in dvDepartmentData)
                        {
                            // A comma goes before every entry except the first; rows 12, 15 and 20
                            // give "12,15,20".
                            if (strDepartmentIDs != "")
                            {
                                strDepartmentIDs += ",";
                            }
                            strDepartmentIDs += rowv["DepartmentNCodeID"];
                        }
                    }
                }
            }

            return strDepartmentIDs;
        }

        /// <summary>
        /// 按登录名获取员工所属部门ID
        /// </summary>
        /// <param name="strLoginName">登录名</param>
        /// <returns></returns>
        private long GetDepartmentIDByLoginName(string strLoginName)
        {
            // The query joins the employee table to the user table on the employee id and selects
            // the department of the user whose login matches the {0} placeholder.
            string strParams = "\r\nselect e.DepartmentNCodeID\r\nfrom dbo.BDEmployee e\r\n\tinner join dbo.SBUser u on\r\n\t\tu.EmployeeNCodeID = e.NCodeItemID\r\nwhere u.LoginName = '{0}'\r\n";
            // A null login becomes "", and each single quote is doubled so the name stays inside
            // the SQL string literal; for example O'Neil becomes O''Neil.
            string strSql = string.Format(strParams, (strLoginName ?? "").Replace("'", "''"));
            int iTotal = 0;
            CYSAREX.Data.Contants.enDataProxyError eError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strMessage = string.Empty;
            int serStatus = 0;
            System.Data.DataView dvEmployeeData = WSSynCaller.DirectQuery(strSql, "", ref iTotal, ref eError, ref strMessage, ref serStatus);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iTotal, eError, strMessage);
            // Only the first row is used. No row, or a null department, gives 0, and
            // OnChangeFieldsStatus still writes that 0 into the department editor.
            if (dvEmployeeData.Count > 0 && dvEmployeeData[0]["DepartmentNCodeID"] != DBNull.Value)
            {
                return Convert.ToInt64(dvEmployeeData[0]["DepartmentNCodeID"]);
            }
            else
            {
                return 0;                        
            }
        }

        #endregion 方法

       #region 重写
        protected override void OnEditorCreated()
        {
            // Base handling runs before any editor is looked up by field name.
            base.OnEditorCreated();

            // The direct cast throws if the InvoiceNo editor has another type. The as-casts below
            // give null instead, which is why every subscription is guarded.
            tbInvoiceNo = (ZalveZa.UIControl.ITSEditor)GetEditor("InvoiceNo");
            tbCustomerNCodeID = GetEditor("CustomerNCodeID") as ZalveZa.Controls.TSEditor;
            tbCustomerNCode = GetEditor("CustomerNCode") as ZalveZa.Controls.TSEditor;
            tbSalesTypeNCodeID = GetEditor("SalesTypeNCodeID") as ZalveZa.Controls.TSEditor;
            tbMarkUserNCodeID = GetEditor("MarkUserNCodeID") as ZalveZa.Controls.TSEditor;
            tbDescription = GetEditor("Description") as ZalveZa.Controls.TSEditor;
            tbDepartmentNCodeID = GetEditor("DepartmentNCodeID") as ZalveZa.Controls.TSEditor;
            tbDepartmentNCode = GetEditor("DepartmentNCode") as ZalveZa.Controls.TSEditor;
            tbCustomerPhoneNumber = GetEditor("CustomerPhoneNumber") as ZalveZa.Controls.TSEditor;
            tbCustomerRequireDate = GetEditor("CustomerRequireDate") as ZalveZa.Controls.TSEditor;
            chkPreferenceBill = GetEditor("PreferenceBill") as ZalveZa.Controls.TSEditor;
            tbOrderCustomerAddress = GetEditor("OrderCustomerAddress") as ZalveZa.Controls.TSEditor;
            tbDispatchAddress = GetEditor("DispatchAddress") as ZalveZa.Controls.TSEditor;
            tbEngineeringAddress = GetEditor("EngineeringAddress") as ZalveZa.Controls.TSEditor;
            tbRegionNCodeName = GetEditor("RegionNCodeName") as ZalveZa.Controls.TSEditor;
            tbCustomerFaxNumber = GetEditor("CustomerFaxNumber") as ZalveZa.Controls.TSEditor;
            tbGuaranteeAmount = GetEditor("GuaranteeAmount") as ZalveZa.Controls.TSEditor;
            tbProduceMode = GetEditor("ProduceMode") as ZalveZa.Controls.TSEditor;
            tbCustomerLeaveAdvanceAmount = GetEditor("CustomerLeaveAdvanceAmount") as ZalveZa.Controls.TSEditor;
            tbCustomerContactMan = GetEditor("CustomerContactMan") as ZalveZa.Controls.TSEditor;

            // Handlers are attached only to editors that were found. However, OnChangeFieldsStatus
            // and some handlers use tbDescription, tbDepartmentNCodeID, tbCustomerPhoneNumber and
            // others without checks, so those editors must exist in the layout.
            if (tbCustomerNCodeID != null)
            {
                tbCustomerNCodeID.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(tbCustomerNCodeID_PromptParmsNeed);
                tbCustomerNCodeID.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(tbCustomerNCodeID_PromptBizObjCreated);
                tbCustomerNCodeID.PromptReturn += new ZalveZa.UIControl.PromptReturnEventHandler(tbCustomerNCodeID_PromptReturn);
                tbCustomerNCodeID.PopupManageClicked += new System.ComponentModel.HandledEventHandler(tbCustomerNCodeID_PopupManageClicked);
                tbCustomerNCodeID.PopupAddClicked += new System.ComponentModel.HandledEventHandler(tbCustomerNCodeID_PopupAddClicked);
            }

            if (tbCustomerNCode != null)
            {
                tbCustomerNCode.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(tbCustomerNCode_PromptParmsNeed);
                tbCustomerNCode.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(tbCustomerNCode_PromptBizObjCreated);
            }

            if (tbSalesTypeNCodeID != null)
            {
                tbSalesTypeNCodeID.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(tbSalesTypeNCodeID_PromptParmsNeed);
                tbSalesTypeNCodeID.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(tbSalesTypeNCodeID_PromptBizObjCreated);
                tbSalesTypeNCodeID.PopupAddClicked += new System.ComponentModel.HandledEventHandler(tbSalesTypeNCodeID_PopupAddClicked);
                tbSalesTypeNCodeID.PopupManageClicked += new System.ComponentModel.HandledEventHandler(tbSalesTypeNCodeID_PopupManageClicked);
            }

            if (tbMarkUserNCodeID != null)
            {
                tbMarkUserNCodeID.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(tbMarkUserNCodeID_PromptParmsNeed);
                tbMarkUserNCodeID.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(tbMarkUserNCodeID_PromptBizObjCreated);
                tbMarkUserNCodeID.PopupAddClicked += new System.ComponentModel.HandledEventHandler(tbMarkUserNCodeID_PopupAddClicked);
                tbMarkUserNCodeID.PopupManageClicked += new System.ComponentModel.HandledEventHandler(tbMarkUserNCodeID_PopupManageClicked);
                tbMarkUserNCodeID.PromptReturn += new ZalveZa.UIControl.PromptReturnEventHandler(tbMarkUserNCodeID_PromptReturn);
            }

            if (tbDescription != null)
            {
                tbDescription.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(tbDescription_PromptParmsNeed);
            }

            if (tbDepartmentNCodeID != null)
            {
                tbDepartmentNCodeID.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(tbDepartmentNCodeID_PromptBizObjCreated);
                // The manage button is hidden for the department editor, and no manage handler is
                // attached to it.
                tbDepartmentNCodeID.PopupManageButtonVisible = false;
                // The value of strDepartmentIDs at this moment decides the subscription once;
                // changing the field later neither adds nor removes the handler.
                if (strDepartmentIDs != "All")
                {
                    tbDepartmentNCodeID.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(tbDepartmentNCodeID_PromptParmsNeed);
                }
            }

            if (tbDepartmentNCode != null)
            {
                tbDepartmentNCode.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(tbDepartmentNCode_PromptBizObjCreated);
            }

            if (chkPreferenceBill != null)
            {
                chkPreferenceBill.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(chkPreferenceBill_PromptBizObjCreated);
                // PromptConstData narrows the constant choices offered; SelectedIndexChanged and
                // PromptBizObjCreated are attached with empty bodies.
                chkPreferenceBill.PromptConstData += new ZalveZa.Controls.PromptConstDataEventHandler(chkPreferenceBill_PromptConstData);
                chkPreferenceBill.SelectedIndexChanged += new System.EventHandler(chkPreferenceBill_SelectedIndexChanged);
            }
        }

        protected override void OnSetFieldsValue(ZalveZa.Presentation.SetFieldsValueEventArgs e)
        {
            // The timing markers bracket the base call and the custom part, so each can be
            // measured separately.
            ActionTime.SMInvoiceDetailDoor("基类开始OnSetFieldsValue", enActionTime.Action);
            base.OnSetFieldsValue(e);
            ActionTime.SMInvoiceDetailDoor("基类结束OnSetFieldsValue", enActionTime.Action);

            // The row is cached for OnChangeFieldsStatus, which reads the approval flags from it.
            drDataRecord = (System.Data.DataRow)e.DataRecord;
            // The editor control is fetched once from mEditoAargs.TSMoreInfo and reused by
            // OnReadFieldsValue.
            if (ctlDoorForEditor == null)
            {
                ctlDoorForEditor = mEditoAargs.TSMoreInfo as ZalveZa.SM.Controls.SMInvoiceDetailDoorForEditor;
            }

            string strBillTypeName = "";
            int iPreferenceBill = 0;
            // A DBNull bill type is treated as 0, the regular case.
            if (drDataRecord["PreferenceBill"] != DBNull.Value)
            {
                iPreferenceBill = Convert.ToInt16(drDataRecord["PreferenceBill"]);
            }
            // The label is reset before the switch so that only case 2 shows it.
            lblRepairInvoice.Visible = false;
            // Each code maps to a label: 0 常规 with the badge hidden, 1 to 6 with the badge shown,
            // and any other value 未定义 with the badge hidden. For example, 2 shows both the badge
            // and the repair label, with the text 返修.
            switch (iPreferenceBill)
            {
                case 0:
                    picBillType.Visible = false;
                    strBillTypeName = "常规";
                    break;
                case 1:
                    picBillType.Visible = true;
                    strBillTypeName = "加急";
                    break;
                case 2:
                    picBillType.Visible = true;
                    lblRepairInvoice.Visible = true;
                    strBillTypeName = "返修";
                    break;
                case 3:
                    picBillType.Visible = true;
                    strBillTypeName = "样品";
                    break;
                case 4:
                    picBillType.Visible = true;
                    strBillTypeName = "生产";
                    break;
                case 5:
                    picBillType.Visible = true;
                    strBillTypeName = "补料";
                    break;
                case 6:
                    picBillType.Visible = true;
                    strBillTypeName = "售后";
                    break;
                default:
                    picBillType.Visible = false;
                    strBillTypeName = "未定义";
                    break;
            }
            // The image is rebuilt from the label text on every load, even when the badge is
            // hidden.
            picBillType.Image = ZalveZa.UIBase.BillImage.CreateImage(strBillTypeName, 18f);

            // A null rate is read as 100, no discount.
            dcMeterialDiscountRate = drDataRecord["MeterialDiscountRate"] == DBNull.Value ? 100m : Convert.ToDecimal(drDataRecord["MeterialDiscountRate"]);
            // The whole row is passed to the editor control, which fills its own fields from it.
            ctlDoorForEditor.SetEditorValues((System.Data.DataRow)e.DataRecord);
            // ToString on a DBNull column gives "", so a bill without a repair invoice gets an
            // empty link text and Tag.
            lnkRepairInvoice.Text = drDataRecord["RepairInvoiceName"].ToString();
            lnkRepairInvoice.Tag = drDataRecord["RepairInvoiceNo"].ToString();
            // These column names must match the data source exactly; the same RegioinNCodeNameFull
            // spelling is used for the lookup row in tbCustomerNCodeID_PromptReturn.
            strCustomerRegionNCodeName = drDataRecord["RegioinNCodeNameFull"].ToString();
            strCreditLevelNCodeName = drDataRecord["CreditLevelNCodeName"].ToString();

            ActionTime.SMInvoiceDetailDoor("自定义结束OnSetFieldsValue", enActionTime.Action);
        }

        protected override void OnReadFieldsValue(ZalveZa.Presentation.ReadFieldsValueEventArgs e)
        {
            ActionTime.SMInvoiceDetailDoor("开始OnReadFieldsValue", enActionTime.Action);
            // The same lazy fetch as in OnSetFieldsValue, so reading works even if values were
            // never set.
            if (ctlDoorForEditor == null)
            {
                ctlDoorForEditor = mEditoAargs.TSMoreInfo as ZalveZa.SM.Controls.SMInvoiceDetailDoorForEditor;
            }
            base.OnReadFieldsValue(e);

            System.Data.DataRow drRecord = (System.Data.DataRow)e.DataRecord;
            // The column is added to the row's shared DataTable, so every row in that table gains
            // DescriptionLong, null until it is assigned.
            if (!drRecord.Table.Columns.Contains("DescriptionLong"))
            {
                drRecord.Table.Columns.Add("DescriptionLong", typeof(string));
            }
            // The long description lives only in the editor control, so it is copied into the row
            // after the base has read the standard fields.
            drRecord["DescriptionLong"] = ctlDoorForEditor.DescripionLong;

            ActionTime.SMInvoiceDetailDoor("结束OnReadFieldsValue", enActionTime.Action);
        }

        protected override void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {
            ActionTime.SMInvoiceDetailDoor("基类开始OnChangeFieldsStatus", enActionTime.Action);
            base.OnChangeFieldsStatus(e);
            ActionTime.SMInvoiceDetailDoor("基类结束OnChangeFieldsStatus", enActionTime.Action);

            // Both flags are reset on every status change and stay false when no row has been
            // cached yet.
            if (ApplicationPermission.App_MultiApprove)
            {
                blBillVersionDone1 = false;
                blBillVersionDone2 = false;
                if (drDataRecord != null)
                {
                    blBillVersionDone1 = Convert.ToBoolean(drDataRecord["BillVersionDone1"]);
                    blBillVersionDone2 = Convert.ToBoolean(drDataRecord["BillVersionDone2"]);
                }
            }

            // ModifyMode defaults to "0". Only "1" unlocks the description and the two address
            // fields; nothing here sets them read-only, so otherwise they keep the base state.
            string strModifyMode = "0";
            if (PageParms.ContainsKey("ModifyMode"))
            {
                strModifyMode = PageParms["ModifyMode"];
            }
            if (strModifyMode == "1")
            {
                tbDescription.ReadOnly = false;
                tbOrderCustomerAddress.ReadOnly = false;
                tbDispatchAddress.ReadOnly = false;
            }

            // The internal invoice number is hidden in every page status.
            if (tbInvoiceNo != null)
            {
                tbInvoiceNo.Visible = false;
            }

            // Defaults apply only on the add page. With CustomerRequireDateAutoAddDay set to 3,
            // the required date is today plus three days, in the current culture's short date
            // format. The department is then taken from the login name, and 0 is written if none
            // is found.
            if (e.PageStatus == "_Add" && tbCustomerRequireDate != null)
            {
                long lAutoAddDay = 0;
                ZalveZa.AppConfig.Settings.GetConfigValue("CustomerRequireDateAutoAddDay", ref lAutoAddDay);
                tbCustomerRequireDate.Text = DateTime.Now.AddDays(lAutoAddDay).ToShortDateString();
                long lDepartmentID = GetDepartmentIDByLoginName(ZalveZa.AppConfig.Settings.LoginName);
                tbDepartmentNCodeID.Value4DB = lDepartmentID;
            }

            // Simple-bill mode hides several fields and repositions the phone, fax, engineering
            // address and description editors through PlaceControl.
            if (ApplicationPermission.App_SimpleBill)
            {
                if (tbGuaranteeAmount != null)
                {
                    tbRegionNCodeName.Visible = false;
                }
                if (tbGuaranteeAmount != null)
                {
                    tbGuaranteeAmount.Visible = false;
                }
                if (tbProduceMode != null)
                {
                    tbProduceMode.Visible = false;
                }
                if (tbCustomerLeaveAdvanceAmount != null)
                {
                    tbCustomerLeaveAdvanceAmount.Visible = false;
                }
                if (tbCustomerContactMan != null)
                {
                    tbCustomerContactMan.Visible = false;
                }
                PlaceControl(tbCustomerPhoneNumber, tbCustomerPhoneNumber.Name, false, 0, 0, 3, 2, 1);
                PlaceControl(tbCustomerFaxNumber, tbCustomerFaxNumber.Name, false, 0, 2, 3, 2, 1);
                PlaceControl(tbEngineeringAddress, tbEngineeringAddress.Name, false, 0, 0, 3, 4, 1);
                PlaceControl(tbDescription, tbDescription.Name, false, 0, 2, 6, 6, 1);
            }

            ActionTime.SMInvoiceDetailDoor("自定义结束OnChangeFieldsStatus", enActionTime.Action);
        }
       #endregion 重写

       #region 事件
       void chkPreferenceBill_SelectedIndexChanged(object sender, EventArgs e)
       {
       }

       /// <summary>
       /// An exception while reading PageParms or setting the criteria is passed to DealWithError
       /// and does not escape to the editor.
       /// </summary>
       void chkPreferenceBill_PromptConstData(object sender, ZalveZa.Controls.PromptConstDataArgs e)
        {
            try
            {
                bool isEditStatus = PageParms["_PageStatus"] == "_Edit";
                if (ApplicationPermission.App_SimpleBill)
                {
                    // In simple-bill mode only constant values 0, 1 and 3 are offered; otherwise
                    // the criteria is left unchanged.
                    e.CustomerCriteria = "ConstValue in (0,1,3)";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }               
        }

       void chkPreferenceBill_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
       {
       }

       /// <summary>
       /// Picking a customer refreshes the values behind CustomerRegionNCodeName,
       /// CreditLevelNCodeName and MeterialDiscountRate. Because every step shares one try, a
       /// failure, such as a DBNull discount that Convert.ToDecimal rejects, goes to DealWithError
       /// rather than becoming 100 as on load. The phone assignment after it is then skipped.
       /// </summary>
       void tbCustomerNCodeID_PromptReturn(object sender, ZalveZa.UIControl.PromptReturnArgs e)
       {
           try
           {
               if (e.SelectedDataRow != null)
               {
                   strCustomerRegionNCodeName = e.SelectedDataRow["RegioinNCodeNameFull"].ToString();
                   strCreditLevelNCodeName = e.SelectedDataRow["CreditLevelNCodeName"].ToString();
                   string strMobilePhoneNo = e.SelectedDataRow["MobilePhoneNo"].ToString().TrimEnd();
                   string strPhoneNumber = e.SelectedDataRow["PhoneNumber"].ToString().TrimEnd();
                   dcMeterialDiscountRate = Convert.ToDecimal(e.SelectedDataRow["MeterialDiscountRate"]);
                   // For example, phone "0101" and mobile "1390" give "电话：0101；手机：1390"; TrimEnd
                   // first removes trailing padding from both values.
                   tbCustomerPhoneNumber.Value4DB = "电话：" + strPhoneNumber + "；手机：" + strMobilePhoneNo;
               }
           }
           catch (Exception ex)
           {
               WinFunction.DealWithError(ex);
           }
       }

       /// <summary>
       /// The helper opens the customer add dialog; e.Handled is set only after the helper returns,
       /// so an exception leaves it unset.
       /// </summary>
       void tbCustomerNCodeID_PopupAddClicked(object sender, System.ComponentModel.HandledEventArgs e)
        {
            try
            {
                PopupClickHelper.CustomerPopupClicked(sender, ZalveZa.SM.PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }   
        }

       void tbCustomerNCodeID_PopupManageClicked(object sender, System.ComponentModel.HandledEventArgs e)
        {
            try
            {
               PopupClickHelper.CustomerPopupClicked(sender, ZalveZa.SM.PopupClickType.ManageClick);
               e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }   
        }

       void tbMarkUserNCodeID_PopupManageClicked(object sender, System.ComponentModel.HandledEventArgs e)
        {
            try
            {
               PopupClickHelper.EmployeePopupClicked(sender, ZalveZa.SM.PopupClickType.ManageClick);
               e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }   
        }

       void tbMarkUserNCodeID_PopupAddClicked(object sender, System.ComponentModel.HandledEventArgs e)
        {
            try
            {
                // Same helper call as the manage button, with the add click type.
                PopupClickHelper.EmployeePopupClicked(sender, ZalveZa.SM.PopupClickType.AddClick);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }   
        }

       void tbSalesTypeNCodeID_PopupManageClicked(object sender, System.ComponentModel.HandledEventArgs e)
        {
            try
            {
                PopupClickHelper.SalesTypePopupClicked(sender, ZalveZa.SM.PopupClickType.ManageClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }   
        }

       void tbSalesTypeNCodeID_PopupAddClicked(object sender, System.ComponentModel.HandledEventArgs e)
        {
            try
            {
                PopupClickHelper.SalesTypePopupClicked(sender, ZalveZa.SM.PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }   
        }

       /// <summary>
       /// The leaf-only condition is joined with " and " only when criteria already exist: ""
       /// becomes " fTVNCodeIsLeaf = 1", and "A = 1" becomes "A = 1 and  fTVNCodeIsLeaf = 1".
       /// </summary>
       void tbDepartmentNCode_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                }
                e.CriteriaCustomer = e.CriteriaCustomer + " fTVNCodeIsLeaf = 1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }   
        }

       /// <summary>
       /// The filter has three layers: leaf departments, then the user-rights list in
       /// strDepartmentIDs, then the data-permission list.
       /// </summary>
       void tbDepartmentNCodeID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                }
                e.CriteriaCustomer = e.CriteriaCustomer + " fTVNCodeIsLeaf = 1";

                // Empty and "All" both add no restriction. "Null" adds fTVItemID = 0, and a list
                // such as "12,15" adds "and fTVItemID in(12,15)".
                if (!string.IsNullOrEmpty(strDepartmentIDs))
                {
                    if (strDepartmentIDs == "Null")
                    {
                        e.CriteriaCustomer = e.CriteriaCustomer + " and fTVItemID = 0";
                    }
                    else if (strDepartmentIDs != "All")
                    {
                        e.CriteriaCustomer = e.CriteriaCustomer + " and fTVItemID in(" + strDepartmentIDs + ")";
                    }
                }

                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string strDepartmentIDList = "";
                    bool isHasAllRight = false;
                    ZalveZa.UIBase_Perm.DepartmentDataPermission.CDP4DepartmentData_Get(out strDepartmentIDList, out isHasAllRight);
                    // The permission list is appended only when the user lacks full rights and the
                    // list is not blank, so an empty list leaves the earlier filter as it is.
                    if (!isHasAllRight && !string.IsNullOrWhiteSpace(strDepartmentIDList))
                    {
                        if (e.CriteriaCustomer != "")
                        {
                            e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                        }
                        e.CriteriaCustomer = e.CriteriaCustomer + " fTVItemID  in (" + strDepartmentIDList + ")";
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }   
        }

       /// <summary>
       /// Employees are limited to leaf nodes and, under data permission, to the ids in the
       /// permitted list unless the user has full employee rights.
       /// </summary>
       void tbMarkUserNCodeID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
       {
           try
           {
               string strEmpNCodeID = ""; //员工ID列表
               bool isHasAllRight = false;
               if (e.CriteriaCustomer != "")
               {
                   e.CriteriaCustomer = e.CriteriaCustomer + " and ";
               }
               e.CriteriaCustomer = e.CriteriaCustomer + " NCodeIsLeaf = 1";

               if (ApplicationPermission.App_CustomerDataPermission)
               {
                   ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out strEmpNCodeID, out isHasAllRight);
                   if (!isHasAllRight && strEmpNCodeID != "")
                   {
                       if (e.CriteriaCustomer != "")
                       {
                           e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                       }
                       e.CriteriaCustomer = e.CriteriaCustomer + " NCodeItemID in (" + strEmpNCodeID + ")";
                   }
               }
           }
           catch (Exception ex)
           {
               WinFunction.DealWithError(ex);
           }   
        }

       /// <summary>
       /// Picking an employee sets the department editor from the row's DepartmentNcodeID. The
       /// length check skips a row with no columns, and there is no try block, so errors here reach
       /// the caller.
       /// </summary>
       void tbMarkUserNCodeID_PromptReturn(object sender, ZalveZa.UIControl.PromptReturnArgs e)
       {
           if (e.SelectedDataRow.ItemArray.Length > 0)
           {
               tbDepartmentNCodeID.Value4DB = e.SelectedDataRow["DepartmentNcodeID"];
           }
       }

       void tbCustomerNCode_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                }
                e.CriteriaCustomer = e.CriteriaCustomer + " NCodeIsLeaf = 1 ";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }   
        }

       /// <summary>
       /// Unlike the other handlers, this one replaces e.CriteriaCustomer rather than appending to
       /// it, and only when at least one restriction was built. For example, customers "1,2", full
       /// employee rights and regions "5" give "NCodeItemID in (1,2) and  RegionNCodeID in (5)".
       /// </summary>
       void tbCustomerNCodeID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
       {
           try
           {
              if (ApplicationPermission.App_CustomerDataPermission)
              {
                  string strEmpNCodeID = "";
                  string strCriteria = string.Empty;
                  string strRegionNCodeID = "";
                  string strCustomerNCodeID = "";
                  bool isHasAllCustomerRight = false;
                  bool isHasAllEmployeeRight = false;
                  bool isHasAllRegionRight = false;

                  // The three permission reads are independent; each returns a comma list and an
                  // all-rights flag, and a flag of true drops that condition.
                  CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.CustomerDataList, out strCustomerNCodeID, out isHasAllCustomerRight);
                  EmployeeDataPermission.CDP4EmployeeData_Get(out strEmpNCodeID, out isHasAllEmployeeRight);
                  ZalveZa.UIBase_Perm.RegionDataPermission.CDP4RegionData_Get(out strRegionNCodeID, out isHasAllRegionRight);

                  if (!isHasAllCustomerRight && strCustomerNCodeID != "")
                  {
                      if (strCriteria != "")
                      {
                          strCriteria = "(" + strCriteria + ") and ";
                      }
                      strCriteria = strCriteria + "NCodeItemID in (" + strCustomerNCodeID + ")";
                  }

                  if (!isHasAllEmployeeRight && strEmpNCodeID != "")
                  {
                      if (strCriteria != "")
                      {
                          strCriteria = strCriteria + " and ";
                      }
                      strCriteria = strCriteria + " CustomerEmpNCodeID in (" + strEmpNCodeID + ")";
                  }

                  if (!isHasAllRegionRight && !string.IsNullOrWhiteSpace(strRegionNCodeID))
                  {
                      if (strCriteria != "")
                      {
                          strCriteria = strCriteria + " and ";
                      }
                      strCriteria = strCriteria + " RegionNCodeID in (" + strRegionNCodeID + ")";
                  }

                  if (!string.IsNullOrWhiteSpace(strCriteria))
                  {
                      e.CriteriaCustomer = strCriteria;
                  }
              }
           }
           catch (Exception ex)
           {
               WinFunction.DealWithError(ex);
           }   
        }

       /// <summary>
       /// The class id here matches the NCodeClassID value forced in
       /// tbSalesTypeNCodeID_PromptParmsNeed.
       /// </summary>
       void tbSalesTypeNCodeID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                }
                e.CriteriaCustomer = e.CriteriaCustomer + " NCodeClassID = 1007 and NCodeIsLeaf = 1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }   
        }

       /// <summary>
       /// Each key is added when absent and overwritten when present, so the lookup always gets
       /// these fixed values whatever was set before.
       /// </summary>
       void tbDescription_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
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
               WinFunction.DealWithError(ex);
           }   
       }

       /// <summary>
       /// Same add-or-overwrite pattern, with class 9 and tree type 0.
       /// </summary>
       void tbMarkUserNCodeID_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
       {
           try
           {
               if (!e.PageParms.ContainsKey("NCodeClassID"))
               {
                   e.PageParms.Add("NCodeClassID", "9");
               }
               else
               {
                   e.PageParms["NCodeClassID"] = "9";
               }

               if (!e.PageParms.ContainsKey("TreeType"))
               {
                   e.PageParms.Add("TreeType", "0");
               }
               else
               {
                   e.PageParms["TreeType"] = "0";
               }
           }
           catch (Exception ex)
           {
               WinFunction.DealWithError(ex);
           }   
       }

       /// <summary>
       /// Same pattern, with class 1007 and tree type 5.
       /// </summary>
       void tbSalesTypeNCodeID_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
       {
           try
           {
               if (!e.PageParms.ContainsKey("NCodeClassID"))
               {
                   e.PageParms.Add("NCodeClassID", "1007");
               }
               else
               {
                   e.PageParms["NCodeClassID"] = "1007";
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
               WinFunction.DealWithError(ex);
           }
       }

       /// <summary>
       /// Same pattern, with class 6 and tree type 0, and the same values as the customer ID
       /// editor.
       /// </summary>
       void tbCustomerNCode_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
       {
           try
           {
               if (!e.PageParms.ContainsKey("NCodeClassID"))
               {
                   e.PageParms.Add("NCodeClassID", "6");
               }
               else
               {
                   e.PageParms["NCodeClassID"] = "6";
               }

               if (!e.PageParms.ContainsKey("TreeType"))
               {
                   e.PageParms.Add("TreeType", "0");
               }
               else
               {
                   e.PageParms["TreeType"] = "0";
               }
           }
           catch (Exception ex)
           {
               WinFunction.DealWithError(ex);
           }   
       }

       /// <summary>
       /// Same values as tbCustomerNCode_PromptParmsNeed, so both customer editors get identical
       /// lookup parameters.
       /// </summary>
       void tbCustomerNCodeID_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
       {
           try
           {
               if (!e.PageParms.ContainsKey("NCodeClassID"))
               {
                   e.PageParms.Add("NCodeClassID", "6");
               }
               else
               {
                   e.PageParms["NCodeClassID"] = "6";
               }

               if (!e.PageParms.ContainsKey("TreeType"))
               {
                   e.PageParms.Add("TreeType", "0");
               }
               else
               {
                   e.PageParms["TreeType"] = "0";
               }
           }
           catch (Exception ex)
           {
               WinFunction.DealWithError(ex);
           }   
       }
       #endregion 事件
   }
    #endregion
}
