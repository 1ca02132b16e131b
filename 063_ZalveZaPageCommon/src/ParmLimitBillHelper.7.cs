/*
 * Loads parameter constraint rows for an item, its parameter group and its item-class ancestors
 * into cache fields, then uses those rows in the editor events of a parameter form.
 * LoadDoorParmLimitValueByParmID fetches one page of rows through a filter chosen by call type. It
 * groups the rows by BOMDoorParmID into mdicParmLimit_Item, mdicParmLimit_Group and
 * mdicParmLimit_Class, filling each key once. ParmValueChanged checks a newly entered value
 * against its constraint rows. It then walks the parameters that value controls, resetting their
 * values, prompt lists and read-only and required flags, and raises OnControlParmSetDefaultEvent
 * after setting or clearing some of them. WinPromptCriteria derives the row filter for a
 * parameter's value prompt. Item codes are dot-separated, and getParmClassPath turns one into its
 * ancestor class codes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Controls;
using ZalveZa.Constants;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.PageCommon
{
    //条件参数，主要是系统的业务规则，比如一个产品下，项目相同时，尺寸必须相同 
    //规则用到【约束参数】
    //根据【条件参数】和【约束参数】的关系把满足条件的可选值SQL或者相应的参数约束条件查询出来
    //前台展现的规则：
    //          1、如果条件参数被输入，则按规则进行必要输入
    //          2、改变【可控制参数】的规则
    //          3、对可控制参数指定可选值，

    public partial class ParmLimitBillHelper
    {
        /// <summary>
        /// Builds a row filter from intCallType, fetches the matching constraint rows in one call
        /// and caches them. Call type 0 asks for the item, its ancestor classes and its group
        /// together; 1 asks only for the item, 2 only for the group and 3 only for the ancestor
        /// classes; any other value matches nothing. The item and group caches are filled only for
        /// the call types that asked for them, once per key. The class cache is updated from
        /// whatever class rows came back, on every call. strItemNCode must not be null, because
        /// getParmClassPath runs for every call type.
        /// </summary>
        private void LoadDoorParmLimitValueByParmID(long lItemNCodeID, string strItemNCode, string strDoorParmGroupHeaderID, int intCallType)
        {
            // These three are filled by GetOnePage through ref and then handed to
            // CheckDataProxyError.
            int intTotal = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = 0;
            string strErrorMessage = "";
            // The empty start matters for case 2 and the default case, which append to it instead
            // of replacing it.
            string strFilter = "";
            switch (intCallType)
            {
                case 0:
                    strFilter = string.Format("ItemNCodeID = {0} ", lItemNCodeID);
                    // An empty item code adds no class term, so only the item id and group terms
                    // remain.
                    if (strItemNCode != "")
                    {
                        // Matches every class whose code, with trailing spaces trimmed, is a
                        // dot-terminated prefix of the item code. For item A.B.C the classes A and
                        // A.B match; A.B.C itself does not, because the pattern would then need
                        // another segment. Quotes are doubled so the code can't close the literal
                        // early.
                        strFilter = strFilter + " or  '" + EscapeFilterText(strItemNCode) + "' like rtrim(ItemClassNCode) + '.%'";
                    }
                    if (strDoorParmGroupHeaderID != "")
                    {
                        // Convert.ToInt32 throws a FormatException for text that is not an
                        // integer, so the group id has to be numeric; the number goes into the
                        // filter unquoted.
                        strFilter = strFilter + " or DoorParmGroupHeaderID =  " + Convert.ToInt32(strDoorParmGroupHeaderID);
                    }
                    // The parentheses keep the OR terms together before the shared condition is
                    // appended at the end.
                    strFilter = "(" + strFilter + ")";
                    break;
                case 1:
                    strFilter = string.Format("ItemNCodeID = {0} ", lItemNCodeID);
                    break;
                case 2:
                    // With no group id the filter becomes 1=0, so no rows come back and the group
                    // cache gets no entry.
                    if (strDoorParmGroupHeaderID != "")
                    {
                        strFilter = strFilter + " DoorParmGroupHeaderID =  " + Convert.ToInt32(strDoorParmGroupHeaderID);
                    }
                    else
                    {
                        strFilter = strFilter + "1=0 ";
                    }
                    break;
                case 3:
                    // Same ancestor-prefix test as in case 0, without the item id or group terms.
                    strFilter = string.Format("'{0}' like rtrim(ItemClassNCode) + '.%'", EscapeFilterText(strItemNCode));
                    break;
                default:
                    // An unknown call type matches nothing, though the class and call-type-3 steps
                    // below still run.
                    strFilter = strFilter + "1=0 ";
                    break;
            }
            // The extra condition is concatenated directly, with no joining word added here.
            strFilter = strFilter + GetFilterCondition(true, "l");
            // One fetch serves every cache below; the views that follow only refilter this result
            // locally.
            DataView dvAllParmLimitList = ZalveZa.Data.WSSynCaller.GetOnePage(false, 258301, strFilter, ref intTotal, ref enDataProxyError, ref strErrorMessage);
            // Checked before any of the rows are grouped into the caches.
            CheckDataProxyError(intTotal, enDataProxyError, strErrorMessage);

            //加载当前物料对应的参数约束
            if ((intCallType == 0 || intCallType == 1) && !mdicParmLimit_Item.ContainsKey(lItemNCodeID))
            {
                // Only call types 0 and 1 reach this step, and an item that is already cached is
                // skipped, so the Add below can't hit a duplicate key. Class and group rows arrive
                // in the same result, so the view keeps only rows that carry an item id.
                dvAllParmLimitList.RowFilter = "ItemNCodeID is not null";
                Dictionary<int, DataRow[]> dicParmLimit_Item = new Dictionary<int, DataRow[]>();
                // ToTable copies just the filtered rows, so Select below searches item rows only,
                // and the shared view can be refiltered later without affecting them.
                using (DataView dvParmLimitList_Item = new DataView(dvAllParmLimitList.ToTable()))
                {
                    if (dvParmLimitList_Item.Count > 0)
                    {
                        // One pass per distinct BOMDoorParmID. For example, three rows for
                        // parameter 7 and one row for parameter 9 give keys 7 and 9, holding
                        // arrays of 3 rows and 1 row.
                        foreach (DataRow drParm in dvParmLimitList_Item.ToTable(true, new string[] { "BOMDoorParmID" }).Rows)
                        {
                            int intParmCodeID = Convert.ToInt32(drParm["BOMDoorParmID"]);
                            DataRow[] drs = dvParmLimitList_Item.Table.Select("BOMDoorParmID=" + intParmCodeID);
                            if (dicParmLimit_Item.ContainsKey(intParmCodeID) == false)
                            {
                                dicParmLimit_Item.Add(intParmCodeID, drs);
                            }
                        }
                    }
                }
                // The entry is added even when no rows matched, so a later call skips rebuilding
                // it for this item.
                mdicParmLimit_Item.Add(lItemNCodeID, dicParmLimit_Item);
            }

            //加载当前组号下所有的关系
            if ((intCallType == 0 || intCallType == 2) && strDoorParmGroupHeaderID != "" && !mdicParmLimit_Group.ContainsKey(Convert.ToInt32(strDoorParmGroupHeaderID)))
            {
                // Same grouping for rows that carry a group id. It runs only for call types 0 and
                // 2, only when a group id is given and only when that group is not cached yet.
                dvAllParmLimitList.RowFilter = "DoorParmGroupHeaderID is not null";
                Dictionary<int, DataRow[]> dicParmLimit_Group = new Dictionary<int, DataRow[]>();
                using (DataView dvParmLimitList_Group = new DataView(dvAllParmLimitList.ToTable()))
                {
                    if (dvParmLimitList_Group.Count > 0)
                    {
                        foreach (DataRow drParm in dvParmLimitList_Group.ToTable(true, new string[] { "BOMDoorParmID" }).Rows)
                        {
                            int intParmCodeID = Convert.ToInt32(drParm["BOMDoorParmID"]);
                            DataRow[] drs = dvParmLimitList_Group.Table.Select("BOMDoorParmID=" + intParmCodeID);
                            if (dicParmLimit_Group.ContainsKey(intParmCodeID) == false)
                            {
                                dicParmLimit_Group.Add(intParmCodeID, drs);
                            }
                        }
                    }
                }
                // Keyed by the numeric group id, which is the same key the ContainsKey test above
                // uses; an empty dictionary is also stored.
                mdicParmLimit_Group.Add(Convert.ToInt32(strDoorParmGroupHeaderID), dicParmLimit_Group);
            }

            //加载物料和物料分类，及当前物料将采用的物料分类
            List<string> lstParmClassPath = getParmClassPath(strItemNCode);
            // Runs for every call type and stores whatever class rows the fetch returned.
            dvAllParmLimitList.RowFilter = "ItemClassNCodeID is not null";
            using (DataView dvParmLimitList_Class = new DataView(dvAllParmLimitList.ToTable()))
            {
                if (dvParmLimitList_Class.Count > 0)
                {
                    // Distinct pairs of class id and class code, giving one pass per class.
                    foreach (DataRow drParmClassNCodeID in dvParmLimitList_Class.ToTable(true, new string[] { "ItemClassNCodeID", "ItemClassNCode" }).Rows)
                    {
                        long lItemClassNCodeID = Convert.ToInt64(drParmClassNCodeID["ItemClassNCodeID"]);
                        // Trimmed so the key matches the dot-separated codes that getParmClassPath
                        // produces.
                        string strItemClassNCode = drParmClassNCodeID["ItemClassNCode"].ToString().Trim();
                        // A class already in the cache keeps its entry, and its rows in this fetch
                        // are ignored.
                        if (!mdicParmLimit_Class.ContainsKey(strItemClassNCode))
                        {
                            // Refiltering this view does not disturb the loop, which walks a
                            // separate ToTable copy.
                            dvParmLimitList_Class.RowFilter = "ItemClassNCodeID=" + lItemClassNCodeID;
                            Dictionary<int, DataRow[]> dicParmLimit_Class_Item = new Dictionary<int, DataRow[]>();
                            using (DataView dvParmLimitList_ClassItem = new DataView(dvParmLimitList_Class.ToTable()))
                            {
                                if (dvParmLimitList_ClassItem.Count > 0)
                                {
                                    foreach (DataRow drParm in dvParmLimitList_ClassItem.ToTable(true, new string[] { "BOMDoorParmID" }).Rows)
                                    {
                                        int intParmCodeID = Convert.ToInt32(drParm["BOMDoorParmID"]);
                                        // Select runs on the copy made from the one-class view, so
                                        // it finds only this class's rows for the parameter.
                                        DataRow[] drsTest = dvParmLimitList_ClassItem.Table.Select("BOMDoorParmID=" + intParmCodeID);
                                        if (dicParmLimit_Class_Item.ContainsKey(intParmCodeID) == false)
                                        {
                                            dicParmLimit_Class_Item.Add(intParmCodeID, drsTest);
                                        }
                                    }
                                }
                            }
                            // Keyed by trimmed class code; each inner key is a BOMDoorParmID
                            // holding all of that class's rows for it.
                            mdicParmLimit_Class.Add(strItemClassNCode, dicParmLimit_Class_Item);
                        }
                    }
                }
            }

            //加载物料分类的约束
            if (intCallType == 3)
            {
                // For a class-only lookup, every ancestor code of the item that got no rows
                // receives an empty entry. getParentItemLimitClass then passes over those
                // ancestors like the ones that do have rows.
                foreach (string strParmClassPath in lstParmClassPath)
                {
                    if (mdicParmLimit_Class.ContainsKey(strParmClassPath))
                    {
                        continue;
                    }
                    mdicParmLimit_Class.Add(strParmClassPath, new Dictionary<int, DataRow[]>());
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted filter literal; for example
        /// a'b becomes a''b. A null value passes through as null.
        /// </summary>
        private static string EscapeFilterText(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// Cuts the last dot-separated segment off again and again and collects each shorter code,
        /// nearest ancestor first: A.B.C gives A.B, then A. A code with no dot, or whose only dot
        /// is its first character, gives an empty list.
        /// </summary>
        private List<string> getParmClassPath(string strItemNCode)
        {
            List<string> lstParmClassPath = new List<string>();
            // The test is > 0 and not >= 0, so a leading dot never produces an empty code.
            while (strItemNCode.LastIndexOf(".") > 0)
            {
                strItemNCode = strItemNCode.Substring(0, strItemNCode.LastIndexOf("."));
                lstParmClassPath.Add(strItemNCode);
            }

            return lstParmClassPath;
        }

        /// <summary>
        /// Returns the nearest ancestor class code that has no entry in mdicParmRelateLimit_Class.
        /// It returns an empty string when every ancestor has an entry or the code has no ancestor.
        /// For A.B.C with A.B present, the result is A.
        /// </summary>
        private string getParentItemClass(string strItemNCode)
        {
            List<string> lstParmClassPath = getParmClassPath(strItemNCode);
            string strParentItemNCode = "";
            foreach (string strMyItemNCode in lstParmClassPath)
            {
                if (!mdicParmRelateLimit_Class.ContainsKey(strMyItemNCode))
                {
                    strParentItemNCode = strMyItemNCode;
                    break;
                }
            }
            return strParentItemNCode;
        }

        /// <summary>
        /// Works like getParentItemClass but checks mdicParmLimit_Class. Ancestors given empty
        /// entries by call type 3 count as present there.
        /// </summary>
        private string getParentItemLimitClass(string strItemNCode)
        {
            List<string> lstParmClassPath = getParmClassPath(strItemNCode);
            string strParentItemNCode = "";
            foreach (string strMyItemNCode in lstParmClassPath)
            {
                if (!mdicParmLimit_Class.ContainsKey(strMyItemNCode))
                {
                    strParentItemNCode = strMyItemNCode;
                    break;
                }
            }
            return strParentItemNCode;
        }

        #region 主要的方法
        /// <summary>
        /// 参数值改变
        /// </summary>
        /// <param name="lItemNCodeID"></param>
        /// <param name="strItemNCode"></param>
        /// <param name="strDoorParmGroupHeaderID"></param>
        public void ParmValueChanged(TSEditor txtThis, long lItemNCodeID, string strItemNCode, string strDoorParmGroupHeaderID, Dictionary<string, TSEditor> dicEditor)
        {
            // Validates the value just entered in txtThis against its constraint rows, then
            // updates every parameter that value controls. A rejected value is cleared and shown
            // in a message, and an empty Exception is thrown, so the controlled parameters are not
            // touched. The editor's Tag has to hold the parameter's DataRow.
            string strValue = txtThis.Value4DB.ToString().Trim();
            // Without the Tag row nothing is known about the parameter, so only a message is
            // shown.
            if (txtThis.Tag == null)
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage("控件的Tag为空。");
                return;
            }
            bool blnAlert = false;
            List<string> lstCriteriaParmID = null;
            List<int> lstLimiteParmID = null;
            DataRow dr = txtThis.Tag as DataRow;
            // A missing class or parameter id reads as 0, and a missing data type reads as -1,
            // which matches none of the typed branches below.
            int intNCodeClassID = dr["NCodeClassID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["NCodeClassID"]);
            int intBOMDoorParmID = dr["BOMDoorParmID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BOMDoorParmID"]);
            int intDBType = dr["DoorParmDBType"] == DBNull.Value ? -1 : Convert.ToInt32(dr["DoorParmDBType"]);
            string strName = dr["BOMParmName"].ToString().Trim();
            bool blnExists = false;
            if (!string.IsNullOrEmpty(strValue))
            {
                // Types 2 and 3 are numeric. An entry that Convert.ToDecimal can't parse is
                // rejected with a message naming the parameter, before any other check runs.
                if (intDBType == 2 || intDBType == 3)
                {
                    try
                    {
                        Convert.ToDecimal(strValue);
                    }
                    catch
                    {
                        throw new Exception("参数[" + strName + "]只能输入数字！");
                    }
                }
            }

            //条件参数之间的关系，取得条件参数经条件关系判断的所有约束参数
            if (!string.IsNullOrEmpty(strValue) && mlstParmControlled.Contains(intBOMDoorParmID))
            {
                //遍历条件参数约束参数的关系，取limitResult
                List<DataRow> drsParmLimitResult = new List<DataRow>();
                //只处理无分类的（有分类的参数取可选值，即有两个关系，约束范围和约束可选值，详见parmlimithelper的WinPromptCriteria方法）   Dictionary主要用于告诉参数哪个值影响它
                if (intNCodeClassID == 0 && (intDBType == 2 || intDBType == 3))
                {
                    // A controlled parameter with no code class and a numeric type is checked
                    // against the rows that its criteria parameters currently select.
                    // lstCriteriaParmID and lstLimiteParmID come back for the message built below.
                    Process_NCodeClassID_0_And_ContralParm(intBOMDoorParmID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor,
                                                            mdicControl, out drsParmLimitResult, out lstCriteriaParmID, out lstLimiteParmID, out blnAlert, ref blnExists);
                    //声明，只比较小数等数据类型的（跟随变化的下拉除外）
                    int intResultType = -1;
                    bool blnResultBelongs = false;
                    string strResultLimitValues = "";
                    bool blnResultAll = true;
                    string strAreaValues = "";
                    bool isover = false;
                    string isult = "";
                    bool isAll = false;
                    string isultAll = "";
                    // No rows means the current criteria values leave this parameter without a
                    // constraint row, and that is reported as an error too.
                    if (drsParmLimitResult.Count > 0)
                    {
                        // Result type 0 is a range check and type 1 a list check. A value outside
                        // the range leaves blnResultAll false; a value not in the list leaves
                        // blnResultBelongs false.
                        VerifyParmLowLimtEqual(intBOMDoorParmID, drsParmLimitResult, Convert.ToDecimal(strValue), ref intResultType, ref blnResultBelongs, ref strResultLimitValues, ref blnResultAll, ref strAreaValues
                            , ref isover, ref isultAll, ref isAll);
                        if (intResultType == 0 && blnResultAll == false)
                        {
                            // The 0.########## format prints up to ten decimals and drops trailing
                            // zeros, so 12.500 shows as 12.5.
                            isult = "值[" + Convert.ToDecimal(strValue).ToString("0.##########") + "]不在设置范围[" + strAreaValues + "]之内";
                        }
                        else if (intResultType == 1 && blnResultBelongs == false)
                        {
                            isult = "值[" + Convert.ToDecimal(strValue).ToString("0.##########") + "]不在选值[" + strResultLimitValues + "]之中";
                        }
                    }
                    else
                    {
                        isult = "[" + strName + "]条件参数的值没有对应约束行。";
                    }
                    if (!string.IsNullOrEmpty(isult))
                    {
                        // When mblnErp is set, the message is dropped and the entered value is
                        // kept.
                        if (!mblnErp)
                        {
                            string strCriteriaName = "";
                            // Names the controlling parameters in strCriteriaName and lists their
                            // entries from lstCriteriaParmID.
                            string strCriteriaMessage = DefineCriteriaMessageByValues(lstLimiteParmID, lstCriteriaParmID, ref strCriteriaName);
                            isult = isult + Environment.NewLine + "(由参数[" + strCriteriaName + "]共同控制)" + Environment.NewLine + strCriteriaMessage;
                            txtThis.Focus();
                            txtThis.Value4DB = DBNull.Value;
                            WinFunction.ShowNormalMessage(isult);
                            // The empty Exception ends this method after the message, so the
                            // propagation to controlled parameters below does not run.
                            throw new Exception("");
                        }
                    }
                }

            } //普通参数修改
            else if (strValue != "" && mlstParmLimited.Contains(intBOMDoorParmID))
            {
                //变了，则关系参数随之改变（常数也可以作就变幻的关系）
                List<DataRow> drsParmLimitResult = new List<DataRow>();
                //只处理无分类的（有分类的参数取可选值，即有两个关系，约束范围和约束可选值，详见parmlimithelper的WinPromptCriteria方法）   Dictionary主要用于告诉参数哪个值影响它
                if (intNCodeClassID == 0)
                {
                    if (intDBType == 2 || intDBType == 3)
                    {
                        // This is the else branch, so it is reached only when the parameter is not
                        // in mlstParmControlled; the rows come from its criteria relations.
                        Process_NCodeClassID_0_And_CriteriaParm(intBOMDoorParmID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor, out drsParmLimitResult);
                        //声明，只比较小数等数据类型的（跟随变化的下拉除外）
                        int intResultType = -1;
                        bool blnResultBelongs = false;
                        string strResultLimitValues = "";
                        bool blnResultAll = true;
                        string strAreaValues = "";
                        bool isover = false;
                        string isult = "";
                        bool isAll = false;
                        VerifyParmLowLimtEqual(intBOMDoorParmID, drsParmLimitResult, Convert.ToDecimal(strValue), ref intResultType, ref blnResultBelongs, ref strResultLimitValues, ref blnResultAll, ref strAreaValues
                                                , ref isover, ref isult, ref isAll);
                        string strErrMessage = "";
                        if (intResultType == 0 && blnResultAll == false)
                        {
                            // Unlike the controlled branch, this error is raised whether or not
                            // mblnErp is set, and it names the range settings as its source.
                            strErrMessage = "值[" + Convert.ToDecimal(strValue).ToString("0.##########") + "]不在设置范围[" + strAreaValues + "]之内。(由[参数可选范围设置]控制)";
                        }
                        else if (intResultType == 1 && blnResultBelongs == false)
                        {
                            strErrMessage = "值[" + Convert.ToDecimal(strValue).ToString("0.##########") + "]不在选值[" + strResultLimitValues + "]之中。(由[参数可选范围设置]控制)";
                        }
                        if (!string.IsNullOrEmpty(strErrMessage))
                        {
                            txtThis.Focus();
                            txtThis.Value4DB = DBNull.Value;
                            WinFunction.ShowNormalMessage(strErrMessage);
                            throw new Exception("");
                        }
                    }
                }

            }
            // For a criteria parameter, each parameter it controls is re-evaluated against the new
            // value. This step also runs when the value was cleared, because it does not need a
            // value.
            if (mlstParmCriteria.Contains(intBOMDoorParmID) && mdicCriteriaAndControlled.ContainsKey(intBOMDoorParmID))
            {
                foreach (int intLimitedParmCodeID in mdicCriteriaAndControlled[intBOMDoorParmID])
                {
                    ITSEditor txtLimited = getDoorParmLimitedEditor(intLimitedParmCodeID, dicEditor, mdicControl);
                    if (txtLimited != null)
                    {
                        // Only parameters that IsLimitedByAfterParm accepts for this group are
                        // updated.
                        if (IsLimitedByAfterParm(txtLimited, intLimitedParmCodeID.ToString(), strDoorParmGroupHeaderID))
                        {
                            DataRow drDimID0 = null;
                            // Check boxes and editors both carry the parameter DataRow in Tag; any
                            // other editor type leaves the row null and is skipped.
                            if (txtLimited is TSCheckBox)
                            {
                                drDimID0 = (txtLimited as TSCheckBox).Tag as DataRow;
                            }
                            else if (txtLimited is TSEditor)
                            {
                                drDimID0 = (txtLimited as TSEditor).Tag as DataRow;
                            }
                            if (!(drDimID0 is null))
                            {
                                int intLimitNCodeClassID = drDimID0["NCodeClassID"] == DBNull.Value ? 0 : Convert.ToInt32(drDimID0["NCodeClassID"]);
                                string strLimitNCodeValue = txtLimited.Value4DB.ToString().Trim();
                                // NCodeRefMember defaults to 0 and is handed to VerifyNCodeBelongs
                                // as the reference type.
                                int intLimitDataRefType = drDimID0["NCodeRefMember"] == DBNull.Value ? 0 : Convert.ToInt32(drDimID0["NCodeRefMember"]);
                                int intLimitDBType = drDimID0["DoorParmDBType"] == DBNull.Value ? -1 : Convert.ToInt32(drDimID0["DoorParmDBType"]);
                                bool blnLimitedValueChanged = false;
                                // A controlled parameter with a code class takes its choices from
                                // that class's code list, filtered by the prompt criteria.
                                if (intLimitNCodeClassID > 0)
                                {
                                    string strPromptCriteria = "";
                                    List<DataRow> drsParmLimitResult = new List<DataRow>();
                                    DataView dvNCode = new DataView();
                                    // Fills strPromptCriteria and the limit rows that apply to the
                                    // controlled parameter under the current criteria values.
                                    InitValuePrompt(txtLimited, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor, mdicControl, ref strPromptCriteria, intLimitedParmCodeID, 0, out drsParmLimitResult, out lstCriteriaParmID, out lstLimiteParmID, out blnAlert);
                                    // With no criteria, or no cached code list for the class,
                                    // dvNCode stays an empty DataView.
                                    if (!string.IsNullOrEmpty(strPromptCriteria) && mdicNCodeClassAndNCode.ContainsKey(intLimitNCodeClassID.ToString()))
                                    {
                                        // The filter is applied to a copy, so the cached list in
                                        // mdicNCodeClassAndNCode keeps all its rows.
                                        dvNCode = new DataView(mdicNCodeClassAndNCode[intLimitNCodeClassID.ToString()].ToTable());
                                        dvNCode.RowFilter = strPromptCriteria;
                                        // Only editors whose prompt shows values receive the
                                        // narrowed list as their DataSource.
                                        if (txtLimited is TSEditor && (txtLimited as TSEditor).PromptButtonType == enPromptButtonType.PromptValue)
                                        {
                                            (txtLimited as TSEditor).DataSource = new DataView(dvNCode.ToTable());
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(strLimitNCodeValue))
                                    {
                                        // A current value that is no longer in the narrowed list
                                        // is cleared and marked as changed.
                                        if (!VerifyNCodeBelongs(strLimitNCodeValue, dvNCode, intLimitDataRefType, false))
                                        {
                                            txtLimited.Value4DB = DBNull.Value;
                                            blnLimitedValueChanged = true;
                                        }
                                    }
                                    string strLimitValue = "";
                                    bool blnLimitDemandInput = false;
                                    int intFilterType = -1;
                                    bool blnAllowEmpty = false;
                                    bool blnValueChanged = false;
                                    // Supplies the filter type and the demand-input and
                                    // allow-empty flags. strLimitValue is then replaced by the
                                    // value DefineParmLimitValueByManyRelation picks from the
                                    // relations.
                                    GetParmLimitProperty(intLimitedParmCodeID, drsParmLimitResult, ref intFilterType, ref strPromptCriteria, ref blnLimitDemandInput, ref strLimitValue, ref blnAllowEmpty);
                                    strLimitValue = DefineParmLimitValueByManyRelation(intLimitedParmCodeID, drsParmLimitResult, blnAlert, out blnValueChanged);
                                    if (!string.IsNullOrEmpty(strLimitValue))
                                    {
                                        // A derived value is set only if it belongs to the
                                        // narrowed code list.
                                        if (VerifyNCodeBelongs(strLimitValue, dvNCode, intLimitDataRefType, false))
                                        {
                                            blnLimitedValueChanged = true;
                                            txtLimited.Value4DB = strLimitValue;
                                        }
                                    }

                                    // Listeners get the new value together with the item and group
                                    // context. When nothing was set or cleared here but the
                                    // relations report a change, the value is cleared without
                                    // raising the event.
                                    if (blnLimitedValueChanged)
                                    {
                                        ControlParmSetDefaultArgs eControlParmSetDefaultArgs = new ControlParmSetDefaultArgs();
                                        eControlParmSetDefaultArgs.ControlParmID = intLimitedParmCodeID;
                                        eControlParmSetDefaultArgs.ControlParmValue = strLimitValue;
                                        eControlParmSetDefaultArgs.ItemNCodeID = lItemNCodeID;
                                        eControlParmSetDefaultArgs.ItemNCode = strItemNCode;
                                        eControlParmSetDefaultArgs.strDoorParmGroupHeaderID = strDoorParmGroupHeaderID;
                                        OnControlParmSetDefaultEvent(eControlParmSetDefaultArgs);
                                    }
                                    else
                                    {
                                        if (blnValueChanged)
                                        {
                                            txtLimited.Value4DB = DBNull.Value;
                                        }
                                    }
                                    txtLimited.CanBeEmpty = !blnAllowEmpty;
                                    // The demand-input flag locks the field and, just below, shows
                                    // a tooltip naming the relation setting; when the flag is off,
                                    // the tooltip is cleared.
                                    txtLimited.ReadOnly = blnLimitDemandInput;
                                    if (txtLimited is TSEditor)
                                    {
                                        (txtLimited as TSEditor).SetToolTip(blnLimitDemandInput ? "由参数关系设置的约束控制" : "");
                                    }

                                }
                                else if (intLimitNCodeClassID == 0)
                                {
                                    // A controlled parameter with no code class is re-evaluated
                                    // from its own constraint rows under the current criteria
                                    // values.
                                    List<DataRow> drsParmLimitResult = new List<DataRow>();
                                    Process_NCodeClassID_0_And_ContralParm(intLimitedParmCodeID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID,
                                                                           dicEditor, mdicControl, out drsParmLimitResult, out lstCriteriaParmID, out lstLimiteParmID, out blnAlert, ref blnExists);

                                    //声明，只比较小数等数据类型的（跟随变化的下拉除外）
                                    int intResultType = -1;
                                    bool blnResultBelongs = false;
                                    string strResultLimitValues = "";
                                    bool blnResultAll = true;
                                    string strAreaValues = "";
                                    bool blnFilterDemandInput = false;
                                    bool blnFilterAllowEmpty = false;
                                    string strFilterLimitValue = "";
                                    bool blnFilterValueChanged = false;
                                    // Types 0 and 4 take their properties from
                                    // GetFilterValueFromParmLimit and leave intResultType at -1,
                                    // so for them only a missing row clears the value. Other types
                                    // go through the range and list check, with an empty current
                                    // value checked as 0.
                                    if (intLimitDBType == 4 || intLimitDBType == 0)
                                    {
                                        GetFilterValueFromParmLimit(intLimitedParmCodeID, intLimitDBType, drsParmLimitResult, ref blnFilterDemandInput, ref strFilterLimitValue, ref blnFilterAllowEmpty);
                                    }
                                    else
                                    {
                                        VerifyParmLowLimtEqual(intLimitedParmCodeID, drsParmLimitResult, Convert.ToDecimal(strLimitNCodeValue == "" ? "0" : strLimitNCodeValue), ref intResultType, ref blnResultBelongs, ref strResultLimitValues, ref blnResultAll, ref strAreaValues
                                                                    , ref blnFilterDemandInput, ref strFilterLimitValue, ref blnFilterAllowEmpty);
                                    }
                                    // The value the relations prescribe replaces any value filled
                                    // in by the two calls above.
                                    strFilterLimitValue = DefineParmLimitValueByManyRelation(intLimitedParmCodeID, drsParmLimitResult, blnAlert, out blnFilterValueChanged);
                                    // The field is cleared when there are no rows, or when a
                                    // numeric value falls outside its range or list. The change is
                                    // reported only if the field held a value before.
                                    if (drsParmLimitResult.Count == 0 || intResultType == 0 && blnResultAll == false || intResultType == 1 && blnResultBelongs == false)
                                    {
                                        txtLimited.Value4DB = DBNull.Value;
                                        if (!string.IsNullOrEmpty(strLimitNCodeValue))
                                        {
                                            blnLimitedValueChanged = true;
                                        }
                                    }

                                    txtLimited.ReadOnly = blnFilterDemandInput;
                                    txtLimited.CanBeEmpty = !blnFilterAllowEmpty;
                                    if (txtLimited is TSEditor)
                                    {
                                        (txtLimited as TSEditor).SetToolTip(blnFilterDemandInput ? "由参数关系设置的约束控制" : "");
                                    }

                                    // A prescribed value is written in the form its data type
                                    // needs: type 1 as a byte, types 2 and 3 as a decimal string
                                    // with up to ten decimals, and anything else as the raw text.
                                    if (!string.IsNullOrEmpty(strFilterLimitValue))
                                    {
                                        blnLimitedValueChanged = true;
                                        if (intLimitDBType == 1)
                                        {
                                            txtLimited.Value4DB = Convert.ToByte(strFilterLimitValue);
                                        }
                                        else if (intLimitDBType == 2 || intLimitDBType == 3)
                                        {
                                            txtLimited.Value4DB = Convert.ToDecimal(strFilterLimitValue).ToString("0.##########");
                                        }
                                        else//0文本,4日期
                                        {
                                            txtLimited.Value4DB = strFilterLimitValue;
                                        }
                                    }
                                    // Same notification as in the code-class branch; without a
                                    // change here, a change reported by the relations clears the
                                    // field silently.
                                    if (blnLimitedValueChanged)
                                    {
                                        ControlParmSetDefaultArgs eControlParmSetDefaultArgs = new ControlParmSetDefaultArgs();
                                        eControlParmSetDefaultArgs.ControlParmID = intLimitedParmCodeID;
                                        eControlParmSetDefaultArgs.ControlParmValue = strFilterLimitValue;
                                        eControlParmSetDefaultArgs.ItemNCodeID = lItemNCodeID;
                                        eControlParmSetDefaultArgs.ItemNCode = strItemNCode;
                                        eControlParmSetDefaultArgs.strDoorParmGroupHeaderID = strDoorParmGroupHeaderID;
                                        OnControlParmSetDefaultEvent(eControlParmSetDefaultArgs);
                                    }
                                    else
                                    {
                                        if (blnFilterValueChanged)
                                        {
                                            txtLimited.Value4DB = DBNull.Value;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds strCriteria, the row filter for txtThis's value prompt, and returns the
        /// constraint rows it was based on in lstParmLimitResult. Controlled parameters use the
        /// ContralParm rows, which are replaced by criteria rows when blnExists comes back true and
        /// the parameter is also limited. Limited-only parameters use the criteria rows and set
        /// IsLimit. A controlled parameter with no matching rows gets 1=0, which hides every
        /// choice.
        /// </summary>
        public void WinPromptCriteria(TSEditor txtThis, long lItemNCodeID, string strItemNCode, string strDoorParmGroupHeaderID,Dictionary<string, TSEditor> dicEditor, ref string strCriteria, ref bool IsLimit, ref List<DataRow> lstParmLimitResult)
        {

            // Reset first, so the caller gets a list even on the early return below.
            lstParmLimitResult = new List<DataRow>();
            //xml:::textbox.tag:=trDoorParm_Input 
            if (txtThis.Tag == null)
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage("控件的Tag为空。");
                return;
            }
            int intLimitedParmCodeID = -1;
            DataRow dr = txtThis.Tag as DataRow;
            int intNCodeClassID = dr["NCodeClassID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["NCodeClassID"]);
            int intBOMDoorParmID = dr["BOMDoorParmID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BOMDoorParmID"]);
            int intDBType = dr["DoorParmDBType"] == DBNull.Value ? -1 : Convert.ToInt32(dr["DoorParmDBType"]);
            bool blnIsLimited = false;
            if (mlstParmControlled.Contains(intBOMDoorParmID))
            {
                blnIsLimited = true;
                List<string> lstCriteriaParmID = new List<string>();
                List<int> lstLimitedParmID = new List<int>();
                bool blnAlert = false;
                bool blnExists = false;
                // blnExists starts false and is set through ref.
                Process_NCodeClassID_0_And_ContralParm(intBOMDoorParmID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID,
                                                                        dicEditor, mdicControl, out lstParmLimitResult, out lstCriteriaParmID, out lstLimitedParmID, out blnAlert, ref blnExists);
                if (blnExists)
                {
                    if (mlstParmLimited.Contains(intBOMDoorParmID))
                    {
                        Process_NCodeClassID_0_And_CriteriaParm(intBOMDoorParmID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor, out lstParmLimitResult);
                    }
                }
                else
                {
                    //将显示的数据也改掉
                    if (lstParmLimitResult.Count == 0)
                    {
                        // The result is empty here, so the GetParmLimitProperty step below is
                        // skipped and 1=0 stays.
                        strCriteria = "1=0";
                    }
                }
            }
            else if (mlstParmLimited.Contains(intBOMDoorParmID))
            {
                blnIsLimited = true;
                // IsLimit is set only here; a parameter in both lists leaves it unchanged.
                IsLimit = true;
                //如果是条件参数决定的参数范围，需要调用Process_NCodeClassID_0_And_CriteriaParm方法

                Process_NCodeClassID_0_And_CriteriaParm(intBOMDoorParmID, 0, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor, out lstParmLimitResult);
            }
            // Only when rows exist may GetParmLimitProperty rewrite strCriteria; otherwise the
            // caller's criteria, or 1=0, is kept.
            if (blnIsLimited && lstParmLimitResult.Count > 0)
            {
                bool blnFilterDemandInput = false;
                string strFilterDefaultValue = "";
                bool blnFilterAllowEmpty = false;
                GetParmLimitProperty(intBOMDoorParmID, lstParmLimitResult, ref intLimitedParmCodeID, ref strCriteria, ref blnFilterDemandInput, ref strFilterDefaultValue, ref blnFilterAllowEmpty);
            }
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// 生成条件参数的提示信息
        /// </summary>
        /// <param name="lstLimitedParmID"></param>
        /// <param name="lstCriteriaParmID"></param>
        /// <param name="strCriteriaName"></param>
        /// <returns></returns>
        private string DefineCriteriaMessageByValues(List<int> lstLimitedParmID, List<string> lstCriteriaParmID, ref string strCriteriaName)
        {
            // Builds the explanation for a rejected value. It appends each limited parameter's
            // name to strCriteriaName, joined by 、 after whatever the caller passed in. It also
            // gathers the lstCriteriaParmID entries tagged with that parameter's id: with
            // parameter 12 named Width, the entry 12_x becomes Width：x. Returns an empty string
            // when no entry matches.
            string strAlert = "";
            string strMessage1 = "";
            foreach (int intLimitedParmID in lstLimitedParmID)
            {
                // Select searches mdvParm's whole table, not just the rows its filter shows. An
                // unknown id leaves the name empty and adds nothing to strCriteriaName.
                DataRow[] drs = mdvParm.Table.Select("BOMDoorParmID" + "=" + intLimitedParmID + "");
                string strLimitedName = "";
                if (drs.Length > 0)
                {
                    strLimitedName = drs[0]["BOMParmName"].ToString().Trim();
                    strCriteriaName = strCriteriaName + (strCriteriaName == "" ? "" : "、") + strLimitedName;
                }
                foreach (string strItem in lstCriteriaParmID)
                {
                    // The underscore keeps id 1 from matching the entries of id 12.
                    if (strItem.StartsWith(intLimitedParmID + "_"))
                    {
                        // Replace swaps every occurrence of the id prefix in the entry, not only
                        // the leading one; entries are separated by line breaks.
                        strMessage1 = strMessage1 + (strMessage1 == "" ? "" : Environment.NewLine) + strItem.Replace(intLimitedParmID + "_", strLimitedName + "：");
                    }
                }
            }
            if (strMessage1 != "")
            {
                // The heading is added only when at least one entry matched.
                strAlert = "输入不正确的条件参数如下：" + Environment.NewLine + strMessage1;
            }
            return strAlert;
        }

        #endregion

    }
}
