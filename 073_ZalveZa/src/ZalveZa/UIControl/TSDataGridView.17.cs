/*
 * Applies per-column quick filters and sorts to the grid's data source, and handles dragging a row
 * by its header. ApplyQuickFilterSort collects each text-box column's cached filter and sort info
 * into one row-filter expression and one sort expression. Event handlers may override a column's
 * condition, the combined filter and the final strings, and then ApplyFilterToView and
 * ApplySortToView write the result to dataSource. The last strings are kept in filterText and
 * quickFilterText (the sort expression), which ClearFilterSort empties and ReApplyFilterSort
 * pushes again. For dragging, UpdateDragBox records a row and a small box, OnMouseMove starts
 * DoDragDrop once the pointer leaves that box, and OnDragOver highlights the target row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Drawing;
using System.ComponentModel;
namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {

        #region Filter

        /// <summary>
        /// 应用快捷过滤和排序
        /// </summary>
        /// <param name="e"></param>
        internal void ApplyQuickFilterSort(QuickFilterSortEventArgs e)
        {
            // The new filter info is stored on the column first, so the loop below rebuilds the
            // filter from it together with every other column's cached filter.
            if (e.ApplyFilter) //需要重新设定过滤参数
            {
                e.FilterColumn.FilterInfo = e.ColumnFilterInfo;
                // ResetAll nulls every text-box column's FilterInfo, including the one just
                // assigned when that column belongs to this grid, so the rebuilt filter is then
                // empty.
                if (e.ColumnFilterInfo != null && e.ColumnFilterInfo.FilterMode == TSColumnFilterInfo.enFilterMode.ResetAll)
                {
                    ClearColumnFilters();
                }

                // m_strFilterString gathers ordinary conditions joined by " and ",
                // _dicColumnFilter gathers extended conditions keyed by column name, and
                // _strFilterFieldNames lists the DataPropertyName of each column that contributed
                // a condition.
                string m_strFilterString = "";
                Dictionary<string, string> _dicColumnFilter = new Dictionary<string, string>(0);
                string _strFilterFieldNames = "";

                TSDataGridViewTextBoxColumn _col;
                TSColumnFilterInfo _colInfo;
                string _strColumnFilterSql;
                ColumnBuildFilterStringArgs _args;
                for (int i = 0; i < Columns.Count; ++i)
                {
                    _col = Columns[i] as TSDataGridViewTextBoxColumn;
                    // Only TSDataGridViewTextBoxColumn columns whose FilterInfo is a
                    // TSColumnFilterInfo take part; the rest are skipped.
                    if (_col == null) continue;
                    _colInfo = _col.FilterInfo as TSColumnFilterInfo;
                    if (_colInfo == null) continue;

                    //根据显示列的内容生成过滤条件：
                    _args = new ColumnBuildFilterStringArgs(_colInfo);
                    // A handler's FilterString is used only when it sets IsHandled and returns
                    // non-blank text; otherwise the column builds its own condition with
                    // BuildFilterString.
                    OnColumnBuildFilterString(_args);
                    if (_args.IsHandled && !string.IsNullOrWhiteSpace(_args.FilterString))
                        _strColumnFilterSql = _args.FilterString;
                    else
                        _strColumnFilterSql = _colInfo.BuildFilterString();

                    // A column with no condition is skipped entirely and is not added to the
                    // field-name list.
                    if (string.IsNullOrEmpty(_strColumnFilterSql)) continue;

                    // Extended conditions go into the dictionary instead of the joined string;
                    // Dictionary.Add throws ArgumentException if two columns report the same
                    // ColumnName. For example, plain conditions "A>1" and "B='x'" join to "(A>1)
                    // and (B='x')".
                    if (_args.IsExtFilter)
                        _dicColumnFilter.Add(_colInfo.ColumnName, _strColumnFilterSql);
                    else
                        //为当前显示列增加过滤条件：
                        m_strFilterString = m_strFilterString + (m_strFilterString == "" ? "" : " and ") + "(" + _strColumnFilterSql + ")";

                    // Field names are comma-separated and include columns with both plain and
                    // extended conditions.
                    _strFilterFieldNames = _strFilterFieldNames + (_strFilterFieldNames == "" ? _col.DataPropertyName : "," + _col.DataPropertyName);
                }

                //获得过滤表达式
                ApplyColumnGetQuickFilterArgs _quickArgs = new ApplyColumnGetQuickFilterArgs(m_strFilterString, _dicColumnFilter);
                // filterText is read from the args after the handler runs, so a handler can merge
                // the extended dictionary into the plain string or replace it.
                OnApplyColumnGetQuickFilter(_quickArgs);
                filterText = _quickArgs.FilterString;

                // ApplyFilterToView can rewrite filterText again from its own event args.
                ApplyFilterEventArgs args1 = new ApplyFilterEventArgs(enQuickFilterSortActionType.Apply, filterText);
                args1.QuickFilterFieldNames = _strFilterFieldNames;
                ApplyFilterToView(args1);
            }

            if (e.ApplySort)
            {
                // The sort state is reset on every sort apply, so a single-column sort switches
                // off any earlier custom sort.
                customSortActive = false;
                columnSortInfos = null;
                if (e.IsSortCustom)
                {
                    // quickFilterText holds the sort expression here, not a filter.
                    quickFilterText = "";
                    if (e.SortCustom != null && e.SortCustom.Count > 0)
                    {
                        customSortActive = true;
                        columnSortInfos = e.SortCustom;
                        int _intSortCount = e.SortCustom.Count;
                        for (int i = 0; i < _intSortCount; i++)
                        {
                            TSColumnSortInfo _info = e.SortCustom[i];
                            TSColumnSortInfo.enSortMode _enSortMode = _info.SortMode;
                            // Any mode other than Desc, None included, is written ascending. For
                            // example, [Name Asc, Date Desc] gives "Name,Date desc".
                            if (_enSortMode != TSColumnSortInfo.enSortMode.Desc)
                                quickFilterText = quickFilterText + ((quickFilterText == "") ? "" : ",") + _info.ColumnName;
                            else
                                quickFilterText = quickFilterText + ((quickFilterText == "") ? "" : ",") + _info.ColumnName + " desc";
                        }
                    }
                    // A custom sort clears every column's own SortInfo, because the order now
                    // comes from the custom list.
                    ClearColumnSorts();
                }
                else
                {
                    quickFilterText = "";
                    // A null sort info or mode None leaves the expression empty, which removes
                    // sorting.
                    if (e.ColumnSortInfo != null && e.ColumnSortInfo.SortMode != TSColumnSortInfo.enSortMode.None)
                    {
                        TSColumnSortInfo.enSortMode _enSortMode = e.ColumnSortInfo.SortMode;
                        if (_enSortMode == TSColumnSortInfo.enSortMode.Ascending)
                            quickFilterText = e.ColumnSortInfo.ColumnName;
                        else if (_enSortMode == TSColumnSortInfo.enSortMode.Desc)
                            quickFilterText = e.ColumnSortInfo.ColumnName + " desc";
                    }
                    // All columns are cleared before this one is set, so at most one column holds
                    // SortInfo after a single-column sort.
                    ClearColumnSorts();
                    e.FilterColumn.SortInfo = e.ColumnSortInfo;
                }

                ApplySortToView(new ApplySortEventArgs(enQuickFilterSortActionType.Apply, quickFilterText));
            }

            // Repaints the header cells of displayed columns so they show the new filter and sort
            // state.
            ResetCurrentColumn();
        }


        /// <summary>
        /// 触发给特定显示列构建过滤sql语句的事件
        /// </summary>
        /// <param name="e">
        /// 显示列过滤参数
        /// </param>
        private void OnColumnBuildFilterString(ColumnBuildFilterStringArgs e)
        {
            // The null check makes the event optional; without a handler, each column builds its
            // own condition.
            if (columnBuildFilterStringHandler != null) columnBuildFilterStringHandler(this, e);

        }

        /// <summary>
        /// 设置过滤参数事件
        /// </summary>
        private void OnApplyColumnGetQuickFilter(ApplyColumnGetQuickFilterArgs e)
        {
            if (applyColumnGetQuickFilterHandler != null) applyColumnGetQuickFilterHandler(this, e);
        }

        /// <summary>
        /// 清除快速过滤和排序条件
        /// </summary>
        /// <param name="needApply">是否执行清楚过滤的操作</param>
        public void ClearFilterSort(bool needApply)
        {
            // The filter is cleared before the sort. When needApply is false, only the cached
            // state is cleared and dataSource keeps its current RowFilter and Sort until the next
            // apply or ReApplyFilterSort.
            ClearColumnFilters();
            this.filterText = "";
            if (needApply)
                ApplyFilterToView(new ApplyFilterEventArgs(enQuickFilterSortActionType.Clear, filterText));

            ClearColumnSorts();
            this.quickFilterText = "";
            if (needApply)
                ApplySortToView(new ApplySortEventArgs(enQuickFilterSortActionType.Clear, quickFilterText));

            ResetCurrentColumn();
        }
        
        /// <summary>
        /// 用于清空过滤和排序参数后，自动重新过滤和排序
        /// </summary>
        public void ReApplyFilterSort()
        {
            // Pushes the cached strings with action Reapply so handlers can tell this apart from a
            // user apply.
            ApplyFilterToView(new ApplyFilterEventArgs(enQuickFilterSortActionType.Reapply, filterText));
            ApplySortToView(new ApplySortEventArgs(enQuickFilterSortActionType.Reapply, quickFilterText));
        }
        
        #region PLS...LEASE!!!
        /// <summary>
        /// 把排序语句应用到数据视图
        /// </summary>
        private void ApplySortToView(ApplySortEventArgs e)
        {
            // The handler may rewrite e.Sort, and that value is cached even when Handled is set.
            // Handled only stops the write to dataSource.
            OnApplySort(e);
            this.quickFilterText = e.Sort;
            if (e.Handled) return;
            // The case-insensitive comparison skips a redundant assignment, e.g. "name desc"
            // against "Name DESC".
            if (string.Equals(quickFilterText, dataSource.Sort, StringComparison.CurrentCultureIgnoreCase)) return;
            this.dataSource.Sort = e.Sort;
        }

        /// <summary>
        /// 把过滤语句应用到数据视图
        /// </summary>
        private void ApplyFilterToView(ApplyFilterEventArgs e)
        {
            string _strRowFilter;
            OnApplyFilter(e);
            filterText = e.RowFilter;
            _strRowFilter = filterText;
            // RowFilterExt is merged only when the plain filter is non-blank, so with a blank
            // filter the extended part is dropped. For example, "X=1" and "(A>1)" give "(X=1) and
            // ((A>1))".
            if (!string.IsNullOrWhiteSpace(_strRowFilter) && !string.IsNullOrWhiteSpace(e.RowFilterExt))
            {
                _strRowFilter = string.Format("({0}) and ({1})", e.RowFilterExt, _strRowFilter);
            }
            // As with sorting, filterText is updated before Handled is checked, and only the write
            // to dataSource is skipped.
            if (e.Handled) return;
            if (string.Equals(_strRowFilter, dataSource.RowFilter, StringComparison.CurrentCultureIgnoreCase)) return;
            dataSource.RowFilter = _strRowFilter;
        }

        /// <summary>
        /// 重绘显示列的列头
        /// </summary>
        private void ResetCurrentColumn()
        {
            DataGridViewColumn _column;
            // Walks only displayed columns; row index -1 in InvalidateCell addresses the column
            // header cell.
            _column = Columns.GetFirstColumn(DataGridViewElementStates.Displayed);
            while (_column != null)
            {
                InvalidateCell(_column.Index, -1);
                _column = Columns.GetNextColumn(_column, DataGridViewElementStates.Displayed, DataGridViewElementStates.None);
            }
        }

        /// <summary>
        /// 置空缓存的过滤信息
        /// </summary>
        private void ClearColumnFilters()
        {
            // Columns that are not TSDataGridViewTextBoxColumn are left untouched.
            IEnumerator _EtmGetColumn = Columns.GetEnumerator();
            while (_EtmGetColumn.MoveNext())
            {
                TSDataGridViewTextBoxColumn col = _EtmGetColumn.Current as TSDataGridViewTextBoxColumn;
                if (col == null) continue;
                col.FilterInfo = null;
            }
        }

        /// <summary>
        /// 清空视图中的所有排序信息
        /// </summary>
        private void ClearColumnSorts()
        {
            IEnumerator itmColumn = Columns.GetEnumerator();
            while (itmColumn.MoveNext())
            {
                TSDataGridViewTextBoxColumn col = itmColumn.Current as TSDataGridViewTextBoxColumn;
                if (col == null) continue;
                col.SortInfo = null;
            }
        }

        /// <summary>
        /// 触发应用排序事件
        /// </summary>
        /// <param name="e">排序参数</param>
        protected virtual void OnApplySort(ApplySortEventArgs e)
        {
            if (applySortHandler != null) applySortHandler(this, e);
        }

        /// <summary>
        /// 触发应用选择快捷过滤字符串事件
        /// </summary>
        /// <param name="e">快捷过滤参数</param>
        protected virtual void OnApplyFilter(ApplyFilterEventArgs e)
        {
            if (applyFilterHandler != null) applyFilterHandler(this, e);
        }

        #endregion

        /// <summary>
        /// 把快速过滤排序判断是否存在过滤
        /// </summary>
        /// <returns></returns>
        public bool ExistsQuickFilter()
        {
            // Returns true at the first text-box column whose FilterInfo is set with a mode other
            // than Non. A null FilterInfo counts as no filter, and the condition text itself is
            // not checked.
            bool _blnFilterable = false;
            TSDataGridViewTextBoxColumn col;
            int _intProcessingCol = 0;
            int m_intFilterableColumnCount = Columns.Count;
            while (_intProcessingCol < m_intFilterableColumnCount)
            {
                col = Columns[_intProcessingCol] as TSDataGridViewTextBoxColumn;
                if (col != null && col.FilterInfo != null && col.FilterInfo.FilterMode != TSColumnFilterInfo.enFilterMode.Non)
                {
                    _blnFilterable = true;
                    break;
                }
                _intProcessingCol = _intProcessingCol + 1;
            }
            return _blnFilterable;//如果都是空的话，就认为都不可以过滤了
        }

        /// <summary>
        /// 行序号控件名
        /// </summary>
        [DefaultValue("")]
        public string RowSeqColumnName
        {
            // Reads and writes the lastSearchText field directly, with no validation.
            get { return lastSearchText; }
            set
            {
                lastSearchText = value;
            }
        }

        /// <summary>
        /// 是否允许用户通过拖拉行的方式调整行的顺序
        /// </summary>
        [DefaultValue(false)]
        public bool AllowUserToSortGridRow
        {
            get { return isSearchActive; }
            set
            {
                // RefreshToolStripState runs only when the value actually changes.
                if (isSearchActive != value)
                {
                    isSearchActive = value;
                    RefreshToolStripState();
                }
            }

        }

        /// <summary>
        /// 列不显示快捷过滤
        /// </summary>
        public List<string> ColumnNotDisplayQuickFilter
        {
            get
            {
                // Returns the stored list itself rather than a copy, and null can be assigned.
                return hiddenColumnNames;
            }
            set
            {
                hiddenColumnNames = value;
            }
        }
        

        /// <summary>
        /// 当鼠标按下时记录拖放的行
        /// </summary>
        private void UpdateDragBox(MouseEventArgs e)
        {
            // 得到拖动的行
            DataGridView.HitTestInfo hitTest = HitTest(e.X, e.Y);

            // 只有在行头按下才记录拖动的行
            if (hitTest.Type != DataGridViewHitTestType.RowHeader) return;

            // A negative row index clears the box, so OnMouseMove will not start a drag.
            dragRowIndex = hitTest.RowIndex;

            if (dragRowIndex > -1)
            {
                /*设置拖动前允许移动的范围（即固定大小的矩形框）*/
                Size _objDragSize = SystemInformation.DragSize;
                // The box is centered on the press point and sized to SystemInformation.DragSize.
                // For example, with a 4x4 size and a press at (100,50), it spans from (98,48) with
                // size 4x4.
                dragBoxRect = new Rectangle(
                    new Point(
                      e.X - (_objDragSize.Width / 2),
                      e.Y - (_objDragSize.Height / 2)),
                  _objDragSize);
            }
            else
                // 清空动作必备的条件
                dragBoxRect = Rectangle.Empty;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            try
            {
                /* 释放框 */
                dragBoxRect = Rectangle.Empty;
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }


        }
        /// <summary>
        /// 当鼠标移动时判断拖放的行，并调用拖放动作
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            DataGridViewRow p;
            try
            {
                // A drag starts only when AllowDrop is set, the left button is held, a box is
                // recorded, the pointer has left it and a row was recorded. DoDragDrop blocks
                // until the drag ends, and the highlight is then removed.
                if (AllowDrop)
                {
                    if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                    {
                        if (!(dragBoxRect == Rectangle.Empty))
                        {
                            if (!dragBoxRect.Contains(e.X, e.Y))/* 超过指定区域才构成拖动行动 */
                            {
                                if (dragRowIndex >= 0)
                                {
                                    p = Rows[dragRowIndex];
                                    this.DoDragDrop(p, DragDropEffects.All);
                                    SetHighlightedRow(-1);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            try
            {
                // Every drag entering the grid is offered Move, whatever data it carries.
                drgevent.Effect = DragDropEffects.Move;
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// 拖放过程判断控制
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            try
            {
                // Clearing the box during the drag keeps OnMouseMove from starting a second drag
                // once DoDragDrop returns.
                dragBoxRect = Rectangle.Empty;
                // 得到当前坐标
                Point CurrentPoint = new Point(drgevent.X, drgevent.Y);
                // The drag coordinates are in screen space and are converted to client space for
                // HitTest.
                CurrentPoint = PointToClient(CurrentPoint);

                DataGridView.HitTestInfo hitTest = HitTest(CurrentPoint.X, CurrentPoint.Y);

                /* 只有拖到其它行的单元格或行头上才允许放下 */
                if ((hitTest.Type == DataGridViewHitTestType.Cell || hitTest.Type == DataGridViewHitTestType.RowHeader) && hitTest.RowIndex != dragRowIndex)
                {
                    drgevent.Effect = DragDropEffects.Move;
                    SetHighlightedRow(hitTest.RowIndex);
                }
                else
                {
                    drgevent.Effect = DragDropEffects.None;
                    SetHighlightedRow(-1);
                }
            }

            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        #endregion

        
    }

}
