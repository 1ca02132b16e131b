/*
 * Configures the field editors of a receive-entry form: it narrows what the lookup prompts offer,
 * prepares the bound data row, and sets which editors are read-only for each page status.
 * OnEditorCreated fetches the editors into private fields and attaches the prompt handlers, so the
 * later overrides depend on it having run; each of them checks those fields for null.
 * OnReadFieldsValue adds any missing columns to the row's table and sets defaults.
 * OnChangeFieldsStatus locks or unlocks the customer and account editors. In edit mode the account
 * editor is locked when a database query finds a matching invoice header row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.AppShop;
using ZalveZa.Adapter;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 销售发票界面 字段 适配层代码
    /// </summary>
    public class SMInvoiceAdvanceReceive_Field : AdapterFieldPanel
    {
        /// <summary>
        /// Passes the panel to the base class and does nothing else; the editor fields stay null
        /// until OnEditorCreated runs.
        /// </summary>
        public SMInvoiceAdvanceReceive_Field(global::System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
        protected override void OnEditorCreated()
        {
            // The base call comes before the lookups below, so any editors it creates can be found
            // by GetEditor.
            base.OnEditorCreated();
            // Each lookup uses an as-cast, so a missing field or an editor that is not a TSEditor
            // leaves that field null; every later use checks for null first.
            txtCustomerNCodeID = GetEditor("CustomerNCodeID") as TSEditor;
            txtSettlementNCodeID = GetEditor("SettlementNCodeID") as TSEditor;
            txtDepartmentNCodeID = GetEditor("DepartmentNCodeID") as TSEditor;
            txtDescription = GetEditor("Description") as TSEditor;
            txtAccountNCodeID = GetEditor("AccountNCodeID") as TSEditor;

            if (txtDescription != null)
            {
                // Sets NCodeClassID to 1019 and TreeType to 5 whenever the prompt asks for
                // parameters, replacing any value a caller supplied. The ContainsKey branch
                // overwrites an existing key instead of adding it a second time.
                txtDescription.PromptParmsNeed += delegate(object sender, PromptParmsNeedArgs e)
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
                        // Errors are passed to WinFunction.DealWithError and not thrown out of the
                        // event handler; the same pattern is used in every handler below.
                        WinFunction.DealWithError(ex);
                    }
                };
            }
            if (txtSettlementNCodeID != null)
            {
                // Appends a class-1020 leaf filter to whatever criteria the prompt already has.
                // For example, an empty criteria becomes " NCodeClassID = 1020 and NCodeIsLeaf =
                // 1", and "A = 1" becomes "A = 1 and  NCodeClassID = 1020 and NCodeIsLeaf = 1".
                txtSettlementNCodeID.PromptBizObjCreated += delegate(object sender, PromptBizObjCreatedArgs e)
                {
                    try
                    {
                        if (e.CriteriaCustomer != "")
                        {
                            e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                        }
                        e.CriteriaCustomer = e.CriteriaCustomer + " NCodeClassID = 1020 and NCodeIsLeaf = 1";
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                };
                // Uses the same add-or-overwrite pattern as the description prompt, but with class
                // 1020, so the prompt's parameters and its criteria filter name the same class.
                txtSettlementNCodeID.PromptParmsNeed += delegate(object sender, PromptParmsNeedArgs e)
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
                        WinFunction.DealWithError(ex);
                    }
                };
            }
            if (txtAccountNCodeID != null)
            {
                // Works like the settlement filter, but restricted to class 1021 and leaf items.
                txtAccountNCodeID.PromptBizObjCreated += delegate(object sender, PromptBizObjCreatedArgs e)
                {
                    try
                    {
                        if (e.CriteriaCustomer != "")
                        {
                            e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                        }
                        e.CriteriaCustomer = e.CriteriaCustomer + " NCodeClassID = 1021 and NCodeIsLeaf = 1";
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                };
                txtAccountNCodeID.PromptParmsNeed += delegate(object sender, PromptParmsNeedArgs e)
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
                        WinFunction.DealWithError(ex);
                    }
                };
                // Hides the manage button on the account prompt; the department prompt below gets
                // the same treatment and has no other handlers.
                txtAccountNCodeID.PopupManageButtonVisible = false;
            }
            if (txtDepartmentNCodeID != null)
            {
                txtDepartmentNCodeID.PopupManageButtonVisible = false;
            }
            if (txtCustomerNCodeID != null)
            {
                // The customer filter is built only when customer data permission is enabled;
                // otherwise the prompt's criteria are left untouched.
                txtCustomerNCodeID.PromptBizObjCreated += delegate(object sender, PromptBizObjCreatedArgs e)
                {
                    try
                    {
                        if (ApplicationPermission.App_CustomerDataPermission)
                        {
                            string agentId = "";
                            string criteria = string.Empty;
                            string RegionID = "";
                            string customerID = null;
                            bool salesmanNotAllow = false; //业务员能否选择   
                            // Each of the three permission calls returns an ID list for use inside
                            // "in (...)" and a flag; a set flag turns that filter off.
                            CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.公共客户, out customerID, out salesmanNotAllow);
                            bool agentNotAllow = false; //经办人是否能选择      
                            EmployeeDataPermission.CDP4EmployeeData_Get(out agentId, out agentNotAllow);
                            bool chityNotAllow = false; //城市是否能选择    
                            RegionDataPermission.CDP4RegionData_Get(out RegionID, out chityNotAllow);
                            // A filter is added only when its flag is false and its list is not
                            // empty, and filters are joined with "and". For example, customers
                            // "1,2", no agent and region "5" give "NCodeItemID in (1,2) and
                            // RegionNCodeID in (5)".
                            if (!salesmanNotAllow && customerID != "")
                            {
                                if (criteria != "")
                                {
                                    criteria = "(" + criteria + ") and ";
                                }
                                criteria = criteria + "NCodeItemID in (" + customerID + ")";
                            }
                            if (!agentNotAllow && agentId != "")
                            {
                                if (criteria != "")
                                {
                                    criteria = criteria + " and ";
                                }
                                criteria = criteria + " CustomerEmpNCodeID in (" + agentId + ")";
                            }
                            if (!chityNotAllow && !string.IsNullOrWhiteSpace(RegionID))
                            {
                                if (criteria != "")
                                {
                                    criteria = criteria + " and ";
                                }
                                criteria = criteria + " RegionNCodeID in (" + RegionID + ")";
                            }
                            // The built criteria replace CriteriaCustomer rather than being
                            // appended to it, and only when they are not blank.
                            if (!string.IsNullOrWhiteSpace(criteria))
                            {
                                e.CriteriaCustomer = criteria;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                };
            }
        }
        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);
            // Assumes the record is a DataRow; any other type makes the cast throw.
            DataRow nowDataRow = (DataRow)e.DataRecord;

            // Missing columns are added to the row's whole table before they are assigned, so the
            // indexer writes below do not fail on a table that lacks them.
            if (!nowDataRow.Table.Columns.Contains("ReceiveType"))
            {
                nowDataRow.Table.Columns.Add("ReceiveType", typeof(int));
            }
            // ReceiveType is reset to 2 every time fields are read, whatever value it had before.
            nowDataRow["ReceiveType"] = 2;

            if (!nowDataRow.Table.Columns.Contains("OriginalDiscountAmount"))
            {
                nowDataRow.Table.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            }
            // Copies OriginalReceiveAmount into OriginalDiscountAmount; the source column must
            // already exist, because this method never creates it.
            nowDataRow["OriginalDiscountAmount"] = nowDataRow["OriginalReceiveAmount"];

            // These two amount columns are only created here and are not given values.
            if (!nowDataRow.Table.Columns.Contains("OriginalShouldReceiveAmount"))
            {
                nowDataRow.Table.Columns.Add("OriginalShouldReceiveAmount", typeof(decimal));
            }
            if (!nowDataRow.Table.Columns.Contains("OriginalRefundAmount"))
            {
                nowDataRow.Table.Columns.Add("OriginalRefundAmount", typeof(decimal));
            }
            if (!nowDataRow.Table.Columns.Contains("IsIngoreModify"))
            {
                nowDataRow.Table.Columns.Add("IsIngoreModify", typeof(bool));
            }

            // The flag becomes true only when the parameter is exactly "1" and false for any other
            // value. If the parameter is absent, the column keeps its earlier value, which is
            // DBNull when the column was just added.
            if (PageParms.ContainsKey("IsIngoreModify"))
            {
                nowDataRow["IsIngoreModify"] = PageParms["IsIngoreModify"] == "1" ? true : false;
            }
        }

        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            #region 增加状态
            // In add mode the account editor is locked when an InvoiceNoStr parameter is present;
            // nothing else changes.
            if (e.PageStatus == "_Add")
            {
                if (PageParms.ContainsKey("InvoiceNoStr") && txtAccountNCodeID != null)
                {
                    txtAccountNCodeID.ReadOnly = true;
                }
            }
            #endregion
            #region 编辑状态
            else if (e.PageStatus == "_Edit")
            {
                // In edit mode the customer editor is unlocked only when its text is exactly "待定".
                // Any other non-empty text leaves whatever read-only state the base set.
                if (txtCustomerNCodeID != null && txtCustomerNCodeID.Text.ToString().Trim() != "")
                {
                    if (txtCustomerNCodeID.Text.ToString() == "待定")
                    {
                        txtCustomerNCodeID.ReadOnly = false;
                    }
                }
                if (txtAccountNCodeID != null)
                {
                    // Locks or unlocks the account editor in edit mode, based on the helper below.
                    txtAccountNCodeID.ReadOnly = EvaeuateWillUserSourceInputOrNot();
                }
            }
            #endregion
        }
        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            // Adds nothing to the base behaviour.
            base.OnSetFieldsValue(e);
        }
        #region DeclareArea

        /// <summary>
        /// These are set in OnEditorCreated and stay null if a field is not on the panel.
        /// </summary>
        private TSEditor txtDepartmentNCodeID;
        private TSEditor txtCustomerNCodeID;
        private TSEditor txtSettlementNCodeID;
        private TSEditor txtDescription;
        private TSEditor txtAccountNCodeID;

        #endregion

        #region Methods
        /// <summary>
        /// Returns true when an InvoiceNoStr parameter exists. Otherwise, when _PKeyValue is
        /// present and not empty, it returns true only if an EXSMInvoiceHeader row has that
        /// ReceiveNo. It returns false when neither parameter applies.
        /// </summary>
        private bool EvaeuateWillUserSourceInputOrNot()
        {
            bool returnDesicion = false;
            string formId = "";

            if (PageParms.ContainsKey("InvoiceNoStr"))
            {
                returnDesicion = true;
            }
            else if (PageParms.ContainsKey("_PKeyValue") && PageParms["_PKeyValue"] != "")
            {
                formId = PageParms["_PKeyValue"];
                // Single quotes are doubled so the key stays inside the SQL string literal; for
                // example, O'B becomes O''B.
                object sqlQueryString = string.Format("select 1 from dbo.EXSMInvoiceHeader where ReceiveNo = '{0}'", (formId ?? "").Replace("'", "''"));
                int procRetCode = 0;
                CYSAREX.Data.Contants.enDataProxyError resultCode = default(CYSAREX.Data.Contants.enDataProxyError);
                string errMsg = "";
                int rowsEffect = 0;
                DataView queryRet = ZalveZa.Data.WSSynCaller.DirectQuery((string)sqlQueryString, "", ref procRetCode, ref resultCode, ref errMsg, ref rowsEffect);
                // The return codes are checked before the result is read; queryRet is then used
                // without a null check.
                WinFunction.ParseDBReturn(procRetCode, resultCode, errMsg);
                // Only whether a row exists matters; "select 1" returns no column data.
                returnDesicion = (queryRet.Count > 0 ? true : false);
            }
            return returnDesicion;
        }
        #endregion
    }
}
