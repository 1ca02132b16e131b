/*
 * Adjusts the material requisition detail field panel so that it filters warehouse choices, fills
 * default warehouses and locks the material preference field. OnEditorCreated looks up three
 * editors by field name and caches them in fields, then attaches prompt handlers to them.
 * OnChangeFieldsStatus reads those cached editors whenever the page status changes, so it relies
 * on OnEditorCreated having run first. Default warehouses come from the public default IDs when
 * FixPanel is set, and otherwise from a name lookup run by the two private SetValue4 helpers. A
 * preference value of "20" is treated specially: it is hidden from the option list and, once
 * present, makes the field read-only.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using System.Data;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 领料单明细字段面板
    /// </summary>
    public class SMInvoiceMaterialDetail_Field : AdapterFieldPanel
    {
        public SMInvoiceMaterialDetail_Field(global::System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
        /// <summary>
        /// Each cached editor is null when the panel has no field of that name, which is why every
        /// use below checks for null first.
        /// </summary>
        private ZalveZa.UIControl.ITSEditor warehouseEditor;
        private ZalveZa.UIControl.ITSEditor fittingWarehouseEditor;
        private ZalveZa.UIControl.ITSEditor preferEditor;

        /// <summary>
        /// 固定面板
        /// </summary>
        public bool FixPanel;

        /// <summary>
        /// 仓库默认值
        /// </summary>
        public long DefaultWarehouseNCodeID;

        /// <summary>
        /// 固料仓库默认值
        /// </summary>
        public long DefaultFittingWarehouseNCodeID;

        #region 重载OnEditorCreated()

        /// <summary>
        /// 编辑器创建事件
        /// </summary>
        protected override void OnEditorCreated()
        {
            // The base call runs first because it creates the editors that GetEditor returns on
            // the next lines.
            base.OnEditorCreated();

            warehouseEditor = (ZalveZa.UIControl.ITSEditor)GetEditor("WarehouseNCodeID");
            fittingWarehouseEditor = (ZalveZa.UIControl.ITSEditor)GetEditor("FittingWarehouseNCodeID");
            preferEditor = (ZalveZa.UIControl.ITSEditor)GetEditor("PreferenceBillMaterial");

            #region 仓库

            if (warehouseEditor != null)
            {
                // The cast assumes the editor's concrete type is TSEditor, because the prompt
                // events and PopupManageButtonVisible are only reached through that type.
                var warehouseN = (ZalveZa.Controls.TSEditor)warehouseEditor;

                //屏蔽单据编辑页默认大气泡
                warehouseN.PopupManageButtonVisible = false;

                // Before the warehouse prompt opens, three "not like" name filters are added to
                // the page's CustomerCriteria. An existing non-empty value is joined with " and ",
                // so "A=1" becomes "A=1 and  NCodeName not like ...". An empty value just receives
                // the filter, and a missing key is added.
                warehouseN.PromptParmsNeed += delegate(object sender, PromptParmsNeedArgs o)
                {
                    var customerCriteria =
                        " NCodeName not like '%备料%' and  NCodeName not like '%余料%' and  NCodeName not like '%代发%'";
                    // Errors are passed to WinFunction.DealWithError, so a failure while building
                    // the filter does not escape the event handler.
                    try
                    {
                        if (o.PageParms.ContainsKey("CustomerCriteria"))
                        {
                            if (o.PageParms["CustomerCriteria"] != "")
                            {                            
                                o.PageParms[ "CustomerCriteria"] += " and ";
                            }
                            o.PageParms[ "CustomerCriteria"] += customerCriteria ;
                        }
                        else
                        {
                            o.PageParms.Add("CustomerCriteria", customerCriteria);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                };


                // The same three filters are added to the prompt business object's
                // CriteriaCustomer, joined with " And " when a criterion already exists. This
                // restricts the query behind the prompt as well as the page parameters.
                warehouseN.PromptBizObjCreated += delegate(object sender, PromptBizObjCreatedArgs o)
                {
                    var customerCriteria =
                        " NCodeName not like '%备料%' and  NCodeName not like '%余料%' and  NCodeName not like '%代发%'";
                    try
                    {
                        if (o.CriteriaCustomer != "")
                        {
                            o.CriteriaCustomer += " And ";
                        }
                        o.CriteriaCustomer += customerCriteria;
                    }
                    catch (System.Exception ex)
                    {

                        WinFunction.DealWithError(ex);
                    }

                };
            }

            // Unlike the warehouse editor, the fitting warehouse editor keeps its popup manage
            // button visible.
            if (fittingWarehouseEditor != null)
            {
                ((ZalveZa.Controls.TSEditor)fittingWarehouseEditor).PopupManageButtonVisible = true;
            }

            #endregion



            #region 物料优先级

            if (preferEditor != null)
            {
                ((ZalveZa.Controls.TSEditor)preferEditor).PromptConstData +=delegate(object sender, PromptConstDataArgs o)
                                                 {
                                                     // In add mode, option value 20 is removed from the
                                                     // choices unless the page was opened with a
                                                     // PreferenceBillMaterial parameter. In any other
                                                     // mode it is removed unless the loaded record
                                                     // already holds 20. As a result, 20 is only offered
                                                     // when it is passed in or already stored.
                                                     if (this.PageStatus == "_Add")
                                                     {
                                                         if (!this.PageParms.ContainsKey("PreferenceBillMaterial"))
                                                         {
                                                             o.CustomerCriteria = "ConstValue<>20";
                                                         }
                                                     }
                                                     else if (
                                                         ((ZalveZa.Presentation.PresentationEdit)this.Presentation).MTRecordDR[
                                                             "PreferenceBillMaterial"].ToString() != "20")
                                                     {
                                                         o.CustomerCriteria = "ConstValue<>20";
                                                     }
                                                 };
            }

            #endregion


        }

        #endregion

        #region OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)

        /// <summary>
        /// 改变字段状态
        /// </summary>
        /// <param name="e"></param>
        protected override void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {

            base.OnChangeFieldsStatus(e);
            // The status strings compared below are "_Add" and "_Edit"; any other status skips the
            // FixPanel branches.
            var strStauts = (string)e.PageStatus;

            #region 仓库

            if (warehouseEditor != null)
            {
                // With FixPanel set, the warehouse is editable in add and edit modes and is filled
                // from DefaultWarehouseNCodeID. Without it, the name lookup helper runs on every
                // status change, whatever the status.
                if (FixPanel)
                {
                    if (strStauts == "_Add" || strStauts == "_Edit")
                    {
                        warehouseEditor.ReadOnly = false;

                        // A default of 0 or less means no default. A value the user already chose,
                        // meaning anything other than DBNull, is never overwritten.
                        if (DefaultWarehouseNCodeID > 0 && warehouseEditor.Value4DB == DBNull.Value)
                        {
                            warehouseEditor.Value4DB = DefaultWarehouseNCodeID;
                        }
                    }
                }
                else
                {
                    this.SetValue4WarehousNCode();
                }
            }

            #endregion

            #region 如果物料优先级是代发，则物料优先级置灰

            // In add mode the lock depends on the incoming page parameter. In other modes it
            // depends on the master record's stored value, and in both cases the value "20" makes
            // the field read-only.
            if (strStauts == "_Add")
            {
                if (this.PageParms.ContainsKey("PreferenceBillMaterial"))
                {
                    if (this.PageParms["PreferenceBillMaterial"] == "20")
                    {
                        ((ZalveZa.Controls.TSEditor)preferEditor).PopupManageButtonVisible = false;
                        preferEditor.ReadOnly = true;
                    }
                }
            }
            else if (((ZalveZa.Presentation.PresentationEdit)this.Presentation).MTRecordDR["PreferenceBillMaterial"].ToString() == "20")
            {
                if (preferEditor != null)
                {
                    preferEditor.ReadOnly = true;
                }
            }

            #endregion

            #region 固料仓库

            if (fittingWarehouseEditor != null)
            {
                if (FixPanel)
                {
                    if (strStauts == "_Add" || strStauts == "_Edit")
                    {
                        // Mirrors the warehouse branch above, but uses
                        // DefaultFittingWarehouseNCodeID and the fitting warehouse helper.
                        fittingWarehouseEditor.ReadOnly = false;

                        if (DefaultFittingWarehouseNCodeID > 0 && fittingWarehouseEditor.Value4DB == DBNull.Value)
                        {
                            fittingWarehouseEditor.Value4DB = DefaultFittingWarehouseNCodeID;
                        }
                    }
                }
                else
                {
                    this.SetValue4WarehousNCodeF();
                }
            }

            #endregion

        }
        #endregion

        #region OnSetFieldsValue(SetFieldsValueEventArgs e)

        /// <summary>
        /// 给字段赋值
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSetFieldsValue(ZalveZa.Presentation.SetFieldsValueEventArgs e)
        {
            // No field values are set beyond what the base class does.
            base.OnSetFieldsValue(e);
        }

        #endregion

        #region 设置仓库默认值是型材仓


        /// <summary>
        /// 设置仓库默认值是型材仓
        /// </summary>
        private void SetValue4WarehousNCode()
        {
            // Queries source 30400 for ID, code and name columns, filtered to a single fixed
            // warehouse name. Only the first matching row is used.
            DataView viewWarehousNCode =
                (DataView)ZalveZa.PageCommon.PageCommonHelper.
                ClientExcuteSQL.ExecuteViewQuery(30400, "NCodeItemID, NCode, NCodeName", "NCodeName = '型材仓'");
            // When nothing matches, the editor is left unchanged.
            if (viewWarehousNCode.Count > 0)
            {
                if (warehouseEditor.Value4DB == DBNull.Value)
                {
                    // InitSelectedValue receives the ID, code and name together, so the editor
                    // shows the name while storing the ID. It is only called when the editor is
                    // still DBNull.
                    warehouseEditor.InitSelectedValue(viewWarehousNCode[0]["NCodeItemID"],
                        viewWarehousNCode[0]["NCode"], viewWarehousNCode[0]["NCodeName"]);
                }
            }
        }

        #endregion

        #region 设置固料仓库默认值是配件仓

        /// <summary>
        /// 设置固料仓库默认值是配件仓
        /// </summary>
        private void SetValue4WarehousNCodeF()
        {
            // Same lookup as SetValue4WarehousNCode, but with a different fixed name, and the
            // result is applied to the fitting warehouse editor.
            DataView viewWarehousNCode =
                (DataView)ZalveZa.PageCommon.PageCommonHelper.
                ClientExcuteSQL.ExecuteViewQuery(30400, "NCodeItemID, NCode, NCodeName", "NCodeName = '配件仓'");

            if (viewWarehousNCode.Count > 0)
            {
                if (fittingWarehouseEditor.Value4DB == DBNull.Value)
                {
                    fittingWarehouseEditor.InitSelectedValue(viewWarehousNCode[0]["NCodeItemID"],
                        viewWarehousNCode[0]["NCode"], viewWarehousNCode[0]["NCodeName"]);
                }
            }
        }
        #endregion
    }
}
