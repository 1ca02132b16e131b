/*
 * Groups the rows of a DataTable by a set of key columns and totals chosen columns within each
 * group, returning a new table with one row per group. The caller passes the source table to the
 * constructor, names the key columns with SetDividingColumn and the totalled columns with
 * SetComputeColumn, and then calls GetComputeResult. GetComputeResult sorts a view by the key
 * columns so that equal keys sit together, then walks it once. IsCaculateRow decides whether a row
 * belongs with the last result row, and if so Cacluater folds it into that row; otherwise the row
 * starts a new group.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace ZalveZa.PageCommon.PageCommonHelper
{
    /// <summary>
    /// 纵向数据统计类：该类能够根据指定的基准列将数据表中相应的指定的计算列进行分类求和。
    /// </summary>
    public class DividingColumnComputeRows
    {
        /// <summary>
        /// 用于存放分列条件。
        /// </summary>
        StringBuilder strDividingColumnCondition;
        /// <summary>
        /// 存放制定的分列；
        /// </summary>
        string[] strArr_DividingColumns;
        /// <summary>
        /// 用于存放要统计的参考列。
        /// </summary>
        StringBuilder strComputeColumnCondition;
        /// <summary>
        /// 存放要统计的列。
        /// </summary>
        string[] strArr_ComputeColumns;
        /// <summary>
        /// 总的源数据表。
        /// </summary>
        DataTable dataTableSource;
        /// <summary>
        /// 最终的计算结果
        /// </summary>
        DataTable dataTableResult;
        /// <summary>
        /// 类构造函数。
        /// </summary>
        /// <param name="_DTSource">原数据表。</param>
        public DividingColumnComputeRows(DataTable _DTSource)
        {
            // Both column arrays stay null until the two Set methods run, and GetComputeResult
            // reads them as soon as it reaches a second row.
            this.strComputeColumnCondition = new StringBuilder();
            this.dataTableSource = _DTSource;
            this.strDividingColumnCondition = new StringBuilder();
        }

        /// <summary>
        /// 指定分列并根据指定的分列组合方式，获取对应指定列的排序，该排序表示将要统计的级别。
        /// </summary>
        /// <param name="strDividingColumns">要分列的列集合。</param>
        public void SetDividingColumn(params string[] strDividingColumns)
        {
            // The names are also joined with commas, e.g. ("Dept", "Item") gives "Dept,Item", and
            // GetComputeResult uses that string as the DataView sort expression.
            this.strArr_DividingColumns = strDividingColumns;
            foreach (string str in this.strArr_DividingColumns)
            {
                // A comma goes before every name except the first, since the builder starts empty;
                // the builder is never cleared, so a second call appends its names to the ones
                // already held.
                if (this.strDividingColumnCondition.ToString() != "")
                {
                    this.strDividingColumnCondition.Append(",");
                }
                this.strDividingColumnCondition.Append(str);
            }
        }
        /// <summary>
        /// 指定要基于指定的分列条件下统计的列。
        /// </summary>
        /// <param name="strComputeColumns">要统计的基准的列。</param>
        public void SetComputeColumn(params string[] strComputeColumns)
        {
            // Each name must be a column of the source table, because Cacluater looks it up by
            // name in the result table, which has the same schema.
            this.strArr_ComputeColumns = strComputeColumns;
            foreach (string s in this.strArr_ComputeColumns)
            {
                if (this.strComputeColumnCondition.ToString() != "")
                {
                    this.strComputeColumnCondition.Append(",");
                }
                this.strComputeColumnCondition.Append(s);
            }
        }

        /// <summary>
        /// 获取统计结果。
        /// </summary>
        /// <returns>返回一个根据指定的条件进行分列统计以后的新数据表。</returns>
        public DataTable GetComputeResult()
        {
            // With a null source nothing is computed, and the method returns whatever an earlier
            // call left, which is null on a first call.
            if (this.dataTableSource != null)
            {
                int i = 0;
                // Clone copies the columns but no rows, so each call starts from an empty result
                // with the source's schema.
                this.dataTableResult = this.dataTableSource.Clone();
                DataView dv = new DataView(this.dataTableSource);
                // Sorting by the key columns places equal keys next to each other, so each row
                // only needs to be compared with the last result row. Without the sort, a key seen
                // again later would start a second group.
                dv.Sort = this.strDividingColumnCondition.ToString();
                foreach (DataRowView drvTemp in dv)
                {
                    switch (i)
                    {
                        case 0:
                            // ImportRow adds a copy, so totals written into result rows later
                            // leave the source untouched; columns outside both lists keep each
                            // group's first values.
                            this.dataTableResult.ImportRow(drvTemp.Row);
                            break;
                        default:
                            //判断本行是否和上一行符合分列的依据。
                            if (IsCaculateRow(this.dataTableResult.Rows[this.dataTableResult.Rows.Count - 1], drvTemp.Row))
                            {
                                //符合表示是同一个列的统计，添加。
                                this.Cacluater(this.dataTableResult.Rows[this.dataTableResult.Rows.Count - 1], drvTemp.Row);
                            }
                            else
                            {
                                //不符合表示是一个新的行，需要额外增加一行。
                                this.dataTableResult.ImportRow(drvTemp.Row);
                            }
                            break;
                    }
                    i++;
                }
            }
            return this.dataTableResult;
        }

        /// <summary>
        /// 将当前行的统计列合并到上一行中。
        /// </summary>
        /// <param name="drLast">上一行</param>
        /// <param name="drCurrent">当前行。</param>
        private void Cacluater(DataRow drLast, DataRow drCurrent)
        {
            // The running total of a group lives in drLast, the last row of the result table, and
            // is updated there in place.
            decimal dTotal = 0;
            decimal dCurrent = 0;
            string strTotalContent;
            string strCurrentContent;
            foreach (string strColumn in this.strArr_ComputeColumns)
            {
                dTotal = 0;
                dCurrent = 0;
                strTotalContent = "";
                strCurrentContent = "";
                //判断该列的类型。
                if (drLast.Table.Columns[strColumn].DataType == typeof(string))
                {
                    //如果是一个STRING的类型，将两行的内容用分号连接。
                    if (drLast[strColumn] != System.DBNull.Value)
                    {
                        strTotalContent = drLast[strColumn].ToString().TrimEnd();
                    }
                    if (drCurrent[strColumn] != System.DBNull.Value)
                    {
                        strCurrentContent = drCurrent[strColumn].ToString().TrimEnd();
                    }
                    // Both values are trimmed at the end, and DBNull counts as empty. "red " and
                    // "blue" become "red;blue"; if the current text is empty, the last row keeps
                    // its value.
                    if (strTotalContent != "" && strCurrentContent != "")
                    {
                        drLast[strColumn] = strTotalContent + ";" + strCurrentContent;
                    }
                    else if (strTotalContent == "" && strCurrentContent != "")
                    {
                        drLast[strColumn] = strCurrentContent;
                    }
                }
                else
                {
                    // Any non-string column is summed as decimal, with DBNull counted as 0, so 3
                    // and DBNull total 3.
                    if (drLast[strColumn] != System.DBNull.Value)
                    {
                        dTotal = Convert.ToDecimal(drLast[strColumn]);
                    }
                    if (drCurrent[strColumn] != System.DBNull.Value)
                    {
                        dCurrent = Convert.ToDecimal(drCurrent[strColumn]);
                    }

                    //数据表中原本有的行之间的数据相加。
                    dTotal = dTotal + dCurrent;

                    //将结果保存到结果集内。
                    drLast[strColumn] = dTotal;
                }
            }
        }
        /// <summary>
        /// 判断当前行和上一行是否是统计的同一行。
        /// </summary>
        /// <param name="dr">上一行</param>
        /// <param name="drComparison">要比较的当前行</param>
        /// <returns>返回，如果上一行和当前行属于统计一行，返回ture，否则返回false</returns>
        private bool IsCaculateRow(DataRow dr, DataRow drComparison)
        {
            // The loop stops at the first key column that differs, so a true result needs every
            // key column to agree.
            bool bRtn = true;
            foreach (string strTemp in this.strArr_DividingColumns)
            {
                string str1;
                string str2;
                if (dr.Table.Columns[strTemp].DataType == typeof(string))
                {
                    // Trailing spaces are ignored here, so "A " and "A" fall into the same group.
                    if (dr[strTemp].ToString().TrimEnd() != drComparison[strTemp].ToString().TrimEnd())
                    {
                        bRtn = false;
                        break;
                    }
                }
                else
                {
                    // Long, int, float and decimal key columns are compared as decimals. A key
                    // column of any other type, such as double or DateTime, is compared by value.
                    if ((dr.Table.Columns[strTemp].DataType == typeof(long))
                        || (dr.Table.Columns[strTemp].DataType == typeof(int))
                        || (dr.Table.Columns[strTemp].DataType == typeof(float))
                        || (dr.Table.Columns[strTemp].DataType == typeof(decimal))
                    )
                    {
                        str1 = dr[strTemp].ToString().TrimEnd();
                        str2 = drComparison[strTemp].ToString().TrimEnd();
                        // DBNull gives an empty string, which is read as 0, so a null key and a
                        // zero key count as one group.
                        if (str1 == "")
                        {
                            str1 = "0";
                        }
                        if (str2 == "")
                        {
                            str2 = "0";
                        }
                        if (Convert.ToDecimal(str1) != Convert.ToDecimal(str2))
                        {
                            bRtn = false;
                            break;
                        }
                    }
                    else if (!dr[strTemp].Equals(drComparison[strTemp]))
                    {
                        bRtn = false;
                        break;
                    }
                }
            }
            return bRtn;
        }
    }
}
