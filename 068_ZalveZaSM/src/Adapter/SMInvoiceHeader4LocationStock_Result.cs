/*
 * Adds hover tooltips to the result grid of a location-stock invoice query. OnGridSetDataSource
 * fills the grid and, on its first call, caches the page's presentation as the query object. The
 * cell mouse-enter handler depends on that cache and does nothing until it is set. For a cell in a
 * "Current" column, the handler builds a key from the row's ItemLocationNCodeName and CustomBrand
 * plus a suffix chosen by the column name. It looks that key up in the query's DictSNDesc and
 * shows the matching text as the cell tooltip. It remembers the last cell handled, so staying in
 * the same cell does not repeat the lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.SM.Presentation;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlTypes;

// ReSharper disable once CheckNamespace
namespace ZalveZa.SM.Adapter
{
    /// <summary>厂内入/出库单</summary>
    public class SMInvoiceHeader4LocationStock_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceHeader4LocationStock_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region 变量
        /// <summary>表单扩展对象</summary>
        private SMInvoiceHeader4LocationStock_Query query;
        /// <summary>上次进入的行索引</summary>
        private int listIndex = -1;
        /// <summary>上次进入的列索引</summary>
        private int columnIndex = -1;
        #endregion

        #region 重写方法
        /// <summary>向网格控件中填充数据。</summary>
        /// <param name="dvResult">数据源。</param>
        /// <param name="iToPageIndex">要显示的页码</param>
        /// <param name="iPageTotalCount">数据页数</param>
        /// <param name="lstAggregateAddColumns">需要计算汇总信息的新增字段</param>
        /// <remarks>同时将一些信息写入到分页栏中。</remarks>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount,
            List<DataColumn> lstAggregateAddColumns)
        {
            // Let the base class bind and page the data first, then resolve the query object.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // Resolve the query object only once and reuse it on later page changes.
            if (query == null)
            {
                // The as cast yields null when the presentation is another type, and the hover
                // handler then keeps returning early.
                query = Presentation as SMInvoiceHeader4LocationStock_Query;
            }
        }


        #endregion

        #region 事件
        /// <summary>单元格进入</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdMain_GridViewCellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (query == null)
                {
                    return;
                }

                Dictionary<string, string> dict = query.DictSNDesc;

                // A negative index means a header cell, which has no row data to look up.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                string column = grdMain.Columns[e.ColumnIndex].DataPropertyName;

                // Only columns whose DataPropertyName contains "Current" get descriptions.
                if (!column.Contains("Current"))
                {
                    return;
                }

                // The remembered indices are set only after a lookup has run, so cells that exit
                // earlier are checked again on each entry.
                if (listIndex == e.RowIndex && columnIndex == e.ColumnIndex)
                {
                    return;
                }

                string value = grdMain["CustomBrand", e.RowIndex].Value.ToString();

                // Rows with an empty CustomBrand have no description entries, so no key is built.
                if (value == "")
                {
                    return;
                }

                StringBuilder strKey = new StringBuilder();

                // The key is location, dash, brand, for example "A1-B7". The column's suffix is
                // then added, giving "A1-B7-0" for a Fram column.
                strKey.Append(grdMain["ItemLocationNCodeName", e.RowIndex].Value.ToString());
                strKey.Append("-");
                strKey.Append(grdMain["CustomBrand", e.RowIndex].Value.ToString());

                // The branches map name fragments to suffixes 0 to 6 in a fixed order. A branch
                // whose key is missing falls through to test the next fragment. When nothing
                // matches, the cell keeps its earlier tooltip.
                if (column.Contains("Fram") && dict.ContainsKey(strKey.ToString() + "-0"))
                {
                    grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dict[strKey.ToString() + "-0"];
                }
                else if (column.Contains("Fan") && dict.ContainsKey(strKey.ToString() + "-1"))
                {
                    grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dict[strKey.ToString() + "-1"];
                }
                else if (column.Contains("Glass") && dict.ContainsKey(strKey.ToString() + "-2"))
                {
                    grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dict[strKey.ToString() + "-2"];
                }
                else if (column.Contains("Waist") && dict.ContainsKey(strKey.ToString() + "-3"))
                {
                    grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dict[strKey.ToString() + "-3"];
                }
                else if (column.Contains("Board") && dict.ContainsKey(strKey.ToString() + "-4"))
                {
                    grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dict[strKey.ToString() + "-4"];
                }
                else if (column.Contains("Fitting") && dict.ContainsKey(strKey.ToString() + "-5"))
                {
                    grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dict[strKey.ToString() + "-5"];
                }
                else if (column.Contains("Other") && dict.ContainsKey(strKey.ToString() + "-6"))
                {
                    grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dict[strKey.ToString() + "-6"];
                }

                // Record the cell even when no description matched, so moving within it does not
                // trigger another lookup.
                listIndex = e.RowIndex;
                columnIndex = e.ColumnIndex;
            }
            catch (Exception ex)
            {
                // Any exception while reading cells or the dictionary is passed to
                // WinFunction.DealWithError rather than escaping the grid event.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
