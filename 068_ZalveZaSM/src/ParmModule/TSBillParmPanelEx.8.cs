/*
 * Raises this panel's three parameter events, fills the options of the selection prompt that opens
 * from each parameter editor, and resets or reloads the values of the editor and checkbox controls
 * found under tsm. Each prompt handler reads the editor's PromptObj DataRow, which is the
 * parameter's definition row. It takes the first comma-separated number of ParmCodeContent as a
 * type code and chooses filter strings from it. ClearParamValue restores each control to its
 * DefaultValue. SetDefaultCustomSellBrand only presets the customer's sell brand on class 1001
 * editors when adding. SetParamEditorValue loads saved values from view 55202 for mPageParam
 * BOMHeaderID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.SM.Controls;
using ZalveZa.SLDBAction;
using ZalveZa.UIBase_Perm;
using ZalveZa.SM;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        #region 事件

        /// <summary>
        /// Invokes the delegate held in trb with the caller's sender, only when one is attached, so
        /// raising with no subscribers does not throw.
        /// </summary>
        protected virtual void OnParmValueChangedEvent(object sender, ParamValueEventArgs args)
        {
            if (trb != null)
            {
                trb(sender, args);
            }
        }

        /// <summary>
        /// Same pattern as above for the add-price event, forwarding through trc.
        /// </summary>
        protected virtual void OnParmAddPriceValueChangedEvent(object sender, ParamAddPriceValueEventArgs args)
        {
            if (trc != null)
            {
                trc(sender, args);
            }
        }

        /// <summary>
        /// Unlike the two methods above, this passes the panel itself as sender, not the control
        /// that changed.
        /// </summary>
        protected virtual void OnTSParamValueChanged(ParamValueChangeEventArgs e)
        {
            if (trd != null)
            {
                trd(this, e);
            }
        }

        #endregion

        #region 创建控件

        #region 生成控件的方法

        #region InnerEventHandle

        /// <summary>
        /// 定制参数条件查看
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void ConditionOpen_PromptParmsNeeded(object e, PromptParmsNeedArgs o)
        {
            // Any exception is logged and swallowed, so the prompt still opens with whatever Add
            // entries were set before the failure.
            try
            {
                ITSEditorNew s = (ITSEditorNew)e;
                // PromptObj carries the parameter definition row that the editor was built from.
                DataRow dr = (e as TSEditor).PromptObj as DataRow;
                int parmObjectType;
                if (dr["ParmCodeContent"] != DBNull.Value)
                {
                    // Only the first comma-separated item counts, e.g. "101,7" gives 101; a
                    // non-numeric first item throws and is logged by the catch below.
                    parmObjectType = Convert.ToInt32(dr["ParmCodeContent"].ToString().Split(',')[0]);
                }
                else
                {
                    parmObjectType = 0;
                }
                long BOMDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
                long BOMDoorHeaderID = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
                // Finds the code items linked to this parameter under the current door header, so
                // the prompt can be narrowed to them.
                DataView dvDetail = base.GetSubTableData("DB.DBSM_Order.DBBOMDoorConcern.DBBOMDoorConcern.TSBDCIDAndBOMPHIDView", "BOMDoorParmID=" + BOMDoorParmID + " and BOMDoorHeaderID=" + BOMDoorHeaderID) as System.Data.DataView;
                if (dvDetail.Count > 0)
                {
                    string concern = "";
                    foreach (DataRowView drv in dvDetail)
                    {
                        if (concern != "")
                        {
                            concern = concern + ",";
                        }
                        concern = concern + drv["NCodeItemID"].ToString();
                    }
                    // Builds an IN filter from the linked IDs, e.g. rows 5 and 9 give "NCodeItemID
                    // in (5,9)"; with no linked rows no CustomerCriteria is set here.
                    concern = "NCodeItemID in (" + concern + ")";
                    // Each key uses add-or-overwrite because the Add dictionary may keep entries
                    // from an earlier opening of the same prompt.
                    if (!o.Add.ContainsKey("CustomerCriteria"))
                    {
                        o.Add.Add("CustomerCriteria", concern);
                    }
                    else
                    {
                        o.Add["CustomerCriteria"] = concern;
                    }
                }
                // Type codes 100 through 104 force code class 3 and tree type 3; every other code
                // takes the class from GetClassType for this editor.
                if (parmObjectType >= 100 && parmObjectType <= 104)
                {
                    if (!o.Add.ContainsKey("NCodeClassID"))
                    {
                        o.Add.Add("NCodeClassID", "3");
                    }
                    else
                    {
                        o.Add["NCodeClassID"] = "3";
                    }

                    if (!o.Add.ContainsKey("TreeType"))
                    {
                        o.Add.Add("TreeType", "3");
                    }
                    else
                    {
                        o.Add["TreeType"] = "3";
                    }
                }
                else
                {
                    if (!o.Add.ContainsKey("NCodeClassID"))
                    {
                        o.Add.Add("NCodeClassID", GetClassType(s).ToString());
                    }
                    else
                    {
                        o.Add["NCodeClassID"] = GetClassType(s).ToString();
                    }

                    // Type 155 uses tree type 3, any other code outside 100–104 uses tree type 5.
                    string treeType = (parmObjectType == 155) ? "3" : "5";
                    if (!o.Add.ContainsKey("TreeType"))
                    {
                        o.Add.Add("TreeType", treeType);
                    }
                    else
                    {
                        o.Add["TreeType"] = treeType;
                    }

                    // For type 155 this replaces any IN filter set above, so the linked-item
                    // restriction is lost in favour of ItemType 20.
                    if (parmObjectType == 155)
                    {
                        if (!o.Add.ContainsKey("CustomerCriteria"))
                        {
                            o.Add.Add("CustomerCriteria", "ItemType=20");
                        }
                        else
                        {
                            o.Add["CustomerCriteria"] = "ItemType = 20";
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogError(exc);
            }
        }

        private void MaterialControlEditor_PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // Lets the prompt offer items of ItemType 20 or items whose door header type is 3.
                this.SetSelectLimit(o, "ItemType=20 or BOMDoorHeaderType=3");
            }
            catch (Exception exc)
            {
                LogError(exc);
            }
        }

        private void DoorFrame_PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // Door frame prompts offer only ItemType 0 items.
                this.SetSelectLimit(o, "ItemType=0");
            }
            catch (Exception exc)
            {
                LogError(exc);
            }
        }

        private void DoorSet_PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // Reads the type code the same way as ConditionOpen_PromptParmsNeeded, defaulting
                // to 0 when ParmCodeContent is null.
                DataRow dr = (e as TSEditor).PromptObj as DataRow;
                int parmObjectType = 0;

                if (dr["ParmCodeContent"] != DBNull.Value)
                {
                    parmObjectType = Convert.ToInt32(dr["ParmCodeContent"].ToString().Split(',')[0]);
                }
                else
                {
                    parmObjectType = 0;
                }
                // Codes 100–104 narrow to header type 2, code 78 to header type 1, and anything
                // else only to ItemType 0.
                if (parmObjectType >= 100 && parmObjectType <= 104)
                {
                    this.SetSelectLimit(o, "ItemType=0 and BOMDoorHeaderType=2");
                }
                else if (parmObjectType == 78)
                {
                    this.SetSelectLimit(o, "ItemType=0 and BOMDoorHeaderType=1");
                }
                else
                {
                    this.SetSelectLimit(o, "ItemType=0");
                }
            }
            catch (Exception exc)
            {
                LogError(exc);
            }
        }
        private void DoorOpen_PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // Door-open prompts take ItemType 0 items of header type 5.
                this.SetSelectLimit(o, "ItemType=0 and BOMDoorHeaderType=5");
            }
            catch (Exception exc)
            {
                LogError(exc);
            }
        }

        private void Glass_PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // Glass prompts offer only ItemType 1 items.
                this.SetSelectLimit(o, "ItemType=1");
            }
            catch (Exception exc)
            {
                LogError(exc);
            }
        }

        private void OpenForm_PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // This opening-form prompt offers ItemType 2 items, the next handler ItemType 3.
                this.SetSelectLimit(o, "ItemType=2");
            }
            catch (Exception exc)
            {
                LogError(exc);
            }
        }

        private void OpenForm1_PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                this.SetSelectLimit(o, "ItemType=3");
            }
            catch (Exception exc)
            {
                LogError(exc);
            }
        }

        private void OpenForm2_PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            // The cast sits outside the try, so a sender that is not ITSEditorNew throws without
            // being logged.
            ITSEditorNew s = (ITSEditorNew)e;
            try
            {
                // Detaches itself while computing the limit, so a PromptBizObjCreated raised
                // during GetLimitValue cannot re-enter here. The finally block reattaches it even
                // if GetLimitValue throws.
                s.PromptBizObjCreated -= new PromptBizObjCreatedEventHandler(OpenForm2_PromptBizObjCreated);
                this.SetSelectLimit(o, GetLimitValue(s));
            }
            catch (Exception exc)
            {
                LogError(exc);
            }
            finally
            {
                s.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(OpenForm2_PromptBizObjCreated);
            }
        }

        #endregion

        #region 公共方法

        public void ClearParamValue()
        {
            TSEditor editor = null;
            DataRow dr = null;
            long customerID = 0;
            DataView vwCustomSellBrand = null;
            DataRowView drv = null;
            DataRow drParam = null;
            // Every child of tsm that is not a TSEditor is cast to TSCheckBox, so any other
            // control type would fail here.
            IList<Control> allChildren = TSRuleHelper.GetAllChildControl(this.tsm);
            foreach (Control ctl in allChildren)
            {
                if (!(ctl is TSEditor))
                {
                    drParam = (ctl as TSCheckBox).PromptObj as System.Data.DataRow;
                    bool isCheckFlag = false;
                    // A DefaultValue of "1" counts as checked, "true" or "True" parse as checked,
                    // and anything else, such as "0" or empty, leaves the box unchecked.
                    bool.TryParse(drParam["DefaultValue"].ToString() == "1" ? "true" : drParam["DefaultValue"].ToString(), out isCheckFlag);
                    TSRuleHelper.SetControlValue((TSCheckBox)ctl, isCheckFlag);
                    continue;
                }
                editor = ctl as TSEditor;
                dr = editor.PromptObj as DataRow;
                // Each editor is first reset to its default; the steps below may then replace it
                // with the customer's brand.
                editor.JointValue = dr["DefaultValue"];
                // The brand override applies only when a page status exists, the editor's code
                // class is 1001 and the page is in "_Add" mode.
                if (!mPageParam.ContainsKey("_PageStatus"))
                {
                    continue;
                }
                if (dr["NCodeClassID"].ToString() != "1001")
                {
                    continue;
                }
                if (mPageParam["_PageStatus"] != "_Add")
                {
                    continue;
                }
                // Looks up the customer's row in view 55314 by mPageParam CustomerNCodeID.
                customerID = GetConvertedValue<long>(mPageParam["CustomerNCodeID"]);
                vwCustomSellBrand = GetSubTableData(55314, "NCodeID=" + customerID) as DataView;
                if (vwCustomSellBrand.Count > 0)
                {
                    drv = vwCustomSellBrand[0];
                    // CustomSellBrand is a comma list whose first entry becomes both value and
                    // display text, e.g. "A,B" gives "A"; an empty first entry keeps the default.
                    if (drv["CustomSellBrand"].ToString().Split(',')[0] != "")
                    {
                        editor.JointValue = drv["CustomSellBrand"].ToString().Split(',')[0];
                        editor.Display = drv["CustomSellBrand"].ToString().Split(',')[0];
                    }
                }
            }
        }

        public void SetDefaultCustomSellBrand()
        {
            TSEditor editor = null;
            DataRow dr = null;
            long customerID = 0;
            DataView vwCustomSellBrand = null;
            DataRowView drv = null;
            // Repeats only the brand step of ClearParamValue: checkboxes and other editors keep
            // their current values.
            IList<Control> allChildren = TSRuleHelper.GetAllChildControl(this.tsm);
            foreach (Control ctl in allChildren)
            {
                if (!(ctl is TSEditor))
                {
                    continue;
                }
                editor = ctl as TSEditor;
                dr = editor.PromptObj as System.Data.DataRow;
                if (!mPageParam.ContainsKey("_PageStatus"))
                {
                    continue;
                }
                if (dr["NCodeClassID"].ToString() == "1001")
                {
                    if (mPageParam["_PageStatus"] == "_Add")
                    {
                        customerID = GetConvertedValue<long>(mPageParam["CustomerNCodeID"]);
                        vwCustomSellBrand = GetSubTableData(55314, "NCodeID=" + customerID) as DataView;
                        if (vwCustomSellBrand.Count > 0)
                        {
                            drv = vwCustomSellBrand[0];
                            if (drv["CustomSellBrand"].ToString().Split(',')[0] != "")
                            {
                                editor.JointValue = drv["CustomSellBrand"].ToString().Split(',')[0];
                                editor.Display = drv["CustomSellBrand"].ToString().Split(',')[0];
                            }
                        }
                    }
                }
            }
        }

        public void SetParamEditorValue()
        {
            if (this.mPageParam == null)
            {
                return;
            }

            // Stops unless BOMHeaderID is present, not "0" and not empty, so nothing is loaded for
            // a bill that is not yet saved.
            if (mPageParam.ContainsKey("BOMHeaderID"))
            {
                if (mPageParam["BOMHeaderID"] != "0")
                {
                    if (mPageParam["BOMHeaderID"] == "")
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

            long bomHeaderID = 0;
            // A non-numeric id leaves bomHeaderID at 0.
            long.TryParse(mPageParam["BOMHeaderID"], out bomHeaderID);
            // Row 0 of the view's table supplies the saved values; when it has no rows the
            // controls are left unchanged.
            DataView validData = (DataView)GetSubTableData(55202, "BOMHeaderID=" + bomHeaderID);
            if (validData.Table.Rows.Count <= 0)
            {
                return;
            }

            DataRow dr = validData.Table.Rows[0];

            // Every child is either a TSEditor or a TSCheckBox, and each carries its parameter row
            // in PromptObj.
            IList<Control> allChildren = TSRuleHelper.GetAllChildControl(this.tsm);
            foreach (Control ctl in allChildren)
            {
                DataRow detailDr = null;
                if (ctl is TSEditor)
                {
                    detailDr = (ctl as TSEditor).PromptObj as System.Data.DataRow;
                }
                else
                {
                    detailDr = (ctl as TSCheckBox).PromptObj as System.Data.DataRow;
                }
                long parmID = Convert.ToInt64(detailDr["BOMDoorParmID"]);

                int ncodeClassID;
                if (detailDr["NCodeClassID"] != DBNull.Value)
                {
                    ncodeClassID = Convert.ToInt32(detailDr["NCodeClassID"]);
                }
                else
                {
                    ncodeClassID = 0;
                }

                bool isShowImage;
                // Only a DoorParmShowImage of exactly 1 makes the editor show a picture for its
                // value.
                if (Convert.ToInt32(detailDr["DoorParmShowImage"]) == 1)
                {
                    isShowImage = true;
                }
                else
                {
                    isShowImage = false;
                }

                // ColumnName of the parameter row names the column in the saved row holding its
                // value; a null value clears the editor or unchecks the box.
                if (dr[detailDr["ColumnName"].ToString()] == DBNull.Value)
                {
                    if (ctl is TSEditor)
                    {
                        TSRuleHelper.SetControlValue((TSEditor)ctl, DBNull.Value);
                    }
                    else
                    {
                        TSRuleHelper.SetControlValue((TSCheckBox)ctl, false);
                    }
                    continue;
                }

                // The saved value as a string, used both for the image lookup and for the checkbox
                // test.
                string strColName = GetConvertedValue<string>(dr[detailDr["ColumnName"].ToString()]);
                if (ctl is TSEditor)
                {
                    TSEditor editor = (TSEditor)ctl;
                    TSRuleHelper.SetControlValue(editor, dr[detailDr["ColumnName"].ToString()]);
                    if (isShowImage)
                    {
                        // The image is looked up by the parameter's code class and the saved
                        // value, with class 0 when NCodeClassID is null.
                        Image image = GetParmImage(ncodeClassID, strColName);
                        editor.SetParamImageValue(image);
                    }
                    continue;
                }
                int intValue = 0;
                // A checkbox is checked only for an integer above zero, e.g. "2" checks it, while
                // "0", "-1" or "yes" leave it unchecked.
                if (int.TryParse(strColName, out intValue))
                {
                    TSRuleHelper.SetControlValue((TSCheckBox)ctl, GetConvertedValue<int>(strColName) > 0);
                }
                else
                {
                    TSRuleHelper.SetControlValue((TSCheckBox)ctl, false);
                }
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
