/*
 * Wires prompt editors to filtered business objects, forwards parameter change notifications, and
 * moves parameter values between the panel's controls and their data rows. Every loop walks the
 * controls keyed in vfs.DictControlRect and treats each as a TSParmEditor. It reads the DataRow
 * stored as the inner control's BizObject, and handles any inner control that is not a TSEditor as
 * a TSCheckBox. Values come from three sources: the row's DefaultValue, customer order info when
 * mPageParam marks an add page, and TableBOMDoorParm rows chosen by a header ID in mPageParam.
 * GetParmValuesStr reads the controls back into carriage-return-separated strings, so it reflects
 * whatever the loaders last set or the user typed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// Gives the prompt's business object a fixed filter. The item, item unit and real price
        /// handlers differ only in the ItemType value they pass, and any exception goes to
        /// OnExceptionHandled instead of leaving the event.
        /// </summary>
        private void event_OnCreateTSEditorBizObj_item_PromptBizObjCreated(object c, ZalveZa.Controls.PromptBizObjCreatedArgs b)
        {
            try
            {
                SetBizObj(b, "ItemType=1");
            }
            catch (System.Exception ex)
            {
                OnExceptionHandled(ex);
            }
        }

        private void event_OnCreateTSEditorBizObj_ItemUnit_PromptBizObjCreated(object c, ZalveZa.Controls.PromptBizObjCreatedArgs b)
        {
            try
            {
                SetBizObj(b, "ItemType=2");
            }
            catch (System.Exception ex)
            {
                OnExceptionHandled(ex);
            }
        }

        private void event_OnCreateTSEditorBizObj_RealPrice_PromptBizObjCreated(object c, ZalveZa.Controls.PromptBizObjCreatedArgs b)
        {
            try
            {
                SetBizObj(b, "ItemType=3");
            }
            catch (System.Exception ex)
            {
                OnExceptionHandled(ex);
            }
        }

        private void event_OnCreateTSEditorBizObj_GridItem_PromptBizObjCreated(object c, ZalveZa.Controls.PromptBizObjCreatedArgs b)
        {
            // The sender is cast before the try, so a sender that is not ITSEditorNew throws out
            // of the handler rather than reaching OnExceptionHandled.
            ITSEditorNew objEditor = (ITSEditorNew)c;
            try
            {
                // Detaching first makes the handler run once per subscription. The filter comes
                // from GetNormalFilter for this editor instead of a fixed ItemType.
                objEditor.PromptBizObjCreated -= new ZalveZa.Controls.PromptBizObjCreatedEventHandler(event_OnCreateTSEditorBizObj_GridItem_PromptBizObjCreated);
                SetBizObj(b, GetNormalFilter(objEditor));
            }
            catch (System.Exception ex)
            {
                OnExceptionHandled(ex);
            }
            finally
            {
                // Removing the handler again keeps it detached even if the first removal threw;
                // removing a delegate that is no longer attached does nothing.
                objEditor.PromptBizObjCreated -= new ZalveZa.Controls.PromptBizObjCreatedEventHandler(event_OnCreateTSEditorBizObj_GridItem_PromptBizObjCreated);
            }
        }

        /// <summary>
        /// 参数值改变事件
        /// </summary>
        protected virtual void OnParmValueChangedEvent(object sender, ParamValueEventArgs args)
        {
            // The call is made only when a handler is attached, and the original sender and args
            // pass through unchanged.
            if (this.vem != null)
            {
                this.vem(sender, args);
            }
        }

        /// <summary>
        /// 参数加价值改变事件
        /// </summary>
        protected virtual void OnParmAddPriceValueChangedEvent(object sender, ParamAddPriceValueEventArgs args)
        {
            // Same pattern as OnParmValueChangedEvent, for the add-price arguments held in ven.
            if (this.ven != null)
            {
                this.ven(sender, args);
            }
        }

        // <summary>
        // 参数值改变事件
        // </summary>
        protected virtual void OnTSParamValueChanged(ParamValueChangeEventArgs e)
        {
            if (this.veo != null)
            {
                // Unlike the two methods above, this passes the panel itself as sender, not a
                // forwarded one.
                this.veo(this, e);
            }
        }

        // <summary>
        // 清空参数值
        // </summary>
        public void ClearParamValue()
        {
            TSEditor objParam;

            DataRow drCur;
            long Doorid;
            DataView dvOrderInfo = null;
            DataRowView drvOrder = null;
            // Each editor first goes back to its row's DefaultValue. For a TSEditor whose row has
            // NCodeClassID 1001 on an add page, the customer's brand then overwrites that default;
            // SetDefaultCustomSellBrand runs the same brand logic without the reset.
            foreach (System.Windows.Forms.Control o in this.vfs.DictControlRect.Keys)
            {
                TSParmEditor objpb = o as TSParmEditor;

                if (objpb.GetControl() is TSEditor)
                {
                    objParam = (TSEditor)objpb.GetControl();
                    drCur = objParam.BizObject as DataRow;
                    objParam.SetValue(drCur["DefaultValue"]);

                    if (this.mPageParam.ContainsKey("_PageStatus"))
                    {
                        if (drCur["NCodeClassID"].ToString() == "1001")
                        {
                            if (this.mPageParam["_PageStatus"] == "_Add")
                            {
                                // The customer's ID comes from the CustomerNCodeID page parameter,
                                // and only the first order info row is used. A brand that is blank
                                // after TrimEX leaves the default in place.
                                Doorid = WPPubJJ.NBD.mNCode.ToID(this.mPageParam["CustomerNCodeID"]);
                                dvOrderInfo = WPPubJJ.NBD.vOrderInfo_GetVOrderInfoListByNCodeID(Doorid);
                                if (dvOrderInfo.Count > 0)
                                {
                                    drvOrder = (DataRowView)dvOrderInfo[0];
                                    if (StrFunc.TrimEX(drvOrder["CustomSellBrand"].ToString()) != "")
                                    {
                                        objParam.SetValue(StrFunc.TrimEX(drvOrder["CustomSellBrand"].ToString()));
                                        // Both the stored value and the displayed text get the
                                        // same trimmed brand.
                                        objParam.Text = StrFunc.TrimEX(drvOrder["CustomSellBrand"].ToString());
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    TSCheckBox objCheck = (TSCheckBox)objpb.GetControl();
                    drCur = objCheck.BizObject as DataRow;
                    bool blnValue = false;
                    // Checkbox defaults accept "1" or any string bool.TryParse accepts, such as
                    // "True". "0", empty or anything else leaves blnValue false, because TryParse
                    // sets its out value to false on failure.
                    if (drCur["DefaultValue"].ToString() == "1")
                    {
                        blnValue = true;
                    }
                    else
                    {
                        bool.TryParse(drCur["DefaultValue"].ToString(), out blnValue);
                    }
                    objCheck.Checked = blnValue;
                }
            }
        }
        //客户定制品牌
        public void SetDefaultCustomSellBrand()
        {
            TSEditor objParam;

            DataRow drCur;
            long Doorid;
            DataView dvOrderInfo = null;
            DataRowView drvOrder = null;

            foreach (System.Windows.Forms.Control o in this.vfs.DictControlRect.Keys)
            {
                TSParmEditor objpb = o as TSParmEditor;

                // Checkboxes are skipped, so only TSEditor values can change here. Editors that
                // fail the class, page status or brand checks keep their current value.
                if (!(objpb.GetControl() is TSEditor))
                {
                    continue;
                }
                objParam = (TSEditor)objpb.GetControl();
                drCur = objParam.BizObject as DataRow;

                if (this.mPageParam.ContainsKey("_PageStatus"))
                {
                    if (drCur["NCodeClassID"].ToString() == "1001")
                    {
                        if (this.mPageParam["_PageStatus"] == "_Add")
                        {
                            // Order info is looked up again for every matching editor, not once
                            // per call.
                            Doorid = WPPubJJ.NBD.mNCode.ToID(this.mPageParam["CustomerNCodeID"]);
                            dvOrderInfo = WPPubJJ.NBD.vOrderInfo_GetVOrderInfoListByNCodeID(Doorid);
                            if (dvOrderInfo.Count > 0) {
                                drvOrder = (DataRowView)dvOrderInfo[0];
                                if (StrFunc.TrimEX(drvOrder["CustomSellBrand"].ToString()) != "")
                                {
                                    objParam.SetValue(StrFunc.TrimEX(drvOrder["CustomSellBrand"].ToString()));
                                    objParam.Text = StrFunc.TrimEX(drvOrder["CustomSellBrand"].ToString());
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 初始化参数值
        /// </summary>
        public void SetParamEditorValue()
        {
            // Nothing happens when mPageParam is null, lacks BOMHeaderID, or holds an empty string
            // or "0" for it. Otherwise every control is overwritten, including those with no
            // stored value.
            if (this.mPageParam != null && this.mPageParam.ContainsKey("BOMHeaderID"))
            {
                DataView dvparmvalue;
                long lngbomdoorparmid;
                bool blnTypeDiff;

                if (this.mPageParam["BOMHeaderID"] != "")
                {
                    if (this.mPageParam["BOMHeaderID"] == "0")
                    {
                        return;
                    }

                    // The header's parameter rows are loaded once, and the same view is then
                    // re-filtered for each control.
                    dvparmvalue = (DataView)TableBOMDoorParm.GetInstance().GetDataView("BOMHeaderID=" + this.mPageParam["BOMHeaderID"], "");
                    foreach (Control o2 in this.vfs.DictControlRect.Keys)
                    {
                        TSParmEditor objpb = o2 as TSParmEditor;
                        Control ctlParm = (Control)objpb.GetControl();
                        DataRow drCur = objpb.GetControl().BizObject as DataRow;
                        lngbomdoorparmid = TypeConvertWP.ToLong(drCur["BOMDoorParmID"]);
                        // Setting RowFilter replaces the view's previous filter. Only the first
                        // matching row is read, so extra rows for one BOMDoorParmID are ignored.
                        dvparmvalue.RowFilter = "BOMDoorParmID=" + lngbomdoorparmid;

                        // With no stored row the editor is cleared to DBNull and a checkbox is
                        // unchecked, so values from an earlier load do not linger.
                        if (dvparmvalue.Count <= 0)
                        {
                            if (ctlParm is TSEditor)
                            {
                                ((TSEditor)ctlParm).SetValue(DBNull.Value);
                            }
                            else
                            {
                                ((TSCheckBox)ctlParm).Checked = false;
                            }
                            continue;
                        }

                        // IsDBTypeDiff only ever sets the highlight colour from
                        // GetDBTypeDiffColor; this method never restores the normal BackColor.
                        blnTypeDiff = TypeConvertWP.ToBool(dvparmvalue[0]["IsDBTypeDiff"]);
                        if (ctlParm is TSEditor)
                        {
                            TSEditor objParam = (TSEditor)ctlParm;
                            objParam.SetValue(dvparmvalue[0]["BOMDoorParmValue"]);
                            if (blnTypeDiff)
                            {
                                objParam.BackColor = GetDBTypeDiffColor();
                            }
                        }
                        else
                        {
                            TSCheckBox objCheck = (TSCheckBox)ctlParm;
                            int iValue;
                            // Checkbox values are parsed as integers after trimming. "1" or "2"
                            // check the box, while "0", "-1", "true" or empty uncheck it.
                            if (int.TryParse(StrFunc.TrimEX(dvparmvalue[0]["BOMDoorParmValue"].ToString()), out iValue))
                            {
                                objCheck.Checked = iValue > 0;
                            }
                            else
                            {
                                objCheck.Checked = false;
                            }
                            if (blnTypeDiff)
                            {
                                objCheck.BackColor = GetDBTypeDiffColor();
                            }
                        }
                    }
                }
            }
        }

        /// <summary> 
        /// 这是界面的门参数的信息，不要缺
        /// </summary>
        public void SetParamEditorDoorValue()
        {
            // Door-level twin of SetParamEditorValue. The steps are identical, but rows are
            // selected by BOMDoorHeaderID from mPageParam, and a missing, empty or "0" value skips
            // the load in the same way.
            if (this.mPageParam != null && this.mPageParam.ContainsKey("BOMDoorHeaderID"))
            {
                DataView dvparmvalue;
                long lngbomdoorparmid;
                bool blnTypeDiff;

                if (this.mPageParam["BOMDoorHeaderID"] != "")
                {
                    if (this.mPageParam["BOMDoorHeaderID"] == "0")
                    {
                        return;
                    }

                    dvparmvalue = (DataView)TableBOMDoorParm.GetInstance().GetDataView("BOMDoorHeaderID=" + this.mPageParam["BOMDoorHeaderID"], "");
                    foreach (Control o2 in this.vfs.DictControlRect.Keys)
                    {
                        TSParmEditor objpb = o2 as TSParmEditor;
                        Control ctlParm = (Control)objpb.GetControl();
                        DataRow drCur = objpb.GetControl().BizObject as DataRow;
                        lngbomdoorparmid = TypeConvertWP.ToLong(drCur["BOMDoorParmID"]);
                        // As above, only the first row matching this control's BOMDoorParmID
                        // supplies the value.
                        dvparmvalue.RowFilter = "BOMDoorParmID=" + lngbomdoorparmid;

                        if (dvparmvalue.Count <= 0)
                        {
                            if (ctlParm is TSEditor)
                            {
                                ((TSEditor)ctlParm).SetValue(DBNull.Value);
                            }
                            else
                            {
                                ((TSCheckBox)ctlParm).Checked = false;
                            }
                            continue;
                        }

                        blnTypeDiff = TypeConvertWP.ToBool(dvparmvalue[0]["IsDBTypeDiff"]);
                        if (ctlParm is TSEditor)
                        {
                            TSEditor objParam = (TSEditor)ctlParm;
                            objParam.SetValue(dvparmvalue[0]["BOMDoorParmValue"]);
                            if (blnTypeDiff)
                            {
                                objParam.BackColor = GetDBTypeDiffColor();
                            }
                        }
                        else
                        {
                            TSCheckBox objCheck = (TSCheckBox)ctlParm;
                            int iValue;
                            // An unparsable value unchecks the box rather than keeping its
                            // previous state.
                            if (int.TryParse(StrFunc.TrimEX(dvparmvalue[0]["BOMDoorParmValue"].ToString()), out iValue))
                            {
                                objCheck.Checked = iValue > 0;
                            }
                            else
                            {
                                objCheck.Checked = false;
                            }
                            if (blnTypeDiff)
                            {
                                objCheck.BackColor = GetDBTypeDiffColor();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 设置ParamEditor是否只读
        /// </summary>
        /// <param name="bolReadOnly">是否只度</param>
        public void SetParmEditorReadOnly(bool bolReadOnly)
        {
            // Applies one flag to every control; the else branch expects any non-TSEditor inner
            // control to be a TSCheckBox.
            foreach (Control c in this.vfs.DictControlRect.Keys)
            {
                TSParmEditor objpb = c as TSParmEditor;

                if (objpb.GetControl() is TSEditor)
                {
                    // The names are swapped here: objChkBox holds the TSEditor and objParam holds
                    // the checkbox.
                    TSEditor objChkBox = (TSEditor)objpb.GetControl();
                    objChkBox.ReadOnly = bolReadOnly;
                }
                else
                {
                    TSCheckBox objParam = (TSCheckBox)objpb.GetControl();
                    objParam.ReadOnly = bolReadOnly;
                }

            }
        }
        /// <summary>
        /// 获取各参数的值
        /// </summary>
        /// <param name="strCodes">参数编码</param>
        /// <param name="strValues">参数值</param>
        /// <param name="strBOMDoorParmIsVerifyStr">参数是否参与校验</param>
        public void GetParmValuesStr(out string strCodes, out string strValues, out string strBOMDoorParmIsVerifyStr)
        {
            // The three outputs are parallel lists joined by "\r", with one entry per control that
            // has a non-empty BOMParmCode, in DictControlRect key order. For example, codes A
            // (text " x ") and B (checked) give "A\rB", "x\r1" and "0\r0".
            strCodes = "";
            strValues = "";
            strBOMDoorParmIsVerifyStr = "";

            foreach (Control o in this.vfs.DictControlRect.Keys)
            {
                TSParmEditor objpb = o as TSParmEditor;
                DataRow drCur = objpb.GetControl().BizObject as DataRow;
                int iOrderNo;

                // Rows without a code add nothing to any of the three strings.
                if (drCur["BOMParmCode"].ToString() == "")
                {
                    continue;
                }
                // ParmCodeContent decides which editor property is read. A DBNull content counts
                // as 0, which lies outside the 100–109 range.
                if (drCur["ParmCodeContent"] == System.DBNull.Value)
                {
                    iOrderNo = 0;
                }
                else
                {
                    iOrderNo = TypeConvertWP.ToInt(StrFunc.TrimEX(drCur["ParmCodeContent"].ToString()));
                }

                // The separator goes before every entry except the first, based on whether
                // strCodes already holds text.
                if (strCodes != "")
                {
                    strCodes = strCodes + "\r";
                    strValues = strValues + "\r";
                    strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "\r";
                }
                strCodes = strCodes + StrFunc.TrimEX(drCur["BOMParmCode"].ToString());

                if (objpb.GetControl() is TSEditor)
                {
                    TSEditor objParam = (TSEditor)objpb.GetControl();
                    // For ParmCodeContent 100 to 109, the editor's EditValue is used when it is
                    // set, otherwise its display Text. For example, 105 with a selected value uses
                    // that value, while 99 or 110 always uses Text.
                    if (iOrderNo >= 100 && iOrderNo <= 109 && objParam.EditValue != null)
                    {
                        strValues = strValues + StrFunc.TrimEX(objParam.EditValue.ToString());
                    }
                    else
                    {
                        strValues = strValues + StrFunc.TrimEX(objParam.Text.ToString());
                    }
                }
                else
                {
                    // Checkboxes contribute 1 when checked and 0 otherwise.
                    strValues = strValues + (((TSCheckBox)objpb.GetControl()).Checked ? 1 : 0);
                }
                // Every entry in the verify string is "0", whatever the parameter.
                strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "0";
            }
        }
    }
}
