// Event data of a column header's quick filter/sort popup asking the grid to apply a filter or a sort.
// Written from its callers (TSColumnFilterSort_New, ColumnFilterPopup, TSDataGridView).
using System;
using System.Collections.Generic;

namespace ZalveZa.UIControl
{
    public class QuickFilterSortEventArgs : EventArgs
    {
        private readonly TSDataGridViewTextBoxColumn m_FilterColumn;
        private readonly bool m_ApplySort;
        private readonly bool m_ApplyFilter;
        private readonly bool m_IsSortCustom;

        public QuickFilterSortEventArgs(TSDataGridViewTextBoxColumn filterColumn, bool applySort, bool applyFilter, bool isSortCustom)
        {
            m_FilterColumn = filterColumn;
            m_ApplySort = applySort;
            m_ApplyFilter = applyFilter;
            m_IsSortCustom = isSortCustom;
        }

        public TSDataGridViewTextBoxColumn FilterColumn { get { return m_FilterColumn; } }
        public bool ApplySort { get { return m_ApplySort; } }
        public bool ApplyFilter { get { return m_ApplyFilter; } }
        public bool IsSortCustom { get { return m_IsSortCustom; } }
        public TSColumnFilterInfo ColumnFilterInfo { get; set; }
        public TSColumnSortInfo ColumnSortInfo { get; set; }
        public List<TSColumnSortInfo> SortCustom { get; set; }
    }

    public partial class TSDataPageRetrieve
    {
        public enum enPageStatus
        {
            NoPage,
            All,
            disPageRetrieve
        }
    }
}
