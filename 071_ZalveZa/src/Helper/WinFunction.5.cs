/*
 * Debug-only error prompting, row classification, grouped report aggregation, a merge-style table
 * join, conversion of amounts to uppercase Chinese currency text and column sort setup, all as
 * static members of the partial WinFunction class. Aggregate sorts a DataView by its group fields
 * and copies it into a new table. It walks that table with a moving index, inserting subtotal rows
 * whenever a group value changes and calling InsetPage after each row to add page header, page
 * footer and report footer rows. Running values live in the caller's GroupFieldType and
 * AggregateFieldType objects (LastGroupValue, CurrentGroupValue, DicGrpTatol, cntGrpTatol), which
 * the method changes as it goes. IsSumRow reads the same row-type column that Aggregate writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalveZa.UIControl;

namespace ZalveZa.Helper
{
    /// <summary>
    /// 用于提供Win界面功能共用辅助类
    /// </summary>
    public partial class WinFunction
    {
        #region 提示性消息提示

        /// <summary>
        /// 开发人员错误信息统一提示处理
        /// </summary>
        /// <param name="msg"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DevErrorPrompt(string msg)
        {
            // Outside debug mode the message is dropped and the method returns without any prompt.
            if (TSFramework.Common.Var.IsDebug == true)
            {
                // Yes lets the caller carry on; No aborts the caller's current operation by
                // throwing.
                if (MessageBox.Show(msg + Environment.NewLine + "请确认是否忽略该信息并继续执行当前操作。", "DevError", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button3) == DialogResult.No)
                {
                    // The exception has an empty message and is left for the caller's own handlers
                    // to catch.
                    throw new Exception("");
                }
            }
        }
        #endregion
  
        /// <summary>
        /// 根据统一设置的类型列判断是否为汇总行类型
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSumRow(DataRow row)
        {
            // A null row is treated as a detail row.
            if (row == null)
            {
                return false;
            }
            else if (!row.Table.Columns.Contains(AggregateRowTypeFieldName))
            {
                // Tables that never passed through Aggregate lack the row-type column, so none of
                // their rows count as aggregate rows.
                return false;
            }
            else
            {
                object TempVar = null;
                // The raw column value is read once so it can be checked for DBNull before
                // conversion.
                TempVar = row[AggregateRowTypeFieldName];
                if (!(TempVar == null))
                {
                    // DBNull falls through to the final false, the same as a detail row.
                    if (TempVar == System.DBNull.Value)
                    {
                    }
                    else if (System.Convert.ToInt32(row[AggregateRowTypeFieldName]) >= 1)
                    {
                        // Detail rows hold 0 (the column default Aggregate sets), while subtotal
                        // rows hold group level plus one, so the first group field gives 1. A
                        // value that can't be converted to Int32 throws here.
                        return true;
                    }
                }
            }
            return false;
        }

        #region DataView分组汇总运算
        /// <summary>
        ///  对指定的DataView的值进行分组汇总
        /// </summary>
        /// <param name="dvData">需要进行分组汇总的DataView</param>
        /// <param name="groupFields">需要进行分组汇总的字段列表对象集合，如果需要分组汇总后的表中保留汇总分组字段从存在的值，汇总行将那次分组字段的值设置为从前行滞后带上。</param>
        /// <param name="remainDetail">是否需要保留明细行</param>
        /// <param name="locationType">报表汇总时出现的位置</param>
        /// <param name="aggregateFields">需要汇总运算的数值字段的名称集合及对应的汇总运算方式</param>
        /// <param name="pageHeaderPrevious">页标题的推前行数，0或null则无页抬头行，1为顶格标题行带出字段，2带标签的两行标题行</param>
        /// <param name="pageHeaderPreviousText">页标题字段对应的前导文本，如果是带标签的页标题行则此参数指定的是第一行除标签外的其它页抬头文本</param>
        /// <param name="pageFooterAggregate">每页的汇总页脚，false无页汇总行</param>
        /// <param name="pageFooterAggregateText">页汇总字段对应的后续文本</param>
        /// <param name="aggregateTextInField">显示汇总文本的字段，此文字显示是在分组汇总的基础上的调整，可以自由指定汇总行与页汇总行的字段名称，如果为表中存在的字段则真实提取表中相应列的数据，否则加入对应的列</param>
        /// <param name="rowsPerPage">每页明细行的数量，无页汇总需要传入1</param>
        /// <param name="reportFooterAggregate">是否需要报表总结行</param>
        /// <param name="reportFooterAggregateText">总结显示文本，如=汇总结束</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Aggregate(ref DataView dvData, List<GroupFieldType> groupFields, bool remainDetail, enAggregateRowLocationType locationType, List<AggregateFieldType> aggregateFields, bool pageHeaderPrevious, string pageHeaderPreviousText, bool pageFooterAggregate, string pageFooterAggregateText, string aggregateTextInField, int rowsPerPage, bool reportFooterAggregate, string reportFooterAggregateText)
        {
            // Passing an empty alternating column name keeps blnAlternatingDetail false, so every
            // row adds to Sum fields.
            Aggregate(ref dvData, "", groupFields, remainDetail, locationType, aggregateFields, pageHeaderPrevious, pageHeaderPreviousText, pageFooterAggregate, pageFooterAggregateText, aggregateTextInField, rowsPerPage, reportFooterAggregate, reportFooterAggregateText);
        }

        /// <summary>
        ///  对指定的DataView的值进行分组汇总
        /// </summary>
        /// <param name="dvData">需要进行分组汇总的DataView</param>
        /// <param name="strAlternatingColumnName">交替背景色的列名称QXhs</param>
        /// <param name="groupFields">需要进行分组汇总的字段列表对象集合，如果需要分组汇总后的表中保留汇总分组字段从存在的值，汇总行将那次分组字段的值设置为从前行滞后带上。</param>
        /// <param name="remainDetail">是否需要保留明细行</param>
        /// <param name="locationType">报表汇总时出现的位置</param>
        /// <param name="aggregateFields">需要汇总运算的数值字段的名称集合及对应的汇总运算方式</param>
        /// <param name="pageHeaderPrevious">页标题的推前行数，0或null则无页抬头行，1为顶格标题行带出字段，2带标签的两行标题行</param>
        /// <param name="pageHeaderPreviousText">页标题字段对应的前导文本，如果是带标签的页标题行则此参数指定的是第一行除标签外的其它页抬头文本</param>
        /// <param name="pageFooterAggregate">每页的汇总页脚，false无页汇总行</param>
        /// <param name="pageFooterAggregateText">页汇总字段对应的后续文本</param>
        /// <param name="aggregateTextInField">显示汇总文本的字段，此文字显示是在分组汇总的基础上的调整，可以自由指定汇总行与页汇总行的字段名称，如果为表中存在的字段则真实提取表中相应列的数据，否则加入对应的列</param>
        /// <param name="rowsPerPage">每页明细行的数量，无页汇总需要传入1</param>
        /// <param name="reportFooterAggregate">是否需要报表总结行</param>
        /// <param name="reportFooterAggregateText">总结显示文本，如=汇总结束</param>
        /// <remarks>
        /// 1、区分两种不同行EnumRowType的枚举
        /// 2、数据需要增加执行完分组运算以后的汇总字段
        /// 3、对于额外指定的字段动态执行计算列，注意实际的计算列的类型需要根据指定的表达式计算得出。
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Aggregate(ref DataView dvData, string strAlternatingColumnName, List<GroupFieldType> groupFields, bool remainDetail, enAggregateRowLocationType locationType, List<AggregateFieldType> aggregateFields, bool pageHeaderPrevious, string pageHeaderPreviousText, bool pageFooterAggregate, string pageFooterAggregateText, string aggregateTextInField, int rowsPerPage, bool reportFooterAggregate, string reportFooterAggregateText)
        {
            // Comma-separated list of group field names, outermost first, used to prefix the
            // view's sort.
            string sbSort = "";
            int m = 0;
            if (groupFields != null)
            {
                // With null or empty groupFields, m stays 0, so no subtotal rows are made and only
                // page and report rows are inserted.
                m = groupFields.Count;
            }

            // An empty view is returned as is, and dvData is not replaced.
            if ((dvData == null) || (dvData.Count == 0))
            {
                return;
            }

            // This is the caller's underlying table, so the column renames below change it
            // directly.
            DataTable tblSource = dvData.Table;

            //获取拼接后的父排序
            for (int i = 0; i < m; i++)
            {
                string strColumnName = groupFields[i].FieldName;
                // Example: group fields A and B build "A,B".
                sbSort = sbSort + ((sbSort == "") ? "" : ",") + strColumnName;

                //如果分组字段还需要额外汇总其它字段
                if (groupFields[i].SumOtherFields != null)
                {
                    DataColumn tempColumn = tblSource.Columns[strColumnName];
                    // The source column is renamed to name_org so that a computed column can take
                    // over its name. The new column uses the expression from GetSumOtherExpression
                    // and the same data type, and it stays in the caller's table.
                    tempColumn.ColumnName = strColumnName + "_org";
                    tblSource.Columns.Add(strColumnName, tempColumn.DataType, groupFields[i].GetSumOtherExpression());
                }
            }

            //对指定的数据视图进行排序
            try
            {
                // Putting the group fields before the existing sort keeps each group's rows
                // together, e.g. "A,B" plus "Date" gives "A,B,Date". A sort string the view
                // rejects is ignored and the previous sort stays in place.
                dvData.Sort = sbSort + ((dvData.Sort == "") ? "" : ",") + dvData.Sort;
            }
            catch
            { }

            // ToTable copies the rows in sorted, filtered order, so every inserted row below goes
            // into this copy and not into the caller's table.
            tblSource = dvData.ToTable();
            if (!tblSource.Columns.Contains(AggregateRowTypeFieldName))
            {
                // Copied rows take the default 0 and are therefore detail rows. Rows that already
                // have the column keep their existing type values.
                tblSource.Columns.Add(AggregateRowTypeFieldName, typeof(int)).DefaultValue = 0;
            }

            // i1 indexes into tblSource, which grows as rows are inserted. beforeRow holds the
            // last row handled, which supplies values for subtotal rows.
            int i1 = 0;
            DataRow beforeRow = null;
            // Collects the distinct trimmed values seen in the alternating column. The list is
            // never cleared, so the check spans the whole table and not a single group.
            List<string> colors = new List<string>(); //用于区分交替的，如果只是交替明细则为交替色的列名称，否则为交替汇总段
            bool blnAlternatingDetail = false;
            // Alternating handling is turned on only when a non-empty column name is given and the
            // copied table has that column.
            if (!(strAlternatingColumnName == null || strAlternatingColumnName == "") && tblSource.Columns.Contains(strAlternatingColumnName))
            {
                blnAlternatingDetail = true;
            }

            // The loop runs one extra pass with i1 equal to the row count. In that pass currentRow
            // is null, which forces closing subtotals for every group level.
            while (i1 <= tblSource.Rows.Count)
            {
                DataRow currentRow = null;

                /* 从待处理的源数据表当前行获取相应的分组字段值，并与groupFields中同序号数据进行比较，不同值将
                 * 开启产生新的分组标记行，同时将设置原来分组变量为当前值，
                 * 循环到最后一行时强制使得创建所有发生变化的分组标记行，
                 * 不同的GroupFields可能指定不同的处理出现顺序
                 */  //Begin1
                if (i1 < tblSource.Rows.Count)
                {
                    // On the extra pass currentRow stays null.
                    currentRow = tblSource.Rows[i1];
                }
                // Rows already typed as aggregate rows are passed over without accumulation or
                // group comparison. They still count toward the page check and become beforeRow.
                if ((currentRow != null) && (currentRow[AggregateRowTypeFieldName] != System.DBNull.Value) && System.Convert.ToInt32(currentRow[AggregateRowTypeFieldName]) >= 1)
                {
                    InsetPage(tblSource, ref i1, aggregateFields, pageHeaderPrevious, pageHeaderPreviousText, pageFooterAggregate, pageFooterAggregateText, aggregateTextInField, rowsPerPage, false, "");
                    i1++;
                    beforeRow = currentRow;
                    continue;
                }

                /* 每次比较从后向前的比较顺序永远是确保最小组级的判断优先
                 * 先设置fbm，这样本次循环中将不会再设置fbm
                 * Begin 2
                 */
                for (int j = m - 1; j >= 0; j--)
                {
                    // Loads this row's group values. On the final pass the values from the last
                    // row remain in CurrentGroupValue.
                    string strCurrentColumnName = groupFields[j].FieldName;
                    if (currentRow != null)
                    {
                        groupFields[j].CurrentGroupValue = currentRow[strCurrentColumnName];
                    }
                }//End 2

                /* 比较前如果为源数据已经排除了，则强制制定比较为相同
                 * 首先判断是否需要扩展汇总行，如果新分组出现，则需要扩展汇总级别
                 * 首先判断较大级别的分组是否需要扩展在汇总行，
                 * 然后依次判断较小级别的分组是否需要扩展在汇总行
                 * 第一次的汇总从0级分组开始，作为新分组标记因此无需从大组级到小组级的逐个判断分组是否发生变化，
                 * 只要当前比较的分级发生变化，则在前边插入对应的汇总行，
                 * 否则不变化，循环到当前行处理结束
                 */
                for (int j = m - 1; j >= 0; j--)
                {
                    string strCurrentColumnName = groupFields[j].FieldName;
                    // IsFirstGroup is true only at index 0, so no subtotal is inserted before the
                    // first row.
                    groupFields[j].IsFirstGroup = (i1 == 0);
                    bool isAddAggreage = false;
                    //若不是首行则作为首行对待，否则第一次不会有汇总字段插入
                    if (currentRow == null)
                    {
                        // The final pass closes every level whether or not its value changed.
                        isAddAggreage = true;
                    }
                    else if (!groupFields[j].IsFirstGroup)
                    {
                        //从自身之前判断是否上层发生了
                        for (int i2 = j; i2 >= 0; i2--)
                        {
                            // Level j closes when its own value or the value of any outer level
                            // changes, compared as strings. Example with fields A and B: if only A
                            // changes, both j=1 and j=0 close. Because j counts down, the B
                            // subtotal is inserted before the A subtotal.
                            if (groupFields[i2].LastGroupValue.ToString() != groupFields[i2].CurrentGroupValue.ToString())
                            {
                                isAddAggreage = true;
                                break;
                            }
                        }
                    }

                    if (isAddAggreage)
                    {
                        // Created from the working table, so it also gets the row-type column with
                        // default 0.
                        DataRow newRow = tblSource.NewRow();

                        //往插入的行中分组字段带入相应的值
                        for (int i2 = j; i2 >= 0; i2--)
                        {
                            // Writes the closing values of this level and all outer levels. The
                            // carry fields of those levels are copied from the last processed row.
                            newRow[groupFields[i2].FieldName] = groupFields[i2].LastGroupValue;
                            if (beforeRow != null)
                            {
                                foreach (string strFieldName in groupFields[i2].GroupCarryFields)
                                {
                                    newRow[strFieldName] = beforeRow[strFieldName];
                                }
                            }
                        }

                        //汇总字段的值清空
                        for (int i2 = 0; i2 < m; i2++)
                        {
                            // Only the level being closed gets a label. The other levels keep the
                            // values written above.
                            if (i2 == j)
                            {
                                if (groupFields[j].AggregateText != null || groupFields[j].AggregateTextField != null)
                                {
                                    // The label comes from AggregateGrpDefaultName, or from the
                                    // last row's AggregateTextField column when that field is
                                    // named and present. An empty result falls back to the default
                                    // name.
                                    string tempStr = groupFields[j].AggregateGrpDefaultName;
                                    if (!string.IsNullOrEmpty(groupFields[j].AggregateTextField) && tblSource.Columns.Contains(groupFields[j].AggregateTextField))
                                    {
                                        tempStr = beforeRow[groupFields[j].AggregateTextField].ToString().TrimEnd();
                                    }
                                    if (tempStr == "")
                                    {
                                        tempStr = groupFields[j].AggregateGrpDefaultName;
                                    }
                                    if (groupFields[j].AggregateText != null)
                                    {
                                        // The trimmed AggregateText is appended after the group
                                        // name.
                                        tempStr += groupFields[j].AggregateText.Trim();
                                    }
                                    //替换显示文本
                                    if (groupFields[j].TextDisplayInField != null)
                                    {
                                        // The label goes into TextDisplayInField. If that field is
                                        // a different column, the group column keeps the last
                                        // row's real value.
                                        newRow[groupFields[j].TextDisplayInField] = tempStr;
                                        //不即恢复原始的分组字段的值，以为该分组字段在后续SumOtherField处
                                        if (groupFields[j].TextDisplayInField != strCurrentColumnName)
                                        {
                                            newRow[strCurrentColumnName] = beforeRow[strCurrentColumnName];
                                        }
                                    }
                                    else
                                    {
                                        // With no display field set, the label replaces the group
                                        // value itself.
                                        newRow[strCurrentColumnName] = tempStr;
                                    }
                                }
                                else
                                {
                                    // Without any label settings, the subtotal row just shows the
                                    // group value.
                                    newRow[strCurrentColumnName] = beforeRow[strCurrentColumnName];
                                }
                            }
                            // Carry fields of the closing level are copied from the last row,
                            // except the display field, so the label written above is not
                            // overwritten.
                            foreach (string strFieldName in groupFields[j].GroupCarryFields)
                            {
                                if (string.Compare(strFieldName, groupFields[j].TextDisplayInField, true) != 0)
                                {
                                    newRow[strFieldName] = beforeRow[strFieldName];
                                }
                            }
                        }
                        //普通的汇总字段的值的提取和清空
                        for (int k = 0, i2 = aggregateFields.Count; k < i2; k++)
                        {
                            string strAggregateColumnName = aggregateFields[k].FieldName;
                            // Moves this level's running subtotal into the row and resets it to 0
                            // for the next group. Example: amounts 10 and 20 in one group write
                            // 30. The key is created during accumulation below.
                            newRow[strAggregateColumnName] = aggregateFields[k].DicGrpTatol[strCurrentColumnName];
                            aggregateFields[k].DicGrpTatol[strCurrentColumnName] = 0;
                        }
                        //记录下额外的字段
                        newRow[AggregateRowTypeFieldName] = j + 1;
                        // The subtotal goes in at the current row's position, just before it. The
                        // increment then points i1 back at that same row.
                        tblSource.Rows.InsertAt(newRow, i1);
                        i1++;//推后到汇总行后边

                        //插入每次的顶头行
                        InsetPage(tblSource, ref i1, aggregateFields, pageHeaderPrevious, pageHeaderPreviousText, pageFooterAggregate, pageFooterAggregateText, aggregateTextInField, rowsPerPage, false, "");
                    }

                    //设置下一次比较的判断条件
                    groupFields[j].LastGroupValue = groupFields[j].CurrentGroupValue;
                }//End Begin1

                /* 执行当前行的累加
                 * Begin 3
                 */
                if (currentRow == null)
                {
                    // The final pass ends here, once the closing subtotals are in.
                    break;
                }

                //判断是否指定了需要重复执行的汇总字段
                bool blnIgnoreRepeat = true;
                // With alternating enabled, only the first row carrying each alternating value
                // counts. Example: values X, Y, X mean the third row is skipped for Sum fields
                // marked NeedIgnoreRepeatRecord.
                if (blnAlternatingDetail)
                {
                    string strColor = (string)currentRow[strAlternatingColumnName].ToString().TrimEnd();
                    if (!colors.Contains(strColor))
                    {
                        colors.Add(strColor);
                    }
                    else
                    {
                        blnIgnoreRepeat = false;
                    }
                }

                for (int j1 = 0, j4 = aggregateFields.Count; j1 < j4; j1++)
                {
                    string strColumnName = aggregateFields[j1].FieldName;
                    decimal val = 0;
                    // Aggregate fields that are not in the table are neither accumulated nor given
                    // dictionary keys.
                    if (tblSource.Columns.Contains(strColumnName))
                    {
                        // DBNull adds as 0. A value that can't be converted to decimal throws.
                        if (currentRow[strColumnName] != System.DBNull.Value)
                        {
                            val = System.Convert.ToDecimal(currentRow[strColumnName]);
                        }

                        for (int i2 = 0; i2 < m; i2++)
                        {
                            // Each group level keeps its own subtotal, keyed by group field name.
                            // The first row seen for a level seeds the key with that row's value
                            // directly, without the repeat check.
                            if (aggregateFields[j1].DicGrpTatol.ContainsKey(groupFields[i2].FieldName))
                            {
                                switch (aggregateFields[j1].AggregateType)
                                {
                                    // None is handled the same way as Sum.
                                    case enAggregateType.None:
                                    case enAggregateType.Sum:
                                        if (blnIgnoreRepeat || !aggregateFields[j1].NeedIgnoreRepeatRecord)
                                        {
                                            aggregateFields[j1].DicGrpTatol[groupFields[i2].FieldName] = aggregateFields[j1].DicGrpTatol[groupFields[i2].FieldName] + val;
                                        }
                                        break;
                                    // Last keeps only the most recent row's value, so the subtotal
                                    // shows the final value in the group.
                                    case enAggregateType.Last:
                                        aggregateFields[j1].DicGrpTatol[groupFields[i2].FieldName] = val;
                                        break;
                                }
                            }
                            else
                            {
                                aggregateFields[j1].DicGrpTatol.Add(groupFields[i2].FieldName, val);
                            }
                        }

                        // cntGrpTatol is the running total over all rows. This method never resets
                        // it, so page and report rows show cumulative figures.
                        switch (aggregateFields[j1].AggregateType)
                        {
                            case enAggregateType.None:
                            case enAggregateType.Sum:
                                if (blnIgnoreRepeat || !aggregateFields[j1].NeedIgnoreRepeatRecord)
                                {
                                    aggregateFields[j1].cntGrpTatol = aggregateFields[j1].cntGrpTatol + val;
                                }
                                break;
                            case enAggregateType.Last:
                                aggregateFields[j1].cntGrpTatol = val;
                                break;
                        }
                    }
                }//End 3

                //每次的尾行
                InsetPage(tblSource, ref i1, aggregateFields, pageHeaderPrevious, pageHeaderPreviousText, pageFooterAggregate, pageFooterAggregateText, aggregateTextInField, rowsPerPage, false, "");

                //准备下一次迭代
                i1++;
                // The copied row is kept so the next subtotal can read its group, label and carry
                // values.
                beforeRow = currentRow;
            }

            //最后在末尾追加报表结尾1行及本页结尾以及不足页的补充空白行
            InsetPage(tblSource, ref i1, aggregateFields, false, "", false, "", aggregateTextInField, rowsPerPage, reportFooterAggregate, reportFooterAggregateText);

            // The caller's reference is replaced with a view of the new table, which has no sort
            // or filter of its own.
            dvData = tblSource.DefaultView;
        }
        #endregion

        #region 分组汇总时页区的插入
        //分组汇总时页区的插入
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsetPage(object oTemp, ref int i1, List<AggregateFieldType> aggregateFields, bool pageHeaderPrevious, object pageHeaderPreviousText, bool pageFooterAggregate, object pageFooterAggregateText, object aggregateTextInField, int rowsPerPage, bool reportFooterAggregate, object reportFooterAggregateText)
        {
            // Nothing is inserted unless a page header, page footer or report footer is requested.
            if (pageHeaderPrevious || pageFooterAggregate || reportFooterAggregate)
            {
                // rowsPerPage values of 1 and 2 skip every insertion, including the report footer.
                if (rowsPerPage <= 0 || rowsPerPage > 2)
                {
                    // A page break fires when i1 plus one for each enabled header or footer row is
                    // a multiple of rowsPerPage. Example: rowsPerPage 10 with header and footer
                    // gives breaks at i1 = 8, 18, and so on. A report footer forces the insertion.
                    if (((i1 + (pageHeaderPrevious ? 1 : 0) + (pageFooterAggregate ? 1 : 0)) % rowsPerPage == 0) || reportFooterAggregate)
                    {
                        DataRow aggregateFooterRow = null, pageHeaderRow = null;
                        if (pageFooterAggregate || reportFooterAggregate)
                        {
                            // One footer row serves either case, and its row type tells page
                            // footers apart from the report footer.
                            aggregateFooterRow = ((DataTable)oTemp).NewRow();
                            if (!reportFooterAggregate)
                            {
                                aggregateFooterRow[AggregateRowTypeFieldName] = WinFunction.enAggregateRowType.PageFooter;
                                if (((DataTable)oTemp).Columns.Contains((string)aggregateTextInField))
                                {
                                    // The text is written only if the aggregateTextInField column
                                    // exists. Aggregate does not add it here.
                                    aggregateFooterRow[(string)aggregateTextInField] = pageFooterAggregateText;
                                }
                            }
                            else
                            {
                                aggregateFooterRow[AggregateRowTypeFieldName] = WinFunction.enAggregateRowType.ReportFooter;
                                if (((DataTable)oTemp).Columns.Contains((string)aggregateTextInField))
                                {
                                    aggregateFooterRow[(string)aggregateTextInField] = reportFooterAggregateText;
                                }
                            }
                        }

                        if (pageHeaderPrevious)
                        {
                            // The header row is typed PageHeader and gets the header text in the
                            // same text column.
                            pageHeaderRow = ((DataTable)oTemp).NewRow();
                            pageHeaderRow[AggregateRowTypeFieldName] = WinFunction.enAggregateRowType.PageHeader;
                            if (((DataTable)oTemp).Columns.Contains((string)aggregateTextInField))
                            {
                                pageHeaderRow[(string)aggregateTextInField] = pageHeaderPreviousText;
                            }
                        }

                        // Header and footer both receive cntGrpTatol, the running total so far, so
                        // a new page's header repeats the previous page's cumulative figure.
                        for (int j = 0, j1 = aggregateFields.Count; j < j1; j++)
                        {
                            if (((DataTable)oTemp).Columns.Contains(aggregateFields[j].FieldName))
                            {
                                if (pageFooterAggregate || reportFooterAggregate)
                                {
                                    // Written only if the aggregate column exists in the table.
                                    aggregateFooterRow[aggregateFields[j].FieldName] = aggregateFields[j].cntGrpTatol;
                                }

                                if (pageHeaderPrevious)
                                {
                                    pageHeaderRow[aggregateFields[j].FieldName] = aggregateFields[j].cntGrpTatol;
                                }
                            }
                        }

                        //插入尾
                        if (pageFooterAggregate || reportFooterAggregate)
                        {
                            // i1 is advanced before the insert, so the footer lands after the row
                            // at the current index. DataRowCollection.InsertAt appends when the
                            // index is past the end, which the final report-footer call depends
                            // on.
                            i1++;
                            ((DataTable)oTemp).Rows.InsertAt(aggregateFooterRow, i1);
                        }

                        //插入头
                        if (pageHeaderPrevious)
                        {
                            // The header goes after the footer. i1 is left on the last inserted
                            // row, so the caller's own increment steps past it.
                            i1++;
                            ((DataTable)oTemp).Rows.InsertAt(pageHeaderRow, i1);
                        }
                    }
                }
            }
        }
        #endregion

        #region JoinTable

        /// <summary>
        /// 将两个不同的表格按照指定的连接方式及连接条件合并成一个，然后返回
        /// </summary>
        /// <param name="dvLeft">相当于TSql种的左表</param>
        /// <param name="strLeftSort">左表排序</param>
        /// <param name="dvRight">相当于TSql种的右表</param>
        /// <param name="strRightSort">右表排序</param>
        /// <param name="strAddRightFields">指定需要取自右表的字段名称列表，如果需要改变显示名称使用类似于Access的显示方法做如：StudentID as 学号, StudentName as 学生姓名</param>
        /// <param name="joinType">表之间的连接类型</param>
        /// <param name="dlgComparison">确定两表数据的记录的委托</param>
        /// <returns></returns>
        /// <remarks>
        /// 1、源数据表中考虑排序问题，如果指定的列排序则直接处理，否则按照主键排序。
        /// 2、两个表中不再考虑指定要取的字段不存在的问题。
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable JoinTable(DataView dvLeft, string strLeftSort, DataView dvRight, string strRightSort, string strAddRightFields, enJoinType joinType, JoinComparison dlgComparison)
        {
            //增加此参数用于回复输入数据表的排序方式
            string leftSort = null, rightSort = null;

            // Either view null returns null without touching any sort.
            if (dvLeft == null || dvRight == null)
            {
                return null;
            }
            else if (dlgComparison == null)
            {
                // The join cannot run without a comparison, because both tables are walked in
                // order using the delegate.
                throw new Exception("请指定两表的比较方法。");
            }

            DataTable result = null;
            try
            {
                //记录下原始数据的排序字段
                leftSort = (string)dvLeft.Sort;
                // The original sorts are saved so the finally block can restore them even if an
                // exception is thrown.
                rightSort = (string)dvRight.Sort;

                // Both views must be sorted in the same order the delegate compares, because the
                // loop below is a single forward merge.
                dvLeft.Sort = strLeftSort;
                dvRight.Sort = strRightSort;

                // The result starts as a copy of the left rows, and right-table columns are added
                // to it.
                result = dvLeft.ToTable();
                DataTable tblRight = dvRight.ToTable();
                // An empty field list throws before any columns are added.
                if (strAddRightFields == "") { throw new Exception("请指定需要从右表选择的列。"); }
                //记录需要从右表拿数据的列
                string[] field = strAddRightFields.Split(',');
                //记录右表的列与右表中需要提取的数据的列之间的对应关系
                System.Collections.Generic.Dictionary<string, string> addRightColumns = new System.Collections.Generic.Dictionary<string, string>();
                //在左表中增加相应的列，判断被指定的列在右表中存在情况下，在左表中自动增加与右表定义相同的新列
                for (int i = 0, iFieldCount = field.Length; i < iFieldCount; i++)
                {
                    // Entries follow the form "RightName as Alias". The alias is the text after
                    // the last space and the source is the text before the first space, e.g.
                    // "StudentID as 学号" maps StudentID to the new column 学号. The " as " check is
                    // case-insensitive.
                    string strField = field[i].Trim();
                    string strRightField = strField;
                    string strAs = strField;
                    if (strField.ToLower().IndexOf(" as ") > 0)
                    {
                        strAs = strField.Substring(strField.LastIndexOf(" ") + 1);
                        strRightField = strField.Substring(0, strField.IndexOf(" "));
                    }
                    //注意：DataTable.Columns.Contains对大小写不敏感
                    if (tblRight.Columns.Contains(strRightField))
                    {
                        // The new column copies the right column's type. An alias that is already
                        // a column in the left table, or listed twice, throws from Columns.Add.
                        result.Columns.Add(strAs, tblRight.Columns[strRightField].DataType);
                        addRightColumns.Add(strAs, strRightField);
                    }
                    else
                    {
                        // Any listed right column that does not exist stops the join with an
                        // error.
                        throw new Exception("右表中不存在名称为 '" + strRightField + "' 的列，请检查！");
                    }
                }

                int i1 = 0, i2 = 0;
                // A two-pointer merge: i1 walks result, which grows as rows are inserted, and i2
                // walks tblRight.
                while ((i1 < result.Rows.Count) || (i2 < tblRight.Rows.Count))
                {
                    DataRow leftRow = null;
                    //左表指针i1允许执行到result.Rows.Count
                    //为了避免左表指针指定不存在的结果行则总是取最后一行数据作为判断条件
                    if (i1 >= result.Rows.Count)
                    {
                        // Once the left rows run out, the last left row stands in as the
                        // comparison value.
                        leftRow = result.Rows[result.Rows.Count - 1];
                    }
                    else
                    {
                        leftRow = result.Rows[i1];
                    }

                    DataRow rightRow = null;
                    //右表不用限制，其指针i2总允许左放到tblRight.Rows.Count
                    if (i2 >= tblRight.Rows.Count) { break; }
                    rightRow = tblRight.Rows[i2];

                    // The delegate returns a negative value when the left row sorts first, zero on
                    // a match, and a positive value when the right row sorts first.
                    int ret = dlgComparison(leftRow, rightRow);

                    //左右表比较结果为左表当前指针所在行数据小于右表时，不保留右表数据，只向下移动左表指针
                    if (ret < 0)
                    {
                        // A left row with no match stays in the result with its added columns
                        // empty.
                        i1++;
                        continue;
                    }
                    //左右表比较结果为左表指针所在行数据等于右表时，
                    else if (ret == 0)
                    {
                        //按条件保留连接的数据,向左右表渠真实数据
                        //替换原始左表列均为右边指定的列，按需求，如果右边指定为ID则左表列替换为右边表ID，原左边表的同名列数据由右表数据填入
                        foreach (var item in addRightColumns)
                        {
                            // A match fills the added columns of the left row. Both pointers then
                            // advance, so rows pair one to one, and a second left row with the
                            // same key matches only if the next right row also compares equal.
                            leftRow[item.Key] = rightRow[item.Value];
                        }
                        //向下移动左右表指针
                        i1++;
                        i2++;
                        continue;
                    }
                    //左右表比较结果为左表当前指针所在行数据大于右表时
                    else if (ret > 0)
                    {
                        //保留右表
                        if (joinType == enJoinType.RightInner)
                        {
                            // RightInner drops right rows that have no left match.
                            i2++;
                            continue;
                        }
                        //保留左表
                        else
                        {
                            // For other join types, an unmatched right row becomes a new result
                            // row.
                            DataRow insertRow = result.NewRow();
                            //转移左表列原始数据到insertRow行对应的列中
                            for (int i3 = 0, i4 = result.Columns.Count; i3 < i4; i3++)
                            {
                                string columnName = result.Columns[i3].ColumnName;
                                if (addRightColumns.ContainsKey(columnName))
                                {
                                    // Aliased columns are filled from their mapped right column.
                                    // Other result columns whose names also exist in the right
                                    // table are copied by name.
                                    insertRow[columnName] = rightRow[addRightColumns[columnName]];
                                }
                                else if (tblRight.Columns.Contains(columnName))
                                {
                                    insertRow[columnName] = rightRow[columnName];
                                }
                            }

                            // Inserted before the current left row. Advancing both pointers keeps
                            // i1 on that same left row.
                            result.Rows.InsertAt(insertRow, i1);
                            //推后左右表指针的迭代
                            i1++;
                            i2++;
                            continue;
                        }
                    }
                }//End while 

            }
            finally
            {
                //恢复原始数据的排序字段
                dvLeft.Sort = leftSort;
                dvRight.Sort = rightSort;
            }

            // The result is a new table, and both input views have their sorts restored by this
            // point.
            return result;
        }
        #endregion

        #region Amout2Chinese
        /// <summary>
        /// 将指定的数值转化为国标规定大写中文
        /// </summary>
        /// <param name="Amount"></param>
        /// <param name="FullMode"></param>
        /// <returns></returns>
        //注意：参考Oracle函数To_char中的相应NLS_ISO_CURRENCY=CHINA为如下转化部分实现强转换，不应将逻辑判断界限放在小数点上
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Amout2Chinese(decimal Amount, bool FullMode)
        {
            String tmpStr;
            long intPart;
            String[] strNumber;
            String[] strDigit;
            char[] inputArray;
            int lenInputArray;
            int i;
            /* 数字复合单位 */
            Int16 intMaxNumLen = 14;

            // Zero returns the fixed text without going through digit conversion.
            if (System.Convert.ToDecimal(Amount) == 0)
            {
                return "零元整";
            }

            // 取得小数点后两位
            Amount = Amount.Round2(2);

            // The value is taken in fen (hundredths), e.g. 123.45 becomes 12345. A negative amount
            // puts a '-' in the digit string, which Int32.Parse below rejects.
            intPart = Convert.ToInt64(decimal.Truncate(Amount * 100));

            /* 小写数字 */
            strNumber = new String[] { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
            tmpStr = "";
            // 格式化 
            if (intPart.ToString().Length <= intMaxNumLen)
            {
                /*
                 * 财务习惯：单位
                 */
                strDigit = new String[] { "分", "角", "元", "拾", "佰", "仟", "万", "拾", "佰", "仟", "亿", "拾", "佰", "仟" };
                /* 按字转换成多维数组 */
                inputArray = intPart.ToString().ToCharArray();
                lenInputArray = inputArray.Length;
                tmpStr = "";
                // Digits are read right to left, and each is paired with the unit for its position
                // from the fen end. Example: 12345 gives 壹佰贰拾叁元肆角伍分.
                for (i = lenInputArray; i > 0; i--)
                {
                    /* 数字转换 */
                    tmpStr = strNumber[Int32.Parse(inputArray[i - 1].ToString())] + strDigit[lenInputArray - i] + tmpStr;
                }
                if (FullMode)
                {
                    // Full mode keeps every zero and unit, e.g. 100.00 gives 壹佰零拾零元零角零分.
                    return tmpStr;
                }
                /* 去除亿万位末尾的零亿万 */
                tmpStr = tmpStr.Replace("零亿", "亿").Replace("零万", "万").Replace("零元", "元");
                /* 去除个十百千万位的零 */
                tmpStr = Regex.Replace(tmpStr, "(零.)+", "零");
                /* 去除连续的零 */
                tmpStr = Regex.Replace(tmpStr, "零+", "零");
                /* 去除零亿万 */
                tmpStr = tmpStr.Replace("零亿", "亿").Replace("零万", "万").Replace("零元", "元").Replace("亿万", "亿");
                /* 末尾的零改为整 */
                tmpStr = Regex.Replace(tmpStr, "零$", "整");
            }
            else
            {
                // Values over 14 fen digits, from one trillion yuan upward, are returned as the
                // plain fen number without conversion.
                return intPart.ToString();
            }
            // Example for 100.00: the zero-cleanup steps reduce 壹佰零拾零元零角零分 to 壹佰元零, and the
            // trailing 零 then becomes 整, giving 壹佰元整.
            return tmpStr;
        }
        #endregion

        /// <summary>
        /// 根据列的提示按钮类型设置列的排序方式
        /// </summary>
        /// <param name="column">需要设置的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetSortModel(object column)
        {
            TSDataGridViewTextBoxColumn dataGridViewTextBoxColumn;
            enPromptButtonType promptButtonType;
            // Columns of any other type are left unchanged.
            if (column is TSDataGridViewTextBoxColumn)
            {
                dataGridViewTextBoxColumn = (column as TSDataGridViewTextBoxColumn);
                promptButtonType = GetPromptButtonType(dataGridViewTextBoxColumn);
                switch (promptButtonType)
                {
                    // Date, time and decimal prompt types call SetColumnProgramSort with true.
                    case enPromptButtonType.DateValue:
                    case enPromptButtonType.TimeValue:
                    case enPromptButtonType.Decimal:
                        SetColumnProgramSort(dataGridViewTextBoxColumn, true);
                        break;
                    // Tree auto head code columns are left as they are.
                    case enPromptButtonType.TreeAutoHeadCode:
                        break;
                    default:
                        // All remaining prompt types call SetColumnProgramSort with false.
                        SetColumnProgramSort(dataGridViewTextBoxColumn, false);
                        break;
                }
            }
        }
    }
}
