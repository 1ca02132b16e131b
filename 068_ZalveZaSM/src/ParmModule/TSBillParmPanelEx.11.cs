/*
 * Parses parameter formulas into identifier tokens, keeps parameter check boxes in step with one
 * another, and builds per-parameter row filter strings for the door BOM parameter panel.
 * GetEffectList and GetParmByFormula share one token pattern and compare names in lower case.
 * ValuesChanged and GetDictEditor walk the editors in trn, and both do nothing unless trk is set.
 * valueChanged builds filter text into the shared dictionary tsw under a "header,parm" key, and
 * both GetLimitValue overloads read it back by the same key, returning an empty string until
 * valueChanged has stored one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using ZalveZa.WP;
using ZalveZa.BaseType;
using ZalveZa.SM;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.SLDBAction;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// 得到公式中要计算的参数列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetEffectList()
        {
            System.Text.RegularExpressions.Regex reg = new Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            DataTable dtParmFormula = null;
            GetParmValueTable(out dtParmFormula);
            List<string> listBOMParmCode = new List<string>();
            List<string> listUseStr = new List<string>();
            foreach (DataRow dr in dtParmFormula.Rows)
            {
                // Codes are stored trimmed and lower-cased so that formula tokens can be matched
                // against them without regard to case.
                listBOMParmCode.Add(dr["BOMParmCode"].ToString().Trim().ToLower());
            }
            //门参数公式中用到的参数
            string parmFormula = "";
            bool useSpecialParmFormula = false;
            int doorParmUseType = 0;
            foreach (DataRow dr in dtParmFormula.Rows)
            {
                // A null flag counts as false, so the row falls back to BOMDoorParmFormula.
                useSpecialParmFormula = dr["UseSpecialParmFormula"] != System.DBNull.Value && (bool)dr["UseSpecialParmFormula"];
                // A null use type counts as 0; only rows with type 2 are scanned, and all others
                // are skipped.
                doorParmUseType = dr["DoorParmUseType"] != System.DBNull.Value ? (int)dr["DoorParmUseType"] : 0;
                if (doorParmUseType != 2)
                    continue;

                // The formula is reset for each row, so text from an earlier row never carries
                // over.
                parmFormula = "";
                if (useSpecialParmFormula)
                    parmFormula = dr["ParamFormula"].ToString().Trim();
                else
                    parmFormula = dr["BOMDoorParmFormula"].ToString().Trim();

                Match m = reg.Match(parmFormula);
                while (m.Success)
                {
                    string paramName = m.Value.ToString();
                    // The duplicate test uses lower case, matching what the list stores, so each
                    // code is added only once.
                    if (listBOMParmCode.Contains(paramName.ToLower()) && !listUseStr.Contains(paramName.ToLower()))
                        listUseStr.Add(paramName.ToLower());
                    m = m.NextMatch();
                }
            }
            // trv is replaced with a new list of lower-case codes in the order they first appear,
            // holding only tokens that are known BOMParmCode values.
            trv = listUseStr;
        }

        /// <summary>
        /// 根据合页新公式里面的内容提取参数列表
        /// </summary>
        /// <param name="parmFormula"> 公式 </param>
        /// <param name="listUseParamName"> 参数编号集合 </param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetParmByFormula(string parmFormula, List<string> listUseParamName)
        {
            // Same token rule as GetEffectList; listUseParamName must hold lower-case names,
            // because each token is lowered before the lookup.
            List<string> result = new List<string>();
            System.Text.RegularExpressions.Regex reg = new Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            Match m = reg.Match(parmFormula);
            while (m.Success)
            {
                string paramName = m.Value.ToString();
                if (listUseParamName.Contains(paramName.ToLower()) && !result.Contains(paramName.ToLower()))
                    result.Add(paramName.ToLower());
                m = m.NextMatch();
            }
            return result;
        }

        /// <summary>
        /// 根据参数类型设置勾选框参数的值
        /// </summary>
        /// <param name="eventType"> 参数类型 </param>
        /// <param name="isLoad"> 是否勾选 </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValuesChanged(int eventType, Boolean isLoad)
        {
            // Nothing happens unless trk is set, and only the three event codes below have any
            // effect.
            if (!trk)
                return;
            if (eventType != 131 && eventType != 132 && eventType != 137)
                return;

            // At most one of the three flags is true, because each one needs eventType to equal
            // its own code; for eventType 132 with isLoad true, the 132 boxes are checked and the
            // 131 and 137 boxes are cleared.
            bool checked137 = eventType == 137 & isLoad;
            bool checked132 = eventType == 132 & isLoad;
            bool checked131 = eventType == 131 & isLoad;

            // Each editor's bound DataRow decides which code it carries, through its
            // ParmCodeContent column.
            foreach (KeyValuePair<string, ITSEditor> KeyValue in trn)
            {
                ITSEditor editorTemp = KeyValue.Value;
                DataRow dr = null;
                if (editorTemp is ITSEditorNew)
                {
                    dr = ((ITSEditorNew)editorTemp).GetData() as DataRow;
                }
                else if (editorTemp is TSTextBox)
                {
                    dr = ((TSTextBox)editorTemp).GetData() as DataRow;
                }
                else if (editorTemp is TSCheckBox)
                {
                    dr = ((TSCheckBox)editorTemp).GetData() as DataRow;
                }

                int values = 0;
                // A null ParmCodeContent gives 0, which matches none of the codes; text that is
                // not numeric makes Convert.ToInt32 throw.
                if (dr["ParmCodeContent"] != System.DBNull.Value)
                    values = Convert.ToInt32(dr["ParmCodeContent"].ToString().Trim());

                // The ttt handler is detached while Checked is set and then attached again, so
                // this change from code does not raise ttt as if the user had clicked.
                if (values == 137)//获取测量值
                {
                    ((TSCheckBox)editorTemp).CheckedChanged -= new EventHandler(ttt);
                    ((TSCheckBox)editorTemp).Checked = checked137;
                    ((TSCheckBox)editorTemp).CheckedChanged += new EventHandler(ttt);
                }
                if (values == 131)//获取
                {
                    ((TSCheckBox)editorTemp).CheckedChanged -= new EventHandler(ttt);
                    ((TSCheckBox)editorTemp).Checked = checked131;
                    ((TSCheckBox)editorTemp).CheckedChanged += new EventHandler(ttt);
                }
                if (values == 132)//增减
                {
                    ((TSCheckBox)editorTemp).CheckedChanged -= new EventHandler(ttt);
                    ((TSCheckBox)editorTemp).Checked = checked132;
                    ((TSCheckBox)editorTemp).CheckedChanged += new EventHandler(ttt);
                }
            }
        }

        /// <summary>
        /// 按参数类型收集编辑器
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetDictEditor()
        {
            // Does nothing unless trk is set, the same gate ValuesChanged uses.
            if (!trk)
                return;

            Dictionary<int, ITSEditor> dictEditor = new Dictionary<int, ITSEditor>();

            foreach (KeyValuePair<string, ITSEditor> KeyValue in trn)
            {
                ITSEditor editorTemp = KeyValue.Value;
                DataRow dr = null;
                if (editorTemp is ITSEditorNew)
                {
                    dr = ((ITSEditorNew)editorTemp).GetData() as DataRow;
                }
                else if (editorTemp is TSTextBox)
                {
                    dr = ((TSTextBox)editorTemp).GetData() as DataRow;
                }
                else if (editorTemp is TSCheckBox)
                {
                    dr = ((TSCheckBox)editorTemp).GetData() as DataRow;
                }

                int values = 0;
                if (dr["ParmCodeContent"] != System.DBNull.Value)
                    values = Convert.ToInt32(dr["ParmCodeContent"].ToString().Trim());

                // Editors with no code or a code of 0 or less are left out.
                if (values <= 0)
                    continue;
                // When several editors share a code, only the first one seen in trn is kept.
                if (!dictEditor.ContainsKey(values))
                    dictEditor.Add(values, editorTemp);
            }
        }

        /// <summary>
        /// 参数值改变时，重新生成该参数可选项的过滤条件
        /// </summary>
        /// <param name="sender"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void valueChanged(object sender)
        {
            ITSEditorNew editor = sender as ITSEditorNew;
            // The editor's data must be a DataRow holding BOMDoorParmID, ParmCodeContent and
            // ClassifyOptionID.
            DataRow dr = editor.GetData() as DataRow;
            long BOMDoorParmCodeId = dr["BOMDoorParmID"].ToInt64();
            long BOMDoorHeaderID = 0;
            if (((Dictionary<string, string>)mPageParam).ContainsKey("BOMDoorHeaderID"))
                BOMDoorHeaderID = (((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]).ToInt64();
            string ParmCodeContent = dr["ParmCodeContent"].ToString().Trim();
            // Without a door header ID no filter is built, so GetLimitValue keeps returning
            // whatever was cached for that key, or an empty string.
            if (BOMDoorHeaderID == 0)
                return;

            // Header ID first, then parameter ID: header 12 and parameter 5 give "12,5", and
            // GetLimitValue(long, long) builds its key in the same order.
            string dickey = BOMDoorHeaderID + "," + BOMDoorParmCodeId;
            // The lock keeps the remove-and-rebuild of this key and the append below together as
            // one step on tsw.
            lock (tsw)
            {
                if (tsw.ContainsKey(dickey))
                {
                    // Any earlier entry is dropped so the filter is built again from current data
                    // each time the value changes.
                    tsw.Remove(dickey);
                }
                if (!tsw.ContainsKey(dickey))
                {
                    DataView dv = (DataView)MaintainDataView.GetColl(1002500,
                    "BOMDoorParmID=" + BOMDoorParmCodeId + " and BOMDoorHeaderID=" + BOMDoorHeaderID);
                    // Items configured for this exact header and parameter come first; the
                    // ParmCodeContent cases below are used only when there are none.
                    if (dv.Count > 0)
                    {
                        string NCodeItemIDTemp = "";
                        foreach (DataRowView drv in dv)
                        {
                            if (!String.IsNullOrEmpty(NCodeItemIDTemp))
                                NCodeItemIDTemp = NCodeItemIDTemp + ",";
                            NCodeItemIDTemp = NCodeItemIDTemp + drv["NCodeItemID"].ToString();
                        }
                        // Item IDs 3 and 7 give "NCodeItemID in (3,7)".
                        tsw.Add(dickey, "NCodeItemID in (" + NCodeItemIDTemp + ")");
                    }
                    else if (ParmCodeContent == "155")//自动门组件
                    {
                        string NCodeItemIDTemp = "";
                        foreach (DataRowView drv in MaintainDataView.GetColl(1001600, "ItemType=20 or BOMDoorHeaderType=3"))
                        {
                            if (!String.IsNullOrEmpty(NCodeItemIDTemp))
                                NCodeItemIDTemp = NCodeItemIDTemp + ",";
                            NCodeItemIDTemp = NCodeItemIDTemp + drv["NCodeItemID"].ToString();
                        }
                        if (String.IsNullOrEmpty(NCodeItemIDTemp))
                            tsw.Add(dickey, "0<>0");
                        else
                            tsw.Add(dickey, "NCodeItemID in (" + NCodeItemIDTemp + ")");

                    }
                    else if (ParmCodeContent == "160")//手动装配
                    {
                        string NCodeItemIDTemp = "";
                        foreach (DataRowView drv in MaintainDataView.GetColl(1001600, "ItemType=0"))
                        {
                            if (!String.IsNullOrEmpty(NCodeItemIDTemp))
                                NCodeItemIDTemp = NCodeItemIDTemp + ",";
                            NCodeItemIDTemp = NCodeItemIDTemp + drv["NCodeItemID"].ToString();
                        }
                        if (String.IsNullOrEmpty(NCodeItemIDTemp))
                            tsw.Add(dickey, "0<>0");
                        else
                            tsw.Add(dickey, "NCodeItemID in (" + NCodeItemIDTemp + ")");
                    }
                    else
                    {
                        string NCodeItemIDTemp = "";
                        // The class ID used here comes from the editor's TsLiufanzhuanjiaoError
                        // result.
                        foreach (DataRowView drv in MaintainDataView.GetColl(30300, "NCodeClassID=" + editor.TsLiufanzhuanjiaoError().ToString()))
                        {
                            if (!String.IsNullOrEmpty(NCodeItemIDTemp))
                                NCodeItemIDTemp = NCodeItemIDTemp + ",";
                            NCodeItemIDTemp = NCodeItemIDTemp + drv["NCodeItemID"].ToString();
                        }
                        if (String.IsNullOrEmpty(NCodeItemIDTemp))
                            tsw.Add(dickey, "0<>0");
                        else
                            tsw.Add(dickey, "NCodeItemID in (" + NCodeItemIDTemp + ")");
                    }
                }
                long ClassifyOptionID;
                // A null ClassifyOptionID counts as 0, and then no extra condition is added.
                if (dr["ClassifyOptionID"] != DBNull.Value)
                    ClassifyOptionID = dr["ClassifyOptionID"].ToInt64();
                else
                    ClassifyOptionID = 0;

                string NCodeItemIDString2 = "";

                if (ClassifyOptionID != 0)
                {
                    // The view's filter is set to the direct children of the option, and the
                    // recursive helper turns those into leaf item IDs.
                    DataView dv = (DataView)MaintainDataView.GetColl(1002000, "");
                    dv.RowFilter = "fTVParentItemID=" + ClassifyOptionID;
                    foreach (long ItemIDFtemp in getFItemIDListByDataView(dv))
                    {

                        if (NCodeItemIDString2 != "" && NCodeItemIDString2 != null)
                            NCodeItemIDString2 += ",";

                        NCodeItemIDString2 += ItemIDFtemp;
                    }
                }

                // The leaf IDs are added with " and ", for example "NCodeItemID in (3,7) and
                // ItemPropertyNCodeID01 in (40,41)".
                if (NCodeItemIDString2 != "" && NCodeItemIDString2 != null)
                {
                    String Temp = "ItemPropertyNCodeID01 in (" + NCodeItemIDString2 + ")";
                    if (tsw.ContainsKey(dickey))
                    {
                        if (tsw[dickey] != "")
                            tsw[dickey] += " and ";
                        tsw[dickey] += Temp;
                    }
                    else
                        tsw.Add(dickey, Temp);
                }
            }
        }

        /// <summary>
        /// 获取分层分角目录条件过滤
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<long> getFItemIDListByDataView(DataView itemList)
        {
            // Walks the tree by fTVParentItemID: a row that has children is replaced by the leaf
            // IDs below it, and a row with no children is added as it is.
            List<long> _itemIDList = new List<long>();
            DataView orderView = itemList;

            foreach (var r in orderView)
            {
                long itemid = Convert.ToInt64(((DataRowView)r)["fTVItemID"]);
                // The same DataView is filtered again and passed down, so callers should expect
                // its RowFilter to be changed by this method.
                orderView.RowFilter = "fTVParentItemID=" + itemid;
                if (orderView.Count > 0)
                {
                    _itemIDList.AddRange(getFItemIDListByDataView(orderView));
                    continue;
                }
                _itemIDList.Add(itemid);
            }
            return _itemIDList;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLimitValue(ITSEditorNew editor)
        {
            // The parameter ID comes from the editor's bound DataRow, as in valueChanged.
            long BOMDoorParmID = (editor.GetData() as DataRow)["BOMDoorParmID"].ToInt64();
            // Like valueChanged, a missing BOMDoorHeaderID is treated as 0.
            long BOMDoorHeaderID = 0;
            if (((Dictionary<string, string>)mPageParam).ContainsKey("BOMDoorHeaderID"))
                BOMDoorHeaderID = (((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]).ToInt64();
            // The key parts are worked out the same way valueChanged works them out, so the lookup
            // finds the entry valueChanged stored.
            return GetLimitValue(BOMDoorParmID, BOMDoorHeaderID);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLimitValue(long lBOMDoorParmID, long lBOMDoorHeaderID)
        {
            string dickey = lBOMDoorHeaderID + "," + lBOMDoorParmID;
            // Returns an empty string when valueChanged has not yet stored a filter for this
            // header and parameter pair.
            return !tsw.ContainsKey(dickey) ? "" : tsw[dickey];
        }
    }
}
