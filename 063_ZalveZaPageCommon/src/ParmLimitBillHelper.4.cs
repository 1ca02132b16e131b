/*
 * Applies parameter defaults, allowed-value ranges and enabled or limited states to a form's
 * parameter editors after the item code changes. SetDefaultAfterItemChange makes two passes: first
 * over the IDs in cye, then over the controlled IDs in mlstParmControlled. For each ID it looks up
 * the editor under cym and cyn and reads the parameter's settings from the DataRow attached to
 * that editor. Each parameter takes one of two routes, chosen by its NCodeClassID: a code-list
 * route that filters the cached code table in mdicNCodeClassAndNCode by a row filter, or a
 * direct-value route keyed on DoorParmDBType. The cyr flag stays true for the whole run and is
 * cleared in finally, and in the second pass each value that is set is passed on to cyz.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 参数额度发放单帮助类
    /// </summary>
    public partial class ParmLimitBillHelper
    {
        /// <summary>
        /// 根据参数重读信息，设置参数默认值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDefaultAfterItemChange(long lItemNCodeID, string strItemNCode, string strDoorParmGroupHeaderID, bool bNeedDefaultValue)
        {
            // The try/finally resets cyr even when a conversion or range check throws partway
            // through either pass.
            try
            {
                // cyr stays true from here until the finally block, on success and on failure
                // alike.
                this.cyr = true;
                foreach (Int32 ParmID in this.cye)
                {
                    // An editor that can't be found under cym and cyn is skipped rather than
                    // reported.
                    ITSEditor tsBaseEditor = ZalveZa.UIBase.TSDesktopHelper.GetSubTSObjectOfParentObject(ParmID, cym, cyn);
                    if (tsBaseEditor == null)
                    {
                        continue;
                    }
                    // A false result from czm drops this parameter for the current group header
                    // ID, so nothing below touches its editor.
                    if (!this.czm(tsBaseEditor, ParmID.ToString(), strDoorParmGroupHeaderID))
                    {
                        continue;
                    }

                    DataRow DependenceDataRow = null;
                    // Only TSCheckBox and TSEditor give the attached row; any other editor type
                    // leaves the row null and is skipped.
                    if (tsBaseEditor is TSCheckBox tsCheckBox)
                    {
                        DependenceDataRow = (tsCheckBox.GetUpCellValue() as DataRow);
                    }
                    else if (tsBaseEditor is TSEditor tsEditor)
                    {
                        DependenceDataRow = (tsEditor.GetUpCellValue() as DataRow);
                    }
                    if (DependenceDataRow == null)
                    {
                        continue;
                    }

                    List<DataRow> ParmDependenceRowsDownFirst = new List<DataRow>();

                    // A missing column value reads as 0. A class ID of 0 selects the direct-value
                    // route, a positive one the code-list route, and a negative one skips the
                    // parameter.
                    Int32 iNCodeClassID = DependenceDataRow["NCodeClassID"] != DBNull.Value ? Convert.ToInt32(DependenceDataRow["NCodeClassID"]) : 0;

                    Int32 iDBType = DependenceDataRow["DoorParmDBType"] != DBNull.Value ? Convert.ToInt32(DependenceDataRow["DoorParmDBType"]) : 0;

                    Int32 iRefMember = DependenceDataRow["NCodeRefMember"] != DBNull.Value ? Convert.ToInt32(DependenceDataRow["NCodeRefMember"]) : 0;

                    bool bExistsLimitInfo = false;
                    string strValue = "";
                    bool bControlled = false;
                    // czt fills the dependence rows for this parameter from the item ID, item code
                    // and group header; both routes below use them.
                    this.czt(ParmID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, cym, out ParmDependenceRowsDownFirst);

                    if (iNCodeClassID == 0)
                    {
                        Int32 iSelectType = -1;
                        bool bSelectedFixed = false;
                        string strSelectFirst = "";
                        bool bDefaultFirst = true;
                        string strSelectSecond = "";
                        // Type 4 goes through czl. Other types go through czz, with 0m as the
                        // value it compares against.
                        if (iDBType == 4)
                        {
                            this.czl(ParmID, ParmDependenceRowsDownFirst, string.Empty, ref bExistsLimitInfo, ref strValue, ref bControlled);
                        }
                        else
                        {
                            this.czz(ParmID, ParmDependenceRowsDownFirst, 0m, ref iSelectType, ref bSelectedFixed, ref strSelectFirst, ref bDefaultFirst, ref strSelectSecond, ref bExistsLimitInfo, ref strValue, ref bControlled);
                        }

                        // A value is written only when it is non-empty and the caller asked for
                        // defaults; otherwise the editor keeps what it has.
                        if (bNeedDefaultValue && strValue != "")
                        {
                            if (iDBType == 1)
                            {
                                // Type 1 is written as an int, so a value such as "2.5" makes
                                // Convert.ToInt32 throw and the whole call fail.
                                tsBaseEditor.SetValue(Convert.ToInt32(strValue));
                            }
                            else if (iDBType == 2 || iDBType == 3)
                            {
                                // Types 2 and 3 are parsed as decimal and written as text with at
                                // most ten decimals and no trailing zeros: "12.5000" becomes
                                // "12.5" and "3.00" becomes "3".
                                tsBaseEditor.SetValue(Convert.ToDecimal(strValue).ToString("0.##########"));
                            }
                            else
                            {
                                tsBaseEditor.SetValue(strValue);
                            }
                        }
                    }
                    else if (iNCodeClassID > 0)
                    {
                        Int32 iSelectValueMember = 0;
                        string strRowFilter = "";
                        // czx returns the row filter for the code table, along with the default
                        // value and the limit and control flags.
                        this.czx(ParmID, ParmDependenceRowsDownFirst, ref iSelectValueMember, ref strRowFilter, ref bExistsLimitInfo, ref strValue, ref bControlled);

                        DataView dvNCode = null;
                        // An empty filter means the parameter has no allowed range. The method
                        // then throws with the editor's name, which stops both passes.
                        if (strRowFilter == "")
                        {
                            throw new Exception(string.Format("参数可选范围：[{0}]参数没有设置范围。", tsBaseEditor.Name));
                        }

                        // When the code class has no cached table, dvNCode stays null and the
                        // combo box list is left as it was.
                        if (mdicNCodeClassAndNCode.ContainsKey(iNCodeClassID.ToString()))
                        {
                            dvNCode = new DataView(mdicNCodeClassAndNCode[iNCodeClassID.ToString()].ToTable());
                            dvNCode.RowFilter = strRowFilter;
                            if (tsBaseEditor is TSEditor listEditor && listEditor.PromptButtonType == enPromptButtonType.ComboBox)
                            {
                                // The combo box gets its own copy of the filtered rows, so a later
                                // filter change on dvNCode doesn't alter its list.
                                listEditor.ValuesDataView = new DataView(dvNCode.ToTable());
                            }
                        }

                        // czw checks the value against the filtered view, using iRefMember, before
                        // the value is written.
                        if (bNeedDefaultValue && strValue != "" && this.czw(strValue, dvNCode, iRefMember, false))
                        {
                            tsBaseEditor.SetValue(strValue);
                        }
                    }
                    else
                    {
                        continue;
                    }

                    // This pass only switches the limit on; it never clears a limit already on the
                    // editor.
                    if (bExistsLimitInfo)
                    {
                        tsBaseEditor.SetLimited(true);
                        if (tsBaseEditor is TSEditor limitEditor)
                        {
                            limitEditor.ToolTipText = "由参数可选范围设置控制";
                        }
                    }
                    // Enabled is reset for every parameter that reaches this point, so a parameter
                    // that isn't controlled is enabled again.
                    tsBaseEditor.Enabled = !bControlled;
                }

                // The second pass covers the controlled parameters, with the same editor lookup,
                // czm check and row read as the first.
                foreach (Int32 lParmID in this.mlstParmControlled)
                {
                    bool bFilterNCodeNeedProp = false;
                    List<string> lstStrayParmSelected = null;
                    List<int> lstStrayParmSelectedVal = null;
                    bool bClearIfNoValue = false;
                    bool bExistsDependenceControll = false;

                    ITSEditor tsBaseEditor = TSDesktopHelper.GetSubTSObjectOfParentObject(lParmID, this.cym, this.cyn);
                    if (tsBaseEditor == null)
                    {
                        continue;
                    }
                    if (!this.czm(tsBaseEditor, lParmID.ToString(), strDoorParmGroupHeaderID))
                    {
                        continue;
                    }

                    DataRow DataRow_ParmDependenceDownFirst = null;
                    if (tsBaseEditor is TSCheckBox tsCheckBox)
                    {
                        DataRow_ParmDependenceDownFirst = tsCheckBox.GetUpCellValue() as DataRow;
                    }
                    else if (tsBaseEditor is TSEditor tsEditor)
                    {
                        DataRow_ParmDependenceDownFirst = tsEditor.GetUpCellValue() as DataRow;
                    }
                    if (DataRow_ParmDependenceDownFirst == null)
                    {
                        continue;
                    }

                    Int32 iNCodeClassID_DS = DataRow_ParmDependenceDownFirst["NCodeClassID"] != DBNull.Value ? Convert.ToInt32(DataRow_ParmDependenceDownFirst["NCodeClassID"]) : 0;

                    // The current value is read before anything is written, so the steps below
                    // work from what the editor held on entry.
                    string strCurrValue = tsBaseEditor.GetValue().ToString().Trim();

                    Int32 iRefMember = DataRow_ParmDependenceDownFirst["NCodeRefMember"] != DBNull.Value ? Convert.ToInt32(DataRow_ParmDependenceDownFirst["NCodeRefMember"]) : 0;

                    // As in the first pass, a missing DoorParmDBType here becomes 0, so it
                    // takes the text branches and is set as plain text.
                    Int32 iDBType = DataRow_ParmDependenceDownFirst["DoorParmDBType"] != DBNull.Value ? Convert.ToInt32(DataRow_ParmDependenceDownFirst["DoorParmDBType"]) : 0;

                    bool bSetDefault = false;

                    // Positive class IDs take the code-list route. A class ID of 0 takes the else
                    // branch, and negative ones are skipped there.
                    if (iNCodeClassID_DS > 0)
                    {
                        string strRowFilter = "";
                        List<DataRow> lstParmDependenceRowsDownFirst = new List<DataRow>();
                        // Unlike in the first pass, dvNCode is an empty view rather than null when
                        // the filter is empty or the class has no cached table.
                        DataView dvNCode = new DataView();
                        // dac builds the row filter and the dependence rows, plus the
                        // stray-selection lists and the flag later handed to czy.
                        this.dac(tsBaseEditor, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, cym, cyn, ref strRowFilter, lParmID, 0, out lstParmDependenceRowsDownFirst, out lstStrayParmSelected, out lstStrayParmSelectedVal, out bFilterNCodeNeedProp);

                        if (strRowFilter != "" && mdicNCodeClassAndNCode.ContainsKey(iNCodeClassID_DS.ToString()))
                        {
                            dvNCode = new DataView(mdicNCodeClassAndNCode[iNCodeClassID_DS.ToString()].ToTable());
                            dvNCode.RowFilter = strRowFilter;
                            if (tsBaseEditor is TSEditor listEditor && listEditor.PromptButtonType == enPromptButtonType.ComboBox)
                            {
                                listEditor.ValuesDataView = new DataView(dvNCode.ToTable());
                            }
                        }

                        string strValue = "";
                        bool bExistsLimitInfo = false;
                        Int32 iSelectValueMember = -1;
                        bool bControlled = false;
                        // Here czx supplies only the limit and control flags that are used. Its
                        // value is replaced on the next line by czy, which also reports whether to
                        // clear the editor when no value comes back.
                        this.czx(lParmID, lstParmDependenceRowsDownFirst, ref iSelectValueMember, ref strRowFilter, ref bExistsLimitInfo, ref strValue, ref bControlled);
                        strValue = this.czy(lParmID, lstParmDependenceRowsDownFirst, bFilterNCodeNeedProp, out bClearIfNoValue);

                        if (bNeedDefaultValue && strValue != "" && this.czw(strValue, dvNCode, iRefMember, false))
                        {
                            bSetDefault = true;
                            tsBaseEditor.SetValue(strValue);
                        }

                        // A value written here is passed to cyz together with the parameter ID and
                        // the item and group identifiers.
                        if (bSetDefault)
                        {
                            ControlParmSetDefaultArgs controlParmSetDefaultArgs = new ControlParmSetDefaultArgs();
                            controlParmSetDefaultArgs.ControlParmID = lParmID;
                            controlParmSetDefaultArgs.ControlParmValue = strValue;
                            controlParmSetDefaultArgs.ItemNCodeID = lItemNCodeID;
                            controlParmSetDefaultArgs.ItemNCode = strItemNCode;
                            controlParmSetDefaultArgs.strDoorParmGroupHeaderID = strDoorParmGroupHeaderID;
                            this.cyz(controlParmSetDefaultArgs);
                        }
                        else if (bNeedDefaultValue && bClearIfNoValue)
                        {
                            tsBaseEditor.SetValue(DBNull.Value);
                        }

                        tsBaseEditor.Enabled = !bControlled;
                        // Unlike in the first pass, the limit is set either way here, and the
                        // tooltip is cleared when there is no limit.
                        tsBaseEditor.SetLimited(bExistsLimitInfo);
                        if (tsBaseEditor is TSEditor limitEditor)
                        {
                            limitEditor.ToolTipText = bExistsLimitInfo ? "由参数关系设置的约束控制" : "";
                        }
                    }
                    else
                    {
                        // This branch is reached only for class IDs of 0 or below; negative ones
                        // are skipped.
                        if (iNCodeClassID_DS != 0)
                        {
                            continue;
                        }

                        //当前层级的依赖关系，向下层级走
                        List<DataRow> lstParmDependenceRowsDownSecond = new List<DataRow>();
                        // czu collects the next level of dependence rows for this parameter. It
                        // gives the same outputs that dac gives on the code-list route and also
                        // updates bExistsDependenceControll.
                        this.czu(lParmID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, cym, cyn, out lstParmDependenceRowsDownSecond, out lstStrayParmSelected, out lstStrayParmSelectedVal, out bFilterNCodeNeedProp, ref bExistsDependenceControll);

                        Int32 iSelectType = -1;
                        bool bSelectedFixed = false;
                        string strSelectFirst = "";
                        bool bDefaultFirst = true;
                        string strSelectSecond = "";
                        bool bExistsLimitInfo = false;
                        bool bControlled = false;
                        string strValue = "";
                        // Unlike in the first pass, type 0 joins type 4 on dae, which also
                        // receives the type.
                        if (iDBType == 4 || iDBType == 0)
                        {
                            this.dae(lParmID, iDBType, lstParmDependenceRowsDownSecond, ref bExistsLimitInfo, ref strValue, ref bControlled);
                        }
                        else
                        {
                            // Other types pass the current value as a decimal, with empty text
                            // read as 0. Non-numeric text makes Convert.ToDecimal throw.
                            this.czz(lParmID, lstParmDependenceRowsDownSecond, Convert.ToDecimal(strCurrValue == "" ? "0" : strCurrValue), ref iSelectType, ref bSelectedFixed, ref strSelectFirst, ref bDefaultFirst, ref strSelectSecond, ref bExistsLimitInfo, ref strValue, ref bControlled);
                        }
                        // czy's result replaces the value from dae or czz.
                        strValue = this.czy(lParmID, lstParmDependenceRowsDownSecond, bFilterNCodeNeedProp, out bClearIfNoValue);

                        // The user's non-empty current value is kept and counted as set when there
                        // are no dependence rows, when selection type 0 has bDefaultFirst false,
                        // or when type 1 is not fixed. Example: with no rows and a current value
                        // of "5", bSetDefault becomes true while strValue may still be empty.
                        if (lstParmDependenceRowsDownSecond.Count == 0 || (iSelectType == 0 && !bDefaultFirst) || (iSelectType == 1 && !bSelectedFixed))
                        {
                            if (bNeedDefaultValue && strCurrValue != "")
                            {
                                bSetDefault = true;
                            }
                        }

                        tsBaseEditor.SetLimited(bExistsLimitInfo);
                        tsBaseEditor.Enabled = !bControlled;
                        if (tsBaseEditor is TSEditor limitEditor)
                        {
                            limitEditor.ToolTipText = bExistsLimitInfo ? "由参数关系设置的约束控制" : "";
                        }

                        // A non-empty value from czy overrides the kept value and is written with
                        // the same type conversions as in the first pass.
                        if (bNeedDefaultValue && strValue != "")
                        {
                            bSetDefault = true;
                            if (iDBType == 1)
                            {
                                tsBaseEditor.SetValue(Convert.ToInt32(strValue));
                            }
                            else if (iDBType == 2 || iDBType == 3)
                            {
                                tsBaseEditor.SetValue(Convert.ToDecimal(strValue).ToString("0.##########"));
                            }
                            else
                            {
                                tsBaseEditor.SetValue(strValue);
                            }
                        }

                        if (bSetDefault)
                        {
                            ControlParmSetDefaultArgs controlParmSetDefaultArgs = new ControlParmSetDefaultArgs();
                            controlParmSetDefaultArgs.ControlParmID = lParmID;
                            // When bSetDefault came only from the kept user value, strValue may be
                            // empty, so the current value is passed on instead.
                            controlParmSetDefaultArgs.ControlParmValue = strValue != "" ? strValue : strCurrValue;
                            controlParmSetDefaultArgs.ItemNCodeID = lItemNCodeID;
                            controlParmSetDefaultArgs.ItemNCode = strItemNCode;
                            controlParmSetDefaultArgs.strDoorParmGroupHeaderID = strDoorParmGroupHeaderID;
                            this.cyz(controlParmSetDefaultArgs);
                        }
                        else if (bNeedDefaultValue && bClearIfNoValue)
                        {
                            tsBaseEditor.SetValue(DBNull.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception reaches the caller after the finally block has reset cyr.
                throw ex;
            }
            finally
            {
                this.cyr = false;
            }
        }
    }
}
