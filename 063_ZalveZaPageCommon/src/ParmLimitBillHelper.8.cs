/*
 * Works out which values a parameter editor on a bill may offer, using limit tables cached on the
 * class. editor_PopupGetDataSource reads the editor's Tag row, asks WinPromptCriteria for a filter
 * and a limit flag, and sets the editor's DataSource from the cached code list for that row's code
 * class. GetParmLimitRows picks one set of limit rows, falling back from item to group to class to
 * a per-parameter default. CapureGet gathers relation detail rows and reads the current values of
 * the other editors. It checks each value through CompareDrParms, caching results in cyx, and
 * returns either the detail lines whose conditions all matched or messages for the conditions that
 * failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using System.Runtime.CompilerServices;
using ZalveZa.Helper;
namespace ZalveZa.PageCommon
{
    public partial class ParmLimitBillHelper
    {
        /// <summary>
        /// Shorter overload for callers that need only the filter text and the limit flag. The row
        /// list that the longer overload takes by ref starts as null here and is dropped after the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WinPromptCriteria(TSEditor txtThis, long lItemNCodeID, string strItemNCode, string strDoorParmGroupHeaderID, Dictionary<string, TSEditor> dicEditor, ref string strCriteria, ref bool IsLimit)
        {
            List<DataRow> listDataRows = null;
            WinPromptCriteria(txtThis, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor, ref strCriteria, ref IsLimit, ref listDataRows);
        }
        /// <summary>
        /// Fills the editor's popup list. The editor's Tag must hold its parameter DataRow; with no
        /// Tag, a message is shown and the DataSource is left unchanged. The result is one of three
        /// things: a filtered copy of the cached code list for the row's NCodeClassID, null when
        /// the criteria say the parameter is limited but give no filter, or the whole cached list
        /// when there is neither a filter nor any row back from WinPromptCriteria.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void editor_PopupGetDataSource(TSEditor txtThis, long lItemNCodeID, string strItemNCode, string strDoorParmGroupHeaderID, Dictionary<string, TSEditor> dicEditor)
        {
            if (txtThis.Tag == null)
            {
                WinFunction.ShowNormalMessage("控件的Tag为空。");
                return;
            }

            DataRow thisDataRow = txtThis.Tag as DataRow;
            long BOMDoorParmID = Convert.ToInt32(thisDataRow["BOMDoorParmID"]);
            // A DBNull code class counts as 0, which is also the key used to look up the cached
            // code list below.
            int iNCodeClassID = (thisDataRow["NCodeClassID"] == DBNull.Value) ? 0 : Convert.ToInt32(thisDataRow["NCodeClassID"]);
            string strCriteria = "";
            bool IsLimit = false;
            List<DataRow> listDataRows=null;
            WinPromptCriteria(txtThis, lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, dicEditor, ref strCriteria, ref IsLimit, ref listDataRows);
            // When no limit filter came back for a class-3 parameter, a default filter is built
            // from the row itself. For example, ItemClassNCode "A01" gives "(NCodeClassID=3 and
            // NCode like 'A01.%')". An empty ItemClassNCode gives only "(NCodeClassID=3)".
            if ((strCriteria == "") && thisDataRow["NCodeClassID"].ToString().Trim() == "3")
            {
                strCriteria = "(NCodeClassID=3";
                if (thisDataRow["ItemClassNCode"].ToString().Trim() != "")
                {
                    strCriteria += " and NCode like '" + thisDataRow["ItemClassNCode"].ToString().Trim() + ".%'";
                }
                strCriteria += ")";
            }
            if (strCriteria != "")
            {
                if (mdicNCodeClassAndNCode.ContainsKey(iNCodeClassID.ToString()))
                {
                    // ToTable copies the cached rows, so setting RowFilter here leaves the cached
                    // view untouched. The second ToTable turns the filtered rows into a table of
                    // their own for the editor. If the class has no cached list, the DataSource is
                    // left as it was.
                    DataView dv1 = new DataView(mdicNCodeClassAndNCode[iNCodeClassID.ToString()].ToTable());
                    dv1.RowFilter = strCriteria;
                    txtThis.DataSource = new DataView(dv1.ToTable());
                }
            }
            else if (IsLimit == true)
            {
                txtThis.DataSource = null;
            }
            // This runs after the IsLimit branch. When the criteria are empty and the returned row
            // list is empty, it replaces a data source just set to null with the full unfiltered
            // list for the class.
            if (strCriteria == string.Empty && listDataRows.Count == 0)
            {
                if (mdicNCodeClassAndNCode.ContainsKey(iNCodeClassID.ToString()))
                {
                    DataView dv1 = new DataView(mdicNCodeClassAndNCode[iNCodeClassID.ToString()].ToTable());
                    txtThis.DataSource = new DataView(dv1.ToTable());
                }
            }
        }
        /// <summary>
        /// Returns the limit rows for one parameter from the most specific level that has an entry:
        /// the item's NCode ID first, then the item header group, then the class levels in the
        /// order FindClass yields them (the first hit wins), and last the default in cyg.
        /// strItemHeaderID must be empty or a numeric string, because it goes through
        /// Convert.ToInt64. When no level has rows, the result is an empty list, never null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetParmLimitRows(int BOMDoorParmID, int iNCodeClassID, long lItemNCodeID, string stritemClassID, string strItemHeaderID, Dictionary<string, TSEditor> dicEditor, out List<DataRow> listParmLimitRows)
        {
            listParmLimitRows = new List<DataRow>();
            DataRow[] dataRowLimits = null;
            //零件限制
            if (mdicParmLimit_Item.ContainsKey(lItemNCodeID) && mdicParmLimit_Item[lItemNCodeID].ContainsKey(BOMDoorParmID))
            {
                dataRowLimits = mdicParmLimit_Item[lItemNCodeID][BOMDoorParmID];
            }
            // A level is skipped when its lookup key is missing or when it stored a null array, so
            // in either case the next level is tried.
            if (dataRowLimits == null && strItemHeaderID != "" && mdicParmLimit_Group.ContainsKey(Convert.ToInt64(strItemHeaderID)) && mdicParmLimit_Group[Convert.ToInt64(strItemHeaderID)].ContainsKey(BOMDoorParmID))
            {
                dataRowLimits = mdicParmLimit_Group[Convert.ToInt64(strItemHeaderID)][BOMDoorParmID];
            }
            if (dataRowLimits == null && mdicParmLimit_Class.Count > 0)
            {
                foreach (string stritemClassIDs in FindClass(stritemClassID))
                {
                    if (mdicParmLimit_Class.ContainsKey(stritemClassIDs) && mdicParmLimit_Class[stritemClassIDs].ContainsKey(BOMDoorParmID))
                    {
                        dataRowLimits = mdicParmLimit_Class[stritemClassIDs][BOMDoorParmID];
                        break;
                    }
                }
            }
            if (dataRowLimits == null && cyg.ContainsKey(BOMDoorParmID))
            {
                dataRowLimits = cyg[BOMDoorParmID];
            }
            // The rows are copied into a new list, so callers can add to it without touching the
            // cached arrays.
            if (dataRowLimits != null)
            {
                foreach (DataRow dataRow in dataRowLimits)
                {
                    listParmLimitRows.Add(dataRow);
                }
            }
        }
        /// <summary>
        /// Decides which relation detail lines apply to BOMDoorParmID, based on the values
        /// currently entered in the other editors and check boxes. relatedParmCollections receives
        /// the detail rows of each fully matched data line. If none matched, listNdidItemCode
        /// receives "parameterID_message" strings for the failed conditions. lstDataRowsSeq lists
        /// the condition parameters that were examined, in the order first seen. listTypeParmCount
        /// ends false if any condition control was empty. hasParm is set true only when there are
        /// no detail rows at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CapureGet(int BOMDoorParmID, int iNCodeClassID, long lItemNCodeID, string stritemClassID, string strItemHeaderID, Dictionary<string, TSEditor> dicEditor, Dictionary<string, TSCheckBox> dicCheckBox, out List<DataRow> relatedParmCollections, out List<string> listNdidItemCode, out List<int> lstDataRowsSeq, out bool listTypeParmCount, ref bool hasParm)
        {
            listTypeParmCount = true;
            lstDataRowsSeq = new List<int>();
            listNdidItemCode = new List<string>();
            relatedParmCollections = new List<DataRow>();

            // The relation criteria rows for this parameter are sorted by RelateParmCount, then
            // CriteriaBOMDoorParmSeq, both descending. A relation ID can appear in several rows;
            // it is handled once, at its first position in this order.
            DataRow[] dataRowsCriteriaParms = cyf.Table.Select("BOMDoorParmID=" + BOMDoorParmID, "RelateParmCount desc, CriteriaBOMDoorParmSeq desc");

            //局部零件关联常规表
            Dictionary<string, string> dicMatch = new Dictionary<string, string>();
            Dictionary<string, string> dicMatchRecorded = new Dictionary<string, string>();
            Dictionary<string, string> dicMatchLost = new Dictionary<string, string>();

            Dictionary<int, DataRow[]> diclimitcriteria = new Dictionary<int, DataRow[]>();

            //局部明细表记录
            Dictionary<int, List<DataRow>> dicDataRowsRelateParm = new Dictionary<int, List<DataRow>>();

            DataRow[] dataRowRelate = null;
            List<DataRow> dataRowRelateParms = null;

            #region 整表限制明细
            //查询局部明细表关联条件的零件限制条件
            if (mdicParmRelateLimit_Item_Criteria.ContainsKey(lItemNCodeID))
            {
                diclimitcriteria = mdicParmRelateLimit_Item_Criteria[lItemNCodeID];
                
                if (diclimitcriteria.Count > 0)
                {
                    foreach (int key in diclimitcriteria.Keys)
                    {
                        DataRow[] newrows = diclimitcriteria[key];
                        List<DataRow> newList = new List<DataRow>(newrows);

                        if (dicDataRowsRelateParm.ContainsKey(key))
                        {
                            dicDataRowsRelateParm[key].AddRange(newList);
                        }
                        else
                        {
                            dicDataRowsRelateParm.Add(key, new List<DataRow>(newrows));
                        }
                    }
                }
            }
            if (strItemHeaderID != "" && mdicParmRelateLimit_Group_Criteria.ContainsKey(Convert.ToInt64(strItemHeaderID)))
            {
                diclimitcriteria = mdicParmRelateLimit_Group_Criteria[Convert.ToInt64(strItemHeaderID)];
                if (diclimitcriteria.Count > 0)
                {
                    foreach (int key in diclimitcriteria.Keys)
                    {
                        DataRow[] newrows = diclimitcriteria[key];
                        List<DataRow> newList = new List<DataRow>(newrows);

                        if (dicDataRowsRelateParm.ContainsKey(key))
                        {
                            dicDataRowsRelateParm[key].AddRange(newList);
                        }
                        else
                        {
                            dicDataRowsRelateParm.Add(key, new List<DataRow>(newrows));
                        }
                    }
                }
            }
            if (mdicParmRelateLimit_Class_Criteria.Count > 0)
            {
                foreach (string stritemClassIDs in FindClass(stritemClassID))
                {
                    if (mdicParmRelateLimit_Class_Criteria.ContainsKey(stritemClassIDs))
                    {
                        diclimitcriteria = mdicParmRelateLimit_Class_Criteria[stritemClassIDs];
                        if (diclimitcriteria.Count > 0)
                        {
                            foreach (int key in diclimitcriteria.Keys)
                            {
                                DataRow[] newrows = diclimitcriteria[key];
                                List<DataRow> newList = new List<DataRow>(newrows);

                                if (dicDataRowsRelateParm.ContainsKey(key))
                                {
                                    dicDataRowsRelateParm[key].AddRange(newList);
                                }
                                else
                                {
                                    dicDataRowsRelateParm.Add(key, new List<DataRow>(newrows));
                                }

                            }
                        }
                    }
                }
                
            }
            #endregion

            //查询局部明细表关联的零件限制明细
            if (mdicParmRelateLimit_Item.ContainsKey(lItemNCodeID) && mdicParmRelateLimit_Item[lItemNCodeID].ContainsKey(BOMDoorParmID))
            {
                dataRowRelate = mdicParmRelateLimit_Item[lItemNCodeID][BOMDoorParmID];
                if (dataRowRelateParms == null)
                {
                    dataRowRelateParms = new List<DataRow>();
                }
                dataRowRelateParms.AddRange(dataRowRelate);
            }

            if (dataRowRelate == null)
            {
                if (dataRowRelateParms == null)
                {
                    dataRowRelateParms = new List<DataRow>();
                }
                if (strItemHeaderID != "" && mdicParmRelateLimit_Group.ContainsKey(Convert.ToInt64(strItemHeaderID)) && mdicParmRelateLimit_Group[Convert.ToInt64(strItemHeaderID)].ContainsKey(BOMDoorParmID))
                {
                    dataRowRelate = mdicParmRelateLimit_Group[Convert.ToInt64(strItemHeaderID)][BOMDoorParmID];
                    dataRowRelateParms.AddRange(dataRowRelate);
                }
                if (mdicParmRelateLimit_Class.Count > 0)
                {
                    foreach (string stritemClassIDs in FindClass(stritemClassID))
                    {
                        if (mdicParmRelateLimit_Class.ContainsKey(stritemClassIDs) && mdicParmRelateLimit_Class[stritemClassIDs].ContainsKey(BOMDoorParmID))
                        {
                            DataRow[] newrows = mdicParmRelateLimit_Class[stritemClassIDs][BOMDoorParmID];
                            if (newrows != null)
                            {
                                dataRowRelateParms.AddRange(newrows);
                                break;
                            }
                        }
                    }
                }
            }
            if (dataRowRelate == null)
            {
                if (cyh.ContainsKey(BOMDoorParmID))
                {
                    dataRowRelate = cyh[BOMDoorParmID];
                    if (dataRowRelateParms == null)
                    {
                        dataRowRelateParms = new List<DataRow>();
                    }
                    dataRowRelateParms.AddRange(dataRowRelate);
                }
                if (cyi.ContainsKey(BOMDoorParmID))
                {
                    diclimitcriteria = cyi[BOMDoorParmID];
                    if (diclimitcriteria.Count > 0)
                    {
                        foreach (int key in diclimitcriteria.Keys)
                        {
                            DataRow[] newrows = diclimitcriteria[key];
                            List<DataRow> newList = new List<DataRow>(newrows);

                            if (dicDataRowsRelateParm.ContainsKey(key))
                            {
                                dicDataRowsRelateParm[key].AddRange(newList);
                            }
                            else
                            {
                                dicDataRowsRelateParm.Add(key, new List<DataRow>(newrows));
                            }
                        }
                    }
                }
            }

            // With no detail rows there is nothing to check. hasParm is set and every other output
            // stays empty, with listTypeParmCount still true.
            if (dataRowRelateParms == null || dataRowRelateParms.Count == 0)
            {
                hasParm = true;
                return;
            }

            var itemRelateParmCollections = new List<long>();
            var itemAddRelateParmCollections = new List<long>();
            foreach (DataRow dr in dataRowsCriteriaParms)
            {
                long lDoorParmRelateID = 0;
                List<int> listBoorParmIDs = new List<int>();
                var dicParmIDValue = new Dictionary<int, string>();
                Dictionary<int, long> dicParmIDValueID = new Dictionary<int, long>();
                //零件条件关系
                lDoorParmRelateID = Convert.ToInt64(dr["DoorParmRelateID"]);
                // cyb must hold an entry for every relation ID found in cyf, and each parameter ID
                // may appear only once in that list, because the value dictionaries below use Add.
                listBoorParmIDs = cyb[lDoorParmRelateID];
                if (!itemAddRelateParmCollections.Contains(lDoorParmRelateID))
                {
                    itemAddRelateParmCollections.Add(lDoorParmRelateID);
                    bool IsMatch = true;

                    foreach (int DoorParmID in listBoorParmIDs)
                    {
                        // For each condition parameter, the trimmed value of its control and an ID
                        // are recorded. A TSEditor gives its SelectedID, with null counting as 0.
                        // Any other control's Value4DB must convert to a long. A missing control
                        // is skipped; an empty one also clears listTypeParmCount.
                        ITSEditor controlEditor = SearchControl(DoorParmID, dicEditor, dicCheckBox);

                        if (controlEditor != null)
                        {
                            if (controlEditor.Value4DB == null || controlEditor.Value4DB == DBNull.Value)
                            {
                                listTypeParmCount = false;
                            }
                            else
                            {
                                dicParmIDValue.Add(DoorParmID, controlEditor.Value4DB.ToString().Trim());
                                if (controlEditor is TSEditor)
                                {
                                    long selectedID = (((TSEditor)controlEditor).SelectedID == null || ((TSEditor)controlEditor).SelectedID == DBNull.Value) ? 0 : Convert.ToInt64(((TSEditor)controlEditor).SelectedID);
                                    dicParmIDValueID.Add(DoorParmID, selectedID);
                                }
                                else
                                {
                                    dicParmIDValueID.Add(DoorParmID, Convert.ToInt64((controlEditor.Value4DB)));
                                }
                            }
                        }

                    }
                    if (IsMatch)
                    {
                        // iCount is the number of condition parameters in this relation. A data
                        // line is accepted only when it collected that many successful matches.
                        var iCount = listBoorParmIDs.Count;
                        Dictionary<long, int> dicTempRtn = new Dictionary<long, int>();
                        foreach (int DoorParmID in listBoorParmIDs)
                        {
                            List<long> itemDataRelateParmCollections = new List<long>();
                            List<long> notMatch = new List<long>();

                            bool blnMatch = false;
                            // A parameter with no recorded value is compared as empty text with ID
                            // 0.
                            var strValue = "";
                            long lIDvalue = 0;
                            if (dicParmIDValue.ContainsKey(DoorParmID))
                            {
                                strValue = dicParmIDValue[DoorParmID];
                                lIDvalue = dicParmIDValueID[DoorParmID];
                            }

                            if (dicDataRowsRelateParm.ContainsKey(DoorParmID) && dicDataRowsRelateParm[DoorParmID] != null)
                            {
                                foreach (DataRow drModels in dicDataRowsRelateParm[DoorParmID])
                                {
                                    //是否有关联条件表体值
                                    var mDoorid = Convert.ToInt64(drModels["DoorParmRelateDataLineID"]);
                                    // A detail row counts only when cyc ties its data line to this
                                    // BOMDoorParmID and cyd ties it to the current relation. Rows
                                    // belonging to other parameters or relations under the same
                                    // key are ignored.
                                    if (cyc.ContainsKey(mDoorid) && cyc[mDoorid] == BOMDoorParmID && cyd.ContainsKey(mDoorid) && cyd[mDoorid] == lDoorParmRelateID)
                                    {
                                        if (!lstDataRowsSeq.Contains(DoorParmID))
                                        {
                                            lstDataRowsSeq.Add(DoorParmID);
                                        }

                                        var valueMember = "";
                                        //表单值
                                        var key = string.Format("{0}_{1}_{2}_{3}", lDoorParmRelateID, DoorParmID, strValue, lIDvalue);
                                        var m_key = string.Format("{0}_{1}_{2}_{3}_{4}", mDoorid.ToString(), lDoorParmRelateID, DoorParmID, strValue, lIDvalue);

                                        // Comparison results are cached in cyx under data line,
                                        // relation, parameter, entered text and ID, so
                                        // CompareDrParms runs once per matching combination for as
                                        // long as cyx holds the entry; a failing one runs again for
                                        // its message.
                                        if (!cyx.ContainsKey(m_key))
                                        {
                                            blnMatch = CompareDrParms(DoorParmID, strValue, drModels, ref valueMember, lIDvalue);
                                            cyx.Add(m_key, blnMatch);
                                        }
                                        else
                                        {
                                            blnMatch = cyx[m_key];
                                            if (!blnMatch)
                                            {
                                                CompareDrParms(DoorParmID, strValue, drModels, ref valueMember, lIDvalue);
                                            }
                                        }

                                        // On failure, only the first message per value key and the
                                        // first failed value per relation_parameter pair are kept.
                                        if (blnMatch == false)
                                        {
                                            notMatch.Add(mDoorid);
                                            if (!dicMatch.ContainsKey(key))
                                            {
                                                dicMatch.Add(key, DoorParmID + "_" + valueMember);
                                            }
                                            if (!dicMatchLost.ContainsKey(lDoorParmRelateID + "_" + DoorParmID))
                                            {
                                                dicMatchLost.Add(lDoorParmRelateID + "_" + DoorParmID, strValue + "_" + lIDvalue);
                                            }
                                        }
                                        else
                                        {
                                            if (dicTempRtn.ContainsKey(mDoorid))
                                            {
                                                dicTempRtn[mDoorid] = dicTempRtn[mDoorid] + 1;
                                            }
                                            else
                                            {
                                                dicTempRtn.Add(mDoorid, 1);
                                            }

                                            // A pair recorded here as matched for some line is
                                            // left out of the failure messages later.
                                            if (!dicMatchRecorded.ContainsKey(lDoorParmRelateID + "_" + DoorParmID))
                                            {
                                                dicMatchRecorded.Add(lDoorParmRelateID + "_" + DoorParmID, strValue);
                                            }

                                            itemDataRelateParmCollections.Add(mDoorid);

                                        }
                                    }
                                }
                            }
                        }
                        #region 总结
                        foreach (var key in dicTempRtn.Keys)
                        {
                            if (dicTempRtn[key] == iCount)
                            {
                                itemRelateParmCollections.Add(key);
                            }
                        }
                        #endregion
                    }

                }
            }
            // Every detail row whose DoorParmRelateDataLineID equals an accepted line is returned.
            // A line accepted under more than one relation adds its rows once per acceptance.
            if (itemRelateParmCollections.Count > 0)
            {
                foreach (long value in itemRelateParmCollections)
                {
                    foreach (DataRow dataRow in dataRowRelateParms)
                    {
                        if (dataRow["DoorParmRelateDataLineID"].ToString() == value.ToString())
                        {
                            relatedParmCollections.Add(dataRow);
                        }
                    }
                }
            }
            else
            {
                // The lookup key joins the lost pair with its stored "value_ID", which rebuilds
                // the key format used above. For example, "5_11" mapped to "A_0" looks up
                // "5_11_A_0", which might give "11_值[A]不在设置之内。".
                foreach (string strMatch in dicMatchLost.Keys)
                {
                    if (!dicMatchRecorded.ContainsKey(strMatch) && dicMatch.ContainsKey(strMatch + "_" + dicMatchLost[strMatch]))
                    {
                        listNdidItemCode.Add(dicMatch[strMatch + "_" + dicMatchLost[strMatch]]);
                    }
                }
            }
        }
        /// <summary>
        /// Checks one entered value against one detail row and returns false with a message in
        /// valueMember when the value fails. Parameters without a code class (from cyv) are checked
        /// as numbers through CheckRangeLimit. Coded parameters are checked against allow-null and
        /// unlimited flags, then either against a list of item IDs or against a filter expression.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CompareDrParms(int DoorParmID, string strValue, DataRow drModels, ref string valueMember, long lIDvalue)
        {
            DataRow dr = cyv[DoorParmID];
            var blnMatch = true;
            List<DataRow> listModels = new List<DataRow>();
            listModels.Add(drModels);
            int iNCodeClassID = (dr["NCodeClassID"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["NCodeClassID"]);

            //没有编码分类的按范围或可选值判断
            if (iNCodeClassID <= 0)
            {
                var rowNumber = -1;
                var isLimitValue = false;
                var strlimit = "";
                var blnRangeValid = true;
                var strRange = "";
                var blnIsRange = false;
                var strRangeErrorMessage = "";
                var blnIsLimit = false;
                // Empty text is compared as 0. Any other text must convert to a decimal or the
                // conversion throws. The format "0.##########" drops trailing zeros, so 12.50
                // appears as 12.5 in the message.
                decimal decValue = Convert.ToDecimal(strValue == "" ? "0" : strValue);
                CheckRangeLimit(DoorParmID, listModels, decValue, ref rowNumber, ref isLimitValue, ref strlimit, ref blnRangeValid, ref strRange, ref blnIsRange, ref strRangeErrorMessage, ref blnIsLimit);
                // After CheckRangeLimit, rowNumber 0 marks a range check and rowNumber 1 marks a
                // list of allowed values. Any other outcome counts as a match.
                if (rowNumber == 0 && !blnRangeValid)
                {
                    valueMember = decValue.ToString("0.##########") + "不在" + strRange + "范围之内。";
                    return false;
                }
                if (rowNumber == 1 && !isLimitValue)
                {
                    valueMember = decValue.ToString("0.##########") + "不在[" + strlimit + "]可选值之中。";
                    return false;
                }
                return blnMatch;
            }

            // A DBNull flag counts as false. An empty value passes only when the row allows null;
            // UnLimited passes any non-empty value.
            bool blnAllowNull = drModels["CriteriaAllowNull"] != DBNull.Value && Convert.ToBoolean(drModels["CriteriaAllowNull"]);
            bool blnUnLimited = drModels["UnLimited"] != DBNull.Value && Convert.ToBoolean(drModels["UnLimited"]);
            if (strValue == "")
            {
                if (blnAllowNull)
                {
                    return blnMatch;
                }
                valueMember = "不允许为空，但没输入值";
                return false;
            }
            if (blnUnLimited)
            {
                return blnMatch;
            }

            int iNCodeRefMember = (dr["NCodeRefMember"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["NCodeRefMember"]);
            // With no selected ID, the ID is looked up by code text when NCodeRefMember is 1 and
            // by name otherwise. Single quotes are doubled for the filter expression. The code
            // class must have an entry in mdicNCodeClassAndNCode, and a value not found there
            // keeps ID 0.
            if (lIDvalue == 0)
            {
                DataRow[] drs = new DataView(mdicNCodeClassAndNCode[iNCodeClassID.ToString()].ToTable()).Table.Select((iNCodeRefMember == 1 ? "NCode" : "NCodeName") + "='" + strValue.Replace("'", "''") + "'");
                if (drs.Length > 0)
                {
                    lIDvalue = Convert.ToInt64(drs[0]["NCodeItemID"]);
                }
            }

            var strpartSplit = drModels["NCodeItemIDStr"].ToString().Trim();
            int iCriteriaCodeParmType = (drModels["CriteriaCodeParmType"] == DBNull.Value) ? 0 : Convert.ToInt32(drModels["CriteriaCodeParmType"]);
            string strCriteriaLogicSQL = drModels["CriteriaLogicSQL"].ToString().Trim();
            // Type 0 treats NCodeItemIDStr as a comma-separated ID list and looks for an exact
            // token. With "3,15,27", ID 15 matches through ",15," while ID 1 matches none of the
            // four tests. An empty list accepts every value.
            if (iCriteriaCodeParmType == 0)
            {
                if (strpartSplit != "")
                {
                    string strID = lIDvalue.ToString();
                    blnMatch = strpartSplit.StartsWith(strID + ",") || strpartSplit.Contains("," + strID + ",") || strpartSplit.EndsWith("," + strID) || strpartSplit == strID;
                }
            }
            else if (iCriteriaCodeParmType == 1 && strCriteriaLogicSQL != "")
            {
                // cyl is a one-row table with a single NCodeName column, created on first use and
                // then reused. The value is written into that row so CriteriaLogicSQL, such as
                // NCodeName like 'A%', can be evaluated through Select. Any other type, or type 1
                // with empty SQL, leaves the match true.
                if (cyl == null)
                {
                    cyl = new DataTable("mdtTempCriteriaSQL");
                    cyl.Columns.Add("NCodeName", typeof(string));
                    DataRow drTemp = cyl.NewRow();
                    cyl.Rows.Add(drTemp);
                }
                cyl.Rows[0][0] = strValue;
                DataRow[] drsLogic = cyl.Select(strCriteriaLogicSQL);
                if (drsLogic == null || drsLogic.Length == 0)
                {
                    blnMatch = false;
                }
            }

            if (!blnMatch)
            {
                valueMember = "值[" + strValue + "]不在设置之内。";
            }
            return blnMatch;
        }
    }
}
