/*
 * Provides the event handlers for a bill page's door parameter editors. PromptParmLimitCriteria
 * builds the filter for an editor's lookup, either from anp or from the parameter row. The change
 * handlers first pass each real change to anp through InitGlobalParm and ParmValueChanged. Then
 * only the editor whose name was first stored in aod continues: it clears dependent size editors,
 * runs WinParmCal, and copies its value into an ItemAttribN editor. It also recomputes SndUOMRate
 * from a unit rate formula and raises OnAttribParmChange. Editors are looked up by name in anv,
 * and aon and aoo keep each editor's last text and ValueID between events.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.PageCommon
{
    #region - 门窗参数事件 -
    /// <summary>
    /// 门窗参数事件
    /// </summary>
    public partial class BillDoorParmEdit
    {
        /// <summary>
        /// 参数限定条件
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public string PromptParmLimitCriteria(object sender)
        {
            // The sender's Tag must be a DataRow with a BOMDoorParmID column; any other Tag leaves
            // drv null, and the next read throws.
            DataRow drv = ((System.Windows.Forms.Control)sender).Tag as DataRow;
            string strCriteria;  //查询条件
            string strItemNCode;
            object objItemNCodeID;
            long intID = 0;
            bool isOnlyBase;

            int intParmID = Convert.ToInt32(drv["BOMDoorParmID"]);

            // Refreshes anp with anv and anu before calling it, as every handler here does.
            this.anp.InitGlobalParm(this.anv, this.anu, null);
            strCriteria = "";

            //物料的ID
            objItemNCodeID = 0;
            // When no item is chosen (DBNull), the ID 0 is passed on.
            if (this.anv["ItemNCodeID"].Value != System.DBNull.Value)
                objItemNCodeID = this.anv["ItemNCodeID"].Value;
            intID = Convert.ToInt64(objItemNCodeID);

            strItemNCode = this.anv["ItemNCode"].Value.ToString().Trim();
            isOnlyBase = false;
            // A non-empty filter that anp writes into strCriteria wins over the default one built
            // below.
            this.anp.WinPromptCriteria((TSEditor)sender, intID, strItemNCode, this.ant.ToString(), this.anv, ref strCriteria, ref isOnlyBase);

            if (strCriteria != "")
                return strCriteria;

            // Only class-3 parameters are limited by class. With ItemClassNCode "01" the text
            // becomes "(NCodeClassID=3 and NCode like '01.%')", which matches codes under that
            // prefix. Single quotes are doubled so the value stays one SQL literal.
            if (drv["NCodeClassID"].ToString().Trim() == "3")
            {
                strCriteria = "(NCodeClassID=3";
                if (drv["ItemClassNCode"].ToString().Trim() != "")
                    strCriteria = strCriteria + " and NCode like '" + drv["ItemClassNCode"].ToString().Trim().Replace("'", "''") + ".%'";
                strCriteria = strCriteria + ")";
            }

            // The leaf and not-forbidden test is always added. For class 3 without a class code
            // the result is "(NCodeClassID=3) and  NCodeIsLeaf=1 and NCodeForbidden=0 "; for other
            // classes it is only the leaf and forbidden test.
            strCriteria = strCriteria + ((strCriteria == "") ? "" : " and ") + " NCodeIsLeaf=1 and NCodeForbidden=0 ";

            return strCriteria;
        }

        /// <summary>
        /// 参数编辑框值Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoorBillPropertyValue_BillParmEdit(object sender, System.EventArgs e)
        {
            object objTag;
            TSEditor EditRef;
            string strEditRef;
            string strName, strValue, strValueID;
            object intItemNcodeID;
            long nCodeId;
            string code;
            System.Data.DataRow drvAttrParm;
            int intParmCodeContent;
            bool isAttribChanged;
            int intAttribRefType;
            string strUnitRateFormula;
            AttribParmChangeArgs args;

            // Controls without a Tag are ignored.
            objTag = ((System.Windows.Forms.Control)sender).Tag;
            if (objTag == null)
                return;

            #region - 记录参数值 -
            // aon and aoo keep the last trimmed text and ValueID for each editor name, with a null
            // ValueID stored as "0". If both match the stored pair, the handler returns, so a
            // repeated event with the same value does nothing.
            EditRef = sender as TSEditor;
            if (EditRef != null)
            {
                strName = EditRef.Name;
                strValue = EditRef.Value.ToString().TrimEnd();
                strValueID = EditRef.ValueID == null ? "0" : EditRef.ValueID.ToString();
                if (this.aon.ContainsKey(strName))
                {
                    if (this.aon[strName] == strValue && this.aoo[strName] == strValueID)
                        return;
                    this.aon[strName] = strValue;
                    this.aoo[strName] = strValueID;
                }
                else
                {
                    this.aon.Add(strName, strValue);
                    this.aoo.Add(strName, strValueID);
                }
            }
            #endregion

            this.anp.InitGlobalParm(this.anv, this.anu, null);
            strEditRef = ((System.Windows.Forms.Control)sender).Name;

            intItemNcodeID = 0;
            if (this.anv["ItemNCodeID"].Value != System.DBNull.Value)
                intItemNcodeID = this.anv["ItemNCodeID"].Value;
            nCodeId = Convert.ToInt64(intItemNcodeID);
            code = this.anv["ItemNCode"].Value.ToString().Trim();

            // anp hears about every real change, including changes from editors that stop at the
            // aod check below.
            this.anp.ParmValueChanged((TSEditor)sender, nCodeId, code, this.ant.ToString(), this.anv);

            // aod keeps the name of the first editor that reached this point. Events from any
            // other editor return here, so the recalculation below runs only for that editor.
            if (this.aod == "")
                this.aod = strEditRef;
            else if (strEditRef != this.aod)
                return;

            // The Tag is cast straight to DataRow; any other type throws InvalidCastException.
            drvAttrParm = (System.Data.DataRow)objTag;

            #region - 尺寸参数清空 -
            intParmCodeContent = 0;
            if (drvAttrParm["ParmCodeContent"] != System.DBNull.Value)
                intParmCodeContent = Convert.ToInt32(drvAttrParm["ParmCodeContent"]);

            // A change to a parameter with content code 1 or 2 sets every DoorParm_ editor with
            // content code 5 or 19 to DBNull. Those editors' Tags are cast to DataRow.
            if (intParmCodeContent == 1 || intParmCodeContent == 2)
            {
                foreach (TSEditor tse in this.anv.Values)
                {
                    if (!tse.Name.StartsWith("DoorParm_"))
                        continue;
                    DataRow drv = (DataRow)tse.Tag;
                    string strContent = drv["ParmCodeContent"].ToString().TrimEnd();
                    if (strContent == "5" || strContent == "19")
                        tse.Value = System.DBNull.Value;
                }
            }
            #endregion

            // WinParmCal runs only for editors named DoorParm_.
            if (strEditRef.StartsWith("DoorParm_"))
                this.WinParmCal(drvAttrParm);//参数计算

            #region - 辅助属性参数 -
            isAttribChanged = false;
            intAttribRefType = 0;
            // Any failure in this block is swallowed. isAttribChanged then keeps whatever value it
            // had at that point.
            try
            {
                if (drvAttrParm["ItemAttribRefType"] != System.DBNull.Value)
                    intAttribRefType = Convert.ToInt32(drvAttrParm["ItemAttribRefType"]);

                if (intAttribRefType > 0)
                {
                    // For example, ItemAttribRefType 2 selects "ItemAttrib2". For an editor listed
                    // in aoi, the copy happens only when mdrItemUseAttrib["UseItemAttrib2"] is
                    // non-null and true; editors not in aoi always copy.
                    string strAttrib = "ItemAttrib" + intAttribRefType.ToString();
                    bool isUse = true;
                    if (this.aoi != null && this.aoi.ContainsKey(((TSEditor)sender).Name))
                    {
                        string strUseAttrib = "Use" + strAttrib;
                        isUse = this.mdrItemUseAttrib[strUseAttrib] != System.DBNull.Value
                                && Convert.ToBoolean(this.mdrItemUseAttrib[strUseAttrib]);
                    }
                    if (isUse && this.anv.ContainsKey(strAttrib))
                    {
                        this.anv[strAttrib].Value = ((TSEditor)sender).Value;
                        isAttribChanged = true;
                    }
                }
            }
            catch
            {
            }
            #endregion

            // The formula comes from mdrItemReturn when it is set, otherwise from anq. An empty
            // formula skips the rate block.
            strUnitRateFormula = "";
            if (this.mdrItemReturn != null)
                strUnitRateFormula = this.mdrItemReturn["ConvertRateFormula"].ToString().Trim();
            else if (this.anq != null)
                strUnitRateFormula = this.anq["ConvertRateFormula"].ToString().Trim();

            #region - 换算率：公式 = 图纸×物料（参数值或公式） -
            // Runs only for DoorParm_ editors listed in aoi, and only when a formula exists.
            if (strEditRef.StartsWith("DoorParm_") && this.aoi != null && this.aoi.ContainsKey(strEditRef) && strUnitRateFormula != "")
            {
                decimal UseSndUOMRate = 0m;
                decimal ItemAttrib1 = 0m;
                decimal ItemAttrib2 = 0m;
                decimal ItemAttrib3 = 0m;
                decimal ItemSndUOMRate = 0m;
                string ItemAttrib4 = "";
                string ItemAttrib5 = "";
                string ItemAttrib6 = "";

                // Attributes 1 to 3 count as 0 when the editor is missing or DBNull. Non-numeric
                // text makes Convert.ToDecimal throw, and nothing here catches that.
                if (this.anv.ContainsKey("ItemAttrib1") && this.anv["ItemAttrib1"].Value != System.DBNull.Value)
                    ItemAttrib1 = Convert.ToDecimal(this.anv["ItemAttrib1"].Value);
                if (this.anv.ContainsKey("ItemAttrib2") && this.anv["ItemAttrib2"].Value != System.DBNull.Value)
                    ItemAttrib2 = Convert.ToDecimal(this.anv["ItemAttrib2"].Value);
                if (this.anv.ContainsKey("ItemAttrib3") && this.anv["ItemAttrib3"].Value != System.DBNull.Value)
                    ItemAttrib3 = Convert.ToDecimal(this.anv["ItemAttrib3"].Value);

                //物料的换算率
                if (this.mdrItemReturn != null && this.mdrItemReturn["ItemSndUOMRate"] != System.DBNull.Value)
                    ItemSndUOMRate = Convert.ToDecimal(this.mdrItemReturn["ItemSndUOMRate"]);
                else if (this.anq != null && this.anq["ItemSndUOMRate"] != System.DBNull.Value)
                    ItemSndUOMRate = Convert.ToDecimal(this.anq["ItemSndUOMRate"]);

                // Attributes 4 to 6 are read as text, so a DBNull value becomes an empty string.
                if (this.anv.ContainsKey("ItemAttrib4"))
                    ItemAttrib4 = this.anv["ItemAttrib4"].Value.ToString().TrimEnd();
                if (this.anv.ContainsKey("ItemAttrib5"))
                    ItemAttrib5 = this.anv["ItemAttrib5"].Value.ToString().TrimEnd();
                if (this.anv.ContainsKey("ItemAttrib6"))
                    ItemAttrib6 = this.anv["ItemAttrib6"].Value.ToString().TrimEnd();

                System.Data.DataTable dtTmp = new System.Data.DataTable();

                #region - 增加属性列 -
                // The formula may refer to A1 to A6 and B. For example, "A1*A2*B" with A1=2, A2=3
                // and B=0.5 gives V=3.
                dtTmp.Columns.Add("A1", typeof(decimal));
                dtTmp.Columns.Add("A2", typeof(decimal));
                dtTmp.Columns.Add("A3", typeof(decimal));
                dtTmp.Columns.Add("A4", typeof(string));
                dtTmp.Columns.Add("A5", typeof(string));
                dtTmp.Columns.Add("A6", typeof(string));
                dtTmp.Columns.Add("B", typeof(decimal));
                #endregion

                #region - 赋值单位换算率计算公式的变量 -
                System.Data.DataRow drTmp = dtTmp.NewRow();
                drTmp["A1"] = ItemAttrib1;
                drTmp["A2"] = ItemAttrib2;
                drTmp["A3"] = ItemAttrib3;
                drTmp["A4"] = ItemAttrib4;
                drTmp["A5"] = ItemAttrib5;
                drTmp["A6"] = ItemAttrib6;
                drTmp["B"] = ItemSndUOMRate;
                dtTmp.Rows.Add(drTmp);
                #endregion

                try
                {
                    #region - 计算单位换算率 -
                    // Adding the expression column evaluates the formula against the single row.
                    // Division by zero is ignored. Any other error is rethrown as a plain
                    // Exception carrying only the original message.
                    dtTmp.Columns.Add("V", typeof(decimal)).Expression = strUnitRateFormula;
                    #endregion
                }
                catch (DivideByZeroException)
                {
                }
                catch (Exception o)
                {
                    throw new Exception("计算单位换算率时，发生错误：" + System.Environment.NewLine + o.Message);
                }

                #region - 返回单位换算率结果 -
                // A DBNull result leaves the rate at 0, and that 0 is written to SndUOMRate.
                if (drTmp["V"] != System.DBNull.Value)
                    UseSndUOMRate = Convert.ToDecimal(drTmp["V"]);

                if (this.anv.ContainsKey("SndUOMRate"))
                    this.anv["SndUOMRate"].Value = UseSndUOMRate;

                // Called even when anv has no SndUOMRate editor.
                this.RefreshBillEditor("SndUOMRate");
                #endregion
            }
            #endregion

            // Raised whenever the parameter has an attribute ref type. isAttribChanged tells
            // listeners whether ItemAttribN was actually written.
            if (intAttribRefType > 0)
            {
                args = new AttribParmChangeArgs(isAttribChanged);
                this.OnAttribParmChange(sender, args);
            }
        }

        /// <summary>
        /// 参数编辑框按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoorBillPropertyValue_BillParmEdit_ButtonClick(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
            // If the text still equals the value recorded in aon, or nothing is recorded,
            // ValueDbNullBack is called. If the text differs, the handler returns without calling
            // it.
            TSEditor EditRef = sender as TSEditor;
            string strEditRef, strValueRef, strValueT;
            if (EditRef == null)
                return;

            strEditRef = EditRef.Name;
            if (this.aon.ContainsKey(strEditRef))
            {
                strValueT = EditRef.Value.ToString().TrimEnd();
                strValueRef = this.aon[strEditRef].TrimEnd();
                if (strValueT != strValueRef)
                    return;
            }

            EditRef.ValueDbNullBack();
        }

        /// <summary>
        /// 参数编辑上所挂的选择框值变化事件
        /// </summary>
        private void DoorBillPropertyValue_BillParmEdit_ValueChanged(object sender, System.EventArgs e)
        {
            object objTag;
            string strEditRef, strItemNCode;
            object intItemNcodeID;
            long nCodeId;
            DataRow drvAttrParm;
            try
            {
                // Events are ignored until M_IsEndShowPanel is true.
                if (!this.M_IsEndShowPanel)
                    return;

                objTag = ((System.Windows.Forms.Control)sender).Tag;
                if (objTag == null)
                    return;

                this.anp.InitGlobalParm(this.anv, this.anu, null);
                strEditRef = ((System.Windows.Forms.Control)sender).Name;

                intItemNcodeID = 0;
                if (this.anv["ItemNCodeID"].Value != System.DBNull.Value)
                    intItemNcodeID = this.anv["ItemNCodeID"].Value;
                nCodeId = Convert.ToInt64(intItemNcodeID);
                strItemNCode = this.anv["ItemNCode"].Value.ToString().Trim();

                // This overload takes the sender as TSCheckBox and gets no anv. A sender of
                // another type fails the cast, and the catch below reports it.
                this.anp.ParmValueChanged((TSCheckBox)sender, nCodeId, strItemNCode, this.ant.ToString());

                // The same aod gate as in the edit-box handler, so only the first editor goes on
                // to WinParmCal.
                if (this.aod == "")
                    this.aod = strEditRef;
                else if (strEditRef != this.aod)
                    return;

                drvAttrParm = (DataRow)objTag;
                if (strEditRef.StartsWith("DoorParm_"))
                    this.WinParmCal(drvAttrParm);//参数计算
            }
            catch (Exception o)
            {
                // Errors here are shown through WinShowErr instead of being thrown to the caller.
                this.WinShowErr(o);
            }
        }

        /// <summary>
        /// 参数编辑框提示点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoorBillPropertyValue_BillParmEdit_PromptClick(object sender, ZalveZa.UIControl.PromptClickEventArgs e)
        {
            // Prompt clicks from editors not named DoorParm_ are dropped; the rest go to
            // DoorParmPromptClick.
            if (!((System.Windows.Forms.Control)sender).Name.StartsWith("DoorParm_"))
                return;

            this.DoorParmPromptClick(sender, e);
        }
    }
    #endregion
}
