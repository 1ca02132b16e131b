/*
 * Builds two kinds of derived data for the door-type parameter panel: the set of parameter codes
 * that formulas refer to, and per-parameter filter strings that limit which code items (colours)
 * an editor may offer. LoadDoorParameterAndFormat and CreateParamDependencies share one identifier
 * regex and match its tokens case-insensitively against known codes. ChangeEditorEnable sets the
 * 131/132/137 checkboxes during loading without firing their change handler. Attr_Modify_Color
 * writes a filter into mParmValueCache under a "header,parm" key, and Attr_FilterColorValue reads
 * that key back, so it returns a filter only after Attr_Modify_Color has run for the same
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using CYSAREX.CommonImpl.BaseType;
using CYSAREX.Performance.Common;
using ZalveZa.BaseType;
using CYSAREX.CommonImpl;
using ZalveZa.CM;
using ZalveZa.DoorDesign.Renders;
using ZalveZa.DoorDesign;
using CYSAREX.DWPUB.ParamFormula;

namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 门类型参数录入面板
    /// </summary>
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// Scans the formula of every parameter row whose DoorParmUseType is 2 and collects the
        /// codes of other parameters it mentions, storing them in m_IgnorSetTag.
        /// </summary>
        private void LoadDoorParameterAndFormat()
        {
            DataTable parmValue;

            GetParmValueTable(out parmValue);

            // codes holds every BOMParmCode trimmed and lower-cased, so a formula token can be
            // compared by lower-casing it too.
            List<string> codes = new List<string>();
            List<string> list = new List<string>(); //参数缓存一下
            foreach (DataRow pdrr in parmValue.Rows)
            {
                codes.Add(pdrr["BOMParmCode"].ToString().Trim().ToLower());
            }

            bool bIsSpecialParam = false;
            foreach (DataRow pdr in parmValue.Rows)
            {
                string strFormulaTmp = "";

                // A null UseSpecialParmFormula counts as false, and a null DoorParmUseType as 0,
                // which the next check skips.
                bIsSpecialParam = pdr["UseSpecialParmFormula"] != DBNull.Value ? Convert.ToBoolean(pdr["UseSpecialParmFormula"]) : false;
                int useType = pdr["DoorParmUseType"] != DBNull.Value ? GlobalUtils.Convert_To_Int(pdr["DoorParmUseType"]) : 0;
                if (useType != 2)
                {
                    continue;
                }

                // The flag picks the formula column: ParamFormula when set, BOMDoorParmFormula
                // otherwise.
                if (bIsSpecialParam)
                {
                    strFormulaTmp = pdr["ParamFormula"].ToString().Trim();
                }
                else
                {
                    strFormulaTmp = pdr["BOMDoorParmFormula"].ToString().Trim();
                }

                //缓存一下公式中使用的参数
                Regex regex = new Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", RegexOptions.IgnoreCase);
                // A token must start with a letter, underscore or CJK ideograph, so numbers alone
                // never match; in "W1*2" the only token is "W1", kept only if "w1" is a known
                // code.
                for (Match match = regex.Match(strFormulaTmp); match.Success; match = match.NextMatch())
                {
                    string strTmp = match.Value;
                    int index = match.Index;
                    // Comparing lower-cased text treats "Width" and "WIDTH" as the same code and
                    // adds it once.
                    if (codes.Contains(strTmp.ToLower()) && !list.Contains(strTmp.ToLower()))
                    {
                        list.Add(strTmp.ToLower());
                    }
                }
            }
            // m_IgnorSetTag is replaced with a new list holding each referenced code once, lower-cased, in
            // first-seen order across all formulas.
            m_IgnorSetTag = list;
        }

        /// <summary>
        /// Returns the distinct codes from codes that appear as tokens in formula, lower-cased and
        /// in order of first appearance. codes must already be lower-case to match. Example:
        /// "H*2+w+h" with codes ["h","w"] gives ["h","w"]; the second "h" is a duplicate.
        /// </summary>
        private List<string> CreateParamDependencies(string formula, List<string> codes)
        {
            List<string> rs = new List<string>();

            foreach (Match mth in new Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", RegexOptions.IgnoreCase).Matches(formula))
            {
                string str = mth.Value;
                int index = mth.Index;

                if (codes.Contains(str.ToLower()) && !rs.Contains(str.ToLower()))
                {
                    rs.Add(str.ToLower());
                }
            }
            return rs;
        }

        /// <summary>
        /// While loading, sets the three checkboxes whose ParmCodeContent is 131, 132 or 137: the
        /// one equal to loadStep gets enableIfSpecial and the other two are cleared.
        /// </summary>
        private void ChangeEditorEnable(int loadStep, bool enableIfSpecial)
        {
            if (!mLoading)
            {
                return;
            }
            // Any other step, or a call outside loading, leaves every checkbox unchanged.
            if (loadStep != 131 && loadStep != 132 && loadStep != 137)
            {
                return;
            }

            // Example: loadStep 132 with enableIfSpecial true gives checkOn132 true and checkOn131
            // and checkOn137 false; with enableIfSpecial false all three are false.
            bool checkOn137 = loadStep == 137 && enableIfSpecial;
            bool checkOn132 = loadStep == 132 && enableIfSpecial;
            bool checkOn131 = loadStep == 131 && enableIfSpecial;

            foreach (var pair in mParmDict)
            {
                DataRow row = null;

                ITSEditor editor = pair.Value;

                if (editor is ITSEditorNew)
                {
                    row = ((ITSEditorNew)editor).DataSource as DataRow;
                }
                else if (editor is TSTextBox)
                {
                    row = ((TSTextBox)editor).DataSource as DataRow;
                }
                else if (editor is TSCheckBox)
                {
                    row = ((TSCheckBox)editor).DataSource as DataRow;
                }

                // Assumes every editor in mParmDict is bound to a DataRow. An editor of some other type
                // leaves row null.
                int paramCode = row["ParmCodeContent"] != DBNull.Value ? GlobalUtils.Convert_To_Int(row["ParmCodeContent"].ToString().Trim()) : 0;

                // The editors for these codes are cast to TSCheckBox. The handler is detached
                // before Checked is set and attached again afterwards, so this programmatic change
                // does not run chkSpecialParamFormula_CheckedChanged.
                if (paramCode == 137)
                {
                    ((TSCheckBox)editor).CheckedChanged -= chkSpecialParamFormula_CheckedChanged;
                    ((TSCheckBox)editor).Checked = checkOn137;
                    ((TSCheckBox)editor).CheckedChanged += chkSpecialParamFormula_CheckedChanged;
                }
                if (paramCode == 131)
                {
                    ((TSCheckBox)editor).CheckedChanged -= chkSpecialParamFormula_CheckedChanged;
                    ((TSCheckBox)editor).Checked = checkOn131;
                    ((TSCheckBox)editor).CheckedChanged += chkSpecialParamFormula_CheckedChanged;
                }
                if (paramCode == 132)
                {
                    ((TSCheckBox)editor).CheckedChanged -= chkSpecialParamFormula_CheckedChanged;
                    ((TSCheckBox)editor).Checked = checkOn132;
                    ((TSCheckBox)editor).CheckedChanged += chkSpecialParamFormula_CheckedChanged;
                }
            }
        }

        /// <summary>
        /// While loading, maps each positive ParmCodeContent to its editor in mParmDict; outside
        /// loading it builds nothing.
        /// </summary>
        private void Attr_ParamFormula_Changed()
        {
            Dictionary<int, ITSEditor> editorList = null;

            if (mLoading)
            {
                editorList = new Dictionary<int, ITSEditor>();
                foreach (var pair in mParmDict)
                {
                    DataRow row = null;
                    ITSEditor editor = pair.Value;

                    if (editor is ITSEditorNew)
                    {
                        row = ((ITSEditorNew)editor).DataSource as DataRow;
                    }
                    else if (editor is TSTextBox)
                    {
                        row = ((TSTextBox)editor).DataSource as DataRow;
                    }
                    else if (editor is TSCheckBox)
                    {
                        row = ((TSCheckBox)editor).DataSource as DataRow;
                    }

                    //需要重新计算的项
                    int enumVal = row["ParmCodeContent"] != DBNull.Value ? GlobalUtils.Convert_To_Int(row["ParmCodeContent"].ToString().Trim()) : 0;

                    // Codes of 0 or less, including a null column, are left out; when two editors
                    // share a code, the first one enumerated is kept.
                    if (0 < enumVal)
                    {
                        if (!editorList.ContainsKey(enumVal))
                        {
                            editorList.Add(enumVal, editor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the filter expression that limits the code items for the editor that raised the
        /// event and stores it in mParmValueCache. sender must be an ITSEditorNew bound to a
        /// DataRow.
        /// </summary>
        private void Attr_Modify_Color(object sender)
        {
            ITSEditorNew controlTemp;
            //缓存系统参数ID
            long parmId;
            long doorHeaderId;
            string paramCode;

            controlTemp = sender as ITSEditorNew;

            DataRow row = controlTemp.DataSource as DataRow;
            parmId = Convert.ToInt64(row["BOMDoorParmID"]);
            // mPageParam must be a Dictionary<string, string> holding BOMDoorHeaderID; the indexer
            // throws if the key is absent.
            doorHeaderId = Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]);
            paramCode = row["ParmCodeContent"].ToString().Trim();

            // Example: header 15 and parameter 42 give the key "15,42", the same form
            // Attr_FilterColorValue builds.
            string cacheKey = doorHeaderId + "," + parmId;
            // The lock serialises the remove-then-add on mParmValueCache, so two callers cannot both add the
            // same key.
            lock (mParmValueCache)
            {
                // Removing any existing entry first means each call rebuilds the filter from the
                // current table data.
                if (mParmValueCache.ContainsKey(cacheKey))
                {
                    mParmValueCache.Remove(cacheKey);
                }
                if (!mParmValueCache.ContainsKey(cacheKey))
                {
                    // First source: the item IDs stored for this exact parameter and door header;
                    // when there are any, they alone make the filter.
                    DataView dvTemp = (DataView)FltParamTableView(TSApplicationDBCommon.TSBD.BOM_DPA_DAT_EaveParmVar, new StringBuilder()
                        .AppendFormat("BOMDoorParmID={0} and BOMDoorHeaderID={1}", parmId, doorHeaderId).ToString());
                    int count = dvTemp.Count;
                    if (0 < count)
                    {
                        string temp = string.Empty;
                        foreach (DataRowView drv in dvTemp)
                        {
                            // IDs are joined with commas, so items 7 and 9 give "NCodeItemID in
                            // (7,9)".
                            if (string.Empty == temp)
                            {
                                temp = drv["NCodeItemID"].ToString();
                            }
                            else
                            {
                                temp += "," + drv["NCodeItemID"].ToString();
                            }
                        }

                        mParmValueCache.Add(cacheKey, new StringBuilder()
                            .AppendFormat("NCodeItemID in ({0})", temp).ToString());

                    }
                    else if (paramCode == "155")
                    {
                        // When no per-parameter rows exist, parameter code 155 takes every code
                        // item with ItemType=20.
                        string temp = string.Empty;

                        foreach (DataRowView drv in (DataView)FltParamTableView(TSApplicationDBCommon.TSBD.BD_NCO_TRA_CodeItem, "ItemType=20"))
                        {
                            if (string.Empty == temp)
                            {
                                temp = drv["NCodeItemID"].ToString();
                            }
                            else
                            {
                                temp += "," + drv["NCodeItemID"].ToString();
                            }
                        }
                        if (string.Empty != temp)
                        {
                            mParmValueCache.Add(cacheKey, new StringBuilder()
                                .AppendFormat("NCodeItemID in ({0})", temp).ToString());
                        }
                        else
                        {
                            // "0<>0" is a condition no row meets, so an empty source yields a
                            // filter that matches nothing rather than an empty, unrestricted one.
                            mParmValueCache.Add(cacheKey, "0<>0");
                        }
                    }
                    else
                    {
                        // Any other code takes the items of the code class that GetParmColors
                        // returns for the editor's field name.
                        string temp = string.Empty;

                        foreach (DataRowView drv in (DataView)FltParamTableView(TSApplicationDBCommon.TSBD.BD_NCO_DAT_CodeItem, "NCodeClassID=" +
                            GetParmColors(controlTemp.FieldName).ToString()))
                        {
                            if (string.Empty == temp)
                            {
                                temp = drv["NCodeItemID"].ToString();
                            }
                            else
                            {
                                temp += "," + drv["NCodeItemID"].ToString();
                            }
                        }

                        if (string.Empty != temp)
                        {
                            mParmValueCache.Add(cacheKey, new StringBuilder()
                                .AppendFormat("NCodeItemID in ({0})", temp).ToString());
                        }
                        else
                        {
                            mParmValueCache.Add(cacheKey, "0<>0");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the cached filter for this editor's parameter under the current door header, in
        /// the same "header,parm" key form used by Attr_Modify_Color.
        /// </summary>
        private string Attr_FilterColorValue(ITSEditorNew pEditor)
        {
            //缓存系统参数ID
            long parmId;
            long doorHeaderId;

            parmId = Convert.ToInt64((pEditor.DataSource as DataRow)["BOMDoorParmID"]);
            doorHeaderId = Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]);

            var key = doorHeaderId + "," + parmId;

            // Without a cached entry the result is an empty string, not a filter matching nothing.
            if (mParmValueCache.ContainsKey(key))
            {
                return mParmValueCache[key];
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
