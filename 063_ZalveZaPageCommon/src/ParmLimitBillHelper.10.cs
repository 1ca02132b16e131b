/*
 * Checks a new checkbox parameter value and then re-applies constraints to the parameters that it
 * controls. The value is checked against spec rows from czu or from czt, and czz judges them. A
 * failed check clears the box, shows a message and throws an exception with an empty message so
 * the change stops there. If the parameter has a criteria entry in cyj, each controlled editor
 * found by dad and accepted by czm is revisited. Code-class editors get a filtered code list, and
 * plain-value editors are checked again by czz; both then get a default and their read-only and
 * enabled state from the spec rows.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using System.Data;
using System.Windows.Forms;
using ZalveZa.GA;

namespace ZalveZa.PageCommon
{
    public partial class ParmLimitBillHelper
    {
        public void ParmValueChanged_Check(ZalveZa.UIControl.TSCheckBox txtThis, long lItemNCodeID, string strItemNCode, string strDoorParmGroupHeaderID)
        {
            // The editor dictionaries are passed to every helper below, so all lookups share the
            // same set of controls.
            Dictionary<string, TSEditor> dicEditor = cym;
            Dictionary<string, TSCheckBox> dicCheckBox = cyn;

            // A DBNull value becomes "0"; any other value goes through Convert.ToByte, so a value
            // of true becomes "1". The string is later converted with Convert.ToDecimal for the
            // range and value-list checks.
            string strValue = txtThis.Value == DBNull.Value ? "0" : Convert.ToByte(txtThis.Value).ToString();

            // The Tag must hold the parameter's DataRow, because every field read below comes from
            // it; without a Tag the method reports this and returns before any check.
            if (txtThis.Tag == null)
            {
                MessageBox.Show("控件的Tag为空。");
                return;
            }

            // These out results are filled by czu or dac and read by czs, so each call overwrites
            // what an earlier call left.
            bool bIsBWareHouse = false;
            List<string> lstControlParmName = null;
            List<int> lstControlParmID = null;

            DataRow drCurrent = txtThis.Tag as DataRow;
            int intNCodeClassID = 0;
            // A missing code class counts as 0, which routes the parameter to plain-value
            // validation instead of code-list filtering.
            if (drCurrent["NCodeClassID"] != DBNull.Value)
            {
                intNCodeClassID = Convert.ToInt32(drCurrent["NCodeClassID"]);
            }

            int intParmID = 0;
            if (drCurrent["BOMDoorParmID"] != DBNull.Value)
            {
                intParmID = Convert.ToInt32(drCurrent["BOMDoorParmID"]);
            }
            // -1 stands for an unknown type, so it matches none of the type checks against 1, 2
            // and 3.
            int intParmValueType = -1;
            if (drCurrent["DoorParmDBType"] != DBNull.Value)
            {
                intParmValueType = Convert.ToInt32(drCurrent["DoorParmDBType"]);
            }

            // Passed by ref to every czu call in this method, so a value set by one call carries
            // into the next.
            bool bHasConstraint = false;

            // Because of the else-if, a parameter listed in both mlstParmControlled and cye is
            // only checked against the first.
            if (strValue != "" && mlstParmControlled.Contains(intParmID))
            {
                List<DataRow> lstParmValueSpec = new List<DataRow>();
                // Only parameters with no code class and type 1, 2 or 3 are validated; any other
                // parameter passes this branch without a check.
                if (intNCodeClassID == 0 && (intParmValueType == 2 || intParmValueType == 3 || intParmValueType == 1))
                {
                    czu(intParmID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor, dicCheckBox,
                        out lstParmValueSpec, out lstControlParmName, out lstControlParmID, out bIsBWareHouse, ref bHasConstraint);

                    // intMatchType stays -1 unless czz sets it, and bInRange starts true, so no
                    // range or value-list error is raised unless czz reports one.
                    int intMatchType = -1;
                    bool bInValues = false;
                    string strValues = "";
                    bool bInRange = true;
                    string strRange = "";
                    bool bReadOnly = false;
                    string strDefault = "";
                    bool bDisabled = false;
                    string strError = "";

                    if (lstParmValueSpec.Count > 0)
                    {
                        // Match type 0 means a range check and 1 means a value-list check. With
                        // the "0.##########" format, a value of 1.50 appears as 1.5 in the
                        // message.
                        czz(intParmID, lstParmValueSpec, Convert.ToDecimal(strValue), ref intMatchType, ref bInValues, ref strValues,
                            ref bInRange, ref strRange, ref bReadOnly, ref strDefault, ref bDisabled);
                        if (intMatchType == 0 && !bInRange)
                        {
                            strError = "值[" + Convert.ToDecimal(strValue).ToString("0.##########") + "]不在设置范围[" + strRange + "]之内";
                        }
                        else if (intMatchType == 1 && !bInValues)
                        {
                            strError = "值[" + Convert.ToDecimal(strValue).ToString("0.##########") + "]不在选值[" + strValues + "]之中";
                        }
                    }
                    else
                    {
                        // Having no spec row at all for the value is itself an error.
                        strError = "条件参数的值没有对应约束行。";
                    }

                    if (strError != "")
                    {
                        // The error is enforced only when controlling parameters were found, the
                        // type is not 1 and cyr is false; otherwise it is dropped and the value
                        // stays.
                        if (lstControlParmID.Count > 0 && intParmValueType != 1 && !cyr)
                        {
                            string strParmNames = "";
                            // czs returns the detail text and fills strParmNames through ref; both
                            // go into the message.
                            string strDetail = czs(lstControlParmID, lstControlParmName, ref strParmNames);
                            strError = strError + Environment.NewLine + "(由参数[" + strParmNames + "]共同控制)" + Environment.NewLine + strDetail;

                            // The box is cleared before the message and the throw, so the rejected
                            // value does not remain after the exception aborts the change.
                            txtThis.Focus();
                            txtThis.Value = DBNull.Value;
                            MessageBox.Show(strError);
                            throw new Exception("");
                        }
                    }
                }
            }
            else if (strValue != "" && cye.Contains(intParmID))
            {
                List<DataRow> lstBillScopeSpec = new List<DataRow>();
                // Unlike the branch above, type 1 is excluded here, and only the bill-scope rows
                // from czt are used.
                if (intNCodeClassID == 0 && (intParmValueType == 2 || intParmValueType == 3))
                {
                    czt(intParmID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor, out lstBillScopeSpec);

                    int intMatchType = -1;
                    bool bInValues = false;
                    string strValues = "";
                    bool bInRange = true;
                    string strRange = "";
                    bool bReadOnly = false;
                    string strDefault = "";
                    bool bDisabled = false;

                    // There is no separate empty-list error here; whether empty rows cause an
                    // error depends only on what czz sets.
                    czz(intParmID, lstBillScopeSpec, Convert.ToDecimal(strValue), ref intMatchType, ref bInValues, ref strValues,
                        ref bInRange, ref strRange, ref bReadOnly, ref strDefault, ref bDisabled);

                    string strError = "";
                    if (intMatchType == 0 && !bInRange)
                    {
                        strError = "值[" + Convert.ToDecimal(strValue).ToString("0.##########") + "]不在设置范围[" + strRange + "]之内。(由[参数可选范围设置]控制)";
                    }
                    else if (intMatchType == 1 && !bInValues)
                    {
                        strError = "值[" + Convert.ToDecimal(strValue).ToString("0.##########") + "]不在选值[" + strValues + "]之中。(由[参数可选范围设置]控制)";
                    }

                    if (strError != "")
                    {
                        txtThis.Focus();
                        txtThis.Value = DBNull.Value;
                        MessageBox.Show(strError);
                        throw new Exception("");
                    }
                }
            }

            // This step is reached only when neither validation above threw, so dependent
            // parameters are re-evaluated only after an accepted value.
            if (mlstParmCriteria.Contains(intParmID) && cyj.ContainsKey(intParmID))//判断条件参数的选值约束
            {
                // Each ID in cyj[intParmID] is a parameter controlled by this one.
                foreach (int intControlledParmID in cyj[intParmID])
                {
                    // dad looks the editor up in both dictionaries; IDs with no editor, or those
                    // czm rejects, are skipped.
                    ITSEditor editor = dad(intControlledParmID, dicEditor, dicCheckBox);
                    if (editor == null)
                    {
                        continue;
                    }
                    if (!czm(editor, intControlledParmID.ToString(), strDoorParmGroupHeaderID))
                    {
                        continue;
                    }

                    DataRow drControlled = null;
                    // The controlled parameter's DataRow is read from the Tag of whichever control
                    // type the editor is.
                    if (editor is TSEditor)
                    {
                        drControlled = ((TSEditor)editor).Tag as DataRow;
                    }
                    else
                    {
                        drControlled = ((TSCheckBox)editor).Tag as DataRow;
                    }

                    int intControlledNCodeClassID = 0;
                    if (drControlled["NCodeClassID"] != DBNull.Value)
                    {
                        intControlledNCodeClassID = Convert.ToInt32(drControlled["NCodeClassID"]);
                    }
                    // A DBNull value gives an empty string here, so "" means the editor holds no
                    // value.
                    string strControlledValue = editor.Value.ToString().Trim();

                    int intNCodeRefMember = 0;
                    if (drControlled["NCodeRefMember"] != DBNull.Value)
                    {
                        intNCodeRefMember = Convert.ToInt32(drControlled["NCodeRefMember"]);
                    }
                    int intControlledValueType = -1;
                    if (drControlled["DoorParmDBType"] != DBNull.Value)
                    {
                        intControlledValueType = Convert.ToInt32(drControlled["DoorParmDBType"]);
                    }

                    // Parameters with a code class are handled by filtering their code list.
                    if (intControlledNCodeClassID > 0)
                    {
                        string strFilter = "";
                        List<DataRow> lstSpec = new List<DataRow>();
                        DataView dvNCode = new DataView();

                        // dac builds the row filter and the spec rows, and it also overwrites the
                        // shared out results from earlier calls.
                        dac(editor, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor, dicCheckBox, ref strFilter,
                            intControlledParmID, 0, out lstSpec, out lstControlParmName, out lstControlParmID, out bIsBWareHouse);

                        // ToTable copies the cached code list, so setting RowFilter never changes
                        // the cache. A DataList prompt gets its own copy of the filtered rows.
                        if (strFilter != "" && mdicNCodeClassAndNCode.ContainsKey(intControlledNCodeClassID.ToString()))
                        {
                            dvNCode = new DataView(mdicNCodeClassAndNCode[intControlledNCodeClassID.ToString()].ToTable());
                            dvNCode.RowFilter = strFilter;
                            if (editor is TSEditor && ((TSEditor)editor).PromptButtonType == enPromptButtonType.DataList)
                            {
                                ((TSEditor)editor).PromptDataView = new DataView(dvNCode.ToTable());
                            }
                        }
                        else if (mdicNCodeClassAndNCode.ContainsKey(intControlledNCodeClassID.ToString()))
                        {
                            // Without a filter, the whole cached code list is used.
                            dvNCode = new DataView(mdicNCodeClassAndNCode[intControlledNCodeClassID.ToString()].ToTable());
                        }

                        // dvNCode.Table is null when the class is not cached, and then no
                        // membership check is made.
                        if (strControlledValue != "" && dvNCode.Table != null && !czw(strControlledValue, dvNCode, intNCodeRefMember, false))
                        {
                            editor.Value = DBNull.Value;
                        }

                        string strDefault = "";
                        bool bReadOnly = false;
                        int intMatchType = -1;
                        bool bLocked = false;
                        bool bHasDefault = false;

                        // czx sets the match type, read-only and lock state, and may rewrite
                        // strFilter.
                        czx(intControlledParmID, lstSpec, ref intMatchType, ref strFilter, ref bReadOnly, ref strDefault, ref bLocked);

                        // The value left after the first check is tested again against the same
                        // list before any default is applied.
                        if (editor.Value != DBNull.Value && dvNCode.Table != null && !czw(editor.Value.ToString().Trim(), dvNCode, intNCodeRefMember, false))
                        {
                            editor.Value = DBNull.Value;
                        }

                        // A default is applied only when it is itself present in the filtered
                        // list (or no code list is available), and it overwrites whatever value
                        // survived the checks above.
                        strDefault = czy(intControlledParmID, lstSpec, bIsBWareHouse, out bHasDefault);
                        if (strDefault != "" && (dvNCode.Table == null || czw(strDefault, dvNCode, intNCodeRefMember, false)))
                        {
                            editor.Value = strDefault;
                        }

                        // Lock and read-only state come from czx; a read-only TSEditor gets a tip
                        // saying the value is set by a parameter relation constraint, and an
                        // editable one has its tip cleared.
                        editor.Enabled = !bLocked;
                        editor.ReadOnly = bReadOnly;

                        if (editor is TSEditor)
                        {
                            if (editor.ReadOnly)
                            {
                                ((TSEditor)editor).TipText = "由参数关系设置的约束控制";
                            }
                            else
                            {
                                ((TSEditor)editor).TipText = "";
                            }
                        }
                    }
                    else if (intControlledNCodeClassID == 0 &&
                        (intControlledValueType == 2 || intControlledValueType == 3 || intControlledValueType == 1))
                    {
                        // Plain-value parameters of type 1, 2 or 3 are checked again against fresh
                        // spec rows from czu.
                        List<DataRow> lstSpec = new List<DataRow>();
                        czu(intControlledParmID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor, dicCheckBox,
                            out lstSpec, out lstControlParmName, out lstControlParmID, out bIsBWareHouse, ref bHasConstraint);

                        int intMatchType = -1;
                        bool bInValues = false;
                        string strValues = "";
                        bool bInRange = true;
                        string strRange = "";
                        bool bReadOnly = false;
                        string strDefault = "";
                        bool bDisabled = false;
                        bool bClearValue = false;

                        // An empty value is checked as 0; if a range such as 5 to 10 excludes 0,
                        // the editor is set to DBNull.
                        czz(intControlledParmID, lstSpec, Convert.ToDecimal(strControlledValue == "" ? "0" : strControlledValue),
                            ref intMatchType, ref bInValues, ref strValues, ref bInRange, ref strRange, ref bReadOnly, ref strDefault, ref bDisabled);

                        // ReadOnly, Enabled and the tip are updated only when the value passes, so
                        // an editor that fails keeps its old state and loses its value.
                        if (lstSpec.Count == 0 || (intMatchType == 0 && !bInRange) || (intMatchType == 1 && !bInValues))
                        {
                            editor.Value = DBNull.Value;
                        }
                        else
                        {
                            editor.ReadOnly = bReadOnly;
                            editor.Enabled = !bDisabled;
                            if (editor is TSEditor)
                            {
                                if (bReadOnly)
                                {
                                    ((TSEditor)editor).TipText = "由参数关系设置的约束控制";
                                }
                                else
                                {
                                    ((TSEditor)editor).TipText = "";
                                }
                            }
                        }

                        // A default from czy overrides the outcome above. A TSEditor gets decimal
                        // text, so "2.500" becomes "2.5"; a checkbox gets an Int32.
                        strDefault = czy(intControlledParmID, lstSpec, bIsBWareHouse, out bClearValue);
                        if (strDefault != "")
                        {
                            if (editor is TSEditor)
                            {
                                editor.Value = Convert.ToDecimal(strDefault).ToString("0.##########");
                            }
                            else
                            {
                                editor.Value = Convert.ToInt32(strDefault);
                            }
                        }
                        else if (bClearValue)
                        {
                            // With no default, czy can still ask for the value to be cleared
                            // through its out flag.
                            editor.Value = DBNull.Value;
                        }
                    }
                }
            }
        }
    }
}
