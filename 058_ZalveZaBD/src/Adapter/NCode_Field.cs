/*
 * Customizes a field panel for editing coded items. After the base panel builds its editors,
 * OnEditorCreated caches typed references to them and wires prompt, popup, click and change
 * handlers. These handlers narrow lookup lists by criteria or page parameters and keep dependent
 * fields consistent. At save time, OnValidateFields runs after the base checks and, for class "6"
 * in add or edit status, range-checks the discount percentage and searches for other records that
 * share a contact value, asking the user before a duplicate is saved. OnChangeFieldsStatus hides
 * or locks fields by permission and page parameters. The cached editor fields are set only in
 * OnEditorCreated, so handlers and properties that read them depend on it having run first.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.AppShop;
using ZalveZa.UIBase_Perm;
using CYSAREX.Data.Contants;
using ZalveZa.Data;

using System.ComponentModel;
using ZalveZa.Controls;
using ZalveZa.UIControl;

using ZalveZa.SM;

namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// Keeps every editor it works with as an internal field so handlers, status changes and the
    /// read-only properties at the end share one set of references instead of looking editors up
    /// again.
    /// </summary>
    public class NCode_Field : AdapterFieldPanel
    {
        /// <summary>
        /// Only forwards the panel to the base class; the editor fields stay null until
        /// OnEditorCreated assigns them.
        /// </summary>
        public NCode_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }


        /// <summary>
        /// Adds duplicate and range checks on top of the base validation and reports the outcome by
        /// setting e.PassValidation to false; leaving it untouched lets the save go ahead.
        /// </summary>
        protected override void OnValidateFields(ZalveZa.Presentation.ValidateFieldsEventArgs e)
        {

            string strAddress;
            string strFaxNumber;
            string strFullName;
            string strPhoneNumber;
            string strMobilePhoneNo;
            string strWhere;
            decimal decValue;
            string strTmp;

            // Base validation runs first, and a failure there ends the method so no database
            // lookup or dialog follows a form that is already rejected.
            base.OnValidateFields(e);

            if (!e.PassValidation)
            {
                return;
            }

            // The extra checks apply only when the page carries an NCodeClassID of "6"; a page
            // without the key returns here instead of failing on the lookup.
            if (!PageParms.ContainsKey("NCodeClassID") || !PageParms["NCodeClassID"].Equals("6"))
            {
                return;
            }

            // Only the add and edit statuses reach the checks below; any other page status saves
            // with just the base validation.
            if (PageParms["_PageStatus"] != "_Edit" && PageParms["_PageStatus"] != "_Add")
            {
                return;
            }

            // Each contact value is read as its database value with trailing spaces removed, so
            // "123 " and "123" are treated alike both in the query and in the later comparison; an
            // empty editor yields "", which marks the field as not supplied.
            strMobilePhoneNo = ((ZalveZa.UIControl.ITSEditor)GetEditor("MobilePhoneNo")).Value4DB.ToString().TrimEnd();
            strFaxNumber = ((ZalveZa.UIControl.ITSEditor)GetEditor("FaxNumber")).Value4DB.ToString().TrimEnd();
            strAddress = ((ZalveZa.UIControl.ITSEditor)GetEditor("Address")).Value4DB.ToString().TrimEnd();
            strFullName = ((ZalveZa.UIControl.ITSEditor)GetEditor("NCodeNameFull")).Value4DB.ToString().TrimEnd();
            strPhoneNumber = ((ZalveZa.UIControl.ITSEditor)GetEditor("PhoneNumber")).Value4DB.ToString().TrimEnd();

            // 验证折扣比例
            string strVal = ((ZalveZa.UIControl.ITSEditor)GetEditor("CustomOrderAmountRatePercent")).Value4DB.ToString().TrimEnd();

            // A blank discount counts as 0, which lies inside the allowed range, so leaving the
            // field empty never blocks the save.
            decValue = 0;

            if (strVal != "")
            {
                decValue = Convert.ToDecimal(strVal);
            }

            // Both bounds are inclusive: 0 and 100 pass, while -1 or 100.5 show the range message,
            // reject the save and skip the duplicate search.
            if ((decValue > 100) || (decValue < 0))
            {
                WinFunction.ShowNormalMessage("折扣比例(%)的值已超出其取值范围[0-100]！");
                e.PassValidation = false;
                return;
            }

            // Builds an OR of equality tests over the non-empty contact fields, adding " or " only
            // once a test is already present. Mobile "138" and address "A St" give " MobilePhoneNo
            // = '138' or  Address = 'A St'", and a quote in a value is doubled so O'Neil becomes
            // O''Neil.
            strWhere = string.Empty;

            if (strMobilePhoneNo != "")
            {
                if (strWhere != "")
                {
                    strWhere = strWhere + " or ";
                }
                strWhere = strWhere + " MobilePhoneNo = '" + EscapeSqlText(strMobilePhoneNo) + "'";
            }

            if (strFaxNumber != "")
            {
                if (strWhere != "")
                {
                    strWhere = strWhere + " or ";
                }
                strWhere = strWhere + " FaxNumber = '" + EscapeSqlText(strFaxNumber) + "'";
            }

            if (strAddress != "")
            {
                if (strWhere != "")
                {
                    strWhere = strWhere + " or ";
                }
                strWhere = strWhere + " Address = '" + EscapeSqlText(strAddress) + "'";
            }

            if (strFullName != "")
            {
                if (strWhere != "")
                {
                    strWhere = strWhere + " or ";
                }
                strWhere = strWhere + " NCodeNameFull = '" + EscapeSqlText(strFullName) + "'";
            }

            if (strPhoneNumber != "")
            {
                if (strWhere != "")
                {
                    strWhere = strWhere + " or ";
                }
                strWhere = strWhere + " PhoneNumber = '" + EscapeSqlText(strPhoneNumber) + "'";
            }

            // Parentheses keep the class condition applied to the whole OR group; without them "a
            // or b and c" would bind as "a or (b and c)". When every field is blank the filter is
            // only the class condition, and the comparisons below then find nothing to report.
            if (strWhere != "")
            {
                strWhere = "(" + strWhere + ") and ";
            }
            strWhere = strWhere + " NCodeClassID=6";

            // In edit status the record being edited is excluded so it cannot match its own
            // values; NCodeItemID gives 0 when the ID editor is missing or empty.
            if (PageParms["_PageStatus"] == "_Edit")
            {
                if (strWhere != "")
                {
                    strWhere = strWhere + " and ";
                }
                strWhere = strWhere + " NCodeItemID<>" + NCodeItemID;
            }

            // These three values are filled by the call below and passed on to ParseDBReturn.
            int iResultCount = 0;
            enDataProxyError enError = default(enDataProxyError);
            string iResultMsg = "";

            DataView returnDT;

            // Fetches one page of records that match any supplied contact value within the class,
            // using the same fixed object number that NCodeName_ValueChangedByEdit uses for this
            // class.
            returnDT = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, strWhere, ref iResultCount, ref enError, ref iResultMsg);

            WinFunction.ParseDBReturn(iResultCount, enError, iResultMsg);

            // No other record shares a value, so validation passes unchanged.
            if (returnDT.Count <= 0)
            {
                return;
            }

            strTmp = "";

            // Only the first returned row is compared; each contact field equal to that row's
            // trimmed column adds one line to the message, so matches found only in later rows are
            // not named.
            DataRow dr = returnDT[0].Row;

            // The non-empty test keeps a blank input from matching a blank column in the returned
            // row.
            if (strMobilePhoneNo != "" && strMobilePhoneNo.Equals(dr["MobilePhoneNo"].ToString().TrimEnd()))
            {
                if (strTmp != "")
                {
                    strTmp = strTmp + "\n";
                }
                strTmp = strTmp + "[手机号码]已存在！";
            }
            if (strFaxNumber != "" && strFaxNumber.Equals(dr["FaxNumber"].ToString().TrimEnd()))
            {
                if (strTmp != "")
                {
                    strTmp = strTmp + "\n";
                }
                strTmp = strTmp + "[传真号]已存在！";
            }
            if (strAddress != "" && strAddress.Equals(dr["Address"].ToString().TrimEnd()))
            {
                if (strTmp != "")
                {
                    strTmp = strTmp + "\n";
                }
                strTmp = strTmp + "[地址]已存在！";
            }
            if (strFullName != "" && strFullName.Equals(dr["NCodeNameFull"].ToString().TrimEnd()))
            {
                if (strTmp != "")
                {
                    strTmp = strTmp + "\n";
                }
                strTmp = strTmp + "[全名]已存在！";
            }
            if (strPhoneNumber != "" && strPhoneNumber.Equals(dr["PhoneNumber"].ToString().TrimEnd()))
            {
                if (strTmp != "")
                {
                    strTmp = strTmp + "\n";
                }
                strTmp = strTmp + "[电话]已存在！";
            }

            // Duplicates are a warning, not an error: the save is rejected only when the user
            // answers anything other than Yes to the combined message.
            if (strTmp != "")
            {
                if (WinFunction.ShowConfirmMessage(strTmp + "\n是否继续保存？") != DialogResult.Yes)
                {
                    e.PassValidation = false;
                }
            }
        }

        /// <summary>
        /// Runs once the editors exist: calls the base first, caches editor references, attaches
        /// handlers and finally prefills the name from the page parameters. Editors fetched with
        /// "as" become null when GetEditor returns nothing or another type, which the null checks
        /// below allow for; the direct casts throw on a wrong type instead.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            #region 控件引用

            CustomerAdvanceReceived = GetEditor("CustomerAdvanceReceived") as ZalveZa.Controls.TSEditor;
            NCodeIsLeaf = ((ZalveZa.UIControl.ITSEditor)GetEditor("NCodeIsLeaf"));
            LocationManage = ((ZalveZa.UIControl.ITSEditor)GetEditor("LocationManage"));
            NCodeApprovedEditor = ((ZalveZa.UIControl.ITSEditor)GetEditor("NCodeApproved"));
            NCodeForbiddenEditor = ((ZalveZa.UIControl.ITSEditor)GetEditor("NCodeForbidden"));
            NCodeClassID = ((ZalveZa.UIControl.ITSEditor)GetEditor("NCodeClassID"));
            Description = GetEditor("Description") as ZalveZa.Controls.TSEditor;
            RegionNCodeID = GetEditor("RegionNCodeID") as ZalveZa.Controls.TSEditor;//所属区域
            MakeBillEmpNCodeID = GetEditor("MakeBillEmpNCodeID") as ZalveZa.Controls.TSEditor;
            CustomerEmpNCodeID = GetEditor("CustomerEmpNCodeID") as ZalveZa.Controls.TSEditor;//客户负责人
            DepartmentNCodeID = GetEditor("DepartmentNCodeID") as ZalveZa.Controls.TSEditor;
            CustomOrderAmountRatePercent = GetEditor("CustomOrderAmountRatePercent") as ZalveZa.Controls.TSEditor;//订单金额折扣
            IsNeedSubscription = GetEditor("IsNeedSubscription") as ZalveZa.UIControl.TSCheckBox;
            CustomSellBrand = GetEditor("CustomSellBrand") as ZalveZa.Controls.TSEditor;
            GroundNCodeID = GetEditor("GroundNCodeID") as ZalveZa.Controls.TSEditor;
            FreightRouteNCodeID = GetEditor("FreightRouteNCodeID") as ZalveZa.Controls.TSEditor;
            ProvinceID = GetEditor("ProvinceID") as ZalveZa.Controls.TSEditor;//省份
            CityID = GetEditor("CityID") as ZalveZa.Controls.TSEditor;
            DistrictID = GetEditor("DistrictID") as ZalveZa.Controls.TSEditor;
            AllowOutStockByReceived = GetEditor("AllowOutStockByReceived") as ZalveZa.UIControl.TSCheckBox;
            GuaranteeAmount = GetEditor("GuaranteeAmount") as ZalveZa.Controls.TSEditor;
            CustomerBalanceType = GetEditor("CustomerBalanceType") as ZalveZa.Controls.TSEditor;
            CreditLevelNCodeID = GetEditor("CreditLevelNCodeID") as ZalveZa.Controls.TSEditor;
            MeterialDiscountRate = GetEditor("MeterialDiscountRate") as ZalveZa.Controls.TSEditor;

            #endregion

            #region 控件属性

            // The checkbox handler makes the discount editable only while subscription is
            // required; OnChangeFieldsStatus applies the same state again when field status
            // changes.
            if (IsNeedSubscription != null)
            {
                IsNeedSubscription.CheckedChanged += new EventHandler(IsNeedSubscription_CheckedChanged);
            }

            if (NCodeIsLeaf != null)
            {
                NCodeIsLeaf.CheckedChanged += new EventHandler(NCodeIsLeaf_CheckedChanged);
            }

            if (LocationManage != null)
            {
                LocationManage.CheckedChanged += new EventHandler(LocationManage_CheckedChanged);
            }

            // Region prompts hide the manage button and are limited to leaf items, plus any region
            // permission condition, by RegionNCodeID_PromptBizObjCreated.
            if (RegionNCodeID != null)
            {
                RegionNCodeID.PopupManageButtonVisible = false;
                RegionNCodeID.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(RegionNCodeID_PromptBizObjCreated);
            }

            // Department prompts hide the manage button, limit the list to leaf items and, when
            // the user lacks full department permission, to the permitted departments.
            if (DepartmentNCodeID != null)
            {
                DepartmentNCodeID.PopupManageButtonVisible = false;
                DepartmentNCodeID.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(DepartmentNCodeID_PromptBizObjCreated);
            }

            // Ground and freight route prompts get fixed class and tree parameters from their
            // PromptParmsNeed handlers each time the prompt asks for them.
            if (GroundNCodeID != null)
            {
                GroundNCodeID.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(GroundNCodeID_PromptParmsNeed);
            }

            if (FreightRouteNCodeID != null)
            {
                FreightRouteNCodeID.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(FreightRouteNCodeID_PromptParmsNeed);
            }

            // Province, city and district form a cascade: changing a higher level clears the
            // levels below it, and clicking a lower level filters its list by the chosen parent.
            if (ProvinceID != null)
            {
                ProvinceID.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(ProvinceID_PromptBizObjCreated);
                ProvinceID.SelectedIndexChanged += new EventHandler(ProvinceID_SelectedIndexChanged);
                ProvinceID.PromptPageCreated += new ZalveZa.UIControl.PromptPageCreatedEventHandler(Addr_PromptPageCreated);
            }

            if (CityID != null)
            {
                CityID.SelectedIndexChanged += new EventHandler(CityID_SelectedIndexChanged);
                CityID.Click += new EventHandler(CityID_Click);
            }

            if (DistrictID != null)
            {
                DistrictID.Click += new EventHandler(DistrictID_Click);
            }

            // These four editors are cached after the handlers above, which do not use them;
            // NCodeName must be set before FillInputedText runs at the end.
            NCode = ((ZalveZa.UIControl.ITSEditor)GetEditor("NCode"));
            NCodeName = ((ZalveZa.UIControl.ITSEditor)GetEditor("NCodeName"));
            NCodeItemIDEditor = ((ZalveZa.UIControl.ITSEditor)GetEditor("NCodeItemID"));
            SubjectID = ((ZalveZa.UIControl.ITSEditor)GetEditor("SubjectID"));

            // The editor is cast to the concrete TSEditor to attach the prompt event, and the cast
            // throws if the editor is another type.
            if (SubjectID != null)
            {
                ((ZalveZa.Controls.TSEditor)SubjectID).PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(SubjectID_PromptBizObjCreated);
            }

            // Every edit of the name triggers a duplicate-name lookup for certain class IDs.
            if (NCodeName != null)
            {
                NCodeName.ValueChangedByEdit += new EventHandler(NCodeName_ValueChangedByEdit);
            }

            // Customer employee prompts get permission criteria, class and tree parameters, and
            // popup add or manage actions that go through the shared CommonPopupManager helper.
            if (CustomerEmpNCodeID != null)
            {
                CustomerEmpNCodeID.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(CustomerEmp_PromptBizObjCreated);
                CustomerEmpNCodeID.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(CustomerEmpNCodeID_PromptParmsNeed);
                CustomerEmpNCodeID.PopupManageClicked += new System.ComponentModel.HandledEventHandler(CustomerEmpNCodeID_PopupManageClicked);
                CustomerEmpNCodeID.PopupAddClicked += new System.ComponentModel.HandledEventHandler(CustomerEmpNCodeID_PopupAddClicked);

                // When the page's business object is "10003", the prompt switches to business
                // object 10011; the indexer is used without a key check here.
                if (PageParms["_BizObjID"].Equals("10003"))
                {
                    CustomerEmpNCodeID.PromptBizObjID = 10011;
                }
            }

            if (Description != null)
            {
                Description.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(Description_PromptParmsNeed);
            }

            // The class prompt lists only rows with ShowType=90 and hides its manage button.
            if (NCodeClassID != null)
            {
                ((ZalveZa.Controls.TSEditor)NCodeClassID).PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(NCodeClassID_PromptBizObjCreated);
                ((ZalveZa.Controls.TSEditor)NCodeClassID).PopupManageButtonVisible = false;
            }

            // The bill maker prompt gets permission criteria, and its popup add and manage buttons
            // are handled here and marked as handled.
            if (MakeBillEmpNCodeID != null)
            {
                MakeBillEmpNCodeID.PromptReturn += new ZalveZa.UIControl.PromptReturnEventHandler(MakeBillEmpNCodeID_PromptReturn);
                MakeBillEmpNCodeID.PopupAddClicked += new System.ComponentModel.HandledEventHandler(MakeBillEmpNCodeID_PopupAddClicked);
                MakeBillEmpNCodeID.PopupManageClicked += new System.ComponentModel.HandledEventHandler(MakeBillEmpNCodeID_PopupManageClicked);
                MakeBillEmpNCodeID.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(MakeBillEmpNCodeID_PromptBizObjCreated);

                // Same business-object switch as for the customer employee editor.
                if (PageParms["_BizObjID"].Equals("10003"))
                {
                    MakeBillEmpNCodeID.PromptBizObjID = 10011;
                }
            }

            // CustomSellBrand allows prompt steps for values that do not exist and receives fixed
            // class and tree parameters when prompting.
            if (CustomSellBrand != null)
            {
                CustomSellBrand.PromptStepAllowNotExists = true;
                CustomSellBrand.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(CustomSellBrand_PromptParmsNeed);
            }

            #endregion

            // Runs last because it writes into NCodeName, which is assigned above.
            FillInputedText();
        }

        /// <summary>
        /// Opens the shared add popup for this employee editor; unlike the bill maker handlers it
        /// leaves e.Handled unchanged, and any exception is passed to DealWithError.
        /// </summary>
        void CustomerEmpNCodeID_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                CommonPopupManager.PopupMakeBillEmpNCodeIDClick(sender, PopupClickType.AddClick);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Opens the shared manage popup for this employee editor, again leaving e.Handled
        /// unchanged.
        /// </summary>
        void CustomerEmpNCodeID_PopupManageClicked(object sender, HandledEventArgs e)
        {
            try
            {
                CommonPopupManager.PopupMakeBillEmpNCodeIDClick(sender, PopupClickType.ManageClick);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region 编辑器内部方法

        void Addr_PromptPageCreated(object sender, ZalveZa.UIControl.PromptPageCreatedArgs e)
        {

        }

        void Editor_PromptClick(object sender, ZalveZa.UIControl.PromptClickEventArgs e)
        {
            try
            {
                e.Handled = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// A district can be picked only after a city; the district DataView is then filtered to
        /// areas whose parent is the chosen city, for example "ParentAreaID=320100" for city value
        /// 320100.
        /// </summary>
        void DistrictID_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty city shows a message and leaves the current filter on the district list
                // untouched.
                if (CityID.Value4DB == System.DBNull.Value)
                {
                    WinFunction.ShowNormalMessage("请先选择市");
                    return;
                }
                if (DistrictID.DataSource != null)
                {
                    ((DataView)DistrictID.DataSource).RowFilter = "ParentAreaID=" + CityID.Value4DB;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Mirrors the district handler one level up: a province must be set, and the city list is
        /// filtered to children of that province.
        /// </summary>
        void CityID_Click(object sender, EventArgs e)
        {
            try
            {
                if (ProvinceID.Value4DB == System.DBNull.Value)
                {
                    WinFunction.ShowNormalMessage("请先选择省份");
                    return;
                }
                if (CityID.DataSource != null)
                {
                    ((DataView)CityID.DataSource).RowFilter = "ParentAreaID=" + ProvinceID.Value4DB;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Clearing the district stops a district from another city from surviving a city change.
        /// </summary>
        void CityID_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DistrictID.Value4DB = System.DBNull.Value;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Both lower levels are cleared, since a city or district kept from the old province would
        /// no longer belong to it.
        /// </summary>
        void ProvinceID_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CityID.Value4DB = System.DBNull.Value;
                DistrictID.Value4DB = System.DBNull.Value;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The province prompt lists only rows with AreaType=0.
        /// </summary>
        void ProvinceID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "AreaType=0";
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Forces NCodeClassID to "2065" and TreeType to "5" in the prompt parameters, overwriting
        /// any values already present; both branches of each pair end with the key set to the fixed
        /// value.
        /// </summary>
        void FreightRouteNCodeID_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            try
            {
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = "2065";
                }
                else
                {
                    e.PageParms.Add("NCodeClassID", "2065");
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
        /// Same as the freight route handler but with class "2066".
        /// </summary>
        void GroundNCodeID_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            try
            {
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = "2066";
                }
                else
                {
                    e.PageParms.Add("NCodeClassID", "2066");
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
        /// Builds department prompt criteria from scratch. When the permission call reports no full
        /// access and returns a non-blank list, the result becomes " fTvItemID in (3,5) and
        /// fTVNCodeIsLeaf=1 " for list "3,5"; otherwise it is only the leaf condition, and any
        /// criteria set earlier are replaced.
        /// </summary>
        void DepartmentNCodeID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            bool bDepartmentPermi = false;
            try
            {
                string strWhere = "";
                string strDepartmentCondition = "";

                bDepartmentPermi = false;
                DepartmentDataPermission.CDP4DepartmentData_Get(out strDepartmentCondition, out bDepartmentPermi);

                if (bDepartmentPermi == false && !string.IsNullOrWhiteSpace(strDepartmentCondition))
                {
                    if (!string.IsNullOrWhiteSpace(strWhere))
                    {
                        strWhere = strWhere + " and ";
                    }
                    strWhere = strWhere + " fTvItemID in (" + strDepartmentCondition + ")";
                }

                if (!string.IsNullOrWhiteSpace(strWhere))
                {
                    strWhere = strWhere + " and ";
                }
                strWhere = strWhere + " fTVNCodeIsLeaf=1 ";

                e.CriteriaCustomer = strWhere;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Region criteria always include the leaf condition; the region list is added only when
        /// the data-setting permission is on and the region permission call reports no full access
        /// with a non-empty condition.
        /// </summary>
        void RegionNCodeID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                string strWhere = "fTVNCodeIsLeaf=1";

                if (ApplicationPermission.APP_PermissionDataSetting)
                {
                    String strRegionCondition = "";

                    bool bRegionPermi = false;
                    RegionDataPermission.CDP4RegionData_Get(out strRegionCondition, out bRegionPermi);

                    if (bRegionPermi == false && strRegionCondition != "")
                    {
                        if (strWhere != "")
                        {
                            strWhere = strWhere + " and ";
                        }
                        strWhere = strWhere + "fTVItemID in (" + strRegionCondition + " )";
                    }
                }

                e.CriteriaCustomer = strWhere;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs the shared manage popup, then marks the event handled; an exception skips the
        /// handled flag and goes to DealWithError.
        /// </summary>
        void MakeBillEmpNCodeID_PopupManageClicked(object sender, HandledEventArgs e)
        {
            try
            {
                CommonPopupManager.PopupMakeBillEmpNCodeIDClick(sender, PopupClickType.ManageClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same as the manage handler, but for the add popup.
        /// </summary>
        void MakeBillEmpNCodeID_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                CommonPopupManager.PopupMakeBillEmpNCodeIDClick(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void MakeBillEmpNCodeID_PromptReturn(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {

        }

        /// <summary>
        /// Applies only when customer data permission is on: employee and department restrictions
        /// are each added when their permission call reports no full access, joined with " and ".
        /// If neither applies, CriteriaCustomer keeps whatever value it already had.
        /// </summary>
        void MakeBillEmpNCodeID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string strEmployeeCondition = "";
                    string strDepartmentCondition = "";
                    string strWhere = string.Empty;

                    bool bEmployeePermi = false;
                    EmployeeDataPermission.CDP4EmployeeData_Get(out strEmployeeCondition, out bEmployeePermi);

                    bool bDepartmentPermi = false;
                    DepartmentDataPermission.CDP4DepartmentData_Get(out strDepartmentCondition, out bDepartmentPermi);

                    if (bEmployeePermi == false && strEmployeeCondition != "")
                    {
                        if (strWhere != "")
                        {
                            strWhere = strWhere + " and ";
                        }
                        strWhere = strWhere + " MakeBillEmpNCodeID in (" + strEmployeeCondition + ")";
                    }

                    if (bDepartmentPermi == false && !string.IsNullOrWhiteSpace(strDepartmentCondition))
                    {
                        if (!string.IsNullOrWhiteSpace(strWhere))
                        {
                            strWhere = strWhere + " and ";
                        }
                        strWhere = strWhere + " DepartmentNCodeID in (" + strDepartmentCondition + ")";
                    }

                    if (!string.IsNullOrWhiteSpace(strWhere))
                    {
                        e.CriteriaCustomer = strWhere;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The class prompt shows only rows with ShowType=90, replacing any earlier criteria.
        /// </summary>
        void NCodeClassID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "ShowType=90";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Forces NCodeClassID "1001" and TreeType "5" into the prompt parameters, overwriting
        /// existing values.
        /// </summary>
        void CustomSellBrand_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            try
            {
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = "1001";
                }
                else
                {
                    e.PageParms.Add("NCodeClassID", "1001");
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
        /// Forces NCodeClassID "1019" and TreeType "5"; unlike the other parameter handlers it has
        /// no try/catch, so an exception goes to whoever raised the event.
        /// </summary>
        void Description_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            if (e.PageParms.ContainsKey("NCodeClassID"))
            {
                e.PageParms["NCodeClassID"] = "1019";
            }
            else
            {
                e.PageParms.Add("NCodeClassID", "1019");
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

        /// <summary>
        /// Forces NCodeClassID "9" and TreeType "0", overwriting existing values.
        /// </summary>
        void CustomerEmpNCodeID_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            if (e.PageParms.ContainsKey("NCodeClassID"))
            {
                e.PageParms["NCodeClassID"] = "9";
            }
            else
            {
                e.PageParms.Add("NCodeClassID", "9");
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

        /// <summary>
        /// Uses the same permission logic as the bill maker prompt, then always appends the leaf
        /// condition to the current criteria. With no permission filter and empty criteria, the
        /// result is " NCodeIsLeaf = 1".
        /// </summary>
        void CustomerEmp_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string strEmployeeCondition = "";
                    string strDepartmentCondition = "";
                    string strWhere = string.Empty;

                    bool bEmployeePermi = false;
                    EmployeeDataPermission.CDP4EmployeeData_Get(out strEmployeeCondition, out bEmployeePermi);

                    bool bDepartmentPermi = false;
                    DepartmentDataPermission.CDP4DepartmentData_Get(out strDepartmentCondition, out bDepartmentPermi);

                    if (bEmployeePermi == false && strEmployeeCondition != "")
                    {
                        if (strWhere != "")
                        {
                            strWhere = strWhere + " and ";
                        }
                        strWhere = strWhere + " MakeBillEmpNCodeID in (" + strEmployeeCondition + ")";
                    }

                    if (bDepartmentPermi == false && !string.IsNullOrWhiteSpace(strDepartmentCondition))
                    {
                        if (!string.IsNullOrWhiteSpace(strWhere))
                        {
                            strWhere = strWhere + " and ";
                        }
                        strWhere = strWhere + " DepartmentNCodeID in (" + strDepartmentCondition + ")";
                    }

                    if (!string.IsNullOrWhiteSpace(strWhere))
                    {
                        e.CriteriaCustomer = strWhere;
                    }
                }

                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                }
                e.CriteriaCustomer = e.CriteriaCustomer + " NCodeIsLeaf = 1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Checks the edited name against other records of the same class. Only classes "1008", "6"
        /// and "7" are checked, each with its own object number and message, and only the first
        /// matching branch runs. A blank name or any other class does nothing.
        /// </summary>
        void NCodeName_ValueChangedByEdit(object sender, EventArgs e)
        {
            string strWhere = "";
            int iResultCount = 0;
            enDataProxyError enError = default(enDataProxyError);
            string iResultMsg = "";
            DataView returnDT;

            string strName = NCodeName.Value4DB.ToString().TrimEnd();

            if (strName != "" && PageParms.ContainsKey("NCodeClassID") && PageParms["NCodeClassID"].ToString() == "1008")
            {
                strWhere = " NCodeName ='" + EscapeSqlText(strName) + "' and NCodeClassID = 1008 ";

                returnDT = ZalveZa.Data.WSSynCaller.GetOnePage(false, 30300, strWhere, ref iResultCount, ref enError, ref iResultMsg);

                WinFunction.ParseDBReturn(iResultCount, enError, iResultMsg);

                if (returnDT.Table.Rows.Count > 0)
                {
                    // The confirm dialog defaults to its second button; answering No clears the
                    // name, while any other answer keeps it.
                    if (WinFunction.ShowConfirmMessage("名称与同类别的其他编码的名称相同，是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        NCodeName.Value4DB = System.DBNull.Value;
                    }
                }
            }
            else if (strName != "" && PageParms.ContainsKey("NCodeClassID") && PageParms["NCodeClassID"].ToString() == "6")
            {
                strWhere = " NCodeName ='" + EscapeSqlText(strName) + "' and NCodeClassID = 6 ";

                returnDT = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, strWhere, ref iResultCount, ref enError, ref iResultMsg);

                WinFunction.ParseDBReturn(iResultCount, enError, iResultMsg);

                if (returnDT.Table.Rows.Count > 0)
                {
                    if (WinFunction.ShowConfirmMessage("客户名称已存在，是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        NCodeName.Value4DB = System.DBNull.Value;
                    }
                }
            }
            else if (strName != "" && PageParms.ContainsKey("NCodeClassID") && PageParms["NCodeClassID"].ToString() == "7")
            {
                strWhere = " NCodeName ='" + EscapeSqlText(strName) + "' and NCodeClassID = 7 ";

                returnDT = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31200, strWhere, ref iResultCount, ref enError, ref iResultMsg);

                WinFunction.ParseDBReturn(iResultCount, enError, iResultMsg);

                if (returnDT.Table.Rows.Count > 0)
                {
                    if (WinFunction.ShowConfirmMessage("供应商名称已存在，是否继续？", MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        NCodeName.Value4DB = System.DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// When the item is a leaf, each configured field takes the Visible value from its config
        /// row; when it is not, all those fields are hidden. The identity and status fields listed
        /// in the switch are skipped, so they stay as they are in both cases.
        /// </summary>
        void NCodeIsLeaf_CheckedChanged(object sender, EventArgs e)
        {
            bool bIsLeaf = NCodeIsLeaf.Checked;

            DataTable fieldConfig = (DataTable)FieldConfigTable;

            try
            {
                // Layout is suspended while visibility changes and resumed in the finally block,
                // so it is resumed even when a config row fails to convert.
                PageSuspendLayout();

                string sFieldName;
                ZalveZa.UIControl.ITSEditor FiledTextBox;

                int dvCount = fieldConfig.Rows.Count;

                for (int i = 0; i < dvCount; i++)
                {
                    DataRow dr = fieldConfig.Rows[i];

                    sFieldName = dr["FieldName"].ToString().TrimEnd();

                    switch (sFieldName)
                    {
                        case "NCodeItemID":
                        case "NCode":
                        case "NCodeName":
                        case "NCodeFull":
                        case "NCodeNameFull":
                        case "NCodeIsLeaf":
                        case "NCodeApproved":
                        case "NCodeApproveBy":
                        case "NCodeForbidden":
                        case "NCodeClassID":
                        case "NCodeCurrent":
                        case "ParentNCodeItemID":
                        case "Description":
                            continue;
                    }

                    FiledTextBox = (ZalveZa.UIControl.ITSEditor)GetEditor(sFieldName);

                    // Config rows whose field has no editor on this panel are skipped.
                    if (FiledTextBox == null)
                    {
                        continue;
                    }

                    if (bIsLeaf)
                    {
                        FiledTextBox.Visible = Convert.ToBoolean(dr["Visible"]);
                    }
                    else
                    {
                        FiledTextBox.Visible = false;
                    }
                }
            }
            finally
            {
                PageResumeLayout(true);
            }
        }

        /// <summary>
        /// The default location editor can be edited only while location management is checked.
        /// </summary>
        void LocationManage_CheckedChanged(object sender, EventArgs e)
        {
            if (LocationManage.Checked)
            {
                ((ZalveZa.UIControl.ITSEditor)GetEditor("DefaultLocationNCodeID")).ReadOnly = false;
            }
            else
            {
                ((ZalveZa.UIControl.ITSEditor)GetEditor("DefaultLocationNCodeID")).ReadOnly = true;
            }
        }

        /// <summary>
        /// Appends the leaf-subject condition to any criteria already set, so a prior "A=1" becomes
        /// "A=1 And  ( SubjectIsLeaf &lt;&gt; 0 ) ".
        /// </summary>
        void SubjectID_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            if (e.CriteriaCustomer != "")
            {
                e.CriteriaCustomer = e.CriteriaCustomer + " And ";
            }
            e.CriteriaCustomer = e.CriteriaCustomer + " ( SubjectIsLeaf <> 0 ) ";
        }

        /// <summary>
        /// Wraps SubscriptionCheckChanged so an exception from it goes to DealWithError.
        /// </summary>
        void IsNeedSubscription_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SubscriptionCheckChanged();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 是否可以修改折扣比例
        /// </summary>
        private void SubscriptionCheckChanged()
        {
            // Nothing happens unless both editors exist. Unchecking clears the discount value and
            // locks it, so validation then reads it as blank, which counts as 0.
            if (IsNeedSubscription != null && CustomOrderAmountRatePercent != null)
            {
                if (IsNeedSubscription.Checked)
                {
                    CustomOrderAmountRatePercent.ReadOnly = false;
                }
                else
                {
                    CustomOrderAmountRatePercent.Value4DB = System.DBNull.Value;
                    CustomOrderAmountRatePercent.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Prefills the name only when the page was opened from an editor's popup add with the flag
        /// "1" and the typed text was passed along.
        /// </summary>
        private void FillInputedText()
        {
            if (PageParms.ContainsKey("_OpenFromEditorPopupAdd")
                && PageParms.ContainsKey("_InputedText")
                && PageParms["_OpenFromEditorPopupAdd"] == "1")
            {
                string strInputedText = PageParms["_InputedText"];

                NCodeName.Text = strInputedText;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted literal, for example "a'b"
        /// becomes "a''b"; null is returned unchanged.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// Runs the base status change first, then applies this panel's rules: hide the ID editor,
        /// hide advance received without the advance-gathering permission, and lock the class
        /// editor when TreeType is 5.
        /// </summary>
        protected override void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);

            if (NCodeItemIDEditor != null)
            {
                NCodeItemIDEditor.Visible = false;
            }

            if (CustomerAdvanceReceived != null && !ApplicationPermission.App_AdvanceGathering)
            {
                CustomerAdvanceReceived.Visible = false;
            }

            if (NCodeClassID != null && PageParms.ContainsKey("TreeType") && Convert.ToInt16(PageParms["TreeType"]) == 5)
            {
                NCodeClassID.ReadOnly = true;
            }

            // Reapplies the subscription rule so the discount's read-only state matches the
            // checkbox after every status change, not only after a click.
            SubscriptionCheckChanged();

            // For business object "10003" under the simple-bill permission, a fixed set of order
            // and address fields is hidden; these editors are used here without null checks.
            if (PageParms["_BizObjID"] == "10003" && ApplicationPermission.App_SimpleBill)
            {
                IsNeedSubscription.Visible = false;
                CustomOrderAmountRatePercent.Visible = false;
                ProvinceID.Visible = false;
                CityID.Visible = false;
                DistrictID.Visible = false;
                CustomerAdvanceReceived.Visible = false;
                AllowOutStockByReceived.Visible = false;
                AllowOutStockByReceived.Visible = false;
                GuaranteeAmount.Visible = false;
                CustomerBalanceType.Visible = false;
                CreditLevelNCodeID.Visible = false;
                MeterialDiscountRate.Visible = false;
            }
        }

        #region 属性设置
        /// <summary>
        /// Cached editor references assigned in OnEditorCreated; each is null when the panel has no
        /// editor for that field or, for the "as" casts, when the editor is of another type.
        /// </summary>
        internal ZalveZa.UIControl.ITSEditor NCodeIsLeaf;
        internal ZalveZa.UIControl.ITSEditor NCode;
        internal ZalveZa.UIControl.ITSEditor NCodeName;
        internal ZalveZa.UIControl.ITSEditor LocationManage;
        internal ZalveZa.UIControl.ITSEditor SubjectID;
        internal ZalveZa.UIControl.ITSEditor NCodeItemIDEditor;
        internal ZalveZa.UIControl.ITSEditor NCodeApprovedEditor;
        internal ZalveZa.UIControl.ITSEditor NCodeForbiddenEditor;
        internal ZalveZa.UIControl.ITSEditor NCodeClassID;

        internal ZalveZa.Controls.TSEditor MakeBillEmpNCodeID;
        internal ZalveZa.Controls.TSEditor CustomerEmpNCodeID;
        internal ZalveZa.Controls.TSEditor Description;
        internal ZalveZa.Controls.TSEditor RegionNCodeID;
        internal ZalveZa.Controls.TSEditor DepartmentNCodeID;
        internal ZalveZa.Controls.TSEditor CustomerAdvanceReceived;
        internal ZalveZa.Controls.TSEditor CustomOrderAmountRatePercent;
        internal ZalveZa.UIControl.TSCheckBox IsNeedSubscription;
        internal ZalveZa.Controls.TSEditor CustomSellBrand;
        internal ZalveZa.Controls.TSEditor GroundNCodeID;
        internal ZalveZa.Controls.TSEditor FreightRouteNCodeID;
        internal ZalveZa.Controls.TSEditor ProvinceID;
        internal ZalveZa.Controls.TSEditor CityID;
        internal ZalveZa.Controls.TSEditor DistrictID;
        internal ZalveZa.UIControl.TSCheckBox AllowOutStockByReceived;
        internal ZalveZa.Controls.TSEditor GuaranteeAmount;
        internal ZalveZa.Controls.TSEditor CustomerBalanceType;
        internal ZalveZa.Controls.TSEditor CreditLevelNCodeID;
        internal ZalveZa.Controls.TSEditor MeterialDiscountRate;

        #endregion

        /// <summary>
        /// Returns the item ID as a long, or 0 when the ID editor is missing or holds DBNull.
        /// </summary>
        internal long NCodeItemID_Actor
        {
            get
            {
                if (NCodeItemIDEditor != null)
                {
                    if (NCodeItemIDEditor.Value4DB != System.DBNull.Value)
                    {
                        return Convert.ToInt64(NCodeItemIDEditor.Value4DB);
                    }
                    return 0;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the trimmed name, or "" when the editor is missing or empty.
        /// </summary>
        internal string NCodeName_Actor
        {
            get
            {

                if (NCodeName != null)
                {
                    if (NCodeName.Value4DB != System.DBNull.Value)
                    {
                        return NCodeName.Value4DB.ToString().TrimEnd();
                    }
                    else
                    {
                        return "";
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// Returns the trimmed code, or "" when the editor is missing or empty.
        /// </summary>
        internal string NCode_Actor
        {
            get
            {

                if (NCode != null)
                {
                    if (NCode.Value4DB != System.DBNull.Value)
                    {
                        return NCode.Value4DB.ToString().TrimEnd();
                    }
                    else
                    {
                        return "";
                    }
                }
                return "";

            }
        }

        /// <summary>
        /// Used to exclude the current record from the edit-status duplicate search; the value is
        /// trimmed before conversion, and a missing editor or DBNull yields 0.
        /// </summary>
        internal long NCodeItemID
        {
            get
            {
                if (NCodeItemIDEditor != null) // 注意 当NCodeItemID为空时 Value4DB会报错
                {
                    if (NCodeItemIDEditor.Value4DB != System.DBNull.Value)
                    {
                        return Convert.ToInt64(NCodeItemIDEditor.Value4DB.ToString().TrimEnd());
                    }

                    else
                    {
                        return 0;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Reports the approved checkbox state, or false when the panel has no approved editor.
        /// </summary>
        internal bool NCodeApproved
        {
            get
            {
                return (NCodeApprovedEditor != null ? NCodeApprovedEditor.Checked : false);
            }
        }

        /// <summary>
        /// Reports the forbidden checkbox state, or false when the panel has no forbidden editor.
        /// </summary>
        internal bool NCodeForbidden
        {
            get
            {
                return (NCodeForbiddenEditor != null ? NCodeForbiddenEditor.Checked : false);
            }
        }
    }
}
