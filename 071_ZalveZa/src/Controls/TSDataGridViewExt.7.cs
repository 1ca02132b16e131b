/*
 * Adds two private helpers and an event raiser to the grid control. SynchronizeToCurrentBo stores
 * a pasted value in a cell: an empty value becomes DBNull, other values are parsed to the column's
 * type or stored as given, and then CellValueChanged is raised. QueryOnLinkage builds an OR filter
 * from the linked cell's code, name or list columns and can narrow it to one code class. It then
 * runs two paged queries through WSSynCaller: the first finds which query the business object
 * uses, and the second runs that query with the filter. OnCellCopyDataFromExcel raises the
 * CellCopyDataFromExcel event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.UIControl;


namespace ZalveZa.Controls
{
    public partial class TSDataGridViewExt : TSDataGridView
    {
        #region 单元格的引用

        /// <summary>
        /// 实现剪切板到数据不直接粘贴，传递给业务进行处理
        /// </summary>
        private void SynchronizeToCurrentBo(int rowIndex, int columnIndex, object theValue)
        {
            DataGridViewCellEventArgs args = null;
            TSDataGridViewTextBoxColumn column = null;
            byte bt;
            bool ret;
            int Int;
            long Lng;
            DateTime DT;
            float Floa;
            decimal dd;

            // Only a non-null value whose text is empty clears the cell to DBNull; every other
            // value goes through the type checks below.
            if ((theValue != null) && (theValue.ToString() == ""))
            {
                this.Rows[rowIndex].Cells[columnIndex].Value = DBNull.Value;
            }
            else
            {
                // The column's CLR ValueType is checked first, then its TSValueType, and the raw
                // value is stored only when neither matches.
                column = Columns[columnIndex] as TSDataGridViewTextBoxColumn;

                if (column.ValueType == typeof(byte))
                {
                    // If parsing fails the cell keeps its old value; for example, "abc" pasted
                    // into an int column leaves the cell unchanged.
                    if (byte.TryParse(theValue.ToString(), out bt))
                    {
                        this.Rows[rowIndex].Cells[columnIndex].Value = bt;
                    }
                }
                else if (column.ValueType == typeof(bool))
                {
                    if (bool.TryParse(theValue.ToString(), out ret))
                    {
                        this.Rows[rowIndex].Cells[columnIndex].Value = ret;
                    }
                }
                else if (column.ValueType == typeof(int))
                {
                    if (int.TryParse(theValue.ToString(), out Int))
                    {
                        this.Rows[rowIndex].Cells[columnIndex].Value = Int;
                    }
                }
                else if (column.ValueType == typeof(long))
                {
                    if (long.TryParse(theValue.ToString(), out Lng))
                    {
                        this.Rows[rowIndex].Cells[columnIndex].Value = Lng;
                    }
                }
                else if (column.ValueType == typeof(DateTime))
                {
                    if (DateTime.TryParse(theValue.ToString(), out DT))
                    {
                        this.Rows[rowIndex].Cells[columnIndex].Value = DT;
                    }
                }
                else if (column.ValueType == typeof(float))
                {
                    if (float.TryParse(theValue.ToString(), out Floa))
                    {
                        this.Rows[rowIndex].Cells[columnIndex].Value = Floa;
                    }
                }
                else if (column.ValueType == typeof(decimal))
                {
                    if (decimal.TryParse(theValue.ToString(), out dd))
                    {
                        this.Rows[rowIndex].Cells[columnIndex].Value = dd;
                    }
                }
                else if (column.TSValueType == enTSTextBoxValueType.Number)//编辑型的
                {
                    // This branch is reached only when ValueType is none of the CLR types above,
                    // so a Number column is parsed as decimal whatever its declared type.
                    if (decimal.TryParse(theValue.ToString(), out dd))//万一不是decimal的类型
                    {
                        this.Rows[rowIndex].Cells[columnIndex].Value = dd;
                    }
                }
                else if (column.TSValueType == enTSTextBoxValueType.DateTime)
                {
                    if (DateTime.TryParse(theValue.ToString(), out DT))
                    {
                        this.Rows[rowIndex].Cells[columnIndex].Value = DT;
                    }
                }
                else
                {
                    // Columns with no recognised type get the pasted object unchanged, with no
                    // conversion.
                    this.Rows[rowIndex].Cells[columnIndex].Value = theValue;
                }
            }

            // CellValueChanged is raised on every call, even after a failed parse, so handlers may
            // see a cell whose value did not change.
            args = new DataGridViewCellEventArgs(columnIndex, rowIndex);
            this.OnCellValueChanged(args);
        }
        #endregion

        #region 行权限查询

        /// <summary>
        /// 行权限的查询
        /// </summary>
        /// <param name="BizObjID">BizObjID 单据号</param>
        /// <param name="NCodeClassID">联动的字段的编码ID</param>
        /// <param name="cell">触发联动的单元格</param>
        /// <param name="MergerCodeName">联动类型编码名称</param>
        /// <param name="RowErr">返回的标记</param>
        /// <returns>结果集</returns>
        private DataView QueryOnLinkage(int BizObjID, int NCodeClassID, TSDataGridViewTextBoxCell cell, string MergerCodeName, out bool RowErr)
        {
            // RowErr stays false only on this early return, when the linkage name is empty.
            RowErr = false;

            if (MergerCodeName == "")
            {//检查该项是否存在联动关系
                return null;
            }

            // From here on, every return before the second query leaves RowErr true.
            RowErr = true;

            // Single quotes are doubled so the value can sit inside a quoted literal; for example,
            // O'Brien becomes O''Brien.
            string codeValue = MergerCodeName == null ? null : MergerCodeName.Replace("'", "''");
            string codeField = cell.CodeColumnName;
            string nameField = cell.TextColumnName;
            List<string> lszy = cell.ListColumns;
            // When the triggering column is bound to ItemMergerCode, the filter uses only that
            // field and ignores the cell's code, name and list columns.
            bool Codeerr = Columns[cell.ColumnIndex].DataPropertyName == "ItemMergerCode";
            string ConditionSql = "";

            if (Codeerr)
            {
                ConditionSql = "ItemMergerCode = '" + codeValue + "'";
            }
            else if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.Default)
            {
                // For the default client flag, list columns take priority and are OR'd together;
                // for example, fields A and B with value X give "A='X' or B='X'".
                if (lszy.Count > 0)
                {
                    foreach (string field in lszy)
                    {
                        ConditionSql = ConditionSql + (ConditionSql == "" ? "" : " or ") + field + "='" + codeValue + "'";
                    }
                }
                else
                {
                    // With no list columns, the code and name columns are used, each only if
                    // non-empty, and joined by " or ".
                    if (codeField != "")
                    {
                        ConditionSql = codeField + "='" + codeValue + "'";
                    }
                    if (nameField != "")
                    {
                        if (ConditionSql != "")
                        {
                            ConditionSql = ConditionSql + " or ";
                        }
                        ConditionSql = ConditionSql + nameField + "='" + codeValue + "'";
                    }
                }
            }
            else if ((codeField != "") || (nameField != ""))
            {
                // For other client flags, the code and name columns come first; the list columns
                // are used only when both are empty.
                if (codeField != "")
                {
                    ConditionSql = codeField + "='" + codeValue + "'";
                }
                if (nameField != "")
                {
                    if (ConditionSql != "")
                    {
                        ConditionSql = ConditionSql + " or ";
                    }
                    ConditionSql = ConditionSql + nameField + "='" + codeValue + "'";
                }
            }
            else if (lszy.Count > 0)
            {
                foreach (string field in lszy)
                {
                    // In that fallback, the three ItemAttrib list fields are left out of the
                    // filter.
                    if ((field == "ItemAttrib1") || (field == "ItemAttrib2") || (field == "ItemAttrib3"))
                    {
                        continue;
                    }
                    ConditionSql = ConditionSql + (ConditionSql == "" ? "" : " or ") + field + "='" + codeValue + "'";
                }
            }

            // The OR group is wrapped in parentheses so that the AND clause added next applies to
            // all of it.
            ConditionSql = ConditionSql == "" ? "" : "(" + ConditionSql + ")";

            // A positive class id limits results to leaf, non-forbidden codes of that class; for
            // example, id 5 gives "(c='X' or n='X') and ( NCodeIsLeaf=1 and NCodeForbidden = 0 and
            // NCodeClassID=5) ".
            if (NCodeClassID > 0)
            {
                ConditionSql = ConditionSql + (ConditionSql == "" ? "" : " and ") + " ( NCodeIsLeaf=1 and NCodeForbidden = 0 and NCodeClassID=" + NCodeClassID + ") ";
            }
            else if (Codeerr)
            {
                // Without a class id, an ItemMergerCode column still excludes forbidden codes.
                ConditionSql = ConditionSql + (ConditionSql == "" ? "" : " and ") + " NCodeForbidden = 0 ";
            }

            int count = 0;
            enDataProxyError err = enDataProxyError.None;
            string errMessage = "";

            // The first query uses the fixed id 19400 with a BizObjID filter to read
            // QuerySelectType, which is the id of the query run second.
            DataView dv = WSSynCaller.GetOnePage(false, 19400, "QuerySelectType", "BizObjID=" + BizObjID, ref count, ref err, ref errMessage);
            ParseDBReturn(count, err, errMessage);

            if (dv.Count <= 0)
            {
                return null;
            }

            DataRowView drv = dv[0];
            // A DBNull QuerySelectType counts as 0.
            int iselect = drv["QuerySelectType"] == DBNull.Value ? 0 : Convert.ToInt32(drv["QuerySelectType"]);

            // Zero or a negative value means no selection query is configured, so null is returned
            // with RowErr still true.
            if (iselect <= 0)
            {
                return null;
            }

            // RowErr is cleared once the second query is about to run, even if it returns no rows.
            RowErr = false;
            DataView result = WSSynCaller.GetOnePage(false, iselect, ConditionSql, ref count, ref err, ref errMessage);
            ParseDBReturn(count, err, errMessage);
            return result;
        }
        #endregion

        /// <summary>
        /// Raises CellCopyDataFromExcel only when there are subscribers; derived classes can
        /// override this to change or add handling.
        /// </summary>
        protected virtual void OnCellCopyDataFromExcel(CellCopyDataFromExcelArgs e)
        {
            if (CellCopyDataFromExcel != null)
            {
                CellCopyDataFromExcel(this, e);
            }
        }
    }
}
