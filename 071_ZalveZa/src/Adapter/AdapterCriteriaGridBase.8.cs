/*
 * Validates the rows of the criteria grid and turns them into a bracketed SQL condition string.
 * CheckButtons walks the bound grid rows and skips rows whose value column is blank. It requires a
 * value for every comparison except Empty and NotEmpty, requires that brackets balance, and
 * reports every problem in one message box. MakeGridCriteria passes the filtered field table and
 * the criteria table to MakeGridCriteriaByTable, which looks up each field's data type and emits
 * one clause per row, joined by that row's and/or logic. MakeGridCriteriaByMultiValue builds the
 * other comparisons, splitting multi-value rows and joining the single clauses from
 * MakeGridCriteriaBySignal. The shared isCriteriaInitialized flag decides whether the relation and
 * multi-value columns are read at all.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.UIBase;

namespace ZalveZa.Adapter
{
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        #region 条件检查

        /// <summary>
        /// Returns true when every checked row passes. Otherwise it returns false after showing a
        /// single message box, because errors are collected over all rows rather than stopping at
        /// the first one.
        /// </summary>
        private bool CheckButtons()
        {
            bool blnResult = true;
            string strBreakCode = string.Empty;
            int iBracketCount = 0;
            bool blnUniti = false;
            DataView dvConfigCriteria = null;

            dvConfigCriteria = new DataView(adapterCriteriaInitArgs.CriteriaConfig);
            try
            {
                // Grid rows are walked rather than table rows, so a row with no DataRowView behind
                // it is skipped.
                foreach (DataGridViewRow row in grdCriteria.Rows)
                {
                    DataRowView rowView = row.DataBoundItem as DataRowView;
                    if (rowView == null)
                    {
                        continue;
                    }
                    DataRow rowCurrent = rowView.Row;

                    // 值列为空的行不参与检查
                    if (string.IsNullOrWhiteSpace(grdCriteria.ValueColumn) == false && rowCurrent.Table.Columns.Contains(grdCriteria.ValueColumn))
                    {
                        if (rowCurrent[grdCriteria.ValueColumn].ToString().Trim() == "")
                        {
                            continue;
                        }
                    }

                    string strLeftBracket = string.Empty;
                    string strRightBracket = string.Empty;
                    string strRelation = string.Empty;   
                    string strCompare = string.Empty;
                    string strValue = string.Empty;

                    string strMultiLogic = string.Empty;

                    strLeftBracket = rowCurrent["FieldBracketLeft"].ToString().Trim();
                    strCompare = rowCurrent["FieldCompare"].ToString().Trim();
                    strValue = rowCurrent["FieldValue"].ToString().Trim();
                    strRightBracket = rowCurrent["FieldBracketRight"].ToString().Trim();
                    // Relation and multi-logic stay empty until criteria are initialized, so
                    // before then the multi-value check below can never fail.
                    if (isCriteriaInitialized)
                    {
                        strRelation = rowCurrent["CriteriaRelation"].ToString().Trim();
                        strMultiLogic = rowCurrent["FieldMultiLogic"].ToString().Trim();
                    }

                    // Empty and NotEmpty compare against nothing and need no value. Every other
                    // comparison is checked for a value here.
                    if (strCompare != "Empty" && strCompare != "NotEmpty")
                    {
                        if (strValue == "")
                        {
                            string strFieldName = row.Cells["FieldName"].Value.ToString().Trim();
                            strBreakCode = strBreakCode + (strBreakCode == "" ? "" : Environment.NewLine) + string.Format("", strFieldName);
                            blnResult = false;
                        }
                        // Relation "1" is the same flag MakeGridCriteriaByMultiValue uses for
                        // multi-value rows, and such a row must also name its joining logic.
                        if (strRelation == "1" && string.IsNullOrEmpty(strMultiLogic))
                        {
                            string strFieldName = row.Cells["FieldName"].Value.ToString().Trim();
                            strBreakCode = strBreakCode + (strBreakCode == "" ? "" : Environment.NewLine) + string.Format("", strFieldName);
                            blnResult = false;
                        }
                    }

                    // Keeps a running bracket depth, adding each row's left-bracket length minus
                    // its right-bracket length. Rows "((", ")", ")" give depths 2, 1, 0, which is
                    // balanced.
                    iBracketCount = iBracketCount + (strLeftBracket.Length - strRightBracket.Length);
                    // A negative depth at any row means a closing bracket came before its opening
                    // one, even if the total later returns to zero.
                    if (iBracketCount < 0)
                    {
                        // 右括号出现在左括号之前
                        blnUniti = true;
                        blnResult = false;
                    }
                }
            }
            finally
            {
                // 释放掉视图，避免出现报错！
                if (dvConfigCriteria != null)
                {
                    dvConfigCriteria.Dispose();
                }
            }

            // A nonzero final depth means unclosed brackets. For example, a single "(" with no ")"
            // ends at 1.
            if (iBracketCount != 0)
            {
                blnUniti = true;
                blnResult = false;
            }

            // The bracket message is added only once, however many rows went negative.
            if (blnUniti == true)
            {
                strBreakCode = strBreakCode + (strBreakCode == "" ? "" : Environment.NewLine) + "左右括号不匹配。";
            } // 括号匹配检查结束

            if (blnResult == false)
            {
                MessageBox.Show(strBreakCode);
            }

            return blnResult;
        }


        #endregion

        #region 条件设定

        /// <summary>
        /// Delegates to the presentation, which appends its own criteria to the caller's builder.
        /// </summary>
        protected virtual void MakeConfigCriteria(ref System.Text.StringBuilder criteria)
        {
            adapterCriteriaInitArgs.Presentation.MakeConfigCriteria(ref criteria);
        }

        /// <summary>
        /// 根据已经建立的数据表生成条件
        /// </summary>
        /// <returns></returns>
        protected virtual string MakeGridCriteria()
        {
            // PrepareCriteriaSelect runs before the build. The build then reads
            // dtCriteriaConfigFiltered as the field list and jgo as the criteria rows.
            PrepareCriteriaSelect();
            return MakeGridCriteriaByTable(dtCriteriaConfigFiltered, jgo);
        }

        /// <summary>
        /// 生成条件
        /// </summary>
        /// <param name="mdtFieldList">字段类别数据表</param>
        /// <param name="mdtGridCriteria">条件数据表</param>
        /// <returns></returns>
        public string MakeGridCriteriaByTable(DataTable mdtFieldList, DataTable mdtGridCriteria)
        {
            // Stays empty for a null criteria table, and also when no row produces a clause.
            string result = "";
            DataView dataViewAttribute = null;
            if (mdtGridCriteria == null)
            {
                return result;
            }
            // One view over the field list serves every row; only its RowFilter changes per row.
            dataViewAttribute = new DataView(mdtFieldList);
            try
            {
                int datacount = mdtGridCriteria.Rows.Count;
                string strFieldName = "";
                int i = 0;

                string strFieldLogic = "";
                string strCompareType = "";
                string strFieldValue = "";

                string strLeftBracket = "";
                string strRightBracket = "";

                string strCriteriaRelation = "";

                string strClauseCriteria = "";

                string strMultiValue = "";
                string strMultiLogic = "";

                string strFieldType = "";
                bool blnIsText = false;
                bool blnIsNText = false;

                for (i = 0; i <= datacount - 1; i++)
                {
                    DataRow dr = mdtGridCriteria.Rows[i];

                    // 值列为空的行不生成条件
                    if (string.IsNullOrWhiteSpace(grdCriteria.ValueColumn) == false && dr.Table.Columns.Contains(grdCriteria.ValueColumn))
                    {
                        if (dr[grdCriteria.ValueColumn].ToString().Trim() == "")
                        {
                            continue;
                        }
                    }

                    ///取得逻辑与或
                    strFieldLogic = dr["FieldLogic"].ToString().Trim();
                    //写上左括号
                    strLeftBracket = dr["FieldBracketLeft"].ToString().Trim();
                    strFieldName = dr["FieldName"].ToString().Trim();
                    ///取得比较方式
                    strCompareType = dr["FieldCompare"].ToString().Trim();
                    strFieldValue = dr["FieldValue"].ToString().Trim();
                    //写上右括号
                    strRightBracket = dr["FieldBracketRight"].ToString().Trim();

                    // Reset on every row so values from the previous row never carry into this one
                    // when the columns are not read.
                    strCriteriaRelation = string.Empty;
                    strMultiLogic = string.Empty;
                    strMultiValue = string.Empty;
                    if (isCriteriaInitialized)
                    {
                        strCriteriaRelation = dr["CriteriaRelation"].ToString().Trim();
                        strMultiLogic = dr["FieldMultiLogic"].ToString().Trim();
                        strMultiValue = dr["FieldMultiValue"].ToString().Trim();
                    }

                    // 第一个条件之前不需要逻辑与或
                    if (i == 0)
                    {
                        strFieldLogic = "";
                    }
                    // Text is the default, so a field that matches no row, or more than one, is
                    // treated as text with an empty data type.
                    blnIsText = true;

                    // 取得字段的数据类型
                    dataViewAttribute.RowFilter = "FieldName='" + strFieldName + "'";
                    strFieldType = "";
                    if (dataViewAttribute.Count == 1)
                    {
                        strFieldType = dataViewAttribute[0]["DataType"].ToString().Trim();
                        bool blnOther1, blnOther2;
                        // ParseDataType sets blnIsText from the type name; its other two outputs
                        // are not used here.
                        ZalveZa.Helper.WinFunction.ParseDataType(strFieldType, out blnIsText, out blnOther1, out blnOther2);
                    }
                    // Only t_nText takes the cast-based Empty and NotEmpty forms below.
                    blnIsNText = strFieldType == "t_nText";

                    // Padding keeps "and" or "or" apart from the neighbouring text; on the first
                    // row it becomes just two spaces.
                    strFieldLogic = " " + strFieldLogic + " ";

                    // For text fields Empty treats NULL and '' alike, so Name yields
                    // isnull(Name,'')=''. Non-text fields test only IS NULL.
                    if (strCompareType == "Empty")
                    {
                        if (blnIsNText)
                        {
                            // An ntext value counts as empty only when its byte length is under
                            // 8000 and its varchar(8000) cast trims to ''. NULL passes through
                            // isnull as length 0.
                            result = result + string.Format("{1}{2}(isnull(datalength({0}), 0) < 8000 and rtrim(cast({0} as varchar(8000))) = ''){3}",
                                strFieldName, strFieldLogic, strLeftBracket, strRightBracket);
                        }
                        else
                        {
                            result = result + strFieldLogic + strLeftBracket +
                                     (blnIsText ? "isnull(" + strFieldName + ",'')=''" : strFieldName + " is null ") + strRightBracket;
                        }
                    }
                    else if (strCompareType == "NotEmpty")
                    {
                        if (blnIsNText)
                        {
                            // The mirror of Empty: a value of more than 8000 bytes counts as
                            // non-empty without relying on the cast.
                            result = result + string.Format("{1}{2}(isnull(datalength({0}), 0) > 8000 or rtrim(cast({0} as varchar(8000))) <> ''){3}",
                                strFieldName, strFieldLogic, strLeftBracket, strRightBracket);
                        }
                        else
                        {
                            result = result + strFieldLogic + strLeftBracket +
                                     (blnIsText ? "isnull(" + strFieldName + ",'')<>''" : strFieldName + " is not null ") + strRightBracket;
                        }
                    }
                    else
                    {
                        // Every other comparison is built by the multi-value builder from the
                        // row's value, type and multi-value settings.
                        strClauseCriteria = MakeGridCriteriaByMultiValue(strFieldName, strCompareType, strFieldValue, blnIsText,
                            strFieldType, strCriteriaRelation, strMultiLogic, strMultiValue);

                        // An empty clause adds nothing for this row, not even its logic or
                        // brackets.
                        if (string.IsNullOrEmpty(strClauseCriteria) == false)
                        {
                            result = result + strFieldLogic + strLeftBracket + strClauseCriteria + strRightBracket;
                        }
                    }

                }//外层大循环结束处
            }
            finally
            {
                if (dataViewAttribute != null)
                {
                    dataViewAttribute.Dispose();
                }
            }
            // The joined clauses are wrapped in one outer pair of parentheses, so the result
            // combines with other criteria as a single unit.
            if (string.IsNullOrEmpty(result.Trim()) == false)
            {
                result = "(" + result + ")";
            }
            return result;
        }

        /// <summary>
        /// 根据单值或多值生成单个字段的条件
        /// </summary>
        private string MakeGridCriteriaByMultiValue(string strFieldName, string strCompareType, string strFieldValue, bool blnIsText, string strFieldType, string strCriteriaRelation, string strMultiLogic, string strMultiValue)
        {
            System.Text.StringBuilder strNewClauseCriteria = new System.Text.StringBuilder();
            string strAppend = string.Empty;
            bool blnIsMulti = false;
            string[] strArrMultiValue = null;
            string strSplit = null;

            // Multi mode needs initialization, relation "1" and a non-empty multi value. Otherwise
            // the single FieldValue is used.
            if (isCriteriaInitialized && strCriteriaRelation == "1" && string.IsNullOrEmpty(strMultiValue) == false)
            {
                blnIsMulti = true;
                // Values are separated by carriage returns, and empty pieces are skipped in the
                // loop below.
                strArrMultiValue = strMultiValue.Split('\r');
                // Multi logic "0" joins the values with or; any other value, including empty,
                // joins them with and.
                if (strMultiLogic == "0") { strSplit = " or "; } else { strSplit = " and "; }
            }

            if (strFieldType == "t_DTSmall" || strFieldType == "t_DT")
            {
                if (strCompareType == "<" || strCompareType == "<=")
                {
                    strAppend = string.Format("", strFieldName);
                }
            }

            if (blnIsMulti)
            {
                int j = 0;
                for (j = 0; j < strArrMultiValue.Length; j++)
                {
                    string strOperator = strArrMultiValue[j];
                    if (string.IsNullOrEmpty(strOperator))
                    {
                        continue;
                    }
                    // Each piece goes through the same single-value builder. A piece that yields
                    // no clause adds no separator either.
                    string strSingle = MakeGridCriteriaBySignal(strFieldName, strCompareType, strOperator, blnIsText, strFieldType);
                    if (string.IsNullOrEmpty(strSingle))
                    {
                        continue;
                    }
                    strNewClauseCriteria.Append(strSingle);
                    strNewClauseCriteria.Append(strSplit);
                }

                if (strNewClauseCriteria.Length > 0)
                {
                    // 去掉最后一个“and”或“or”
                    strNewClauseCriteria.Remove(strNewClauseCriteria.Length - strSplit.Length, strSplit.Length);
                    strNewClauseCriteria.Insert(0, "(");
                    strNewClauseCriteria.Append(")");
                    // A non-empty strAppend is placed inside a second outer pair of parentheses
                    // after the grouped values.
                    if (string.IsNullOrEmpty(strAppend) == false)
                    {
                        strNewClauseCriteria.Insert(0, "(");
                        strNewClauseCriteria.Append(strAppend);
                        strNewClauseCriteria.Append(")");
                    }
                }
            }
            else
            {
                // Single-value path: the clause is used as is, or wrapped together with strAppend
                // when that is set.
                string strSingle = MakeGridCriteriaBySignal(strFieldName, strCompareType, strFieldValue, blnIsText, strFieldType);
                if (string.IsNullOrEmpty(strSingle) == false)
                {
                    if (string.IsNullOrEmpty(strAppend))
                    {
                        strNewClauseCriteria.Append(strSingle);
                    }
                    else
                    {
                        strNewClauseCriteria.AppendFormat("({0}{1})", strSingle, strAppend);
                    }
                }
            }

            return strNewClauseCriteria.ToString();
        }

        /// <summary>
        /// Builds one comparison for one value. The comparison text is inserted verbatim after the
        /// field, and null fields are replaced by '' for text or 0 otherwise.
        /// </summary>
        private string MakeGridCriteriaBySignal(string strFieldName, string strCompareType, string strValue, bool blnIsText, string strFieldType)
        {
            string strResult = string.Empty;
            DateTime date;
            bool blnDateDone = false;

            if (string.IsNullOrEmpty(strValue) == false)
            {
                // Doubling single quotes keeps the value inside its SQL literal, so O'Neil becomes
                // O''Neil.
                strValue = strValue.Replace("'", "''");
            }

            // 非文本字段的值只有是数字时才不加引号
            bool blnQuote = blnIsText || IsNumericLiteral(strValue) == false;

            // Like and Not Like match anywhere in the field: value ab gives isnull(Name, '') Like
            // '%ab%'.
            if (strCompareType == "Like" || strCompareType == "Not Like")
            {
                strResult = string.Format("isnull({0}, '') {1} '%{2}%'", strFieldName, strCompareType, strValue);
            }
            else if (strCompareType == "Start With")
            {
                // Start With matches only a prefix: value ab gives isnull(Name, '') like 'ab%'.
                strResult = string.Format("isnull({0}, '') like '{1}%'", strFieldName, strValue);
            }
            else
            {
                // 日期类型需要按天处理
                if ((strFieldType == "t_DTSmall" || strFieldType == "t_DT") && string.IsNullOrEmpty(strValue) == false && DateTime.TryParse(strValue, out date))
                {
                    // Equality on a date that parses becomes a whole-day range: a value D gives a
                    // condition of at least D and below the following day, formatted yyyy-MM-dd.
                    if (strCompareType == "=")
                    {
                        strResult = string.Format("(isnull({0}, {1}) >= {2}{3}{2} and isnull({0}, {1}) < {2}{4}{2})", strFieldName, blnIsText ? "''" : "0", blnQuote ? "'" : "", strValue, date.AddDays(1).ToString("yyyy-MM-dd"));
                        blnDateDone = true;
                    }
                    else if (strCompareType == ">" && strValue.IndexOf(":") == -1)
                    {
                        // Greater-than on a date with no time part means after that whole day, so
                        // it becomes at least the following day. Quoting here follows blnIsText.
                        strResult = string.Format("isnull({0}, {1}) >= {2}{3}{2}", strFieldName, blnIsText ? "''" : "0", blnIsText ? "'" : "", date.AddDays(1).ToString("yyyy-MM-dd"));
                        blnDateDone = true;
                    }
                }

                // Generic form for all remaining cases. A non-text Qty with > 5 gives isnull(Qty,
                // 0) > 5, while text Name with = ab gives isnull(Name, '') = 'ab'.
                if (blnDateDone == false)
                {
                    strResult = string.Format("isnull({0}, {1}) {2} {3}{4}{3}", strFieldName, blnIsText ? "''" : "0", strCompareType, blnQuote ? "'" : "", strValue);
                }
            }

            return strResult;
        }

        /// <summary>
        /// True only for a non-empty string that parses as a decimal under the invariant culture
        /// with float style. "1.5" and "1e3" pass, but "1,5" does not, since thousands separators
        /// are not allowed.
        /// </summary>
        private static bool IsNumericLiteral(string strValue)
        {
            decimal number;
            return string.IsNullOrEmpty(strValue) == false
                && decimal.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }
        #endregion
    }
}
