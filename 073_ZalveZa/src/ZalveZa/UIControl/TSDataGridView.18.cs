/*
 * Reorders and inserts rows in a grid whose DataSource exposes a DataTable through its Table
 * property. Drag-and-drop and the move-up and move-down commands all change order the same way:
 * they copy a DataRow's values into a new row, remove the old row and insert the copy at the
 * target index. Because the copy is a fresh DataRow, each move first saves every cell's Tag, each
 * TSDataGridViewTextBoxCell.FixedRelationField and the old DataRowState, then puts them back on
 * the copy. The moves set isSelectionDragging while they run and clear it in finally.
 * RenumberRowSequence writes display positions into a sequence column, and SetHighlightedRow with
 * OnRowPostPaint draws a drop-position line on one row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 功能：优化后带带合并功能及行头列头菜单功能的DataGridView
    /// </summary>
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        #region ======== 事件处理 =========

        /// <summary>
        /// Moves the dragged row so it lands just before the row under the drop point. The drag
        /// payload must be a DataGridViewRow whose DataBoundItem is a DataRowView.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);

            DataGridViewCell newDGVCell = null;
            TSDataGridViewTextBoxCell tsNewDGVCell;

            try
            {
                this.isSelectionDragging = true;
                // DragEventArgs X and Y are screen coordinates, so they are converted to client
                // coordinates before HitTest.
                Point clientPoint = this.PointToClient(new Point(drgevent.X, drgevent.Y));

                //取得拖拽之前所在单元格的行位置（整数）
                int hitRowIndex = this.HitTest(clientPoint.X, clientPoint.Y).RowIndex;

                // A drop on a header, on blank space or below the last row gives -1 and does
                // nothing; the finally block still clears isSelectionDragging.
                if (hitRowIndex < 0)
                {
                    return;
                }

                if (!drgevent.Data.GetDataPresent(typeof (DataGridViewRow)))
                {
                    return;
                }

                //获得可拖拽的目标行对象
                DataGridViewRow dragRow = (DataGridViewRow) drgevent.Data.GetData(typeof (DataGridViewRow));

                //获取当前拖拽行的行索引
                int rowIndex = dragRow.Index;

                DataRow dragDataRow = (DataRow) ((DataRowView) dragRow.DataBoundItem).Row;

                //用来记录每一个单元格的只读属性
                Dictionary<int, string> tsDGVCells = new Dictionary<int, string>();

                Dictionary<int, object> cellTags = new Dictionary<int, object>();

                #region 拖拽之前把单元格属性保存

                // Tag and FixedRelationField belong to grid cells, not to the DataRow, so they are
                // saved by column index before the data row is removed. Null tags and null or
                // empty fields are skipped.
                for (int i = 0; i < ColumnCount; i++)
                {
                    DataGridViewCell cell = (DataGridViewCell) dragRow.Cells[i];

                    if (cell.Tag != null)
                    {
                        cellTags.Add(i, cell.Tag);
                    }

                    TSDataGridViewTextBoxCell tsCell = dragRow.Cells[i] as TSDataGridViewTextBoxCell; 
                    if (tsCell != null)
                    {
                        string oldRdonly = (string) tsCell.FixedRelationField;
                        if (!string.IsNullOrEmpty(oldRdonly))
                        {
                            tsDGVCells.Add(i, oldRdonly);
                        }
                    }
                }

                #endregion

                //增加datatable新行, 用来取得表的空结构
                DataTable dataTable = (DataTable) DataSource.Table;
                
                // The old state is kept because the inserted copy enters the table as Added; the
                // switch below restores the old state.
                DataRowState oldState = dragDataRow.RowState;

                DataRow newRow = (DataRow) dataTable.NewRow();

                // The copy gets every column value of the dragged row, and it is the copy, not the
                // original DataRow object, that goes back into the table.
                newRow.ItemArray = dragDataRow.ItemArray;

                //删除旧行
                dataTable.Rows.Remove(dragDataRow);

                //使行索引从0开始，因为DataTable.Rows是从0 开始的索引
                if (rowIndex < hitRowIndex)
                {
                    // Removing the dragged row shifts every row below it up by one. Example with
                    // rows A0 B1 C2 D3 E4 F5: dragging C onto F removes C, which leaves F at 4;
                    // hitRowIndex goes from 5 to 4, and the insert gives A B D E C F. Dragging
                    // upward needs no adjustment.
                    hitRowIndex--;
                }

                //插入新行
                dataTable.Rows.InsertAt(newRow, hitRowIndex);

                // Saved values are put back only when at least one FixedRelationField was saved.
                // The grid row bound to the copy is found through FindGridRowFromDataRow, and
                // nothing is put back if no row is found.
                if (tsDGVCells.Count > 0)
                {
                    DataGridViewRow gridViewRow = FindGridRowFromDataRow(newRow);
                    if (gridViewRow != null)
                    {
                        foreach (KeyValuePair<int, object> item in cellTags)
                        {
                            newDGVCell = (DataGridViewCell) gridViewRow.Cells[item.Key];
                            if (newDGVCell != null)
                            {
                                newDGVCell.Tag = item.Value;
                            }
                        }

                        //设置其中的只读
                        foreach (KeyValuePair<int, string> item in tsDGVCells)
                        {
                            tsNewDGVCell = this.Rows[gridViewRow.Index].Cells[item.Key] as TSDataGridViewTextBoxCell;
                            if (tsNewDGVCell != null)
                            {
                                tsNewDGVCell.FixedRelationField = item.Value;
                            }
                        }
                    }
                }

                // The dropped row becomes the only selected row, and the grid scrolls so that row
                // is first on screen, keeping the current first scrolling column.
                this.ClearSelection();

                Rows[hitRowIndex].Selected = true;

                this.FirstDisplayedCell = this[this.FirstDisplayedScrollingColumnIndex, hitRowIndex];

                // Restores the pre-move state on the copy, which is normally Added after InsertAt.
                // Example: a Modified source gives an Added copy; AcceptChanges makes it
                // Unchanged, then SetModified marks it Modified again. For an Added source the
                // copy is already Added, so nothing changes.
                switch (oldState)
                {
                        //insert
                    case DataRowState.Added:

                        if (newRow.RowState != DataRowState.Added)
                        {
                            if (newRow.RowState != DataRowState.Unchanged)
                            {
                                newRow.AcceptChanges();
                            }

                            newRow.SetAdded();
                        }
                        break;
                        //update
                    case DataRowState.Modified:
                        if (newRow.RowState != DataRowState.Modified)
                        {
                            if (newRow.RowState != DataRowState.Unchanged)
                            {
                                newRow.AcceptChanges();
                            }

                            newRow.SetModified();
                        }

                        break;
                        //from database
                    case DataRowState.Unchanged:
                        // A row that was unchanged is committed so it does not count as a new
                        // insert. States with no case here leave the copy as Added.
                        newRow.AcceptChanges();

                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed cast of DataBoundItem or DataSource.Table, is
                // reported through OnShowError instead of leaving the drag event.
                this.OnShowError(ex);
            }
            finally
            {
                this.isSelectionDragging = false;
            }
        }

        /// <summary>
        /// 按当前显示顺序重新设置行序号列的值
        /// </summary>
        private void RenumberRowSequence()
        {
            // Each guard leaves the sequence column untouched: sorting off, no data source, no
            // column name set, or a table without that column.
            if (!AllowUserToSortGridRow)
            {
                return;
            }

            if (dataSource == null) //如果设置为null则取消行拖拽功能。
            {
                return;
            }

            if (string.IsNullOrEmpty(RowSeqColumnName))
            {
                return;
            }

            if (!dataSource.Table.Columns.Contains(RowSeqColumnName))
            {
                return;
            }

            // Only rows up to the index returned by GetLastNotEmptyRowIndex are numbered. Rows
            // whose DataBoundItem is not a DataRowView are skipped but still use up their
            // position.
            int maxIndx = GetLastNotEmptyRowIndex();
            for (int i = 0; i <= maxIndx; i++)
            {
                DataRowView dataRowView = this.Rows[i].DataBoundItem as DataRowView;
                if (dataRowView == null)
                {
                    continue;
                }

                // DBNull counts as -1, so an empty sequence is always written. Example: the row
                // shown at position 3 holding 5 gets 3; a row already holding 3 is left alone and
                // not repainted.
                int oldSeq = -1;
                if (dataRowView[RowSeqColumnName] != System.DBNull.Value)
                {
                    oldSeq = Convert.ToInt32(dataRowView[RowSeqColumnName]);
                }

                if (oldSeq == i)
                {
                    continue;
                }

                dataRowView[RowSeqColumnName] = i;

                // The value is stored in the DataRowView, so the grid cell is repainted only when
                // the grid has a column with that name.
                if (this.Columns.Contains(RowSeqColumnName))
                {
                    this.InvalidateCell(this[RowSeqColumnName, i]);
                }
            }
        }

        /// <summary>
        /// 绘制拖拽位置线
        /// </summary>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);

            try
            {
                // filterColumnIndex holds the row index set by SetHighlightedRow. A 2-pixel
                // Highlight bar along the top edge of that row marks the drop position.
                if (filterColumnIndex == e.RowIndex)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.RowBounds.X, e.RowBounds.Y,
                                             e.RowBounds.Width, 2);
                }

            }
            catch (Exception ex)
            {
                // Painting errors go to OnShowError instead of escaping the paint cycle.
                this.OnShowError(ex);
            }
        }

        /// <summary>
        /// 设置显示拖拽位置线的行，并刷新新旧两行
        /// </summary>
        private void SetHighlightedRow(int rowIndex)
        {
            // Setting the same row again repaints nothing.
            if (filterColumnIndex == rowIndex)
            {
                return;
            }

            int oldRowIndex = filterColumnIndex;
            filterColumnIndex = rowIndex;

            // The old row and the new row are both invalidated, so the old line is erased and the
            // new one drawn. An index of -1 means no row and is not invalidated.
            if (oldRowIndex > -1)
            {
                this.InvalidateRow(oldRowIndex);
            }

            if (rowIndex > -1)
            {
                this.InvalidateRow(rowIndex);
            }
        }

        #endregion

        #region ======== 公共函数 =========
        /// <summary>
        /// 添加一行，依据设置的插入和当前选取项的位置而插入
        /// </summary>
        public void InsertRow(int indexToInsert)
        {
            // A negative index, such as the -1 that HitTest gives on a miss, inserts nothing.
            if (indexToInsert < 0)
            {
                return;
            }

            DataTable dataTable = (DataTable)DataSource.Table;

            // NewRow gives a row holding the table's column defaults; InsertAt with an index past
            // the last row adds it at the end. The row enters the table as Added.
            DataRow addRow = (DataRow)dataTable.NewRow();

            dataTable.Rows.InsertAt(addRow, indexToInsert);
        }

        private void OnInsertRowAboveClick(object sender, EventArgs e)
        {
            try
            {
                // The target is the row under the stored lastMouseLocation; inserting at its index
                // pushes that row down one place, so the new row sits above it.
                int rowIndex = HitTest(lastMouseLocation.X, lastMouseLocation.Y).RowIndex;

                InsertRow(rowIndex);
            }
            catch (Exception ex)
            {
                this.OnShowError(ex);
            }
        }

        private void OnInsertRowBelowClick(object sender, EventArgs e)
        {
            try
            {
                int rowIndex = HitTest(lastMouseLocation.X, lastMouseLocation.Y).RowIndex;

                // Inserting at the hit index plus one puts the new row below the hit row. A miss
                // gives -1 + 1 = 0, so the row is inserted at the top.
                InsertRow(rowIndex + 1);
            }
            catch (Exception ex)
            {
                this.OnShowError(ex);
            }
        }

        private void OnMoveUpClick(object sender, EventArgs e)
        {
            try
            {
                // When AllowUserToSortGridRow is false the command does nothing. The
                // empty-selection exception from MoveUpSelectedRows is shown through OnShowError.
                if (AllowUserToSortGridRow)
                {
                    MoveUpSelectedRows();
                }
            }
            catch (Exception ex)
            {
                this.OnShowError(ex);
            }
        }


        /// <summary>
        /// 移动datagridview选中行
        /// </summary>
        public void MoveUpSelectedRows()
        {
            // 是否有选择行
            if (SelectedRows.Count == 0)
            {
                // An empty selection throws, asking the user to select rows first; nothing has
                // changed yet and isSelectionDragging has not been set.
                throw new Exception("请先选择行，再执行上移操作。");
            }

            try
            {
                isSelectionDragging = true;
                List<DataGridViewRow> lstSortRow = new List<DataGridViewRow>();
                for (int i = 0; i < SelectedRows.Count; i++)
                {
                    lstSortRow.Add(this.SelectedRows[i]);
                }

                //升序
                lstSortRow.Sort(CompareRowIndex);

                //第一行无法上移
                if (lstSortRow[0].Index <= 0)
                {
                    return;
                }

                List<int> lstFocusedIndex = new List<int>();

                DataGridViewCell destCell;
                TSDataGridViewTextBoxCell destTsCell;
                Dictionary<int, string> tsDGVCells;
                Dictionary<int, object> cellTags;

                // Working top-down, moving row r to r-1 leaves the index of every later selected
                // row unchanged. Example: with rows 2 and 3 selected, 2 goes to 1, then 3 goes to
                // 2, and the row that was at 1 ends at 3.
                for (int i = 0; i < lstSortRow.Count; i++)
                {
                    DataGridViewRow dgr = lstSortRow[i];

                    //获取当前拖拽行的行索引
                    int rowIndex = dgr.Index;

                    DataRow sourceRow = (DataRow)(dgr.DataBoundItem as DataRowView).Row;

                    DataTable dataTable = (DataTable)DataSource.Table;

                    DataRowState oldState = sourceRow.RowState;
                    DataRow destRow = (DataRow)dataTable.NewRow();

                    destRow.ItemArray = sourceRow.ItemArray;

                    //用来记录每一个单元格的只读属性
                    tsDGVCells = new Dictionary<int, string>();
                    cellTags = new Dictionary<int, object>();

                    #region 移动之前把单元格属性保存

                    // Same per-cell capture as the drop path, started fresh for each moved row.
                    for (int j = 0; j < ColumnCount; j++)
                    {
                        DataGridViewCell cell = (DataGridViewCell)dgr.Cells[j];

                        if (cell.Tag != null)
                        {
                            cellTags.Add(j, cell.Tag);
                        }

                        TSDataGridViewTextBoxCell tsCell = dgr.Cells[j] as TSDataGridViewTextBoxCell;

                        if (tsCell != null)
                        {
                            string oldRdonly = (string)tsCell.FixedRelationField;
                            if (!string.IsNullOrEmpty(oldRdonly))
                            {
                                tsDGVCells.Add(j, oldRdonly);
                            }
                        }
                    }

                    #endregion

                    dataTable.Rows.Remove(sourceRow);

                    // No index adjustment is needed here, because the removed row lies below the
                    // target slot.
                    dataTable.Rows.InsertAt(destRow, rowIndex - 1);

                    // As in the drop path, tags and fields go back only when a FixedRelationField
                    // was saved and the copy's grid row is found.
                    if (tsDGVCells.Count > 0)
                    {
                        DataGridViewRow gridViewRow = FindGridRowFromDataRow(destRow);

                        if (gridViewRow != null)
                        {
                            //拖拽之后重新设置单元格属性
                            foreach (KeyValuePair<int, object> item in cellTags)
                            {
                                destCell = (DataGridViewCell)gridViewRow.Cells[item.Key];
                                destCell.Tag = item.Value;
                            }

                            foreach (KeyValuePair<int, string> item in tsDGVCells)
                            {
                                destTsCell = gridViewRow.Cells[item.Key] as TSDataGridViewTextBoxCell;
                                if (destTsCell != null)
                                {
                                    destTsCell.FixedRelationField = item.Value;
                                }
                            }
                        }
                    }

                    // Target indexes are collected so the moved rows can be selected and scrolled
                    // to afterwards.
                    lstFocusedIndex.Add(rowIndex - 1);

                    // Restores the old state on the copy, as in the drop path: Added stays Added,
                    // Modified is marked again through AcceptChanges and SetModified, and
                    // Unchanged is committed.
                    switch (oldState)
                    {

                        case DataRowState.Added:
                            if (destRow.RowState == DataRowState.Added)
                            {
                            }
                            else
                            {
                                if (destRow.RowState != DataRowState.Unchanged)
                                {
                                    destRow.AcceptChanges();
                                }

                                destRow.SetAdded();
                            }

                            break;

                        case DataRowState.Modified:

                            if (destRow.RowState == DataRowState.Modified)
                            {
                            }
                            else
                            {
                                if (destRow.RowState != DataRowState.Unchanged)
                                {
                                    destRow.AcceptChanges();
                                }

                                destRow.SetModified();
                            }

                            break;
                        case DataRowState.Unchanged:
                            destRow.AcceptChanges();
                            break;
                    }
                }

                // lstFocusedIndex[0] is the new index of the topmost moved row, so the grid
                // scrolls to make it the first displayed row before the moved rows are selected
                // again.
                this.FirstDisplayedCell = this[this.FirstDisplayedScrollingColumnIndex, lstFocusedIndex[0]];

                for (int i = 0; i < lstFocusedIndex.Count; i++)
                {
                    this.Rows[lstFocusedIndex[i]].Selected = true;
                }
            }
            finally
            {
                isSelectionDragging = false;
            }
        }

        /// <summary>
        /// 行移动方法使用 按行索引升序排列。
        /// </summary>
        private int CompareRowIndex(DataGridViewRow row1, DataGridViewRow row2)
        {
            // Sorts rows by ascending Index: the result is negative when row1 is above row2.
            return row1.Index.CompareTo(row2.Index);
        }

        private void OnMoveDownClick(object sender, EventArgs e)
        {
            try
            {
                // Does nothing unless AllowUserToSortGridRow is set. Errors, including an empty
                // selection, go to OnShowError.
                if (AllowUserToSortGridRow)
                {
                    this.MoveDownSelectedRows();
                }
            }
            catch (Exception ex)
            {
                this.OnShowError(ex);
            }
        }

        /// <summary>
        /// 移动datagridview选中行
        /// </summary>
        public void MoveDownSelectedRows()
        {
            // 是否有选择行
            if (SelectedRows.Count == 0)
            {
                // An empty selection throws, asking the user to select rows first, before any
                // state is touched.
                throw new Exception("请先选择行，再执行下移操作。");
            }

            try
            {
                isSelectionDragging = true;
                List<DataGridViewRow> lstSortRow = new List<DataGridViewRow>();

                for (int i = 0; i < SelectedRows.Count; i++)
                {
                    lstSortRow.Add(this.SelectedRows[i]);
                }

                //升序排列 
                lstSortRow.Sort(CompareRowIndex);

                //最后一行无法下移
                if (lstSortRow[lstSortRow.Count - 1].Index >= ((DataTable)DataSource.Table).Rows.Count - 1)
                {
                    return;
                }

                DataGridViewCell destCell;
                TSDataGridViewTextBoxCell destTsCell;
                List<int> lstFocusedIndex = new List<int>();
                // Working bottom-up, moving row r to r+1 leaves the rows above it in place.
                // Example: with rows 4 and 5 selected, 5 goes to 6 and then 4 goes to 5; the row
                // that was at 6 ends at 4.
                for (int i = lstSortRow.Count - 1; i >= 0; i--)
                {
                    DataGridViewRow dgr = lstSortRow[i];                      
                                        
                    //获取当前拖拽行的行索引
                    int rowIndex = dgr.Index;

                    DataRow sourceRow = (DataRow)(dgr.DataBoundItem as DataRowView).Row;

                    DataTable dataTable = (DataTable)DataSource.Table;

                    DataRowState oldState = sourceRow.RowState;
                    DataRow destRow = (DataRow)dataTable.NewRow();

                    destRow.ItemArray = sourceRow.ItemArray;

                    //用来记录每一个单元格的只读属性
                    Dictionary<int, string> tsDGVCells = new Dictionary<int, string>();
                    Dictionary<int, object> cellTags = new Dictionary<int, object>();

                    #region 拖拽之前把单元格属性保存

                    for (int j = 0; j < ColumnCount; j++)
                    {
                        DataGridViewCell cell = (DataGridViewCell)dgr.Cells[j];

                        if (cell.Tag != null)
                        {
                            cellTags.Add(j, cell.Tag);
                        }

                        TSDataGridViewTextBoxCell tsCell = dgr.Cells[j] as TSDataGridViewTextBoxCell;

                        if (tsCell != null)
                        {
                            string oldRdonly = (string)tsCell.FixedRelationField;
                            if (!string.IsNullOrEmpty(oldRdonly))
                            {
                                tsDGVCells.Add(j, oldRdonly);
                            }
                        }
                    }

                    #endregion

                    //删除旧行
                    dataTable.Rows.Remove(sourceRow);

                    // After index r is removed, the row that was at r+1 sits at r, so inserting at
                    // r+1 puts the moved row just below it.
                    dataTable.Rows.InsertAt(destRow, rowIndex + 1);

                    if (tsDGVCells.Count > 0)
                    {
                        DataGridViewRow gridViewRow = FindGridRowFromDataRow(destRow);

                        if (gridViewRow != null)
                        {
                            //拖拽之后重新设置单元格属性
                            foreach (KeyValuePair<int, object> item in cellTags)
                            {
                                destCell = (DataGridViewCell) gridViewRow.Cells[item.Key];
                                destCell.Tag = item.Value;
                            }

                            foreach (KeyValuePair<int, string> item in tsDGVCells)
                            {
                                destTsCell = gridViewRow.Cells[item.Key] as TSDataGridViewTextBoxCell;

                                if (destTsCell != null)
                                {
                                    destTsCell.FixedRelationField = item.Value;
                                }
                            }
                        }
                    }

                    // Because the loop runs bottom-up, the first entry is the bottom moved row.
                    lstFocusedIndex.Add(rowIndex + 1);

                    switch (oldState)
                    {

                        case DataRowState.Added:
                            if (destRow.RowState == DataRowState.Added)
                            {
                            }
                            else
                            {
                                if (destRow.RowState != DataRowState.Unchanged)
                                {
                                    destRow.AcceptChanges();
                                }

                                destRow.SetAdded();
                            }

                            break;



                        case DataRowState.Modified:

                            if (destRow.RowState == DataRowState.Modified)
                            {
                            }
                            else
                            {
                                if (destRow.RowState != DataRowState.Unchanged)
                                {
                                    destRow.AcceptChanges();
                                }

                                destRow.SetModified();
                            }

                            break;

                        case DataRowState.Unchanged:
                            destRow.AcceptChanges();
                            break;

                    }
                }

                // Scrolls so the bottom moved row is the first displayed row, then selects every
                // moved row.
                this.FirstDisplayedCell = this[this.FirstDisplayedScrollingColumnIndex, lstFocusedIndex[0]];

                for (int i = 0; i < lstFocusedIndex.Count; i++)
                {
                    this.Rows[lstFocusedIndex[i]].Selected = true;
                }
            }
            finally
            {
                isSelectionDragging = false;
            }
        }

        /// <summary>
        /// 当前列集合里面是否含有此列
        /// </summary>
        public virtual bool ColumnsContains(DataGridViewColumn dataGridViewColumn)
        {
            // Matches the column object itself, not its name.
            return this.Columns.Contains(dataGridViewColumn);
        }

        /// <summary>
        /// 当前列集合里面是否含有指定列名的列. 不区分大小写
        /// </summary>
        public virtual bool ColumnsContains(string columnName)
        {
            bool bResult = false;

            // Matching ignores trailing spaces and letter case, so a column named "Qty " matches
            // "qty". The scan stops at the first match.
            foreach (DataGridViewColumn column in this.Columns)
            {
                if (column.Name.TrimEnd().ToLower() == columnName.TrimEnd().ToLower())
                {
                    bResult = true;

                    break;
                }
            }

            return bResult;
        }


        internal void RaiseBeforeColumnHeaderFilterSortShow(TSBeforeColumnHeaderFilterSortShowArgs e)
        {
            try
            {
                // Handlers run only when one is subscribed. An exception thrown by a handler is
                // reported through OnShowError and is not passed back to the caller that raised
                // the event.
                if (beforeColumnHeaderFilterSortShowHandler != null)
                {
                    this.beforeColumnHeaderFilterSortShowHandler(this, e);
                }
            }
            catch (Exception ex)
            {
                this.OnShowError(ex);
            }
        }

        internal bool IsExcludedValue(string columnName)
        {
            // Returns true only when hiddenColumnNames is set and contains the name; a null list
            // excludes nothing.
            if (hiddenColumnNames != null && hiddenColumnNames.Contains(columnName))
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
