/*
 * Keeps a paged grid's column-header area in step with its columns: a paging bar sits across the
 * top of the header row, upper-header captions span adjacent columns, and a quick-filter button in
 * each eligible header opens a filter and sort form. Grid events mark the cached list of visible
 * columns stale and rebuild it, and header-height changes show or hide the paging bar. PaintCell
 * draws each header cell below the bar from that cached list. The mouse handlers hit-test the same
 * button square that PaintCell draws, open or reuse a form for the clicked column, and pass the
 * form's filter and sort requests back to the grid.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.UIControl;
using ZalveZa;
using Pagination;
using App.Filtering;

namespace PagedGridExtensions
{
    internal partial class PagedGridHelper
    {
        /// <summary>
        /// Header height in pixels without the paging bar; shared by every helper instance and set
        /// once in the static constructor.
        /// </summary>
        private static int baseColumnHeadersHeight;
        /// <summary>
        /// Height reserved for the paging bar inside the header row; the bar itself is drawn 2
        /// pixels shorter than this.
        /// </summary>
        private static int pagingBarHeight;

        private TSDataGridView dataGridView;
        /// <summary>
        /// Marks the cached visible-column list as stale; each grid event that can change columns
        /// or upper headers sets it, and RefreshColumns clears it.
        /// </summary>
        private bool columnsChanged;
        /// <summary>
        /// True when any visible column has a non-blank upper header; PaintCell then splits the
        /// header area between the upper caption and the column caption.
        /// </summary>
        private bool hasUpperHeader;
        private PagingBar pagingBar;
        /// <summary>
        /// Visible text box columns ordered by DisplayIndex, rebuilt by RefreshColumns; the
        /// upper-header span logic walks this list to find neighbours that share a caption.
        /// </summary>
        private List<TSDataGridViewTextBoxColumn> visibleColumns;
        /// <summary>
        /// Chooses the filter-sort form over the lighter pop-up in ShowFilterPopup; the constructor
        /// sets it to true.
        /// </summary>
        private bool useFilterSortForm;
        /// <summary>
        /// The pop-up most recently shown, kept so a click elsewhere or a new pop-up can hide it.
        /// </summary>
        private ColumnFilterPopup activeFilterPopup;
        /// <summary>
        /// Pop-ups keyed by column, so ShowFilterPopup can reuse the instance for a column it finds
        /// here.
        /// </summary>
        private Dictionary<TSDataGridViewTextBoxColumn, ColumnFilterPopup> filterPopups;
        /// <summary>
        /// The filter-sort form most recently shown, closed on a click elsewhere or before another
        /// one opens.
        /// </summary>
        private TSColumnFilterSort_New activeFilterSort;
        /// <summary>
        /// Filter-sort forms keyed by column; ShowFilterPopup reuses an entry unless it has been
        /// disposed.
        /// </summary>
        private Dictionary<TSDataGridViewTextBoxColumn, TSColumnFilterSort_New> filterSorts;

        /// <summary>
        /// With these values the header is 35 pixels tall without the paging bar and 35 + 25 = 60
        /// pixels with it.
        /// </summary>
        static PagedGridHelper()
        {
            baseColumnHeadersHeight = 35;
            pagingBarHeight = 25;
        }

        #region Constructor
        /// <summary>
        /// Constructor Method.
        /// </summary>
        /// <param name="dataGridView">The entry TSDataGridView instance.</param>
        public PagedGridHelper(TSDataGridView dataGridView)
        {
            // Starting dirty makes the first paint build the visible-column list, even before any
            // column event has fired.
            this.columnsChanged = true;
            this.useFilterSortForm = true;
            this.filterPopups = new Dictionary<TSDataGridViewTextBoxColumn, ColumnFilterPopup>();
            this.filterSorts = new Dictionary<TSDataGridViewTextBoxColumn, TSColumnFilterSort_New>();
            // Registration comes before the grid reference is stored, so the helper is registered
            // while its grid field is still unset.
            RegisterHelper(this);

            // Set the TSDataGridView reference.
            this.dataGridView = dataGridView;

            // Subscribe the TSDataGridView's relative events for refreshing the column headers, the paging bar and the filtering and sorting pop-up form.
            // 1. ColumnAdded, ColumnRemoved and ColumnDisplayIndexChanged for refreshing the visible columns.
            this.dataGridView.ColumnAdded += new DataGridViewColumnEventHandler(this.OnColumnAdded);
            // Adding, removing, reordering or hiding a column, changing a data source or changing
            // an upper caption all end in the same step: set the dirty flag and rebuild the
            // visible-column list.
            this.dataGridView.ColumnRemoved += new DataGridViewColumnEventHandler(this.OnColumnRemoved);
            this.dataGridView.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(this.OnColumnDisplayIndexChanged);
            // The paging bar is created, shown or hidden only through UpdatePagingBar, which this
            // handler runs after the header height changes.
            this.dataGridView.ColumnHeadersHeightChanged += new EventHandler(OnColumnHeadersHeightChanged);
            // 2. The ShowPagingHeaderChanged event for updating the column header height.
            this.dataGridView.ShowPagingHeaderChanged += new EventHandler(OnShowPagingHeaderChanged);

            // Resizing the grid must stretch the paging bar, whose width was fixed when it was
            // created.
            this.dataGridView.SizeChanged += new EventHandler(OnGridSizeChanged);
            // When the vertical scroll bar appears or disappears, the paging bar is pushed to the
            // back of the grid's child controls again.
            this.dataGridView.VSBar.VisibleChanged += new EventHandler(OnVerticalScrollBarVisibleChanged);

            // Set the column header style.
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            
            // 3. The DataSourceChanged for refreshing the visible columns.
            this.dataGridView.DataSourceChanged += new EventHandler(OnDataSourceChanged);
            // 4. The event 'ColumnUpperHeaderTextChanged'.
            this.dataGridView.ColumnUpperHeaderTextChanged += new DataGridViewColumnEventHandler(this.OnColumnUpperHeaderTextChanged);
            // 5. The ColumnVisibleChanged for refreshing the visible columns.
            this.dataGridView.ColumnVisibleChanged += new EventHandler(this.OnColumnVisibleChanged);
            // 6. The event 'CellMouseMove' for changing the Cursor over the filter button.
            this.dataGridView.CellMouseMove += new DataGridViewCellMouseEventHandler(this.OnCellMouseMove);
            // 7. The event 'CellMouseClick' for showing the quick filter pop-up form.
            // 8. The event 'MouseClick' for hiding the quick filter pop-up form.
            this.dataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(this.OnCellMouseClick);
            // A click on the grid outside any cell closes an open pop-up; CellMouseClick covers
            // clicks inside cells.
            this.dataGridView.MouseClick += new MouseEventHandler(OnMouseClick);

            // The height-changed event fires only when the height changes, so the bar is brought
            // in line with ShowPagingHeader here for the initial state.
            this.UpdatePagingBar();
        }
        #endregion Constructor

        #region Private Methods
        /// <summary>
        /// Refresh the visible columns when a column has been added.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Each handler reports its exception through CommonFuntion.ShowError instead of
            // letting it leave the event, so a failed refresh does not break the grid's event
            // processing.
            try
            {
                this.columnsChanged = true;
                this.RefreshColumns();
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Refresh the visible columns when a column has been removed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                this.columnsChanged = true;
                this.RefreshColumns();
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Refresh the visible columns when the display index of a column has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">DataGridViewColumnEventArgs.</param>
        private void OnColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                this.columnsChanged = true;
                this.RefreshColumns();
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Update the column header height when the paging header visibility has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnShowPagingHeaderChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the header height is set here; the resulting ColumnHeadersHeightChanged
                // event runs UpdatePagingBar, which creates or shows the bar. With the default
                // values the height becomes 60 when shown and 35 when hidden.
                if (this.dataGridView.ShowPagingHeader)
                {
                    this.dataGridView.ColumnHeadersHeight = baseColumnHeadersHeight + pagingBarHeight;
                }
                else
                {
                    this.dataGridView.ColumnHeadersHeight = baseColumnHeadersHeight;
                }
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Update the paging bar when the column header height has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        void OnColumnHeadersHeightChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdatePagingBar();
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Create, show or hide the paging bar with the paging mode and update the column header height.
        /// </summary>
        private void UpdatePagingBar()
        {
            // The bar is created lazily on first use and after that only toggled, so one PagingBar
            // instance belongs to the grid for the helper's lifetime.
            if (this.dataGridView.ShowPagingHeader == true)
            {
                if (this.pagingBar == null)
                {
                    this.pagingBar = new PagingBar(this.dataGridView);
                    // Width leaves 1 pixel on each side and height is 25 - 2 = 23, so with
                    // Location (1, 1) the bar's Bottom is 24, the value PagingBarBottom returns
                    // while it is shown.
                    this.pagingBar.Size = new Size(this.dataGridView.Width - 2, pagingBarHeight - 2);
                    this.pagingBar.Location = new Point(1, 1);
                    this.pagingBar.SendToBack();
                    this.dataGridView.Controls.Add(this.pagingBar);
                }
                this.pagingBar.Visible = true;
                // Setting the height here can raise ColumnHeadersHeightChanged, which calls this
                // method again; on that second pass the bar already exists and the height is
                // unchanged, so no further event follows.
                this.dataGridView.ColumnHeadersHeight = baseColumnHeadersHeight + pagingBarHeight;
            }
            else if (this.pagingBar != null)
            {
                this.pagingBar.Visible = false;
                this.dataGridView.ColumnHeadersHeight = baseColumnHeadersHeight;
            }
        }
        /// <summary>
        /// Refresh the visible columns when the visible status of a column has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnColumnVisibleChanged(object sender, EventArgs e)
        {
            try
            {
                this.columnsChanged = true;
                this.RefreshColumns();
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Reorders only; the bar's size and position are not touched.
        /// </summary>
        private void OnVerticalScrollBarVisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.pagingBar != null)
                {
                    this.pagingBar.SendToBack();
                }
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        private void OnGridSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.pagingBar != null)
                {
                    // Same sizing rule as at creation: grid width minus 2 and a fixed 23-pixel
                    // height.
                    this.pagingBar.Size = new Size(this.dataGridView.Width - 2, pagingBarHeight - 2);
                }
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Top y coordinate, in grid coordinates, where the header cells below the paging bar
        /// begin: 1 when no bar is shown, otherwise the bar's bottom edge (24 with the default
        /// sizes).
        /// </summary>
        private int PagingBarBottom
        {
            get
            {
                if (this.pagingBar == null || this.pagingBar.Visible == false)
                {
                    return 1;
                }
                else
                {
                    return this.pagingBar.Bottom;
                }
            }
        }
        void OnDataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                this.columnsChanged = true;
                this.RefreshColumns();
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Refresh the visible columns when the upper header text of a column has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnColumnUpperHeaderTextChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                this.columnsChanged = true;
                this.RefreshColumns();
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Refresh the visible columns.
        /// </summary>
        private void RefreshColumns()
        {
            // The local flag is gathered over the whole loop and copied to the field only at the
            // end, so the field never holds a partial result.
            bool hasUpperHeader = false;
            int iColumnCount, i;
            TSDataGridViewTextBoxColumn oColumn;

            // The early return keeps PaintCell's call, made for every header cell on every paint,
            // cheap while the columns are unchanged.
            if (this.columnsChanged == false)
            {
                return;
            }

            // A new list is built each time, so any earlier reference to the old list keeps the
            // old column set.
            this.visibleColumns = new List<TSDataGridViewTextBoxColumn>();

            if (this.dataGridView != null && this.dataGridView.Columns.Count > 0)
            {
                iColumnCount = this.dataGridView.Columns.Count;
                for (i = 0; i < iColumnCount; i++)
                {
                    // Columns of other types and hidden columns are skipped, so upper-header spans
                    // only join visible TSDataGridViewTextBoxColumn neighbours.
                    oColumn = this.dataGridView.Columns[i] as TSDataGridViewTextBoxColumn;
                    if (oColumn == null || oColumn.Visible == false)
                    {
                        continue;
                    }
                    // Whitespace-only upper captions do not count, so a grid whose captions are
                    // only spaces keeps the single-line header layout.
                    if (oColumn.UpperHeaderText.Trim() != "")
                    {
                        hasUpperHeader = true;
                    }
                    this.visibleColumns.Add(oColumn);
                }
            }
            this.hasUpperHeader = hasUpperHeader;

            // Sort the columns by DisplayIndex.
            this.visibleColumns.Sort(this.CompareDisplayIndex);

            // The dirty flag stays set while no visible column was found, so an empty grid
            // rebuilds the list on every call until columns appear.
            if (this.visibleColumns.Count > 0)
            {
                this.columnsChanged = false;
            }
        }

        /// <summary>
        /// Orders columns by ascending DisplayIndex for List.Sort: for indexes 3 and 1 it returns
        /// 1, so the column at index 1 comes first. The grid keeps display indexes distinct, so the
        /// unstable sort still gives a fixed order.
        /// </summary>
        int CompareDisplayIndex(TSDataGridViewTextBoxColumn oDc1, TSDataGridViewTextBoxColumn oDc2)
        {
            if (oDc1.DisplayIndex > oDc2.DisplayIndex)
            {
                return 1;
            }
            else if (oDc1.DisplayIndex == oDc2.DisplayIndex)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// Draw the column header cell with its upper header, sorting arrow and filter button.
        /// </summary>
        /// <param name="e">DataGridViewCellPaintingEventArgs.</param>
        internal void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            // Rebuilding first ensures hasUpperHeader and visibleColumns match the current columns
            // before the layout depends on them.
            this.RefreshColumns();

            int top = this.PagingBarBottom;
            // The drawn area starts below the paging bar. For a 60-pixel header with the bar
            // shown, top is 24 and the height is 60 - 24 + 1 = 37; with the bar hidden and a
            // 35-pixel header, top is 1 and the height is 35.
            Rectangle bounds = new Rectangle(e.CellBounds.X, top, e.CellBounds.Width, e.CellBounds.Height - top + 1);
            int upperHeight = 0;
            if (this.hasUpperHeader)
            {
                // The upper caption takes the top half, for example 37 / 2 = 18 pixels; without
                // upper headers it stays 0.
                upperHeight = bounds.Height / 2;
            }
            Graphics graphics = e.Graphics;

            using (SolidBrush brush = new SolidBrush(Color.Black))
            using (Pen gridPen = new Pen(this.dataGridView.GridColor))
            {
                // Draw the background and the borders.
                brush.Color = this.dataGridView.ColumnHeadersDefaultCellStyle.BackColor;
                graphics.FillRectangle(brush, bounds.X, bounds.Y + 1, bounds.Width - 1, bounds.Height - 1);
                // The top-left corner cell and the first column when row headers are hidden get a
                // full border. Other cells draw only top, bottom and right lines, because the
                // neighbour's right line serves as their left border.
                if (e.ColumnIndex < 0 || (e.ColumnIndex == 0 && !this.dataGridView.RowHeadersVisible))
                {
                    graphics.DrawRectangle(gridPen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
                else
                {
                    graphics.DrawLine(gridPen, bounds.X, bounds.Y, bounds.Right, bounds.Y);
                    graphics.DrawLine(gridPen, bounds.X, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
                    graphics.DrawLine(gridPen, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom - 1);
                }

                // The top-left corner cell (column index -1) gets only background and border.
                if (e.ColumnIndex < 0)
                {
                    return;
                }

                DataGridViewColumn curColumn = this.dataGridView.Columns[e.ColumnIndex];
                int buttondim = 14;
                int y, x;

                // Draw the sorting arrow.
                if (this.dataGridView.SortedColumn == curColumn)
                {
                    PointF[] ipoints = new PointF[3];
                    y = bounds.Y + bounds.Height / 2;
                    x = bounds.Right - buttondim / 2 - 1;
                    if (this.dataGridView.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                    {
                        ipoints[0] = new PointF(x - 4, y + 3);
                        ipoints[1] = new PointF(x, y - 2);
                        ipoints[2] = new PointF(x + 4, y + 3);
                    }
                    else if (this.dataGridView.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        ipoints[0] = new PointF(x - 4, y - 2);
                        ipoints[1] = new PointF(x, y + 2);
                        ipoints[2] = new PointF(x + 4, y - 2);
                    }
                    using (Brush sortBrush = new SolidBrush(Color.WhiteSmoke))
                    {
                        graphics.FillPolygon(sortBrush, ipoints);
                    }
                }

                // The text colour falls back in order: header cell style, grid header default
                // style, column default style, then the grid's own ForeColor. The first colour
                // that is not Color.Empty wins.
                Color foreColor = curColumn.HeaderCell.Style.ForeColor;
                if (foreColor == Color.Empty)
                {
                    foreColor = this.dataGridView.ColumnHeadersDefaultCellStyle.ForeColor;
                }
                if (foreColor == Color.Empty)
                {
                    foreColor = curColumn.DefaultCellStyle.ForeColor;
                }
                if (foreColor == Color.Empty)
                {
                    foreColor = this.dataGridView.ForeColor;
                }
                brush.Color = foreColor;

                // The font uses the same fallback order as the colour, ending with the grid font
                // when every style font is null.
                Font font = (curColumn.HeaderCell.Style.Font != null ? curColumn.HeaderCell.Style.Font :
                        (this.dataGridView.ColumnHeadersDefaultCellStyle.Font != null ? this.dataGridView.ColumnHeadersDefaultCellStyle.Font : curColumn.DefaultCellStyle.Font));
                if (font == null)
                {
                    font = this.dataGridView.Font;
                }

                TSDataGridViewTextBoxColumn oTempCell = curColumn as TSDataGridViewTextBoxColumn;

                // Draw the cell header.
                if (oTempCell == null || oTempCell.UpperHeaderText == "")
                {
                    using (StringFormat strFormat = new StringFormat())
                    {
                        strFormat.Alignment = StringAlignment.Center;
                        strFormat.LineAlignment = StringAlignment.Center;
                        graphics.DrawString(curColumn.HeaderText, font, brush,
                            new RectangleF(bounds.Left, top, bounds.Width, bounds.Height),
                            strFormat);
                    }
                }
                else
                {
                    using (StringFormat strFormat = new StringFormat())
                    {
                        strFormat.Alignment = StringAlignment.Center;
                        strFormat.LineAlignment = StringAlignment.Center;
                        graphics.DrawString(curColumn.HeaderText, font, brush,
                            new RectangleF(bounds.Left, top + bounds.Height / 2 + 1, bounds.Width, bounds.Height / 2),
                            strFormat);
                    }
                }

                // Draw the cell upper-header.
                if (oTempCell != null && oTempCell.UpperHeaderText != "")
                {
                    //Draw the background
                    int begin, end;
                    // The span covers this cell plus each adjacent visible column with the same
                    // upper caption, so every cell in the group fills and labels the full span
                    // rather than only its own width.
                    this.GetUpperHeaderRange(oTempCell, e.CellBounds.Left, e.CellBounds.Right, out begin, out end);
                    brush.Color = this.dataGridView.ColumnHeadersDefaultCellStyle.BackColor;
                    // The band starts 1 pixel above top and is 2 pixels narrower than the span, so
                    // the grid lines at its ends are left visible.
                    graphics.FillRectangle(brush, new Rectangle(begin, top - 1, end - begin - 2, upperHeight));
                    graphics.DrawLine(gridPen, begin, top, end, top);
                    graphics.DrawLine(gridPen, begin, top + upperHeight - 1, end, top + upperHeight - 1);

                    // Draw the caption
                    brush.Color = foreColor;
                    // The upper caption always uses the grid font, not the header-cell font chosen
                    // above.
                    font = this.dataGridView.Font;
                    using (StringFormat strUpperDormat = new StringFormat())
                    {
                        strUpperDormat.Alignment = StringAlignment.Center;
                        strUpperDormat.LineAlignment = StringAlignment.Center;
                        graphics.DrawString(oTempCell.UpperHeaderText, font, brush, new RectangleF(begin, top + 1, end - begin, bounds.Height / 2), strUpperDormat);
                    }
                }

                // Draw the filter button.
                if (this.dataGridView.IsColumnQuickFilterActive() && !this.dataGridView.IsExcludedValue(curColumn.Name) && !(oTempCell != null && oTempCell.NotAllowFilter))
                {
                    PointF[] ipoints = new PointF[3];
                    y = bounds.Y + bounds.Height / 2;
                    // Same anchor as the sort arrow; the 15-pixel square spans x - 11 to x + 3 and
                    // y - 8 to y + 6. With the default 60-pixel header and the bar shown, y is 24
                    // + 18 = 42, the same y that OnCellMouseMove and OnCellMouseClick compute for
                    // their hit square.
                    x = bounds.Right - buttondim / 2 - 1;
                    ipoints[0] = new PointF(x - 7, y - 2);
                    ipoints[1] = new PointF(x - 3f, y + 2);
                    ipoints[2] = new PointF(x, y - 2);

                    Color colorBottom = Color.WhiteSmoke;
                    // Alpha values of 118 and 100 make the outline and fill of the square
                    // translucent, so the header background shows through.
                    Pen bottomPen = new Pen(Color.FromArgb(118, colorBottom));
                    try
                    {
                        graphics.DrawRectangle(bottomPen, x - 11, y - 8, 15, 15);
                    }
                    finally
                    {
                        if (bottomPen != null)
                        {
                            bottomPen.Dispose();
                        }
                    }

                    Brush buttonBrush = new SolidBrush(Color.FromArgb(100, colorBottom));
                    try
                    {
                        graphics.FillRectangle(buttonBrush, x - 11, y - 8, 15, 15);
                    }
                    finally
                    {
                        if (buttonBrush != null)
                        {
                            buttonBrush.Dispose();
                        }
                    }

                    // A column counts as already filtered or sorted when its own filter or sort
                    // info is set to a mode other than none. Failing that, while custom sorting is
                    // active, it counts when a sort entry names its DataPropertyName, compared
                    // case-insensitively under the current culture.
                    bool hasQuickSort = false;
                    if (oTempCell != null)
                    {
                        if (oTempCell.FilterInfo != null && oTempCell.FilterInfo.FilterMode != TSColumnFilterInfo.enFilterMode.Non)
                        {
                            hasQuickSort = true;
                        }
                        else if (oTempCell.SortInfo != null && oTempCell.SortInfo.SortMode != TSColumnSortInfo.enSortMode.None)
                        {
                            hasQuickSort = true;
                        }
                        else if (this.dataGridView.customSortActive && this.dataGridView.columnSortInfos != null
                            && this.dataGridView.columnSortInfos.Count > 0)
                        {
                            foreach (TSColumnSortInfo item in this.dataGridView.columnSortInfos)
                            {
                                if (item.ColumnName.Equals(curColumn.DataPropertyName,
                                    StringComparison.CurrentCultureIgnoreCase))
                                {
                                    hasQuickSort = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (hasQuickSort)
                    {
                        // A filtered or sorted column shows the resource image in place of the
                        // plain arrow. Returning here still disposes the brush and pen of the
                        // surrounding using blocks.
                        graphics.DrawImageUnscaled(ZalveZa.Properties.Resources.GetColumnFilter(), x - 9, y - 5);
                        return;
                    }
                    else
                    {
                        using (Brush arrowBrush = new SolidBrush(Color.White))
                        {
                            graphics.FillPolygon(arrowBrush, ipoints);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// From right to left, invalidate the header cells that share the upper header text of the given column.
        /// </summary>
        /// <param name="oColumn">The entry column.</param>
        internal void InvalidateUpperHeaderCells(TSDataGridViewTextBoxColumn oColumn)
        {
            int colIndex, iIndex;

            // A column missing from the list gives -1, so the loop starts at -2 and invalidates
            // nothing.
            colIndex = this.visibleColumns.IndexOf(oColumn);
            for (iIndex = colIndex - 1; iIndex >= 0; iIndex--)
            {
                // Stops at the first left neighbour with a different upper caption, so only the
                // contiguous group sharing the caption is repainted, and the given column itself
                // is not invalidated.
                if (oColumn.UpperHeaderText != this.visibleColumns[iIndex].UpperHeaderText)
                {
                    break;
                }
                this.dataGridView.InvalidateCell(this.visibleColumns[iIndex].Index, -1);
            }
        }
        /// <summary>
        /// Hide the quick filter pop-up forms when the click is outside of the cells.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        void OnMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // HitTest returns None for points on the grid that are outside every cell, header
                // and scroll bar, such as the empty area below the last row.
                if (this.dataGridView.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                {
                    if (this.activeFilterPopup != null)
                    {
                        this.activeFilterPopup.Hide();
                    }
                    if (this.activeFilterSort != null)
                    {
                        this.activeFilterSort.Close();
                    }
                }
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Change the cursor when it is over the filter button of a column header.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">DataGridViewCellMouseEventArgs.</param>
        void OnCellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Row -1 is the header row, and a column index of 0 or more excludes the top-left
                // corner cell. When a header cell fails these checks or returns early below, the
                // cursor is left as it was.
                if (e.RowIndex == -1 && e.ColumnIndex >= 0 && this.dataGridView.IsColumnQuickFilterActive())
                {
                    TSDataGridViewTextBoxColumn curColumn;
                    Rectangle buttonRect;
                    int buttondim = 14;
                    int y, x;

                    curColumn = this.dataGridView.Columns[e.ColumnIndex] as TSDataGridViewTextBoxColumn;
                    if (curColumn == null)
                    {
                        return;
                    }
                    if (curColumn.NotAllowFilter)
                    {
                        return;
                    }
                    if (this.dataGridView.IsExcludedValue(curColumn.Name))
                    {
                        return;
                    }
                    // The hit rectangle uses coordinates relative to the cell, matching e.X and
                    // e.Y. For a column 100 wide with a 60-pixel header and the paging bar shown,
                    // x is 92 and y is 42, so the hot area is 81 to 95 horizontally and 34 to 48
                    // vertically.
                    y = this.PagingBarBottom + (this.dataGridView.ColumnHeadersHeight - this.PagingBarBottom + 1) / 2;
                    x = curColumn.Width - buttondim / 2 - 1;
                    buttonRect = new Rectangle(x - 11, y - 8, 15, 15);
                    if (buttonRect.Contains(new Point(e.X, e.Y)))
                    {
                        this.dataGridView.Cursor = Cursors.Hand;
                        return;
                    }
                    this.dataGridView.Cursor = Cursors.Default;
                }
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Decide whether to show the quick filter pop-up form, otherwise hide the pop-up forms.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">DataGridViewCellMouseEventArgs.</param>
        void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1 && e.ColumnIndex >= 0 && this.dataGridView.IsColumnQuickFilterActive() == true)
                {
                    TSDataGridViewTextBoxColumn hitColumn;
                    Rectangle buttonRect;
                    int buttondim = 14;
                    int y, x;

                    hitColumn = this.dataGridView.Columns[e.ColumnIndex] as TSDataGridViewTextBoxColumn;
                    if (hitColumn != null && hitColumn.NotAllowFilter == false && this.dataGridView.IsExcludedValue(hitColumn.Name) == false)
                    {
                        // Same geometry as OnCellMouseMove, in coordinates relative to the cell,
                        // so the clickable square matches the one that shows the hand cursor.
                        y = this.PagingBarBottom + (this.dataGridView.ColumnHeadersHeight - this.PagingBarBottom + 1) / 2;
                        x = hitColumn.Width - buttondim / 2 - 1;
                        buttonRect = new Rectangle(x - 11, y - 8, 15, 15);
                        if (buttonRect.Contains(new Point(e.X, e.Y)))
                        {
                            this.ShowFilterPopup(hitColumn, e.ColumnIndex, e.RowIndex);
                            return;
                        }
                    }
                }
                // Any cell click other than on a filter button closes the open pop-up and form,
                // including a click elsewhere on a header.
                if (this.activeFilterPopup != null)
                {
                    this.activeFilterPopup.Hide();
                }
                if (this.activeFilterSort != null)
                {
                    this.activeFilterSort.Close();
                }
            }
            catch (Exception oex)
            {
                CommonFuntion.ShowError(this.dataGridView, oex);
            }
        }
        /// <summary>
        /// Show the filtering and sorting pop-up form below the header cell of the given column.
        /// </summary>
        /// <param name="column">The hit column.</param>
        /// <param name="columnIndex">The column index of the header cell.</param>
        /// <param name="rowIndex">The row index of the header cell.</param>
        private void ShowFilterPopup(TSDataGridViewTextBoxColumn column, int columnIndex, int rowIndex)
        {
            ColumnFilterPopup filterPopup = null;
            TSColumnFilterSort_New filterSort = null;
            Form parentForm = null;

            // The form branch reuses the cached form for the column unless none exists or it has
            // been disposed. A new form gets the grid's top-level form as owner and forwards its
            // requests through OnQuickFilterSort.
            if (this.useFilterSortForm)
            {
                if (this.filterSorts.ContainsKey(column))
                {
                    filterSort = this.filterSorts[column];
                }
                if (filterSort == null || filterSort.IsDisposed)
                {
                    parentForm = this.dataGridView.FindForm();
                    filterSort = new TSColumnFilterSort_New(parentForm, this.dataGridView, column);
                    filterSort.QuickFilterSort += new QuickFilterSortEventHandler(this.OnQuickFilterSort);
                }
            }
            else
            {
                if (this.filterPopups.ContainsKey(column))
                {
                    filterPopup = this.filterPopups[column];
                }
                else
                {
                    // A new pop-up has OnQuickFilterSort attached as its request handler.
                    filterPopup = new ColumnFilterPopup(this.dataGridView, column);
                    filterPopup.AddQuickFilterSort(new QuickFilterSortEventHandler(this.OnQuickFilterSort));
                }
            }

            Rectangle cellRect = this.dataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            // The anchor is the bottom-right corner of the clicked header cell in screen
            // coordinates. It is converted to the owner form's client coordinates only when a new
            // form was created above, because only that path sets parentForm.
            Point location = this.dataGridView.PointToScreen(new Point(cellRect.Right, cellRect.Bottom));
            if (parentForm != null)
            {
                location = parentForm.PointToClient(location);
            }
            int left = location.X;
            int top = location.Y;
            // The position is clamped against the working area of the grid's screen, so the form is
            // moved left or up to stay fully visible.
            Rectangle workingArea = Screen.FromControl(this.dataGridView).WorkingArea;

            // The earlier pop-up and form are hidden or closed before the new one is shown, so
            // they do not stay open beside it.
            if (this.activeFilterPopup != null)
            {
                this.activeFilterPopup.Hide();
            }
            if (this.activeFilterSort != null)
            {
                this.activeFilterSort.Close();
            }

            bool allQueried = true;
            // Tells the form whether every page has been fetched: allQueried is true only when the
            // page status is All.
            if (this.dataGridView.GetPageStatus() != TSDataPageRetrieve.enPageStatus.All)
            {
                allQueried = false;
            }

            if (this.useFilterSortForm)
            {
                // Clamping moves the form left or up by its overflow: with a working area ending
                // at x 1920, a 300-wide form anchored at left 1800 moves to 1620.
                if (left + filterSort.Width > workingArea.Right)
                {
                    left = workingArea.Right - filterSort.Width;
                }
                if (top + filterSort.Height > workingArea.Bottom)
                {
                    top = workingArea.Bottom - filterSort.Height;
                }
                filterSort.SetProperty(allQueried, this.dataGridView.ScrollPagingModeEnabled, this.dataGridView.ExistsQuickFilter());
                filterSort.Show(new Point(left, top));
                filterSort.BringToFront();
                // When rows exist and the current cell has scrolled out of view, the current cell
                // moves to the clicked column in the first displayed row.
                if (this.dataGridView.Rows.Count > 0 && !this.dataGridView.CurrentCell.Displayed)
                {
                    this.dataGridView.CurrentCell = this.dataGridView[columnIndex, this.dataGridView.FirstDisplayedScrollingRowIndex];
                }
                // Recorded as active only after showing, so the next click or pop-up can close
                // this form.
                this.activeFilterSort = filterSort;
            }
            else
            {
                if (left + filterPopup.Width > workingArea.Right)
                {
                    left = workingArea.Right - filterPopup.Width;
                }
                if (top + filterPopup.Height > workingArea.Bottom)
                {
                    top = workingArea.Bottom - filterPopup.Height;
                }
                // The pop-up branch only positions the pop-up, sets its state and brings it to
                // front; it is not shown here.
                filterPopup.Location = new Point(left, top);
                filterPopup.SetFilterState(allQueried, this.dataGridView.ScrollPagingModeEnabled, this.dataGridView.ExistsQuickFilter());
                filterPopup.BringToFront();
                this.activeFilterPopup = filterPopup;
            }
        }
        /// <summary>
        /// Pass the quick filtering and sorting request to the TSDataGridView.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        void OnQuickFilterSort(object sender, QuickFilterSortEventArgs e)
        {
            // The event arguments are passed on unchanged; the grid applies the filter or sort.
            this.dataGridView.ApplyQuickFilterSort(e);
        }
        /// <summary>
        /// Calculate the split header range.
        /// </summary>
        /// <param name="oHitColumn">The entry column.</param>
        /// <param name="laux">The left position of the entry cell.</param>
        /// <param name="raux">The right position of the entry cell.</param>
        /// <param name="begin">The left position of the range, out.</param>
        /// <param name="end">The right position of the range, out.</param>
        private void GetUpperHeaderRange(TSDataGridViewTextBoxColumn oHitColumn, int laux, int raux, out int begin, out int end)
        {
            int locate, i;

            // The search runs in visibleColumns, ordered by display index, so the span follows the
            // on-screen order of columns.
            locate = this.visibleColumns.IndexOf(oHitColumn);
            begin = laux;
            end = raux;
            if (locate > 0)
            {
                for (i = locate - 1; i >= 0; i--)
                {
                    if (oHitColumn.UpperHeaderText != this.visibleColumns[i].UpperHeaderText)
                    {
                        break;
                    }
                    // Each matching left neighbour moves begin left by its width and each matching
                    // right neighbour moves end right. For three 80-pixel columns sharing a
                    // caption, the middle cell at 80 to 160 gets begin 0 and end 240.
                    begin = begin - this.visibleColumns[i].Width;
                }
            }
            if (locate + 1 < this.visibleColumns.Count)
            {
                for (i = locate + 1; i < this.visibleColumns.Count; i++)
                {
                    // Both walks stop at the first column whose upper caption differs, so two
                    // separate groups with the same caption, split by another column, are not
                    // joined.
                    if (oHitColumn.UpperHeaderText != this.visibleColumns[i].UpperHeaderText)
                    {
                        break;
                    }
                    end = end + this.visibleColumns[i].Width;
                }
            }
        }
        #endregion Public Methods
    }
}
