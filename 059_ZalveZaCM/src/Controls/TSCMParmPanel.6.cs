/*
 * Part of a parameter-panel user control that moves door-parameter values between its editing
 * controls and tables or strings. Each editor in mcz carries its parameter definition row in Tag.
 * GetParmValue reads the editors out into a table, SetParmValue writes them back by matching
 * BOMDoorParmID, and GetParmValuesStr flattens them into carriage-return-separated code and value
 * strings. mef runs a stored procedure for one door header, and meg stores in mdg the parameter
 * codes that formulas refer to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.Controls;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.Controls
{
    public partial class TSCMParmPanel:UserControl
    {
        public List<ITSEditor> ParmEditorCollection
        {
            get
            {
                // A new list is built on every read from the values of mdl, in dictionary
                // enumeration order, so adding to or removing from the returned list leaves mdl
                // unchanged.
                List<ITSEditor> editorcollection = new List<ITSEditor>();
                foreach(KeyValuePair<string,ITSEditor> kv in mdl)
                {
                    editorcollection.Add(kv.Value);
                }

                return editorcollection;
            }
        }

        #region 获取参数对应的值表
        /// <summary>
        /// Builds a one-row parameter table for the stored-procedure call and returns the view it
        /// hands back through dvResult.
        /// </summary>
        private DataView mef(long bomDoorHeaderID)
        {
            DataSet dsResult = null;
            DataView dvResult = null;
            DataTable dtParams = new DataTable();
            dtParams.Columns.Add("BOMHeaderID", typeof(long));
            dtParams.Columns.Add("BOMDoorHeaderID", typeof(long));
            DataRow drTmp = dtParams.NewRow();

            // When mcx is 0, BOMHeaderID stays DBNull instead of being sent as 0; the string value
            // is converted by the row to the column's long type.
            if(mcx != 0)
            {
                drTmp["BOMHeaderID"] = mcx.ToString();
            }
            drTmp["BOMDoorHeaderID"] = bomDoorHeaderID;
            dtParams.Rows.Add(drTmp);
            dtParams.AcceptChanges();
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dtParams, ref dvResult, ref dsResult);
            return dvResult;
        }
        #endregion 获取参数对应的值表

        #region 获取页面各个编辑控件的值序列
        public DataTable GetParmValue()
        {
            // Returns null rather than an empty table while mcy is unset, so callers must check
            // for null.
            if (this.mcy == null)
                return null;

            // Clone copies only the schema of mcy's table, and the added column holds each
            // control's current value as text.
            DataTable dtParams = mcy.Table.Clone();
            dtParams.Columns.Add("BOMDoorParmValue", typeof(string));

            // One row is added per control in mcz order; every item that is not a TSCheckBox is
            // treated as a TSEditor, and each Tag must hold a DataRow whose columns fit that
            // schema.
            foreach (object xrs in mcz)
            {
                if (xrs is TSCheckBox)
                {
                    TSCheckBox cbOperate = xrs as TSCheckBox;//获取checkBox控件

                    DataRow dr = cbOperate.Tag as DataRow;

                    dtParams.ImportRow(dr);
                    // ImportRow copies the Tag row, so the value is set on the last row, which is
                    // that copy; a bool stored in the string column becomes "True" or "False".
                    dtParams.Rows[dtParams.Rows.Count - 1]["BOMDoorParmValue"] = cbOperate.Checked;
                }
                else
                {
                    TSEditor txtControl = xrs as TSEditor;//获取文本控件，如需扩展添加控件，统一成一个集合，以自动对象判断
                    DataRow dr = txtControl.Tag as DataRow;

                    dtParams.ImportRow(dr);
                    dtParams.Rows[dtParams.Rows.Count - 1]["BOMDoorParmValue"] = txtControl.Text;
                }
            }

            return dtParams;
        }
        #endregion 获取页面各个编辑控件的值序列

        #region 根据值集，在界面上设置好各个控件的值
        public void SetParmValue(DataTable dtParmValue)
        {
            // Reuses one DataView and changes its RowFilter for each control, so the table is
            // scanned once per control.
            using (DataView dv = new DataView(dtParmValue))
            {
                foreach (object xrs in mcz)
                {
                    if (xrs is TSCheckBox)
                    {
                        TSCheckBox cbOperate = xrs as TSCheckBox;//获取checkBox控件

                        long bomParmID = Convert.ToInt64((cbOperate.Tag as DataRow)["BOMDoorParmID"]);

                        dv.RowFilter = "BOMDoorParmID=" + bomParmID;

                        // A control with no matching row keeps its current value. DBNull unchecks
                        // the box; otherwise the text goes through Convert.ToBoolean, which
                        // accepts "True"/"False" as written by GetParmValue but throws on text
                        // such as "1".
                        if (dv.Count > 0)
                            cbOperate.Checked = dv[0]["BOMDoorParmValue"] != DBNull.Value && Convert.ToBoolean(Convert.ToString(dv[0]["BOMDoorParmValue"]));
                    }
                    else
                    {
                        TSEditor txtControl = xrs as TSEditor;//获取文本控件，如需扩展添加控件，统一成一个集合，以自动对象判断

                        long bomParmID = Convert.ToInt64((txtControl.Tag as DataRow)["BOMDoorParmID"]);

                        dv.RowFilter = "BOMDoorParmID=" + bomParmID;

                        if (dv.Count > 0)
                            txtControl.Value4DB = dv[0]["BOMDoorParmValue"];
                    }
                }
            }
        }
        #endregion 根据值集，在界面上设置好各个控件的值

        public void SetGlassStyle(string strValue)
        {
            //设置玻璃款式
            if (mdc.ContainsKey(15))
                mdc[15].Value4DB = strValue;
        }

        public void SetDirect(string strValue)
        {
            if (mdc.ContainsKey(28))
                mdc[28].Value4DB = strValue;
        }

        public void SetLock(string strValue)
        {
            if (mdc.ContainsKey(27))
                mdc[27].Value4DB = strValue;
        }

        #region 取得参数编码、参数值序列
        public void GetParmValuesStr(out String strCodes, out String strValues, out String strBOMDoorParmIsVerifyStr)
        {
            strCodes = "";
            strValues = "";
            strBOMDoorParmIsVerifyStr = "";
            // With mcy unset, all three outputs stay empty strings.
            if (mcy == null)
                return;
            DataTable dtBOMDoorParmInfo = mcy.Table.Clone();
            dtBOMDoorParmInfo.Columns.Add("BOMDoorParmValue", typeof(string));
            foreach (ITSEditor ctl in mcz)
            {
                if (ctl is TSCheckBox)
                {
                    TSCheckBox cbOperate = ctl as TSCheckBox;//获取checkBox控件
                    DataRow dr = cbOperate.Tag as DataRow;

                    // Controls whose definition has an empty BOMParmCode are skipped and add
                    // nothing to any of the three strings.
                    if (dr["BOMParmCode"].ToString() == "")
                        continue;

                    // A ParmCodeContent that is not a whole number makes Convert.ToInt32 throw,
                    // even in this checkbox branch.
                    int coverType = dr["ParmCodeContent"] != DBNull.Value ? Convert.ToInt32(dr["ParmCodeContent"].ToString().Trim()) : 0;

                    // The separator goes before every entry except the first, keeping the three
                    // strings aligned by position. Example: a checked box with code A and an
                    // editor with code B showing 5 give "A\rB", "1\r5" and "0\r0".
                    if (strCodes != "")
                    {
                        strCodes = strCodes + "\r";
                        strValues = strValues + "\r";
                        strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "\r";
                    }

                    strCodes = strCodes + dr["BOMParmCode"].ToString().Trim();
                    strValues = strValues + (cbOperate.Checked ? 1 : 0);
                    strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "0";
                }
                else
                {
                    TSEditor txtControl = ctl as TSEditor;//获取文本控件，如需扩展添加控件，统一成一个集合，以自动对象判断
                    DataRow dr = txtControl.Tag as DataRow;

                    if (dr["BOMParmCode"].ToString() == "")
                        continue;

                    int coverType = dr["ParmCodeContent"] != DBNull.Value ? Convert.ToInt32(dr["ParmCodeContent"].ToString().Trim()) : 0;

                    if (strCodes != "")
                    {
                        strCodes = strCodes + "\r";
                        strValues = strValues + "\r";
                        strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "\r";
                    }

                    strCodes = strCodes + dr["BOMParmCode"].ToString().Trim();

                    // For ParmCodeContent 100 through 109, the stored Value4DB is sent instead of
                    // the displayed text when it is not null; all other cases use the trimmed
                    // Text.
                    if (coverType >= 100 && coverType <= 109 && txtControl.Value4DB != null)
                        strValues = strValues + txtControl.Value4DB.ToString().Trim();
                    else
                        strValues = strValues + txtControl.Text.Trim();

                    strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "0";
                }
            }
        }

        /// <summary>
        /// Appends the picture panel's glass style, put mode and open mode as codes KS, PL and KQ,
        /// in that order, after the editor entries. Empty or null values are left out, and
        /// tscmPicturePanel must not be null.
        /// </summary>
        public void GetParmValuesStr(out String strCodes, out String strValues, out String strBOMDoorParmIsVerifyStr, TSCMPicturePanel tscmPicturePanel)
        {
            GetParmValuesStr(out strCodes, out strValues, out strBOMDoorParmIsVerifyStr);

            string strKSValue = tscmPicturePanel.GlassStyleValue;
            if (strKSValue != null && strKSValue != "")
            {
                // The same separator rule applies, so an empty editor list with only KS set gives
                // codes "KS", not "\rKS".
                if (strCodes != "")
                {
                    strCodes = strCodes + "\r";
                    strValues = strValues + "\r";
                    strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "\r";
                }

                strCodes = strCodes + "KS";
                strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "0";
                strValues = strValues + strKSValue;
            }

            string strPLValue = tscmPicturePanel.PutModeValue;
            if (strPLValue != null && strPLValue != "")
            {
                if (strCodes != "")
                {
                    strCodes = strCodes + "\r";
                    strValues = strValues + "\r";
                    strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "\r";
                }

                strCodes = strCodes + "PL";
                strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "0";
                strValues = strValues + strPLValue;
            }

            string strKQValue = tscmPicturePanel.OpenModeValue;
            if (strKQValue != null && strKQValue != "")
            {
                if (strCodes != "")
                {
                    strCodes = strCodes + "\r";
                    strValues = strValues + "\r";
                    strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "\r";
                }

                strCodes = strCodes + "KQ";
                strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "0";
                strValues = strValues + strKQValue;
            }
        }
        #endregion 取得参数编码、参数值序列

        #region 取得公式中引用的参数编码
        private void meg()
        {
            DataTable dtResult = null;
            List<string> lisValidCode = null;
            List<string> lisFormulaCodes = null;
            // The upper-cased codes of every row form the set of known codes; matching against it
            // is therefore case-insensitive.
            GetParmValueTable(out dtResult);
            lisValidCode = new List<string>();
            lisFormulaCodes = new List<string>();

            foreach (DataRow xrs in dtResult.Rows)
            {
                lisValidCode.Add(xrs["BOMParmCode"].ToString().Trim().ToUpper());
            }

            foreach (DataRow xrs in dtResult.Rows)
            {
                bool isSpecialFormula = xrs["UseSpecialParmFormula"] != DBNull.Value && Convert.ToBoolean(xrs["UseSpecialParmFormula"]);
                int useType = xrs["DoorParmUseType"] != DBNull.Value ? Convert.ToInt32(xrs["DoorParmUseType"]) : 0;
                // Only rows whose DoorParmUseType is 2 have their formula scanned, and a DBNull
                // type counts as 0.
                if (useType != 2)
                    continue;

                String strFormula = String.Empty;
                // UseSpecialParmFormula decides whether the formula comes from ParamFormula or
                // BOMDoorParmFormula.
                if (isSpecialFormula)
                    strFormula = xrs["ParamFormula"].ToString().Trim();
                else
                    strFormula = xrs["BOMDoorParmFormula"].ToString().Trim();

                // Tokens start with a letter, underscore or CJK character, and digits may follow.
                // For "W*2+h_1" with known codes W and H_1 the matches are "W" and "h_1", and the
                // standalone "2" is never matched.
                Match match = new Regex("[A-Za-z_\\u4E00-\\uFA29]+[0-9A-Za-z_\\u4E00-\\uFA29]*", RegexOptions.IgnoreCase).Match(strFormula);
                while (match.Success)
                {
                    String code = match.Value;
                    // Unknown tokens are dropped and duplicates are kept once, so the list holds
                    // upper-case codes in order of first appearance across the formulas.
                    if (lisValidCode.Contains(code.ToUpper()) && !lisFormulaCodes.Contains(code.ToUpper()))
                        lisFormulaCodes.Add(code.ToUpper());
                    match = match.NextMatch();
                }
            }

            // Each call replaces mdg with a new list rather than adding to the old one.
            mdg = lisFormulaCodes;
        }
        #endregion 取得公式中引用的参数编码

        protected override void Dispose(bool disposing)
        {
            // mdq is disposed only on an explicit dispose, not during finalization, before the
            // base control releases its own resources.
            if (disposing && (this.mdq != null))
                this.mdq.Dispose();
            
            base.Dispose(disposing);
        }
    }
}
