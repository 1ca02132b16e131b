/*
 * Works out which parameter codes appear in formulas, keeps linkage check boxes in step with a
 * form ID, and builds per-parameter option filters for editors. InitIgnoreFormula and FindParts
 * share one identifier pattern and compare tokens in lowercase against a list of parameter codes.
 * Set_SelFormula writes a DataView filter expression into mCurrentParamList under a
 * "headerID,parmID" key, and Get_SelFormula reads it back with the same key, so it returns an
 * empty string until Set_SelFormula has stored an entry. Each editor carries its parameter DataRow
 * in Tag, and the linkage and tag methods read ParmCodeContent from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.CM.CmCache;
using System.Text.RegularExpressions;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.CM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// 收集公式中引用到的参数
        /// </summary>
        private void InitIgnoreFormula()
        {
            // dt supplies both the candidate parameter codes and the formulas that are scanned for
            // them.
            DataTable dt;
            GetParmValueTable(out dt);
            List<string> parmCodes = new List<string>();
            List<string> usedSrc = new List<string>();
            string Xpression = "[A-Za-z_\u4e00-\ufa29]+[0-9A-Za-z_\u4e00-\ufa29]*";
            Regex r = new Regex(Xpression, RegexOptions.IgnoreCase);
            foreach (DataRow row in dt.Rows)
            {
                // Every code is trimmed and lowercased first, so the lookup below ignores case;
                // duplicate codes do no harm because only Contains is used.
                parmCodes.Add(row["BOMParmCode"].ToString().Trim().ToLower());
            }
            foreach (DataRow row in dt.Rows)
            {
                string formula = "";
                // A DBNull flag counts as false and a DBNull use type as 0.
                bool isSpecialFormula = row["UseSpecialParmFormula"] != DBNull.Value ? Convert.ToBoolean(row["UseSpecialParmFormula"]) : false ;
                int parmUseType = row["DoorParmUseType"] != DBNull.Value ? Convert.ToInt32(row["DoorParmUseType"]) : 0 ; 
                // Only rows whose use type is 2 have their formula scanned.
                if (parmUseType != 2)
                {
                    continue;
                }
                // The special flag picks which column holds the formula text for this row.
                if (!isSpecialFormula) 
                {
                  formula  = row["BOMDoorParmFormula"].ToString().Trim();
                }
                else 
                {
                  formula  = row["ParamFormula"].ToString().Trim();
                }
                Match m = r.Match(formula);
                while (m.Success)
                {
                    string src = m.Value;
                    // Each matched token is lowercased before both checks, so "w+W" with code "W"
                    // adds "w" only once.
                    if (parmCodes.Contains(src.ToLower()) && !usedSrc.Contains(src.ToLower()))
                    {
                        usedSrc.Add(src.ToLower());
                    }
                    m = m.NextMatch();
                }
            }
            // The field is replaced with a new list, ordered by first appearance across the rows.
            _liSLParamCode = usedSrc;
        }

        /// <summary>
        /// 查找公式中的组成部分
        /// </summary>
        private List<string> FindParts(string formula, List<string> dtParm)
        {
            // dtParm must already hold lowercase codes, because tokens are lowercased before the
            // lookup; for "A*b+a" with dtParm ["a","b"] the result is ["a","b"].
            List<string> parts = new List<string>();
            string Xpression = "[A-Za-z_\u4e00-\ufa29]+[0-9A-Za-z_\u4e00-\ufa29]*";
            Regex r = new Regex(Xpression, RegexOptions.IgnoreCase);
            Match m = r.Match(formula);
            while (m.Success)
            {
                string temp = m.Value;
                if (dtParm.Contains(temp.ToLower()) && !parts.Contains(temp.ToLower()))
                {
                    parts.Add(temp.ToLower());
                }
                m = m.NextMatch();
            }

            return parts;
        }

        /// <summary>
        /// 按窗体设置联动勾选项
        /// </summary>
        private void SetLinkageChecked(int formID, bool isChecked)
        {
            // When the flag is off, no editor is touched.
            if (!_DisplayExpandPanelInvoker)
            {
                return;
            }
            // Any form ID other than 131, 132 or 137 leaves the check boxes unchanged.
            if (formID != 131 && formID != 132 && formID != 137)
            {
                return;
            }
            // At most one flag is true, the one whose value equals formID, and only when isChecked
            // is true. With formID 132 and isChecked true, the 132 box is checked and the 131 and
            // 137 boxes are cleared; with isChecked false, all three are cleared.
            bool jmCopyChecked = formID == 137 && isChecked;
            bool doorChecked = formID == 132 && isChecked;
            bool lineChecked = formID == 131 && isChecked;

            foreach (KeyValuePair<string, ITSEditor> editPair in _dic_Param_Editor)
            {
                ITSEditor editor = editPair.Value;
                DataRow dr = null;
                // The DataRow comes from Tag, whichever of the three editor types holds it.
                if (editor is ITSEditorNew)
                {
                    dr = (editor as ITSEditorNew).Tag as DataRow;
                }
                else if (editor is TSTextBox)
                {
                    dr = (editor as TSTextBox).Tag as DataRow;
                }
                else if (editor is TSCheckBox)
                {
                    dr = (editor as TSCheckBox).Tag as DataRow;
                }

                // ParmCodeContent is parsed as an integer; DBNull gives 0, which matches none of
                // the branches below.
                int tag = (dr["ParmCodeContent"] != DBNull.Value) ? int.Parse(dr["ParmCodeContent"].ToString().Trim()) : 0;

                // jlc is detached before Checked is set and attached again afterwards, so changing
                // the box here does not run jlc.
                if (tag == 137)
                {
                    (editor as TSCheckBox).CheckedChanged -= jlc;
                    (editor as TSCheckBox).Checked = jmCopyChecked;
                    (editor as TSCheckBox).CheckedChanged += jlc;
                }
                if (tag == 131)
                {
                    (editor as TSCheckBox).CheckedChanged -= jlc;
                    (editor as TSCheckBox).Checked = lineChecked;
                    (editor as TSCheckBox).CheckedChanged += jlc;
                }
                if (tag == 132)
                {
                    (editor as TSCheckBox).CheckedChanged -= jlc;
                    (editor as TSCheckBox).Checked = doorChecked;
                    (editor as TSCheckBox).CheckedChanged += jlc;
                }
            }
        }

        /// <summary>
        /// 按参数内容归集编辑控件
        /// </summary>
        private void InitTagEditors()
        {
            if (!_DisplayExpandPanelInvoker)
            {
                return;
            }
            // For each positive ParmCodeContent value only the first editor found is kept, and
            // later editors with the same value are skipped.
            Dictionary<int, ITSEditor> tagEditors = new Dictionary<int, ITSEditor>();
            foreach (KeyValuePair<string, ITSEditor> editPair in _dic_Param_Editor)
            {
                ITSEditor editor = editPair.Value;
                DataRow dr = null;
                if (editor is ITSEditorNew)
                {
                    dr = (editor as ITSEditorNew).Tag as DataRow;
                }
                else if (editor is TSTextBox)
                {
                    dr = (editor as TSTextBox).Tag as DataRow;
                }
                else if (editor is TSCheckBox)
                {
                    dr = (editor as TSCheckBox).Tag as DataRow;
                }

                int tag = (dr["ParmCodeContent"] != DBNull.Value) ? int.Parse(dr["ParmCodeContent"].ToString().Trim()) : 0;
                // DBNull, zero and negative values are not grouped.
                if (tag <= 0)
                {
                    continue;
                }
                if (tagEditors.ContainsKey(tag))
                {
                    continue;
                }
                tagEditors.Add(tag, editor);
            }
        }

        /// <summary>
        /// 生成参数可选项的过滤条件
        /// </summary>
        private void Set_SelFormula(object sender)
        {
            // sender is expected to be an ITSEditorNew whose Tag holds the parameter DataRow.
            ITSEditorNew editorNew = sender as ITSEditorNew;
            DataRow dr = editorNew.Tag as DataRow;
            long TagID = Convert.ToInt64(dr["BOMDoorParmID"]);
            // With no header ID in the page parameters the value is 0, and the method returns
            // below without storing a filter.
            long headerID = mPageParam.ContainsKey("BOMDoorHeaderID") ? Convert.ToInt64(mPageParam["BOMDoorHeaderID"]) : 0;
            string parmCodeContent = dr["ParmCodeContent"].ToString().Trim();
            if (headerID == 0)
            {
                return;
            }
            // For header 12 and parameter 345 the key is "12,345", the same form Get_SelFormula
            // builds.
            string Key = string.Concat(
                    headerID,
                    ",",
                    TagID);
            // Locking the dictionary keeps the remove, add and append steps together.
            lock (mCurrentParamList)
            {
                // The old entry is removed, so the filter is rebuilt from the current cache on
                // every call.
                if (mCurrentParamList.ContainsKey(Key))
                {
                    mCurrentParamList.Remove(Key);
                }
                if (!mCurrentParamList.ContainsKey(Key))
                {
                    // The first choice is the item list configured for this parameter under this
                    // header.
                    DataView dvParmItem = (DataView)DataCache.GetDataCache(DataCacheKey.TCMBOMDoorParmItem, "BOMDoorParmID=" + TagID + " and BOMDoorHeaderID=" + headerID);
                    if (dvParmItem.Count > 0)
                    {
                        // IDs are joined with commas; rows 5, 7 and 9 give "NCodeItemID in
                        // (5,7,9)".
                        string itemIDs = "";
                        foreach (DataRowView drv in dvParmItem)
                        {
                            if (itemIDs != "")
                            {
                                itemIDs += ",";
                            }
                            itemIDs += drv["NCodeItemID"].ToString();
                        }
                        mCurrentParamList.Add(Key, "NCodeItemID in (" + itemIDs + ")");
                    }
                    else if (parmCodeContent == "155")
                    {
                        // With no configured items and content "155", items come from TCMItem rows
                        // with ItemType 20 or BOMDoorHeaderType 3.
                        string itemIDs = "";
                        foreach (DataRowView drv in (DataView)DataCache.GetDataCache(DataCacheKey.TCMItem, "ItemType=20 or BOMDoorHeaderType=3"))
                        {
                            if (itemIDs != "")
                            {
                                itemIDs += ",";
                            }
                            itemIDs += drv["NCodeItemID"].ToString();
                        }
                        if (itemIDs != "")
                        {
                            mCurrentParamList.Add(Key, "NCodeItemID in (" + itemIDs + ")");
                        }
                        else
                        {
                            // "0<>0" is never true, so the editor offers no items instead of every
                            // item.
                            mCurrentParamList.Add(Key, "0<>0");
                        }
                    }
                    else if (parmCodeContent == "160")
                    {
                        string itemIDs = "";
                        // With content "160", the candidates are TCMItem rows with ItemType 0.
                        foreach (DataRowView drv in (DataView)DataCache.GetDataCache(DataCacheKey.TCMItem, "ItemType=0"))
                        {
                            if (itemIDs != "")
                            {
                                itemIDs += ",";
                            }
                            itemIDs += drv["NCodeItemID"].ToString();
                        }
                        if (itemIDs != "")
                        {
                            mCurrentParamList.Add(Key, "NCodeItemID in (" + itemIDs + ")");
                        }
                        else
                        {
                            mCurrentParamList.Add(Key, "0<>0");
                        }
                    }
                    else
                    {
                        string itemIDs = "";
                        // In any other case, the candidates are the items of the editor's
                        // NCodeClassID.
                        foreach (DataRowView drv in (DataView)DataCache.GetDataCache(DataCacheKey.TNCodeItem, "NCodeClassID=" + editorNew.NCodeClassID.ToString()))
                        {
                            if (itemIDs != "")
                            {
                                itemIDs += ",";
                            }
                            itemIDs += drv["NCodeItemID"].ToString();
                        }
                        if (itemIDs != "")
                        {
                            mCurrentParamList.Add(Key, "NCodeItemID in (" + itemIDs + ")");
                        }
                        else
                        {
                            mCurrentParamList.Add(Key, "0<>0");
                        }
                    }
                }

                // A classification option narrows the list further, by item property.
                long classifyID = dr["ClassifyOptionID"] != DBNull.Value ? Convert.ToInt64(dr["ClassifyOptionID"]):0 ;
                string classifyFilter="" ;
                if (classifyID != 0)
                {
                    DataView dvItemClassify = (DataView)DataCache.GetDataCache(DataCacheKey.TCMItemClassify, "");
                    // Only the direct children of the option are selected here; Get_nCodeItemID
                    // walks down from them.
                    dvItemClassify.RowFilter ="fTVParentItemID=" + classifyID;
                    foreach (long itemClassify in Get_nCodeItemID(dvItemClassify))
                    { 
                        if(!classifyFilter.Equals(""))
                        {
                            classifyFilter += ",";
                        }
                        classifyFilter += itemClassify;
                    }
                }

                if (!classifyFilter.Equals(""))
                {
                    // The property filter is joined to the item filter with " and ", for example
                    // "NCodeItemID in (5,7) and ItemPropertyNCodeID01 in (21,22)".
                    string filter = "ItemPropertyNCodeID01 in (" + classifyFilter + ")";
                    if (mCurrentParamList.ContainsKey(Key))
                    {
                        if (!mCurrentParamList[Key].Equals(""))
                        { 
                            mCurrentParamList[Key] += " and ";
                        }
                        mCurrentParamList[Key] += filter;
                        // Returning here skips the Add below, which would fail because the key is
                        // already present.
                        return;
                    }
                    mCurrentParamList.Add(Key, filter);
                }
            }
        }


        /// <summary>
        /// Collects fTVItemID values of rows that have no children under fTVParentItemID, recursing
        /// into rows that do. The same DataView is re-filtered at each step instead of a copy, so
        /// its RowFilter is changed by the call.
        /// </summary>
        private List<long> Get_nCodeItemID(DataView DataView_Temp)
        {
            List<long> int64_ListTemp = new List<long>();
            foreach (DataRowView drvTemp in DataView_Temp)
            {
                long int64nCodeItemID =Convert.ToInt64(drvTemp["fTVItemID"]);
                DataView_Temp.RowFilter = "fTVParentItemID=" + int64nCodeItemID;
                if (DataView_Temp.Count > 0)
                {
                    int64_ListTemp.AddRange(Get_nCodeItemID(DataView_Temp));
                }
                else
                {
                    int64_ListTemp.Add(int64nCodeItemID);
                }
            }
            return int64_ListTemp;
        }

        /// <summary>
        /// Builds the same "headerID,parmID" key as Set_SelFormula; BOMDoorHeaderID is read from
        /// mPageParam without a ContainsKey check.
        /// </summary>
        private string Get_SelFormula(ITSEditorNew editorNew) 
        {
            DataRow dr = editorNew.Tag as DataRow;
            long TagID = Convert.ToInt64(dr["BOMDoorParmID"]);
            string Key = string.Concat(
                    Convert.ToInt64(mPageParam["BOMDoorHeaderID"]),
                    ",",
                    TagID);
            // Returns an empty string when no filter is stored, for example after Set_SelFormula
            // returned early for header 0.
            if (mCurrentParamList.ContainsKey(Key))
            {
                return mCurrentParamList[Key];
            }
            return "";
                     
        }
    }
}
