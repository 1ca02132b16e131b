/*
 * Builds empty DataTable schemas for the optimisation: one table for results and one for source
 * items. The callers fill in the rows.
 */
using System.Collections.Generic;
using System.Data;

namespace ZalveZa.PageCommon.MTOptimize
{
    /// <summary>
    /// 优化工具类对象初始化
    /// </summary>
    public class OptimizeInit
    {
        /// <summary>
        /// 初始化优化结果表
        /// </summary>
        /// <returns></returns>
        internal static System.Data.DataTable InitOptimizeResultTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("MeterialLength", typeof(int));
            // This column holds a whole Dictionary<int, int> object in each cell, not a scalar
            // value.
            dt.Columns.Add("CutProject", typeof(Dictionary<int, int>));
            dt.Columns.Add("CutProjectDesc", typeof(string));
            dt.Columns.Add("MeterialCount", typeof(int));
            dt.Columns.Add("LeftLength", typeof(int));
            dt.Columns.Add("RealUsed", typeof(int));
            dt.Columns.Add("CutCount", typeof(int));
            return dt;
        }

        /// <summary>
        /// 初始化优化源数据datatable
        /// </summary>
        /// <returns>优化源数据datatable</returns>
        public static System.Data.DataTable InitOptimizeSourceTable()
        {
            // Source rows are keyed by OptimizeID and carry each item's length, colour, quantity
            // and DetailCoding.
            DataTable dt = new DataTable();
            dt.Columns.Add("OptimizeID", typeof(long));
            dt.Columns.Add("ItemNCodeID", typeof(long));
            dt.Columns.Add("ItemNCodeName", typeof(string));
            dt.Columns.Add("ItemLength", typeof(int));
            dt.Columns.Add("ItemColor", typeof(string));
            dt.Columns.Add("ItemQty", typeof(int));
            // This is a long, unlike ItemLength, so that length multiplied by quantity has more
            // room before it overflows.
            dt.Columns.Add("ItemTotalLength", typeof(long));
            dt.Columns.Add("DetailCoding", typeof(string));
            return dt;
        }
    }
}
