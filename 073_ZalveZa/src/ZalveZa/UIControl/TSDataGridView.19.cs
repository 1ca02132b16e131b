/*
 * Provides static adapters that take untyped object arguments, cast each one to a concrete Windows
 * Forms, ADO.NET or drawing type, and perform a single property read, property write, event
 * subscription or method call on it. Arguments are cast directly, so a value of the wrong type
 * throws InvalidCastException, and a null receiver fails on the member access. Most adapters touch
 * only their arguments, but the Raise helpers route a grid back into itself. They go through the
 * private CallBase methods at the end, which reach DataGridView's protected On methods, or through
 * the grid's own paging handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PagedGridExtensions;

namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// Returns the table's live DataRowCollection, not a copy, so rows added through AddDataRow
        /// afterwards show up in it.
        /// </summary>
        internal static object GetDataTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// DataRowCollection.Add throws if the row belongs to a different table or is already in
        /// this collection, so the row should come from the same table's NewRow.
        /// </summary>
        internal static void AddDataRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        /// <summary>
        /// RowIndex is -1 when the event concerns the column header row rather than a data row.
        /// </summary>
        internal static int GetCellEventRowIndex(object args)
        {
            return ((DataGridViewCellEventArgs)args).RowIndex;
        }

        /// <summary>
        /// ColumnIndex is -1 when the event concerns the row header column.
        /// </summary>
        internal static int GetCellEventColumnIndex(object args)
        {
            return ((DataGridViewCellEventArgs)args).ColumnIndex;
        }

        internal static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        /// <summary>
        /// The string indexer looks the cell up by its column's Name, not its HeaderText. A name
        /// that matches no column throws ArgumentException.
        /// </summary>
        internal static object GetCellByName(object cells, object name)
        {
            return ((DataGridViewCellCollection)cells)[(string)name];
        }

        /// <summary>
        /// Static code in the class can call the grid's private CallBase methods, which is how each
        /// Raise helper reaches a protected base method from outside an instance.
        /// </summary>
        internal static void RaiseDefaultValuesNeeded(object grid, object args)
        {
            ((TSDataGridView)grid).CallBaseDefaultValuesNeeded((DataGridViewRowEventArgs)args);
        }

        internal static void RaiseCellValueChanged(object grid, object args)
        {
            ((TSDataGridView)grid).CallBaseCellValueChanged((DataGridViewCellEventArgs)args);
        }

        internal static bool GetNeedSum(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).NeedSum;
        }

        internal static void RaiseUserDeletedRow2(object grid, object args)
        {
            ((TSDataGridView)grid).CallBaseUserDeletedRow((DataGridViewRowEventArgs)args);
        }

        /// <summary>
        /// Plain maximum, for example MaxInt(3, 7) gives 7, and equal inputs return that value.
        /// </summary>
        internal static int MaxInt(int first, int second)
        {
            return Math.Max(first, second);
        }

        /// <summary>
        /// InternalDataCollectionBase is the shared base of DataRowCollection, DataColumnCollection
        /// and DataTableCollection, so this one count works for any of them.
        /// </summary>
        internal static int GetDataCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        internal static void RaiseCurrentCellChanged(object grid, object args)
        {
            ((TSDataGridView)grid).CallBaseCurrentCellChanged((EventArgs)args);
        }

        /// <summary>
        /// CurrentCellAddress is (-1, -1) when the grid has no current cell; X is the column index
        /// and Y the row index.
        /// </summary>
        internal static Point GetCurrentCellAddress(object grid)
        {
            return ((DataGridView)grid).CurrentCellAddress;
        }

        /// <summary>
        /// Uses the collection's string indexer, which matches on column Name.
        /// </summary>
        internal static object GetColumnByName2(object columns, object name)
        {
            return ((DataGridViewColumnCollection)columns)[(string)name];
        }

        /// <summary>
        /// DataGridViewBand is the base of both rows and columns, so this accepts either.
        /// </summary>
        internal static bool IsBandReadOnly(object band)
        {
            return ((DataGridViewBand)band).ReadOnly;
        }

        internal static object GetColumnHeaderText(object column)
        {
            return ((DataGridViewColumn)column).HeaderText;
        }

        /// <summary>
        /// Formats with a single argument, so only placeholder {0} is filled. For example "Row {0}
        /// is invalid" with 5 gives "Row 5 is invalid", and a higher index such as {1} throws
        /// FormatException.
        /// </summary>
        internal static object FormatText(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        /// <summary>
        /// Shows a modal box and blocks until the user closes it. The return value names the button
        /// pressed, for example DialogResult.Yes under MessageBoxButtons.YesNo.
        /// </summary>
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        /// <summary>
        /// Assigning null clears the current cell. A cell that cannot take focus, or a pending edit
        /// that cannot be committed, makes the assignment throw.
        /// </summary>
        internal static void SetCurrentCell(object grid, object cell)
        {
            ((DataGridView)grid).CurrentCell = (DataGridViewCell)cell;
        }

        internal static int GetRowCount2(object rows)
        {
            return ((DataGridViewRowCollection)rows).Count;
        }

        internal static void RaiseReadOnlyChanged(object grid, object args)
        {
            ((TSDataGridView)grid).CallBaseReadOnlyChanged((EventArgs)args);
        }

        /// <summary>
        /// BaseCollection underlies the DataGridView selected-row, selected-cell and
        /// selected-column collections, so the result of GetSelectedRows can be walked with this
        /// and counted with GetBaseCount.
        /// </summary>
        internal static object GetBaseEnumerator(object collection)
        {
            return ((BaseCollection)collection).GetEnumerator();
        }

        /// <summary>
        /// Current is only valid after MoveEnumeratorNext has returned true, and not once it has
        /// returned false.
        /// </summary>
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        internal static void SetColumnSortMode(object column, DataGridViewColumnSortMode mode)
        {
            ((DataGridViewColumn)column).SortMode = mode;
        }

        /// <summary>
        /// Color equality compares the ARGB value and also the known-color and name information, so
        /// Color.Red and Color.FromArgb(255, 0, 0) count as not equal here even though they look
        /// identical.
        /// </summary>
        internal static bool IsColorNotEqual(Color first, Color second)
        {
            return first != second;
        }

        /// <summary>
        /// Works for a row or a column. Reading DefaultCellStyle on a band creates and keeps a
        /// style object if none was set, so later writes through SetCellStyleBackColor affect that
        /// band.
        /// </summary>
        internal static object GetBandDefaultCellStyle(object band)
        {
            return ((DataGridViewBand)band).DefaultCellStyle;
        }

        internal static void SetCellStyleBackColor(object style, Color color)
        {
            ((DataGridViewCellStyle)style).BackColor = color;
        }

        internal static object GetGridDefaultCellStyle(object grid)
        {
            return ((DataGridView)grid).DefaultCellStyle;
        }

        internal static Color GetCellStyleBackColor(object style)
        {
            return ((DataGridViewCellStyle)style).BackColor;
        }

        internal static bool MoveEnumeratorNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Any object that does not implement IDisposable throws InvalidCastException here.
        /// </summary>
        internal static void DisposeEnumerator(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        internal static void RaiseColumnAdded(object grid, object args)
        {
            ((TSDataGridView)grid).CallBaseColumnAdded((DataGridViewColumnEventArgs)args);
        }

        internal static object GetColumnEventColumn(object args)
        {
            return ((DataGridViewColumnEventArgs)args).Column;
        }

        /// <summary>
        /// Subscribes without removing any earlier handler, so calling this twice for the same
        /// column and handler makes it run twice per change.
        /// </summary>
        internal static void AddReadOnlyChangedHandler(object column, object handler)
        {
            ((TSDataGridViewTextBoxColumn)column).ReadOnlyChanged += (EventHandler)handler;
        }

        internal static void RaiseSelectionChanged(object grid, object args)
        {
            ((TSDataGridView)grid).CallBaseSelectionChanged((EventArgs)args);
        }

        internal static object GetSelectedRows(object grid)
        {
            return ((DataGridView)grid).SelectedRows;
        }

        internal static int GetBaseCount(object collection)
        {
            return ((BaseCollection)collection).Count;
        }

        /// <summary>
        /// Returns false when the edited value could not be committed, for example when it fails to
        /// parse into the cell's value type; the context tells the grid why the edit is ending.
        /// </summary>
        internal static bool EndGridEdit(object grid, DataGridViewDataErrorContexts context)
        {
            return ((DataGridView)grid).EndEdit(context);
        }

        internal static int GetFirstDisplayedScrollingRowIndex(object grid)
        {
            return ((DataGridView)grid).FirstDisplayedScrollingRowIndex;
        }

        /// <summary>
        /// Unlike the CallBase routes, these two call the grid's own paging methods, so whatever
        /// those methods do runs here.
        /// </summary>
        internal static void RaiseTSNeedPaging(object grid, object args)
        {
            ((TSDataGridView)grid).OnTSNeedPaging((TSNeedPagingEventArgs)args);
        }

        internal static void RaisePageCurrentIndexChanged(object grid, object args)
        {
            ((TSDataGridView)grid).OnPageCurrentIndexChanged((EventArgs)args);
        }

        internal static void RaiseCellPainting(object grid, object args)
        {
            ((TSDataGridView)grid).CallBaseCellPainting((DataGridViewCellPaintingEventArgs)args);
        }

        /// <summary>
        /// Row index -1 marks a column header cell, and column index -1 marks a row header cell, so
        /// both are needed to tell a header from a data cell.
        /// </summary>
        internal static int GetCellPaintingRowIndex(object args)
        {
            return ((DataGridViewCellPaintingEventArgs)args).RowIndex;
        }

        internal static void ForwardCellPainting(object helper, object args)
        {
            ((PagedGridHelper)helper).PaintCell((DataGridViewCellPaintingEventArgs)args);
        }

        /// <summary>
        /// DataGridViewCellPaintingEventArgs derives from HandledEventArgs. Setting Handled to true
        /// after custom drawing tells the grid to skip its default painting of that cell.
        /// </summary>
        internal static void SetHandled(object args, bool handled)
        {
            ((HandledEventArgs)args).Handled = handled;
        }

        internal static int GetCellPaintingColumnIndex(object args)
        {
            return ((DataGridViewCellPaintingEventArgs)args).ColumnIndex;
        }

        internal static void RaiseColumnWidthChanged(object grid, object args)
        {
            ((TSDataGridView)grid).CallBaseColumnWidthChanged((DataGridViewColumnEventArgs)args);
        }

        internal static bool IsBandVisible(object band)
        {
            return ((DataGridViewBand)band).Visible;
        }

        internal static object GetUpperHeaderText(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).UpperHeaderText;
        }

        internal static void ForwardColumn(object helper, object column)
        {
            ((PagedGridHelper)helper).InvalidateUpperHeaderCells((TSDataGridViewTextBoxColumn)column);
        }

        internal static ScrollEventType GetScrollEventType(object args)
        {
            return ((ScrollEventArgs)args).Type;
        }

        internal static int GetControlWidth2(object control)
        {
            return ((Control)control).Width;
        }

        internal static int GetColumnHeadersHeight(object grid)
        {
            return ((DataGridView)grid).ColumnHeadersHeight;
        }

        /// <summary>
        /// Only marks the rectangle, in client coordinates, for repaint; the Paint handlers run
        /// later on the message loop, not inside this call.
        /// </summary>
        internal static void InvalidateRegion(object control, Rectangle rectangle)
        {
            ((Control)control).Invalidate(rectangle);
        }

        internal static object GetPaintGraphics2(object args)
        {
            return ((DataGridViewCellPaintingEventArgs)args).Graphics;
        }

        internal static bool AreColorsEqual(Color first, Color second)
        {
            return first == second;
        }

        internal static Color GetLightGrayColor()
        {
            return Color.LightGray;
        }

        internal static Color GetGridColor(object grid)
        {
            return ((DataGridView)grid).GridColor;
        }

        internal static Rectangle GetCellBounds(object args)
        {
            return ((DataGridViewCellPaintingEventArgs)args).CellBounds;
        }

        /// <summary>
        /// Rectangle coordinates are in the Graphics object's units, which for grid and control
        /// painting are client pixels.
        /// </summary>
        internal static void FillGraphicsRectangle(object graphics, object brush, Rectangle rectangle)
        {
            ((Graphics)graphics).FillRectangle((Brush)brush, rectangle);
        }

        internal static void DrawGraphicsLine(object graphics, object pen, int x1, int y1, int x2, int y2)
        {
            ((Graphics)graphics).DrawLine((Pen)pen, x1, y1, x2, y2);
        }

        internal static object GetRowErrorText(object row)
        {
            return ((DataGridViewRow)row).ErrorText;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        internal static object GetControlFont(object control)
        {
            return ((Control)control).Font;
        }

        /// <summary>
        /// Returns a floating-point size, so a caller placing text in whole-pixel bounds has to
        /// round or truncate it.
        /// </summary>
        internal static SizeF MeasureTextSize(object graphics, object text, object font)
        {
            return ((Graphics)graphics).MeasureString((string)text, (Font)font);
        }

        /// <summary>
        /// The x, y point is the top-left corner of the text's layout box, not its baseline.
        /// </summary>
        internal static void DrawTextString(object graphics, object text, object font, object brush, float x, float y)
        {
            ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, x, y);
        }

        internal static Color GetControlForeColor(object control)
        {
            return ((Control)control).ForeColor;
        }

        /// <summary>
        /// Invoke runs every handler in a multicast delegate in subscription order. A null handler
        /// throws, so callers must check for subscribers first.
        /// </summary>
        internal static void InvokeColumnEventHandler(object handler, object sender, object args)
        {
            ((DataGridViewColumnEventHandler)handler).Invoke(sender, (DataGridViewColumnEventArgs)args);
        }

        internal static void RaiseTSPaging(object grid, object args)
        {
            ((TSDataGridView)grid).OnTSPaging((TSPagingEventArgs)args);
        }

        internal static void InvokePagingEventHandler(object handler, object sender, object args)
        {
            ((TSPagingEventHandler)handler).Invoke(sender, (TSPagingEventArgs)args);
        }

        /// <summary>
        /// AutoSize is set through this helper before any explicit width or height, because with
        /// AutoSize on a control such as a Label resizes itself and overrides those values.
        /// </summary>
        internal static void SetControlAutoSize(object control, bool autoSize)
        {
            ((Control)control).AutoSize = autoSize;
        }

        internal static void SetControlWidth(object control, int width)
        {
            ((Control)control).Width = width;
        }

        internal static void SetControlHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        internal static int GetControlHeight2(object control)
        {
            return ((Control)control).Height;
        }

        /// <summary>
        /// Location is relative to the parent's client area, so the point must be computed in the
        /// coordinates of whichever control's Controls collection receives the child through
        /// AddControl.
        /// </summary>
        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        internal static object GetColumnHeadersDefaultCellStyle(object grid)
        {
            return ((DataGridView)grid).ColumnHeadersDefaultCellStyle;
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static void AddPaintHandler(object control, object handler)
        {
            ((Control)control).Paint += (PaintEventHandler)handler;
        }

        internal static object GetControlControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adding a control that already has a parent moves it to the new parent instead of copying
        /// it.
        /// </summary>
        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        /// <summary>
        /// Returns null when no cell is shown, for example on an empty grid; otherwise its row
        /// index from GetCellRowIndex is the top visible row.
        /// </summary>
        internal static object GetFirstDisplayedCell(object grid)
        {
            return ((DataGridView)grid).FirstDisplayedCell;
        }

        internal static int GetCellRowIndex(object cell)
        {
            return ((DataGridViewCell)cell).RowIndex;
        }

        internal static int GetControlLeft(object control)
        {
            return ((Control)control).Left;
        }

        internal static object GetPaintEventGraphics(object args)
        {
            return ((PaintEventArgs)args).Graphics;
        }

        internal static int GetColumnWidth(object column)
        {
            return ((DataGridViewColumn)column).Width;
        }

        /// <summary>
        /// The returned Graphics belongs to the caller and must be disposed after use. Drawing on
        /// it is not retained, so the next Paint will overwrite it.
        /// </summary>
        internal static object CreateControlGraphics(object control)
        {
            return ((Control)control).CreateGraphics();
        }

        internal static Color GetCellStyleForeColor(object style)
        {
            return ((DataGridViewCellStyle)style).ForeColor;
        }

        /// <summary>
        /// Replaces any existing clip rather than intersecting with it, so later fills such as
        /// FillGraphicsRectangleXY draw only inside this rectangle.
        /// </summary>
        internal static void SetGraphicsClip(object graphics, Rectangle rectangle)
        {
            ((Graphics)graphics).SetClip(rectangle);
        }

        internal static void FillGraphicsRectangleXY(object graphics, object brush, int x, int y, int width, int height)
        {
            ((Graphics)graphics).FillRectangle((Brush)brush, x, y, width, height);
        }

        /// <summary>
        /// Format is the .NET format string applied to cell values, such as "N2" for two decimals,
        /// and is empty when none is set.
        /// </summary>
        internal static object GetCellStyleFormat(object style)
        {
            return ((DataGridViewCellStyle)style).Format;
        }

        internal static DataGridViewContentAlignment GetCellStyleAlignment(object style)
        {
            return ((DataGridViewCellStyle)style).Alignment;
        }

        internal static Padding GetCellStylePadding(object style)
        {
            return ((DataGridViewCellStyle)style).Padding;
        }

        internal static int GetRowHeadersWidth(object grid)
        {
            return ((DataGridView)grid).RowHeadersWidth;
        }

        internal static void InvalidateControl(object control)
        {
            ((Control)control).Invalidate();
        }

        internal static bool GetAlternatingSameHide(object column)
        {
            return ((TSDataGridViewTextBoxColumn)column).AlternatingSameHide;
        }

        /// <summary>
        /// The index is zero-based within the table's current rows, and an index outside 0 to Count
        /// - 1 throws IndexOutOfRangeException.
        /// </summary>
        internal static object GetDataRowByIndex(object rows, int index)
        {
            return ((DataRowCollection)rows)[index];
        }

        /// <summary>
        /// Convert.ToDecimal turns null into 0, parses strings with the current culture, and throws
        /// InvalidCastException on DBNull.Value or on any value that is not IConvertible.
        /// </summary>
        internal static decimal ToDecimalValue(object value)
        {
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Decimal addition is always overflow-checked, so sums beyond about 7.9e28 throw
        /// OverflowException, for example 1.5m plus 2.25m gives 3.75m exactly.
        /// </summary>
        internal static decimal AddDecimals(decimal first, decimal second)
        {
            return first + second;
        }

        /// <summary>
        /// A null part counts as an empty string, so ("Total", null, ":") gives "Total:".
        /// </summary>
        internal static object ConcatStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// DataTable.Compute evaluates an aggregate expression such as a Sum over a column, limited
        /// to rows matching the filter, which may be null or empty to take every row. An aggregate
        /// over zero matching rows returns DBNull.Value rather than 0.
        /// </summary>
        internal static object ComputeDataTableExpression(object table, object expression, object filter)
        {
            return ((DataTable)table).Compute((string)expression, (string)filter);
        }

        internal static void RaiseSizeChanged(object control, object args)
        {
            ((TSDataGridView)control).CallBaseSizeChanged((EventArgs)args);
        }

        /// <summary>
        /// Lets a caller check, after raising an event, whether a handler already drew the cell and
        /// set Handled.
        /// </summary>
        internal static bool GetHandled(object args)
        {
            return ((HandledEventArgs)args).Handled;
        }

        internal static bool IsCellSelected(object cell)
        {
            return ((DataGridViewCell)cell).Selected;
        }

        internal static object GetPaintCellStyle(object args)
        {
            return ((DataGridViewCellPaintingEventArgs)args).CellStyle;
        }

        internal static Color GetCellStyleSelectionBackColor(object style)
        {
            return ((DataGridViewCellStyle)style).SelectionBackColor;
        }

        /// <summary>
        /// ClipBounds is the area actually being repainted, which can be smaller than CellBounds
        /// when only part of the cell is invalidated.
        /// </summary>
        internal static Rectangle GetPaintClipBounds(object args)
        {
            return ((DataGridViewCellPaintingEventArgs)args).ClipBounds;
        }

        /// <summary>
        /// Paints only the cell's content, such as text or an image, leaving background and borders
        /// to the caller; it is usually paired with a custom background fill and SetHandled true.
        /// </summary>
        internal static void PaintCellContent(object args, Rectangle clipBounds)
        {
            ((DataGridViewCellPaintingEventArgs)args).PaintContent(clipBounds);
        }

        /// <summary>
        /// The new row is the blank editing row at the bottom when AllowUserToAddRows is on, and it
        /// is not backed by a data row yet.
        /// </summary>
        internal static bool IsRowNew(object row)
        {
            return ((DataGridViewRow)row).IsNewRow;
        }

        internal static bool GetAlternatingHandled(object args)
        {
            return ((TSDataGridViewAlternatingEventArgs)args).Handled;
        }

        internal static bool GetAlternatingIsSame(object args)
        {
            return ((TSDataGridViewAlternatingEventArgs)args).IsSame;
        }

        internal static void InvokeAlternatingEventHandler(object handler, object sender, object args)
        {
            ((TSDataGridViewAlternatingEventHandler)handler).Invoke(sender, (TSDataGridViewAlternatingEventArgs)args);
        }

        internal static void SetToolStripItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        /// <summary>
        /// Returns the first column, in display order, whose state includes all the given flags,
        /// such as Visible, or null when none matches.
        /// </summary>
        internal static object GetFirstColumnByStates(object columns, DataGridViewElementStates states)
        {
            return ((DataGridViewColumnCollection)columns).GetFirstColumn(states);
        }

        internal static object GetColumnName2(object column)
        {
            return ((DataGridViewColumn)column).Name;
        }

        internal static bool IsControlEnabled2(object control)
        {
            return ((Control)control).Enabled;
        }

        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        /// <summary>
        /// Assigning a DataSource rebinds the grid and, with AutoGenerateColumns on, can regenerate
        /// its columns, so per-column settings applied earlier may need to be applied again.
        /// </summary>
        internal static void SetGridDataSource(object grid, object dataSource)
        {
            ((DataGridView)grid).DataSource = dataSource;
        }

        /// <summary>
        /// RowChanged fires after a row's change has been applied, for example after an add, an
        /// edit being ended, or AcceptChanges.
        /// </summary>
        internal static void AddRowChangedHandler(object table, object handler)
        {
            ((DataTable)table).RowChanged += (DataRowChangeEventHandler)handler;
        }

        /// <summary>
        /// Sets which row versions the view shows, for example DataViewRowState.CurrentRows hides
        /// deleted rows while still showing added and modified ones.
        /// </summary>
        internal static void SetRowStateFilter(object view, DataViewRowState filter)
        {
            ((DataView)view).RowStateFilter = filter;
        }

        /// <summary>
        /// A base call binds to DataGridView's own implementation, bypassing any override of the
        /// same method in this class, so routing through these methods raises the public event
        /// without re-entering that override.
        /// </summary>
        private void CallBaseDefaultValuesNeeded(DataGridViewRowEventArgs args)
        {
            base.OnDefaultValuesNeeded(args);
        }

        private void CallBaseCellValueChanged(DataGridViewCellEventArgs args)
        {
            base.OnCellValueChanged(args);
        }

        private void CallBaseUserDeletedRow(DataGridViewRowEventArgs args)
        {
            base.OnUserDeletedRow(args);
        }

        private void CallBaseCurrentCellChanged(EventArgs args)
        {
            base.OnCurrentCellChanged(args);
        }

        private void CallBaseReadOnlyChanged(EventArgs args)
        {
            base.OnReadOnlyChanged(args);
        }

        private void CallBaseColumnAdded(DataGridViewColumnEventArgs args)
        {
            base.OnColumnAdded(args);
        }

        private void CallBaseSelectionChanged(EventArgs args)
        {
            base.OnSelectionChanged(args);
        }

        private void CallBaseCellPainting(DataGridViewCellPaintingEventArgs args)
        {
            base.OnCellPainting(args);
        }

        private void CallBaseColumnWidthChanged(DataGridViewColumnEventArgs args)
        {
            base.OnColumnWidthChanged(args);
        }

        private void CallBaseSizeChanged(EventArgs args)
        {
            base.OnSizeChanged(args);
        }
    }
}
