/*
 * Turns simulated report data for one view type into rows of a report table, where the data is
 * stored as one record per field (row index, field name, field value). It first queries the
 * distinct row indices, then all records for that view type. For each index it filters those
 * records, converts each non-empty value to the type of the matching report column, and adds the
 * assembled row. Finally it accepts all changes on the table.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using ZalveZa.Data;
using CYSAREX.Data.Contants;

namespace Reporting2
{
    /// <summary>
    /// 报表模拟数据填充
    /// </summary>
    internal class SimulatedDataFiller
    {
        public SimulatedDataFiller()
        {
        }
        /// <summary>
        /// 获取数据表
        /// 将面向ViewType的表转换为面向报表实例的表
        /// </summary>    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillFromSimulation(int index, ref DataTable reportTable)
        {
            int iRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError errState = default(CYSAREX.Data.Contants.enDataProxyError);
            string errInfo = "";
            int iActualRowCount = 0;
            //提取所有不重复的行
            DataView dvIndex = WSSynCaller.DirectQuery("select distinct DataRowIndex from BDReportSimulateData where ViewType=" + index, null, ref iRowCount, ref errState, ref errInfo, ref iActualRowCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRowCount, errState, errInfo);
            DataView allData = WSSynCaller.DirectQuery("select * from BDReportSimulateData where ViewType=" + index, null, ref iRowCount, ref errState, ref errInfo, ref iActualRowCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRowCount, errState, errInfo);
            foreach (DataRowView dr in dvIndex)
            {
                int tryId = Convert.ToInt32(dr["DataRowIndex"]);
                // Reusing one view with a new RowFilter limits the inner loop to this index's
                // field records; for example, index 3 yields only records whose DataRowIndex is 3.
                allData.RowFilter = "DataRowIndex =" + tryId;
                //建立一行实体
                DataRow newDr = reportTable.NewRow();
                //添加列数据
                string strFieldName = "";
                foreach (DataRowView allDr in allData)
                {
                    strFieldName = allDr["FieldName"].ToString().TrimEnd();
                    string strFieldValue = allDr["FieldValue"].ToString().TrimEnd();
                    // Values that are empty after TrimEnd leave the column unset in the new row.
                    if (strFieldValue == "")
                        continue;
                    // Field names with no matching column are ignored; if a name repeats within
                    // one index, the later record overwrites the earlier value.
                    if (reportTable.Columns.Contains(strFieldName))
                    {
                        Type dataType = reportTable.Columns[strFieldName].DataType;
                        if (dataType == typeof(System.DateTime))
                        {
                            DateTime dt;
                            // A value that fails to parse is dropped, and continue skips the
                            // generic assignment below, so "abc" for an Int32 column leaves it
                            // unset.
                            if (System.DateTime.TryParse(strFieldValue, out dt))
                                newDr[strFieldName] = dt;
                            continue;
                        }
                        else if (dataType == typeof(System.Int32))
                        {
                            int val;
                            if (int.TryParse(strFieldValue, out val))
                                newDr[strFieldName] = val;
                            continue;
                        }
                        else if (dataType == typeof(System.Int64))
                        {
                            long val;
                            if (long.TryParse(strFieldValue, out val))
                                newDr[strFieldName] = val;
                            continue;
                        }
                        else if (dataType == typeof(System.Decimal))
                        {
                            Decimal val;
                            if (Decimal.TryParse(strFieldValue, out val))
                                newDr[strFieldName] = val;
                            continue;
                        }
                        // Other column types receive the raw, untrimmed FieldValue.
                        newDr[strFieldName] = allDr["FieldValue"];
                    }
                }
                // The row is added even when none of its fields matched a column.
                reportTable.Rows.Add(newDr);
            }
            // Marks the added rows as Unchanged.
            reportTable.AcceptChanges();
        }
    }
}
