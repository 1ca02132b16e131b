/*
 * These static helpers keep a grid row's quantity pairs and conversion rate consistent after a
 * cell edit. They read the bound DataRow and write results into the matching DataGridViewRow
 * cells, never into the row. Rates come from a formula string evaluated as an ADO.NET DataColumn
 * expression on a throwaway DataTable, so the caller's table gets no extra columns. The
 * ComputeSndUOMRate overloads chain together: default field names, then a row-reading overload,
 * then a pure evaluator over fixed variables. ConvertUOMQty picks its action from which column was
 * edited. No state is shared between calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// Holds static methods only and has no fields. Every public method takes the edited column
    /// name so it can decide whether it has anything to do.
    /// </summary>
    public class UOMFormula
    {
        /// <summary>
        /// 依公式自动计算Qty
        /// </summary>
        /// <param name="drData">数据行</param>
        /// <param name="strColumnName">字段名称</param>
        /// <param name="gridRow">网格对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ComputeSndQtyByFormula(DataRow drData, string strColumnName, DataGridViewRow gridRow)
        {
            string strConvertRateFormula;

            // A null row makes the method do nothing, so callers need no check of their own.
            if (drData == null)
            {
                return;
            }
            if (!drData.Table.Columns.Contains("ConvertRateFormula"))
            {
                return;
            }

            #region 有公式且需要计算的栏位
            if (drData["ConvertRateFormula"] == DBNull.Value)
            {
                return;
            }
            // TrimEnd with an empty char array trims trailing whitespace, so a formula made only
            // of blanks counts as empty and ends the method.
            strConvertRateFormula = drData["ConvertRateFormula"].ToString().TrimEnd(new char[] { });
            if (strConvertRateFormula == "")
            {
                return;
            }
            // The formula is evaluated only when it refers to the edited column in brackets. The
            // check ignores case: editing "Qty" matches a formula containing "[QTY] * 2". A
            // formula that names the column without brackets does not match.
            if (strConvertRateFormula.ToLower().IndexOf(("[" + strColumnName + "]").ToLower()) < 0)
            {
                return;
            }
            #endregion

            #region 数量系数
            // Clone copies the schema but no rows. The current values are copied into a fresh row,
            // so the expression sees the edited data while the caller's table gets no new column
            // or row.
            DataTable dt = (DataTable)drData.Table.Clone();
            DataRow dr = dt.NewRow();
            dr.ItemArray = drData.ItemArray;
            dt.Rows.Add(dr);
            // The computed column is added after the row is in the table, so its expression is
            // evaluated against that row. A formula that fails to parse or evaluate throws from
            // here, because nothing in this method catches it.
            dt.Columns.Add("_ComputeTemp", typeof(decimal));
            dt.Columns["_ComputeTemp"].Expression = strConvertRateFormula;

            // A DBNull result leaves the grid as it was.
            if (dr["_ComputeTemp"] == DBNull.Value)
            {
                return;
            }
            // This check runs after evaluation, so a bad formula still throws even when the table
            // has no SndUOMRate column.
            if (!drData.Table.Columns.Contains("SndUOMRate"))
            {
                return;
            }
            decimal decSndRate = Convert.ToDecimal(dr["_ComputeTemp"]);
            // Only the grid cell receives the value. The source DataRow is read here but not
            // assigned.
            gridRow.Cells["SndUOMRate"].Value = decSndRate;
            #endregion
        }

        /// <summary>
        /// 转换换算数量/数量
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConvertUOMQty(DataRow drData, string strColumnName, DataGridViewRow gridRow
            , string strQtyFieldName1
            , string strQtyFieldName2
            , string strQtyFieldName3
            , string strQtyFieldName4
            )
        {
            // drData must not be null, because its table is used at once. All three columns
            // checked below must exist, or the edit is ignored.
            DataTable dt = (DataTable)drData.Table;
            if (!dt.Columns.Contains("SndUOMRate"))
            {
                return;
            }
            if (!dt.Columns.Contains("ConvertRateDirect"))
            {
                return;
            }
            if (!dt.Columns.Contains("ConvertRateType"))
            {
                return;
            }

            decimal decSndUOMRate = 0;
            byte bytDirection = 0;
            byte bytIsLockRate = 0;

            // Lowercasing makes the name comparisons below ignore case, and null field names
            // become "". The first match wins, in this order: field 1, field 2, field 3, field 4,
            // then the rate or direction columns.
            strColumnName = strColumnName.ToLower();
            strQtyFieldName1 = strQtyFieldName1 != null ? strQtyFieldName1.ToLower() : "";
            strQtyFieldName2 = strQtyFieldName2 != null ? strQtyFieldName2.ToLower() : "";
            strQtyFieldName3 = strQtyFieldName3 != null ? strQtyFieldName3.ToLower() : "";
            strQtyFieldName4 = strQtyFieldName4 != null ? strQtyFieldName4.ToLower() : "";

            if (strColumnName == strQtyFieldName1)
            {
                #region d1 -> d2
                if (!dt.Columns.Contains(strQtyFieldName2))
                {
                    return;
                }
                // If the source quantity, rate, direction or type is DBNull, nothing is written.
                if (drData[strQtyFieldName1] == DBNull.Value
                    || drData["SndUOMRate"] == DBNull.Value
                    || drData["ConvertRateDirect"] == DBNull.Value
                    || drData["ConvertRateType"] == DBNull.Value)
                {
                    return;
                }
                decSndUOMRate = Convert.ToDecimal(drData["SndUOMRate"]);
                bytDirection = Convert.ToByte(drData["ConvertRateDirect"]);

                // When ConvertRateType is 1, the target is filled only while it is empty. Any
                // other type always overwrites the target.
                if (Convert.ToInt32(drData["ConvertRateType"]) == 1
                    && drData[strQtyFieldName2] != DBNull.Value)
                {
                    return;
                }

                // Direction 0 multiplies and any other direction divides. Source 10 at rate 4
                // gives 40 or 2.5. With a nonzero direction and a rate of 0 or less, nothing is
                // written.
                if (bytDirection == 0)
                {
                    gridRow.Cells[strQtyFieldName2].Value = Convert.ToDecimal(drData[strQtyFieldName1]) * decSndUOMRate;
                }
                else if (decSndUOMRate > 0)
                {
                    gridRow.Cells[strQtyFieldName2].Value = Convert.ToDecimal(drData[strQtyFieldName1]) / decSndUOMRate;
                }
                #endregion
            }
            else if (strColumnName == strQtyFieldName2)
            {
                #region d2 -> d1
                if (!dt.Columns.Contains(strQtyFieldName1))
                {
                    return;
                }
                if (drData[strQtyFieldName2] == DBNull.Value
                    || drData["SndUOMRate"] == DBNull.Value
                    || drData["ConvertRateDirect"] == DBNull.Value
                    || drData["ConvertRateType"] == DBNull.Value)
                {
                    return;
                }
                // IsLockRate is read without a column check, so the row must have that column.
                // DBNull counts as 0, which means unlocked.
                bytIsLockRate = drData["IsLockRate"] != DBNull.Value ? Convert.ToByte(drData["IsLockRate"]) : Convert.ToByte(0);
                decSndUOMRate = Convert.ToDecimal(drData["SndUOMRate"]);
                bytDirection = Convert.ToByte(drData["ConvertRateDirect"]);

                if (Convert.ToInt32(drData["ConvertRateType"]) == 1
                    && drData[strQtyFieldName1] != DBNull.Value)
                {
                    return;
                }

                // When the rate is locked, field 1 is back-computed from field 2 and the method
                // returns. With direction 0 this needs a positive rate; a locked row with rate 0
                // or less falls through to the rate recomputation below.
                if (bytDirection == 0)
                {
                    if (decSndUOMRate > 0 && bytIsLockRate > 0)
                    {
                        gridRow.Cells[strQtyFieldName1].Value = Convert.ToDecimal(drData[strQtyFieldName2]) / decSndUOMRate;
                        return;
                    }
                }
                else if (bytIsLockRate > 0)
                {
                    gridRow.Cells[strQtyFieldName1].Value = Convert.ToDecimal(drData[strQtyFieldName2]) * decSndUOMRate;
                    return;
                }

                //数量系数=换算数量/数量
                if (drData[strQtyFieldName1] == DBNull.Value)
                {
                    return;
                }
                // The rate is recomputed from the two quantities. This is reached with field 1 set
                // only when ConvertRateType is not 1, since the type-1 check above returned
                // otherwise. Field 1 = 4 and field 2 = 10 give 2.5 for direction 0 and 0.4
                // otherwise. A zero or negative divisor leaves the rate unchanged.
                if (bytDirection == 0)
                {
                    if (Convert.ToDecimal(drData[strQtyFieldName1]) > 0)
                    {
                        gridRow.Cells["SndUOMRate"].Value = Convert.ToDecimal(drData[strQtyFieldName2]) / Convert.ToDecimal(drData[strQtyFieldName1]);
                    }
                }
                else if (Convert.ToDecimal(drData[strQtyFieldName2]) > 0)
                {
                    gridRow.Cells["SndUOMRate"].Value = Convert.ToDecimal(drData[strQtyFieldName1]) / Convert.ToDecimal(drData[strQtyFieldName2]);
                }
                #endregion
            }
            else if (strQtyFieldName3 != "" && strColumnName == strQtyFieldName3)
            {
                #region d3 -> d4
                // This is the field 1 to field 2 rule applied to the second pair, without any lock
                // handling. The "" guard on the branch keeps an absent pair from matching the
                // edited name.
                if (!dt.Columns.Contains(strQtyFieldName4))
                {
                    return;
                }
                if (drData[strQtyFieldName3] == DBNull.Value
                    || drData["SndUOMRate"] == DBNull.Value
                    || drData["ConvertRateDirect"] == DBNull.Value
                    || drData["ConvertRateType"] == DBNull.Value)
                {
                    return;
                }
                decSndUOMRate = Convert.ToDecimal(drData["SndUOMRate"]);
                bytDirection = Convert.ToByte(drData["ConvertRateDirect"]);

                if (Convert.ToInt32(drData["ConvertRateType"]) == 1
                    && drData[strQtyFieldName4] != DBNull.Value)
                {
                    return;
                }

                // Direction 0 gives field 4 = field 3 × rate, so 6 at rate 0.5 gives 3. Other
                // directions divide, but only when the rate is positive.
                if (bytDirection == 0)
                {
                    gridRow.Cells[strQtyFieldName4].Value = Convert.ToDecimal(drData[strQtyFieldName3]) * decSndUOMRate;
                }
                else if (decSndUOMRate > 0)
                {
                    gridRow.Cells[strQtyFieldName4].Value = Convert.ToDecimal(drData[strQtyFieldName3]) / decSndUOMRate;
                }
                #endregion
            }
            else if (strQtyFieldName4 != "" && strColumnName == strQtyFieldName4)
            {
                #region d4 -> d3
                // This is the inverse of the field 3 branch. It ignores IsLockRate and never
                // recomputes the rate.
                if (!dt.Columns.Contains(strQtyFieldName3))
                {
                    return;
                }
                if (drData[strQtyFieldName4] == DBNull.Value
                    || drData["SndUOMRate"] == DBNull.Value
                    || drData["ConvertRateDirect"] == DBNull.Value
                    || drData["ConvertRateType"] == DBNull.Value)
                {
                    return;
                }
                decSndUOMRate = Convert.ToDecimal(drData["SndUOMRate"]);
                bytDirection = Convert.ToByte(drData["ConvertRateDirect"]);

                if (Convert.ToInt32(drData["ConvertRateType"]) == 1
                    && drData[strQtyFieldName3] != DBNull.Value)
                {
                    return;
                }

                // Direction 0 divides and needs a positive rate. Other directions multiply even
                // when the rate is 0, which writes 0.
                if (bytDirection == 0)
                {
                    if (decSndUOMRate > 0)
                    {
                        gridRow.Cells[strQtyFieldName3].Value = Convert.ToDecimal(drData[strQtyFieldName4]) / decSndUOMRate;
                    }
                }
                else
                {
                    gridRow.Cells[strQtyFieldName3].Value = Convert.ToDecimal(drData[strQtyFieldName4]) * decSndUOMRate;
                }
                #endregion
            }
            else if (strColumnName == "snduomrate" || strColumnName == "convertratedirect")
            {
                #region 换算率或计算方向变更
                // Here IsLockRate must be non-null, unlike the field 2 branch, where DBNull means
                // unlocked. ConvertRateType is not consulted, so targets that already hold values
                // are overwritten.
                if (drData["SndUOMRate"] == DBNull.Value
                    || drData["ConvertRateDirect"] == DBNull.Value
                    || drData["IsLockRate"] == DBNull.Value)
                {
                    return;
                }
                bytIsLockRate = Convert.ToByte(drData["IsLockRate"]);
                decSndUOMRate = Convert.ToDecimal(drData["SndUOMRate"]);
                bytDirection = Convert.ToByte(drData["ConvertRateDirect"]);

                // When the rate or direction changes, the locked case rewrites d1 from d2 and the
                // unlocked case rewrites d2 from d1, by the same direction rule. The d3/d4 pair
                // is always rewritten from the rate, with no lock check.
                if (bytDirection == 0)
                {
                    // The lock flag picks which column must exist (the target) and which value
                    // must be set (the source). For example, with the rate locked, field 2 = 12
                    // and rate 3 write 4 into field 1.
                    if (dt.Columns.Contains(bytIsLockRate > 0 ? strQtyFieldName1 : strQtyFieldName2)
                        && drData[bytIsLockRate > 0 ? strQtyFieldName2 : strQtyFieldName1] != DBNull.Value)
                    {
                        if (bytIsLockRate > 0)
                        {
                            if (decSndUOMRate > 0)
                            {
                                gridRow.Cells[strQtyFieldName1].Value = Convert.ToDecimal(drData[strQtyFieldName2]) / decSndUOMRate;
                            }
                        }
                        else
                        {
                            gridRow.Cells[strQtyFieldName2].Value = Convert.ToDecimal(drData[strQtyFieldName1]) * decSndUOMRate;
                        }
                    }

                    if (dt.Columns.Contains(strQtyFieldName4)
                        && drData[strQtyFieldName3] != DBNull.Value)
                    {
                        gridRow.Cells[strQtyFieldName4].Value = Convert.ToDecimal(drData[strQtyFieldName3]) * decSndUOMRate;
                    }
                }
                else
                {
                    // For a nonzero direction the operations swap: a locked rate multiplies field
                    // 2 into field 1, and an unlocked rate divides field 1 by a positive rate into
                    // field 2.
                    if (dt.Columns.Contains(bytIsLockRate > 0 ? strQtyFieldName1 : strQtyFieldName2)
                        && drData[bytIsLockRate > 0 ? strQtyFieldName2 : strQtyFieldName1] != DBNull.Value)
                    {
                        if (bytIsLockRate > 0)
                        {
                            gridRow.Cells[strQtyFieldName1].Value = Convert.ToDecimal(drData[strQtyFieldName2]) * decSndUOMRate;
                        }
                        else if (decSndUOMRate > 0)
                        {
                            gridRow.Cells[strQtyFieldName2].Value = Convert.ToDecimal(drData[strQtyFieldName1]) / decSndUOMRate;
                        }
                    }

                    if (dt.Columns.Contains(strQtyFieldName3)
                        && drData[strQtyFieldName4] != DBNull.Value)
                    {
                        // Field 3 = field 4 × rate is the same rule the field 4 branch uses for
                        // this direction, so both paths agree.
                        gridRow.Cells[strQtyFieldName3].Value = Convert.ToDecimal(drData[strQtyFieldName4]) * decSndUOMRate;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 计算换算率
        /// </summary>
        /// <param name="drData">数据行</param>
        /// <param name="strColumnName">字段名称</param>
        /// <param name="gridRow">网格对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ComputeSndUOMRate(DataRow drData, string strColumnName, DataGridViewRow gridRow)
        {
            // Supplies the default column names and delegates. SndUOMRate is the output column and
            // is not one of the edits that trigger a recomputation.
            string strFormulaFieldName = "ConvertRateFormula";
            string strSndUOMRateFieldName = "SndUOMRate";
            string strItemAttrib1FieldName = "ItemAttrib1";
            string strItemAttrib2FieldName = "ItemAttrib2";
            string strItemAttrib3FieldName = "ItemAttrib3";
            string strItemAttrib4FieldName = "ItemAttrib4";
            string strItemAttrib5FieldName = "ItemAttrib5";
            string strItemAttrib6FieldName = "ItemAttrib6";
            string strItemSndUOMRateFieldName = "ItemSndUOMRate";

            return ComputeSndUOMRate(drData,
                strColumnName,
                gridRow,
                strFormulaFieldName,
                strSndUOMRateFieldName,
                strItemAttrib1FieldName,
                strItemAttrib2FieldName,
                strItemAttrib3FieldName,
                strItemAttrib4FieldName,
                strItemAttrib5FieldName,
                strItemAttrib6FieldName,
                strItemSndUOMRateFieldName);
        }

        /// <summary>
        /// 计算换算率
        /// </summary>
        /// <param name="drData">数据行</param>
        /// <param name="strColumnName">字段名称</param>
        /// <param name="gridRow">网格对象</param>
        /// <param name="strFormulaFieldName">系数公式字段名</param>
        /// <param name="strSndUOMRateFieldName">换算率字段名</param>
        /// <param name="strItemAttrib1FieldName">自定义字段1字段名</param>
        /// <param name="strItemAttrib2FieldName">自定义字段2字段名</param>
        /// <param name="strItemAttrib3FieldName">自定义字段3字段名</param>
        /// <param name="strItemAttrib4FieldName">自定义字段4字段名</param>
        /// <param name="strItemAttrib5FieldName">自定义字段5字段名</param>
        /// <param name="strItemAttrib6FieldName">自定义字段6字段名</param>
        /// <param name="strItemSndUOMRateFieldName">物料资料中换算率字段名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ComputeSndUOMRate(DataRow drData, string strColumnName,
            DataGridViewRow gridRow,
            string strFormulaFieldName,
            string strSndUOMRateFieldName,
            string strItemAttrib1FieldName,
            string strItemAttrib2FieldName,
            string strItemAttrib3FieldName,
            string strItemAttrib4FieldName,
            string strItemAttrib5FieldName,
            string strItemAttrib6FieldName,
            string strItemSndUOMRateFieldName)
        {
            // Uses exact, case-sensitive string equality, unlike ConvertUOMQty, which lowercases
            // names. An edit to any other column returns false without touching the grid.
            if (!(strColumnName == strFormulaFieldName
                || strColumnName == strItemAttrib1FieldName
                || strColumnName == strItemAttrib2FieldName
                || strColumnName == strItemAttrib3FieldName
                || strColumnName == strItemAttrib4FieldName
                || strColumnName == strItemAttrib5FieldName
                || strColumnName == strItemAttrib6FieldName
                || strColumnName == strItemSndUOMRateFieldName
                ))
            {
                return false;
            }

            if (drData == null)
            {
                return false;
            }

            // Only the formula and rate columns are checked for existence. The attribute and
            // item-rate columns are read below without a check, so they must be in the table.
            if (!drData.Table.Columns.Contains(strFormulaFieldName))
            {
                return false;
            }
            if (!drData.Table.Columns.Contains(strSndUOMRateFieldName))
            {
                return false;
            }
            if (drData[strFormulaFieldName] == DBNull.Value)
            {
                return false;
            }

            // Trailing whitespace is trimmed, so a blank formula returns false.
            string strCalcFormula = drData[strFormulaFieldName].ToString().TrimEnd(new char[] { });
            if (strCalcFormula == "")
            {
                return false;
            }

            decimal decSndUOMRate;
            decimal decItemAttrib1 = 0;
            decimal decItemAttrib2 = 0;
            decimal decItemAttrib3 = 0;
            decimal decItemSndUOMRate = 0;

            #region from bill
            // DBNull numeric attributes become 0 rather than being skipped, so a formula that uses
            // them still evaluates.
            if (drData[strItemAttrib1FieldName] != DBNull.Value)
            {
                decItemAttrib1 = Convert.ToDecimal(drData[strItemAttrib1FieldName]);
            }
            if (drData[strItemAttrib2FieldName] != DBNull.Value)
            {
                decItemAttrib2 = Convert.ToDecimal(drData[strItemAttrib2FieldName]);
            }
            if (drData[strItemAttrib3FieldName] != DBNull.Value)
            {
                decItemAttrib3 = Convert.ToDecimal(drData[strItemAttrib3FieldName]);
            }
            if (drData[strItemSndUOMRateFieldName] != DBNull.Value)
            {
                decItemSndUOMRate = Convert.ToDecimal(drData[strItemSndUOMRateFieldName]);
            }
            #endregion

            // Attributes 4 to 6 are passed as trimmed text. DBNull.ToString() yields "", so those
            // arrive as empty strings.
            decSndUOMRate = ComputeSndUOMRate(strCalcFormula
               , decItemSndUOMRate
               , decItemAttrib1
               , decItemAttrib2
               , decItemAttrib3
               , drData[strItemAttrib4FieldName].ToString().TrimEnd(new char[] { })
               , drData[strItemAttrib5FieldName].ToString().TrimEnd(new char[] { })
               , drData[strItemAttrib6FieldName].ToString().TrimEnd(new char[] { })
               );

            // The result is written even when it is 0. A return of true means a formula was
            // present and evaluated, not that the rate is nonzero.
            gridRow.Cells[strSndUOMRateFieldName].Value = decSndUOMRate;
            return true;
        }

        /// <summary>
        /// 按公式计算换算率
        /// </summary>
        /// <param name="strConvertRateFormula">基本公式</param>
        /// <param name="decItemSndUOMRate">物料资料中的换算率</param>
        /// <param name="decItemAttrib1">物料自定义字段1</param>
        /// <param name="decItemAttrib2">物料自定义字段2</param>
        /// <param name="decItemAttrib3">物料自定义字段3</param>
        /// <param name="strItemAttrib4">物料自定义字段4</param>
        /// <param name="strItemAttrib5">物料自定义字段5</param>
        /// <param name="strItemAttrib6">物料自定义字段6</param>
        /// <returns>计算结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal ComputeSndUOMRate(string strConvertRateFormula, decimal decItemSndUOMRate, decimal decItemAttrib1, decimal decItemAttrib2, decimal decItemAttrib3, string strItemAttrib4, string strItemAttrib5, string strItemAttrib6)
        {
            // A null or empty formula returns 0 without building any table.
            decimal decSndUOMRate = 0;
            if (string.IsNullOrEmpty(strConvertRateFormula))
            {
                return decSndUOMRate;
            }
            // A one-row scratch table exposes the formula's variables: A1 to A3 as decimals, A4 to
            // A6 as strings and B as the item rate. For example, "B * A1" with B = 2 and A1 = 1.5
            // evaluates to 3.
            DataTable dt = new DataTable();
            dt.Columns.Add("A1", typeof(decimal));
            dt.Columns.Add("A2", typeof(decimal));
            dt.Columns.Add("A3", typeof(decimal));
            dt.Columns.Add("A4", typeof(string));
            dt.Columns.Add("A5", typeof(string));
            dt.Columns.Add("A6", typeof(string));
            dt.Columns.Add("B", typeof(decimal));
            DataRow dr = dt.NewRow();
            dr["A1"] = decItemAttrib1;
            dr["A2"] = decItemAttrib2;
            dr["A3"] = decItemAttrib3;
            dr["A4"] = strItemAttrib4;
            dr["A5"] = strItemAttrib5;
            dr["A6"] = strItemAttrib6;
            dr["B"] = decItemSndUOMRate;
            dt.Rows.Add(dr);
            try
            {
                // Setting Expression on a column of a table that already holds the row evaluates
                // the formula for that row. A division by zero is swallowed, and the code goes on
                // to read V.
                dt.Columns.Add("V", typeof(decimal)).Expression = strConvertRateFormula;
            }
            catch (System.DivideByZeroException)
            {
            }
            catch (System.Exception ex)
            {
                // Any other error is rethrown as a plain Exception carrying only the message text.
                // The original exception is not attached as an inner exception.
                throw new System.Exception("计算单位换算率时，发生错误：" + Environment.NewLine + ex.Message);
            }

            // A DBNull in V yields the default of 0.
            if (dr["V"] == DBNull.Value)
            {
                return decSndUOMRate;
            }
            decSndUOMRate = Convert.ToDecimal(dr["V"]);
            return decSndUOMRate;
        }
    }
}
