/*
 * Lays out child controls on a grid inside a WinForms panel and offers a design mode for
 * rearranging that grid; rows have a fixed height and column widths are computed. Each control's
 * requested cell, span and preferred width are kept in m_ControlsPos. ReAlignControlPos turns
 * those records into display cells by resolving overlaps and squeezing out empty rows and columns,
 * and TSSetControlMinSize turns a display cell into pixel bounds. ReAlign runs both steps and sets
 * the panel height; ResumeLayout, visibility changes and the design commands trigger it. While
 * SuspendLayout is in effect, isDoingLayout holds back pixel placement and height changes until
 * ResumeLayout(true). In design mode the panel draws a dashed grid, builds EditorDesignPanel
 * objects over controls, and its context menu inserts or deletes rows and columns at the
 * right-clicked cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EditorDesign;

namespace ZalveZa.UIControl
{
    public partial class TSAutoPanel : Panel
    {
        /// <summary>
        /// Height in pixels of one grid row, set to 25 by the static constructor. Every row index
        /// is multiplied by it to get a y coordinate or a panel height.
        /// </summary>
        private static int m_PerRowHeight;
        /// <summary>
        /// Horizontal gap in pixels between columns, set to 20. It is added after each column when
        /// column origins are summed, and between the columns a control spans.
        /// </summary>
        private static int m_X_Space;
        /// <summary>
        /// Extra width, set to 300, added to a column's largest PreferredWidth to form the cap on
        /// that column's width in TSGetControlMinWidth. That is the only place it is read.
        /// </summary>
        private static int m_Y_Space;
        /// <summary>
        /// Backing value of ColumnCount. Only GetPanelPreferMinWidth reads it back; the layout
        /// methods use TSGetColumnCount, which derives the count from control positions.
        /// </summary>
        private int iTSColumnCount;
        /// <summary>
        /// Backing value of RowCount. The layout code works out the bottom row from positions and
        /// Height, not from this field.
        /// </summary>
        private int iTSRowCount;
        /// <summary>
        /// Grid record for each control, keyed by the control. SetControlPosition and
        /// AddOrUpdateControlPosition add entries and OnControlRemoved removes them. Most loops
        /// still skip keys that are not in Controls and keys whose control is invisible.
        /// </summary>
        private Dictionary<Control, ControlPosition> m_ControlsPos = new Dictionary<Control, ControlPosition>();
        /// <summary>
        /// True between this class's SuspendLayout and ResumeLayout. While it is set,
        /// SetControlPosition does no pixel placement, ReAlign leaves the height alone, and
        /// visibility and size changes do not trigger a relayout.
        /// </summary>
        private bool isDoingLayout;
        /// <summary>
        /// Changed only by EnterDesignMode and ExitDesignMode. It decides whether the grid is
        /// painted, whether the menu commands respond, and whether the design minimum column count
        /// applies.
        /// </summary>
        private bool isInDesignMode;
        private bool isShowConfigInDesignMode;
        /// <summary>
        /// Lowest column count TSGetColumnCount reports in design mode, so empty columns can be
        /// shown and targeted. The column insert and delete commands move it up or down by one.
        /// </summary>
        private int iDesignModeMinColumn = 8;
        /// <summary>
        /// Grid cell of the last right-click in design mode, with X as the column and Y as the row.
        /// The row and column commands act on this cell. Any other mouse button resets it to (0,0).
        /// </summary>
        private Point ptMenuCurrentPos = Point.Empty;
        /// <summary>
        /// Design-menu items. ShowDesignMenuItems creates them together on the first entry to
        /// design mode; after that they are only shown or hidden.
        /// </summary>
        private ToolStripButton btnInsertRowBefore;
        private ToolStripButton btnInsertRowAfter;
        private ToolStripButton btnDeleteRow;
        private ToolStripButton btnDeleteEmptyRows;
        private ToolStripSeparator separator;
        private ToolStripButton btnInsertColumnBefore;
        private ToolStripButton btnInsertColumnAfter;
        private ToolStripButton btnDeleteColumn;
        private ToolStripButton btnDeleteEmptyColumns;
        /// <summary>
        /// Every ContextMenuStrip whose Opening event has been hooked. Assigning the same strip
        /// again therefore does not subscribe a second time.
        /// </summary>
        private List<ContextMenuStrip> m_ContextMenuStrips = new List<ContextMenuStrip>();

        /// <summary>
        /// Raised through OnDesignControlRemoved.
        /// </summary>
        public event TSDesignControlEventHandler DesignControlRemoved;

        /// <summary>
        /// Raised through OnDesignControlConfig.
        /// </summary>
        public event TSDesignControlEventHandler DesignControlConfig;

        /// <summary>
        /// Raised at the end of every ResumeLayout(bool) call of this class, after any ReAlign has
        /// run.
        /// </summary>
        public event EventHandler ResumeLayoutEvent;

        /// <summary>
        /// Creates a panel whose column count is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSAutoPanel() : this(0)
        {
        }

        /// <summary>
        /// Stores the column count and hooks SizeChanged, so a resize repositions the controls.
        /// Setting RowCount to 0 has no effect here because the field already holds 0, so the base
        /// panel's height is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSAutoPanel(int iTSColumnCount)
        {
            this.ColumnCount = iTSColumnCount;
            this.RowCount = 0;
            base.SizeChanged += new EventHandler(this.SizeChanged_Handler);
        }

        public int RowCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.iTSRowCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a changed value resizes the panel, to the value times the row height; 3
                // rows give a height of 75.
                if (this.iTSRowCount == value)
                {
                    return;
                }
                this.iTSRowCount = value;
                this.Height = this.iTSRowCount * TSAutoPanel.m_PerRowHeight;
            }
        }

        /// <summary>
        /// Plain storage with no layout effect; see GetPanelPreferMinWidth.
        /// </summary>
        public int ColumnCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.iTSColumnCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.iTSColumnCount = value;
            }
        }

        /// <summary>
        /// Declared with new, so it hides Control.SuspendLayout. The flag is set only when the call
        /// goes through a TSAutoPanel reference; a call through a Control or Panel reference
        /// reaches the base method and leaves isDoingLayout unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void SuspendLayout()
        {
            base.SuspendLayout();
            this.isDoingLayout = true;
        }

        /// <summary>
        /// Same as ResumeLayout(true): realigns, resumes the base layout and raises
        /// ResumeLayoutEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void ResumeLayout()
        {
            this.ResumeLayout(true);
        }

        public bool IsSuspendLayout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isDoingLayout;
            }
        }

        /// <summary>
        /// The flag is cleared before ReAlign so that ReAlign is allowed to set the height. With
        /// performLayout false nothing is realigned, but the flag is still cleared and the event
        /// still fires.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void ResumeLayout(bool performLayout)
        {
            this.isDoingLayout = false;
            if (performLayout)
            {
                this.ReAlign();
            }
            base.ResumeLayout(performLayout);
            this.OnResumeLayoutEvent(EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnResumeLayoutEvent(EventArgs e)
        {
            if (this.ResumeLayoutEvent != null)
            {
                this.ResumeLayoutEvent(this, e);
            }
        }

        /// <summary>
        /// Adds ctrl to Controls and places it after the last occupied cell of the bottom grid row,
        /// returning the chosen cell through column and row. Only visible controls that are in
        /// Controls are considered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddControlToEndPOS(Control ctrl, int columnSpan, int rowSpan, out int column, out int row)
        {
            this.Controls.Add(ctrl);
            // row ends up as the largest bottom row index, DisplayRow + RowSpan - 1, or 0 when no
            // visible control is placed.
            row = 0;
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!this.Controls.Contains(pair.Key) || !pair.Key.Visible)
                {
                    continue;
                }
                if (pair.Value.DisplayRow + pair.Value.RowSpan - 1 > row)
                {
                    row = pair.Value.DisplayRow + pair.Value.RowSpan - 1;
                }
            }

            // Among controls whose rows include that bottom row, finds the rightmost column they
            // occupy; the new control goes one column further. If no control covers the row,
            // column stays 0.
            column = 0;
            bool found = false;
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!this.Controls.Contains(pair.Key) || !pair.Key.Visible)
                {
                    continue;
                }
                ControlPosition position = pair.Value;
                if (position.DisplayRow > row || row > position.DisplayRow + position.RowSpan - 1)
                {
                    continue;
                }
                if (position.DisplayColumn + position.ColumnSpan - 1 > column)
                {
                    column = position.DisplayColumn + position.ColumnSpan - 1;
                    found = true;
                }
            }
            if (found)
            {
                column = column + 1;
            }

            // When the span does not fit the current column count, the control starts a new row at
            // column 0 and the height grows to include that row. Example: bottom row 2, rightmost
            // end column 3, four columns, columnSpan 1: column is 4 and 4 < 5, so the control goes
            // to (0,3) and Height becomes 100. In an empty panel outside design mode the count is
            // 0, so the control lands at (0,1); a later ReAlignControlPos drops the empty row 0
            // and shows it at display row 0.
            int columnCount = this.TSGetColumnCount();
            if (columnCount < column + columnSpan)
            {
                row = row + 1;
                column = 0;
                this.Height = (row + 1) * TSAutoPanel.m_PerRowHeight;
                this.SetControlPosition(ctrl, column, row, columnSpan, rowSpan);
                return;
            }
            // A one-row control fits beside the last control in the bottom row.
            if (rowSpan == 1)
            {
                this.SetControlPosition(ctrl, column, row, columnSpan, rowSpan);
                return;
            }

            // Collects every cell covered by a visible control, to test whether a taller control
            // can extend upward from the bottom row.
            List<Point> occupied = new List<Point>();
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!this.Controls.Contains(pair.Key))
                {
                    continue;
                }
                ControlPosition position = pair.Value;
                if (!pair.Key.Visible)
                {
                    continue;
                }
                for (int r = position.DisplayRow; r < position.DisplayRow + position.RowSpan; r++)
                {
                    for (int c = position.DisplayColumn; c < position.DisplayColumn + position.ColumnSpan; c++)
                    {
                        Point cell = new Point(c, r);
                        if (!occupied.Contains(cell))
                        {
                            occupied.Add(cell);
                        }
                    }
                }
            }

            // The candidate block ends on the bottom row, so it starts rowSpan - 1 rows higher;
            // row 3 with rowSpan 2 gives startRow 2. The test covers rows startRow through
            // startRow + rowSpan and columns startColumn through startColumn + columnSpan
            // inclusive, and it rejects any column past columnCount.
            int startColumn = column;
            int startRow = row - rowSpan + 1;
            bool conflict = false;
            for (int r = startRow; r <= startRow + rowSpan; r++)
            {
                for (int c = startColumn; c <= startColumn + columnSpan; c++)
                {
                    if (occupied.Contains(new Point(c, r)) || c > columnCount)
                    {
                        conflict = true;
                        break;
                    }
                }
                if (conflict)
                {
                    break;
                }
            }
            // A free block keeps the control beside its neighbours, reaching upward.
            if (!conflict)
            {
                this.SetControlPosition(ctrl, startColumn, startRow, columnSpan, rowSpan);
                return;
            }
            // Otherwise the tall control starts a fresh row at column 0.
            row = row + 1;
            column = 0;
            this.SetControlPosition(ctrl, column, row, columnSpan, rowSpan);
        }

        /// <summary>
        /// Records or updates ctrl's grid cell and span, setting both the logical and the display
        /// coordinates to the given values. An existing record is changed in place, so its
        /// PreferredWidth is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetControlPosition(Control ctrl, int column, int row, int columnSpan, int rowSpan)
        {
            if (!this.m_ControlsPos.ContainsKey(ctrl))
            {
                this.m_ControlsPos.Add(ctrl, new ControlPosition(column, row, columnSpan, rowSpan));
            }
            else
            {
                ControlPosition position = this.m_ControlsPos[ctrl];
                position.DisplayColumn = position.Column = column;
                position.DisplayRow = position.Row = row;
                position.ColumnSpan = columnSpan;
                position.RowSpan = rowSpan;
            }

            // Outside a suspended layout the control is moved and sized at once. During
            // suspension, the ReAlign in ResumeLayout(true) does this instead.
            if (!this.isDoingLayout)
            {
                this.TSSetControlMinSize(ctrl, this.TSGetColumnCount());
            }
            // In design mode, each visible control that is not itself an EditorDesignPanel gets an
            // EditorDesignPanel built over it with its record, ArrangeControls is called, and the
            // grid is repainted.
            if (!this.IsInDesignMode)
            {
                return;
            }
            if (!ctrl.Visible)
            {
                return;
            }
            if (ctrl is EditorDesignPanel)
            {
                return;
            }
            new EditorDesignPanel(this, ctrl, this.m_ControlsPos[ctrl]).ArrangeControls();
            this.Invalidate();
        }

        /// <summary>
        /// Converts a control's display cell into pixel bounds. x comes from the widths of the
        /// columns before it, y is the row times the row height, and the width covers its spanned
        /// columns. Invisible and untracked controls are left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TSSetControlMinSize(Control c, int columnCount)
        {
            if (!c.Visible)
            {
                return;
            }
            if (!this.m_ControlsPos.ContainsKey(c))
            {
                return;
            }
            ControlPosition position = this.m_ControlsPos[c];
            int columnSpan = position.ColumnSpan;
            int rowSpan = position.RowSpan;
            int row = position.DisplayRow;
            int column = position.DisplayColumn;
            int width;
            c.Location = new Point(this.TSGetControlXPosition(column, columnSpan, columnCount, out width), TSAutoPanel.m_PerRowHeight * row);
            // A multi-row control fills its rows less 3 pixels, so rowSpan 2 gives a height of 47.
            // A single-row control keeps its own height.
            c.Size = new Size(width, (rowSpan > 1) ? ((TSAutoPanel.m_PerRowHeight * rowSpan) - 3) : c.Height);
        }

        /// <summary>
        /// Returns the left edge of column and outputs the width of a block of columnSpan columns
        /// starting there. The edge is the sum, over each earlier column, of its single-column
        /// width plus the gap, so columns can differ in width. Example: single widths 185 and 150
        /// put column 2 at 185+20+150+20 = 375.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int TSGetControlXPosition(int column, int columnSpan, int columnCount, out int controlWidth)
        {
            controlWidth = this.TSGetControlMinWidth(column, columnSpan, columnCount);
            if (column == 0)
            {
                return 0;
            }
            int x = 0;
            for (int i = 0; i < column; i++)
            {
                x += this.TSGetControlMinWidth(i, 1, columnCount) + TSAutoPanel.m_X_Space;
            }
            return x;
        }

        /// <summary>
        /// Width of a block of columnSpan columns starting at column. The column gets an equal
        /// share of the panel width after the gaps, capped at its widest visible control's
        /// PreferredWidth plus m_Y_Space. Only controls whose DisplayColumn is exactly this column
        /// count toward that widest value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int TSGetControlMinWidth(int column, int columnSpan, int columnCount)
        {
            int preferredWidth = 0;
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!this.Controls.Contains(pair.Key))
                {
                    continue;
                }
                if (!pair.Key.Visible)
                {
                    continue;
                }
                int width = pair.Value.PreferredWidth;
                if (pair.Value.DisplayColumn != column)
                {
                    continue;
                }
                if (width <= preferredWidth)
                {
                    continue;
                }
                preferredWidth = width;
            }

            // Example: Width 800, 4 columns, gap 20 give (800 - 60) / 4 = 185. A preferred width
            // of 100 gives a cap of 400, which leaves 185, and a span of 2 then gives 2*185 + 20 =
            // 390. The start column's width is used for every spanned column.
            int cellWidth = (this.Width - (columnCount - 1) * TSAutoPanel.m_X_Space) / columnCount;
            if (preferredWidth > 0)
            {
                int maxWidth = preferredWidth + TSAutoPanel.m_Y_Space;
                if (cellWidth > maxWidth)
                {
                    cellWidth = maxWidth;
                }
            }
            return columnSpan * cellWidth + (columnSpan - 1) * TSAutoPanel.m_X_Space;
        }

        /// <summary>
        /// Estimates the narrowest total width the controls need. It takes each column's largest
        /// visible PreferredWidth and adds them with gaps across ColumnCount columns. A column with
        /// no visible control repeats the previous column's width and adds no gap. Example: widths
        /// {0:100, 2:150} and ColumnCount 3 give 100, then 200, then 200+20+150 = 370.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetPanelPreferMinWidth()
        {
            Dictionary<int, int> dictionary = new Dictionary<int, int>();
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!this.Controls.Contains(pair.Key))
                {
                    continue;
                }
                if (!pair.Key.Visible)
                {
                    continue;
                }
                int width = pair.Value.PreferredWidth;
                if (!dictionary.ContainsKey(pair.Value.DisplayColumn))
                {
                    dictionary.Add(pair.Value.DisplayColumn, width);
                }
                else if (dictionary[pair.Value.DisplayColumn] < width)
                {
                    dictionary[pair.Value.DisplayColumn] = width;
                }
            }

            int total = 0;
            int columnWidth = 0;
            for (int i = 0; i < this.ColumnCount; i++)
            {
                if (!dictionary.ContainsKey(i))
                {
                    total += columnWidth;
                }
                else
                {
                    columnWidth = dictionary[i];
                    total += ((total > 0) ? TSAutoPanel.m_X_Space : 0) + columnWidth;
                }
            }
            return total;
        }

        /// <summary>
        /// Resolves each control's logical Row and Column into display coordinates in three passes:
        /// place, relocate collisions, compact. PreferredWidth is refreshed from
        /// ITSEditor.GetMinWidth for every tracked control, visible or not, before visibility is
        /// checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReAlignControlPos()
        {
            // Both counts start at -1, so with no visible controls the compaction loops never run.
            int columnCount = -1;
            int rowCount = -1;
            List<Point> occupied = new List<Point>();
            List<Control> conflicts = new List<Control>();

            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!this.Controls.Contains(pair.Key))
                {
                    continue;
                }
                ControlPosition position = pair.Value;
                ITSEditor editor = pair.Key as ITSEditor;
                if (editor != null)
                {
                    position.PreferredWidth = editor.GetMinWidth();
                }
                if (!pair.Key.Visible)
                {
                    continue;
                }
                int row = position.Row;
                int column = position.Column;
                int rowSpan = position.RowSpan;
                int columnSpan = position.ColumnSpan;
                // columnCount and rowCount track the furthest right edge and the furthest bottom
                // edge of the visible controls.
                if (columnCount < column + columnSpan)
                {
                    columnCount = column + columnSpan;
                }
                if (rowCount < row + rowSpan)
                {
                    rowCount = row + rowSpan;
                }

                // Controls are taken in dictionary enumeration order. A control whose cells
                // overlap any cell already claimed is deferred; otherwise it is shown at its
                // logical position and claims its cells.
                bool conflict = false;
                for (int r = row; r < row + rowSpan; r++)
                {
                    for (int c = column; c < column + columnSpan; c++)
                    {
                        if (occupied.Contains(new Point(c, r)))
                        {
                            conflict = true;
                            break;
                        }
                    }
                    if (conflict)
                    {
                        break;
                    }
                }
                if (conflict)
                {
                    if (!conflicts.Contains(pair.Key))
                    {
                        conflicts.Add(pair.Key);
                    }
                    continue;
                }

                position.DisplayRow = row;
                position.DisplayColumn = column;
                for (int r = row; r < row + rowSpan; r++)
                {
                    for (int c = column; c < column + columnSpan; c++)
                    {
                        occupied.Add(new Point(c, r));
                    }
                }
            }

            // Each deferred control keeps its logical row and slides right from column 0 to the
            // first column where its whole block is free. Example: A and B both at (0,0) with span
            // 1: A claims the cell, B is shown at (1,0), and columnCount grows to 2.
            if (conflicts.Count > 0)
            {
                int count = conflicts.Count;
                for (int i = 0; i < count; i++)
                {
                    ControlPosition position = this.m_ControlsPos[conflicts[i]];
                    int row = position.Row;
                    int rowSpan = position.RowSpan;
                    int columnSpan = position.ColumnSpan;
                    int column = -1;
                    bool conflict;
                    do
                    {
                        column++;
                        conflict = false;
                        for (int r = row; r < row + rowSpan; r++)
                        {
                            for (int c = column; c < column + columnSpan; c++)
                            {
                                if (occupied.Contains(new Point(c, r)))
                                {
                                    conflict = true;
                                    break;
                                }
                            }
                            if (conflict)
                            {
                                break;
                            }
                        }
                    }
                    while (conflict);

                    for (int r = row; r < row + rowSpan; r++)
                    {
                        for (int c = column; c < column + columnSpan; c++)
                        {
                            occupied.Add(new Point(c, r));
                        }
                    }
                    position.DisplayRow = row;
                    position.DisplayColumn = column;
                    if (columnCount < column + columnSpan)
                    {
                        columnCount = column + columnSpan;
                    }
                }
            }

            // A column is empty when no claimed cell in the rows seen lies in it. columnOffsets[c]
            // counts the empty columns before c. Example: cells only in columns 0 and 2 give
            // {0:0,1:0,2:1}, so column 2 is shown as column 1.
            Dictionary<int, int> rowOffsets = new Dictionary<int, int>();
            Dictionary<int, int> columnOffsets = new Dictionary<int, int>();
            int emptyColumns = 0;
            for (int c = 0; c < columnCount; c++)
            {
                columnOffsets.Add(c, emptyColumns);
                bool used = false;
                for (int r = 0; r < rowCount; r++)
                {
                    if (occupied.Contains(new Point(c, r)))
                    {
                        used = true;
                        break;
                    }
                }
                if (!used)
                {
                    emptyColumns++;
                }
            }
            columnCount -= emptyColumns;

            // Rows are handled the same way, using the column count already reduced by the number
            // of empty columns.
            int emptyRows = 0;
            for (int r = 0; r < rowCount; r++)
            {
                rowOffsets.Add(r, emptyRows);
                bool used = false;
                for (int c = 0; c < columnCount; c++)
                {
                    if (occupied.Contains(new Point(c, r)))
                    {
                        used = true;
                        break;
                    }
                }
                if (!used)
                {
                    emptyRows++;
                }
            }

            // Display coordinates are reduced by the offsets looked up by each control's logical
            // Row and Column. For a relocated control this means its logical column, not the
            // column it was slid to.
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!this.Controls.Contains(pair.Key))
                {
                    continue;
                }
                ControlPosition position = pair.Value;
                int row = position.Row;
                int column = position.Column;
                if (rowOffsets.ContainsKey(row))
                {
                    position.DisplayRow = position.DisplayRow - rowOffsets[row];
                }
                if (columnOffsets.ContainsKey(column))
                {
                    position.DisplayColumn = position.DisplayColumn - columnOffsets[column];
                }
            }
        }

        /// <summary>
        /// Grid width in columns: the furthest right edge among visible tracked controls, ignoring
        /// TSSepLine controls. In design mode the result is at least iDesignModeMinColumn. Example:
        /// controls ending at 3 and 5 give 5, or 8 in design mode with the default minimum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int TSGetColumnCount()
        {
            int count = 0;
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!this.Controls.Contains(pair.Key))
                {
                    continue;
                }
                if (!pair.Key.Visible)
                {
                    continue;
                }
                if (pair.Key is TSSepLine)
                {
                    continue;
                }
                if (pair.Value.DisplayColumn + pair.Value.ColumnSpan <= count)
                {
                    continue;
                }
                count = pair.Value.DisplayColumn + pair.Value.ColumnSpan;
            }
            if (this.isInDesignMode && this.iDesignModeMinColumn > count)
            {
                return this.iDesignModeMinColumn;
            }
            return count;
        }

        /// <summary>
        /// Repositions and resizes every tracked control through TSSetControlMinSize and outputs
        /// the largest bottom row index among visible controls, 0 when none. Callers use it both to
        /// relayout and to find the height needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TSGetPanelPreferMaxHeight(out int maxRow)
        {
            maxRow = 0;
            int columnCount = this.TSGetColumnCount();
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!this.Controls.Contains(pair.Key))
                {
                    continue;
                }
                this.TSSetControlMinSize(pair.Key, columnCount);
                if (!pair.Key.Visible)
                {
                    continue;
                }
                if (pair.Value.DisplayRow + pair.Value.RowSpan - 1 <= maxRow)
                {
                    continue;
                }
                maxRow = pair.Value.DisplayRow + pair.Value.RowSpan - 1;
            }
        }

        /// <summary>
        /// Full relayout: recompute the display cells, then the pixel bounds, then set Height to
        /// hold the bottom row; a bottom row of 3 gives 100 pixels. While suspended, positions are
        /// still recomputed but Height is left alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReAlign()
        {
            this.ReAlignControlPos();
            int maxRow;
            this.TSGetPanelPreferMaxHeight(out maxRow);
            if (this.isDoingLayout)
            {
                return;
            }
            this.Height = (maxRow + 1) * TSAutoPanel.m_PerRowHeight;
        }

        /// <summary>
        /// Hooks VisibleChanged on every added control, so showing or hiding it relayouts the
        /// panel, and passes the control to HookItemEvents. Exceptions are handed to
        /// CommonFuntion.ShowError and do not propagate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            try
            {
                e.Control.VisibleChanged += new EventHandler(this.VisibleChanged_Handler);
                this.HookItemEvents(e.Control);
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Realigns only for tracked controls and only outside a suspended layout, since
        /// ResumeLayout(true) will realign later anyway.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VisibleChanged_Handler(object sender, EventArgs e)
        {
            try
            {
                if (this.isDoingLayout)
                {
                    return;
                }
                Control key = (Control) sender;
                if (!this.m_ControlsPos.ContainsKey(key))
                {
                    return;
                }
                this.ReAlign();
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Drops the control's grid record so later layouts ignore it. In design mode the grid is
        /// repainted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            try
            {
                if (this.m_ControlsPos.ContainsKey(e.Control))
                {
                    this.m_ControlsPos.Remove(e.Control);
                }
                if (this.IsInDesignMode)
                {
                    this.Invalidate();
                }
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// A resize changes the column widths, so every control is repositioned. The bottom row
        /// that comes back is not used, and Height is left alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SizeChanged_Handler(object sender, EventArgs e)
        {
            try
            {
                if (this.isDoingLayout)
                {
                    return;
                }
                int maxRow;
                this.TSGetPanelPreferMaxHeight(out maxRow);
                if (this.IsInDesignMode)
                {
                    this.Invalidate();
                }
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Validates each direct child that implements ITSEditor. Every such editor's error message
        /// is cleared first, including editors that are then skipped because they are read-only,
        /// disabled or invisible. Messages from failing editors are joined with newlines into
        /// strErrorMsg, and the last failing editor in Controls order receives focus. Returns true
        /// when none failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Validation(out string strErrorMsg)
        {
            strErrorMsg = "";
            bool flag = true;
            ITSEditor errorEditor = null;
            string str;
            foreach (Control control in this.Controls)
            {
                ITSEditor editor = control as ITSEditor;
                if (editor == null)
                {
                    continue;
                }
                editor.SetErrorMessage("");
                if (editor.ReadOnly || !editor.Enabled || !editor.Visible)
                {
                    continue;
                }
                if (editor.Validation(out str))
                {
                    continue;
                }
                flag = false;
                errorEditor = editor;
                strErrorMsg = string.Concat(strErrorMsg, (strErrorMsg == "") ? "" : Environment.NewLine, str);
            }
            if (errorEditor != null)
            {
                errorEditor.Focus();
            }
            return flag;
        }

        public bool IsInDesignMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isInDesignMode;
            }
        }

        public bool IsShowConfigInDesgionMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isShowConfigInDesignMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isShowConfigInDesignMode = value;
            }
        }

        /// <summary>
        /// The design-mode column minimum that TSGetColumnCount applies; the column commands change
        /// it by one.
        /// </summary>
        public int DesignModeMinColumnCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.iDesignModeMinColumn;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.iDesignModeMinColumn = value;
            }
        }

        /// <summary>
        /// Adds enter and exit design-mode buttons and a separator to the context menu, first
        /// creating a menu if the panel has none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateDesignControlMenuStrip()
        {
            if (this.ContextMenuStrip == null)
            {
                this.ContextMenuStrip = new ContextMenuStrip();
            }
            ToolStripButton btnEnterDesign = new ToolStripButton();
            btnEnterDesign.Text = "";
            btnEnterDesign.Click += new EventHandler(this.EnterDesignMode_Click);
            this.ContextMenuStrip.Items.Add(btnEnterDesign);
            ToolStripButton btnExitDesign = new ToolStripButton();
            btnExitDesign.Text = "";
            btnExitDesign.Click += new EventHandler(this.ExitDesignMode_Click);
            this.ContextMenuStrip.Items.Add(btnExitDesign);
            this.ContextMenuStrip.Items.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// On the first call, each design item is created, hooked to its handler and appended to
        /// the current ContextMenuStrip. Later calls only make the items visible again, so they
        /// stay on the strip that was current at that first call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDesignMenuItems()
        {
            if (this.ContextMenuStrip == null)
            {
                this.ContextMenuStrip = new ContextMenuStrip();
            }

            if (this.btnInsertRowBefore != null)
            {
                this.btnInsertRowBefore.Visible = true;
            }
            else
            {
                this.btnInsertRowBefore = new ToolStripButton();
                this.btnInsertRowBefore.Text = "";
                this.btnInsertRowBefore.Click += new EventHandler(this.InsertRowBefore_Click);
                this.ContextMenuStrip.Items.Add(this.btnInsertRowBefore);
            }

            if (this.btnInsertRowAfter != null)
            {
                this.btnInsertRowAfter.Visible = true;
            }
            else
            {
                this.btnInsertRowAfter = new ToolStripButton();
                this.btnInsertRowAfter.Text = "";
                this.btnInsertRowAfter.Click += new EventHandler(this.InsertRowAfter_Click);
                this.ContextMenuStrip.Items.Add(this.btnInsertRowAfter);
            }

            if (this.btnDeleteRow != null)
            {
                this.btnDeleteRow.Visible = true;
            }
            else
            {
                this.btnDeleteRow = new ToolStripButton();
                this.btnDeleteRow.Text = "";
                this.btnDeleteRow.Click += new EventHandler(this.DeleteRow_Click);
                this.ContextMenuStrip.Items.Add(this.btnDeleteRow);
            }

            if (this.btnDeleteEmptyRows != null)
            {
                this.btnDeleteEmptyRows.Visible = true;
            }
            else
            {
                this.btnDeleteEmptyRows = new ToolStripButton();
                this.btnDeleteEmptyRows.Text = "";
                this.btnDeleteEmptyRows.Click += new EventHandler(this.DeleteEmptyRows_Click);
                this.ContextMenuStrip.Items.Add(this.btnDeleteEmptyRows);
            }

            if (this.separator != null)
            {
                this.separator.Visible = true;
            }
            else
            {
                this.separator = new ToolStripSeparator();
                this.ContextMenuStrip.Items.Add(this.separator);
            }

            if (this.btnInsertColumnBefore != null)
            {
                this.btnInsertColumnBefore.Visible = true;
            }
            else
            {
                this.btnInsertColumnBefore = new ToolStripButton();
                this.btnInsertColumnBefore.Text = "";
                this.btnInsertColumnBefore.Click += new EventHandler(this.InsertColumnBefore_Click);
                this.ContextMenuStrip.Items.Add(this.btnInsertColumnBefore);
            }

            if (this.btnInsertColumnAfter != null)
            {
                this.btnInsertColumnAfter.Visible = true;
            }
            else
            {
                this.btnInsertColumnAfter = new ToolStripButton();
                this.btnInsertColumnAfter.Text = "";
                this.btnInsertColumnAfter.Click += new EventHandler(this.InsertColumnAfter_Click);
                this.ContextMenuStrip.Items.Add(this.btnInsertColumnAfter);
            }

            if (this.btnDeleteColumn != null)
            {
                this.btnDeleteColumn.Visible = true;
            }
            else
            {
                this.btnDeleteColumn = new ToolStripButton();
                this.btnDeleteColumn.Text = "";
                this.btnDeleteColumn.Click += new EventHandler(this.DeleteColumn_Click);
                this.ContextMenuStrip.Items.Add(this.btnDeleteColumn);
            }

            if (this.btnDeleteEmptyColumns != null)
            {
                this.btnDeleteEmptyColumns.Visible = true;
            }
            else
            {
                this.btnDeleteEmptyColumns = new ToolStripButton();
                this.btnDeleteEmptyColumns.Text = "";
                this.btnDeleteEmptyColumns.Click += new EventHandler(this.DeleteEmptyColumns_Click);
                this.ContextMenuStrip.Items.Add(this.btnDeleteEmptyColumns);
            }
        }

        /// <summary>
        /// ShowDesignMenuItems creates all the items together, so a null first item means none
        /// exist yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideDesignMenuItems()
        {
            if (this.btnInsertRowBefore == null)
            {
                return;
            }
            this.btnInsertRowBefore.Visible = false;
            this.btnInsertRowAfter.Visible = false;
            this.btnDeleteRow.Visible = false;
            this.btnDeleteEmptyRows.Visible = false;
            this.separator.Visible = false;
            this.btnInsertColumnBefore.Visible = false;
            this.btnInsertColumnAfter.Visible = false;
            this.btnDeleteColumn.Visible = false;
            this.btnDeleteEmptyColumns.Visible = false;
        }

        /// <summary>
        /// Hooks Opening once for each distinct strip assigned, so the design items' visibility is
        /// refreshed each time one of these menus opens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            try
            {
                if (this.ContextMenuStrip != null)
                {
                    if (!this.m_ContextMenuStrips.Contains(this.ContextMenuStrip))
                    {
                        this.m_ContextMenuStrips.Add(this.ContextMenuStrip);
                        this.ContextMenuStrip.Opening += new CancelEventHandler(this.ContextMenuStrip_Opening);
                    }
                }
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Outside design mode the menu opens unchanged. Otherwise Delete Row is shown only when
        /// the right-clicked row is empty, and Delete Empty Rows only when some row up to the last
        /// one is empty. The column pair follows the same rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (!this.IsInDesignMode)
                {
                    return;
                }
                int row = this.ptMenuCurrentPos.Y;
                this.btnDeleteRow.Visible = this.IsRowEmpty(row);

                bool hasEmptyRow = false;
                // The last row index comes from the height rounded up: Height 100 gives rows 0 to
                // 3, and Height 110 gives ceil(4.4) - 1 = 4.
                int lastRow = (int) Math.Ceiling((decimal) this.Height / (decimal) TSAutoPanel.m_PerRowHeight) - 1;
                while (lastRow >= 0)
                {
                    if (this.IsRowEmpty(lastRow))
                    {
                        hasEmptyRow = true;
                        break;
                    }
                    lastRow--;
                }
                this.btnDeleteEmptyRows.Visible = hasEmptyRow;

                int column = this.ptMenuCurrentPos.X;
                this.btnDeleteColumn.Visible = this.IsColumnEmpty(column);

                bool hasEmptyColumn = false;
                // Columns are scanned up to DesignModeMinColumnCount, not up to the computed
                // column count.
                for (int i = this.DesignModeMinColumnCount - 1; i >= 0; i--)
                {
                    if (this.IsColumnEmpty(i))
                    {
                        hasEmptyColumn = true;
                        break;
                    }
                }
                this.btnDeleteEmptyColumns.Visible = hasEmptyColumn;
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// In design mode, a right click records the cell under the pointer for the menu commands,
        /// and any other button resets the selection to cell (0,0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            try
            {
                if (!this.IsInDesignMode)
                {
                    return;
                }
                if (e.Button != MouseButtons.Right)
                {
                    this.ptMenuCurrentPos = Point.Empty;
                }
                else
                {
                    this.SetSelectedCell(e.Location);
                }
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Maps a point to its grid cell by calling CalculateCellBounds with a 10x10 probe; only
        /// the column and row are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetSelectedCell(Point location)
        {
            int column, row, columnSpan, rowSpan;
            this.CalculateCellBounds(location, new Size(10, 10), out column, out row, out columnSpan, out rowSpan);
            this.ptMenuCurrentPos = new Point(column, row);
        }

        /// <summary>
        /// Opens an empty row at the selected row. Before shifts controls whose display row is at
        /// or below it; after shifts only those strictly below. Both the logical and display rows
        /// move, and Top is moved by one row height directly, without a full relayout. The panel
        /// then grows by one row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertRow(bool before)
        {
            int currentRow = this.ptMenuCurrentPos.Y;
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                Control control = pair.Key;
                ControlPosition position = pair.Value;
                bool shift = before ? (position.DisplayRow >= currentRow) : (position.DisplayRow > currentRow);
                if (!shift)
                {
                    continue;
                }
                position.DisplayRow++;
                position.Row++;
                control.Top = control.Top + TSAutoPanel.m_PerRowHeight;
            }
            this.Height = this.Height + TSAutoPanel.m_PerRowHeight;
            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertRowBefore_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertRow(true);
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertRowAfter_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertRow(false);
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// A row is empty when no visible tracked control covers it, that is, when no control has
        /// DisplayRow &lt;= row &lt; DisplayRow + RowSpan. Unlike the layout loops, this check does
        /// not test Controls membership.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsRowEmpty(int row)
        {
            bool empty = true;
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!pair.Key.Visible)
                {
                    continue;
                }
                ControlPosition position = pair.Value;
                if (position.DisplayRow == row)
                {
                    empty = false;
                    break;
                }
                if (row < position.DisplayRow)
                {
                    continue;
                }
                if (row >= position.DisplayRow + position.RowSpan)
                {
                    continue;
                }
                empty = false;
                break;
            }
            return empty;
        }

        /// <summary>
        /// Removes the selected row if it is empty, moving every control at or below it up one row
        /// and shrinking the panel by one row height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteRow_Click(object sender, EventArgs e)
        {
            try
            {
                int row = this.ptMenuCurrentPos.Y;
                // A message box is shown and nothing changes when the row has content.
                if (!this.IsRowEmpty(row))
                {
                    MessageBox.Show("当前行不是空白行，不允许删除。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Refuses when the computed last row index is 1 or less; a Height of 50 gives
                // ceil(2) - 1 = 1, so it is refused.
                if ((int) Math.Ceiling((decimal) this.Height / (decimal) TSAutoPanel.m_PerRowHeight) - 1 <= 1)
                {
                    MessageBox.Show("不允许删除最后一行。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
                {
                    Control control = pair.Key;
                    ControlPosition position = pair.Value;
                    if (position.DisplayRow < row)
                    {
                        continue;
                    }
                    // Since the row is empty, no control covers it, so every control from that row
                    // down simply moves up one row, both in its records and in pixels.
                    position.DisplayRow--;
                    position.Row--;
                    control.Top = control.Top - TSAutoPanel.m_PerRowHeight;
                }
                this.Height = this.Height - TSAutoPanel.m_PerRowHeight;
                this.Invalidate();
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Walks rows from the bottom up, so shifting controls up never moves an unchecked row onto
        /// an index already passed. Example: with rows 1 and 3 empty, row 3 is removed first and
        /// then row 1, and the height shrinks by two rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteEmptyRows_Click(object sender, EventArgs e)
        {
            try
            {
                for (int row = (int) Math.Ceiling((decimal) this.Height / (decimal) TSAutoPanel.m_PerRowHeight) - 1; row >= 0; row--)
                {
                    if (!this.IsRowEmpty(row))
                    {
                        continue;
                    }
                    foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
                    {
                        Control control = pair.Key;
                        ControlPosition position = pair.Value;
                        if (position.DisplayRow < row)
                        {
                            continue;
                        }
                        position.DisplayRow--;
                        position.Row--;
                        control.Top = control.Top - TSAutoPanel.m_PerRowHeight;
                    }
                    this.Height = this.Height - TSAutoPanel.m_PerRowHeight;
                }
                this.Invalidate();
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Raises the design column minimum first, so the new column is counted in the widths. It
        /// then shifts controls at or after (before) or strictly after (after) the selected column,
        /// and repositions every control from its display cell. The height is not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertColumn(bool before)
        {
            this.DesignModeMinColumnCount += 1;
            int currentColumn = this.ptMenuCurrentPos.X;
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                ControlPosition position = pair.Value;
                bool shift = before ? (position.DisplayColumn >= currentColumn) : (position.DisplayColumn > currentColumn);
                if (!shift)
                {
                    continue;
                }
                position.DisplayColumn++;
                position.Column++;
            }
            int maxRow;
            // Pixel positions come only from display cells, so this repositioning is what moves
            // the controls on screen.
            this.TSGetPanelPreferMaxHeight(out maxRow);
            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertColumnBefore_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertColumn(true);
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertColumnAfter_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertColumn(false);
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Column version of IsRowEmpty, using DisplayColumn and ColumnSpan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsColumnEmpty(int column)
        {
            bool empty = true;
            foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
            {
                if (!pair.Key.Visible)
                {
                    continue;
                }
                ControlPosition position = pair.Value;
                if (position.DisplayColumn == column)
                {
                    empty = false;
                    break;
                }
                if (column < position.DisplayColumn)
                {
                    continue;
                }
                if (column >= position.DisplayColumn + position.ColumnSpan)
                {
                    continue;
                }
                empty = false;
                break;
            }
            return empty;
        }

        /// <summary>
        /// Removes the selected column if it is empty. It refuses a column with content, and
        /// refuses when only one design column remains; otherwise it lowers the minimum, shifts
        /// later controls left and repositions all controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteColumn_Click(object sender, EventArgs e)
        {
            try
            {
                int column = this.ptMenuCurrentPos.X;
                if (!this.IsColumnEmpty(column))
                {
                    MessageBox.Show("当前列不是空白列，不允许删除。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (this.DesignModeMinColumnCount <= 1)
                {
                    MessageBox.Show("不允许删除最后一列。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                this.DesignModeMinColumnCount -= 1;
                foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
                {
                    ControlPosition position = pair.Value;
                    if (position.DisplayColumn < column)
                    {
                        continue;
                    }
                    position.DisplayColumn--;
                    position.Column--;
                }
                int maxRow;
                this.TSGetPanelPreferMaxHeight(out maxRow);
                this.Invalidate();
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// From the highest design column down, removes each empty column and lowers the minimum by
        /// one. Working downward keeps the unchecked indices valid, as in DeleteEmptyRows_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteEmptyColumns_Click(object sender, EventArgs e)
        {
            try
            {
                for (int column = this.DesignModeMinColumnCount - 1; column >= 0; column--)
                {
                    if (!this.IsColumnEmpty(column))
                    {
                        continue;
                    }
                    foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
                    {
                        ControlPosition position = pair.Value;
                        if (position.DisplayColumn < column)
                        {
                            continue;
                        }
                        position.DisplayColumn--;
                        position.Column--;
                    }
                    this.DesignModeMinColumnCount -= 1;
                }
                int maxRow;
                this.TSGetPanelPreferMaxHeight(out maxRow);
                this.Invalidate();
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Menu handler; exceptions are shown rather than thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnterDesignMode_Click(object sender, EventArgs e)
        {
            try
            {
                this.EnterDesignMode();
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Menu handler; exceptions are shown rather than thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExitDesignMode_Click(object sender, EventArgs e)
        {
            try
            {
                this.ExitDesignMode();
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Stores position as ctrl's record, replacing any previous object. Code that still holds
        /// the previous ControlPosition no longer affects this panel's layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddOrUpdateControlPosition(Control ctrl, ControlPosition position)
        {
            if (!this.m_ControlsPos.ContainsKey(ctrl))
            {
                this.m_ControlsPos.Add(ctrl, position);
            }
            else
            {
                this.m_ControlsPos[ctrl] = position;
            }
        }

        /// <summary>
        /// Does nothing if already in design mode. First, each visible TSSepLine whose IsExpanded
        /// is false gets PerformClick. Then, under a suspended layout, an EditorDesignPanel is
        /// built and arranged for each visible tracked control, taken from a list copied before the
        /// first ArrangeControls call. ResumeLayout(true) in finally realigns even if that loop
        /// throws. Finally the grid is repainted and the design items are shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnterDesignMode()
        {
            if (this.isInDesignMode)
            {
                return;
            }
            int count = this.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                TSSepLine line = this.Controls[i] as TSSepLine;
                if (line == null || !line.Visible || line.IsExpanded)
                {
                    continue;
                }
                line.PerformClick();
            }
            this.isInDesignMode = true;
            try
            {
                this.SuspendLayout();
                List<Control> controls = new List<Control>();
                int controlCount = this.Controls.Count;
                for (int i = 0; i < controlCount; i++)
                {
                    Control control = this.Controls[i];
                    if (control.Visible)
                    {
                        controls.Add(control);
                    }
                }
                int visibleCount = controls.Count;
                for (int i = 0; i < visibleCount; i++)
                {
                    Control control = controls[i];
                    if (this.m_ControlsPos.ContainsKey(control))
                    {
                        new EditorDesignPanel(this, control, this.m_ControlsPos[control]).ArrangeControls();
                    }
                }
            }
            finally
            {
                this.ResumeLayout(true);
            }
            this.Invalidate();
            this.ShowDesignMenuItems();
        }

        /// <summary>
        /// Counterpart of EnterDesignMode: clears the flag first, then calls RefreshLayout on each
        /// visible EditorDesignPanel child under a suspended layout. It realigns in finally,
        /// repaints without the grid and hides the design items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExitDesignMode()
        {
            if (!this.isInDesignMode)
            {
                return;
            }
            this.isInDesignMode = false;
            try
            {
                this.SuspendLayout();
                List<Control> controls = new List<Control>();
                int controlCount = this.Controls.Count;
                for (int i = 0; i < controlCount; i++)
                {
                    Control control = this.Controls[i];
                    if (control.Visible)
                    {
                        controls.Add(control);
                    }
                }
                int visibleCount = controls.Count;
                for (int i = 0; i < visibleCount; i++)
                {
                    EditorDesignPanel designPanel = controls[i] as EditorDesignPanel;
                    if (designPanel != null)
                    {
                        designPanel.RefreshLayout();
                    }
                }
            }
            finally
            {
                this.ResumeLayout(true);
            }
            this.Invalidate();
            this.HideDesignMenuItems();
        }

        /// <summary>
        /// base raises SizeChanged, so SizeChanged_Handler repositions the controls before this
        /// Invalidate repaints the grid at the new size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// In design mode, draws the grid as green dashed lines, 4 units on and 3 off. Horizontal
        /// lines sit 2 pixels above each row boundary below Height (23, 48, ...). Vertical lines
        /// sit 2 pixels left of each column's left edge, so the first is at -2, just outside the
        /// panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                if (!this.isInDesignMode)
                {
                    return;
                }
                Graphics graphics = e.Graphics;
                using (Pen pen = new Pen(Color.Green, 1f))
                {
                    pen.DashStyle = DashStyle.Custom;
                    pen.DashPattern = new float[] { 4f, 3f };
                    for (int y = TSAutoPanel.m_PerRowHeight; y < this.Height; y += TSAutoPanel.m_PerRowHeight)
                    {
                        graphics.DrawLine(pen, 0, y - 2, this.Width, y - 2);
                    }
                    int columnCount = this.TSGetColumnCount();
                    for (int i = 0; i < columnCount; i++)
                    {
                        int width;
                        int x = this.TSGetControlXPosition(i, 1, columnCount, out width) - 2;
                        graphics.DrawLine(pen, x, 0, x, this.Height);
                    }
                }
            }
            catch (Exception exception)
            {
                CommonFuntion.ShowError(this, exception);
            }
        }

        /// <summary>
        /// Converts a pixel rectangle, given as location and size, into a grid cell and span, using
        /// the same geometry as the painted grid. A row ends at a multiple of 25 less 2; a column
        /// ends at its left edge - 2 + width + gap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CalculateCellBounds(Point location, Size size, out int column, out int row, out int columnSpan, out int rowSpan)
        {
            column = -1;
            row = -1;
            // Example: Y = 30 checks bottom 25 (row 0, 30 > 23), then bottom 50 (row 1, 30 <= 48),
            // giving row 1. A point below every boundary gets the last row whose bottom fits in
            // Height. With Height under 25, row stays -1.
            int bottom = TSAutoPanel.m_PerRowHeight;
            while (bottom <= this.Height)
            {
                row = row + 1;
                if (location.Y <= bottom - 2)
                {
                    break;
                }
                bottom += TSAutoPanel.m_PerRowHeight;
            }

            // The column is found the same way. A point right of every column ends on the last
            // column, and with no columns it stays -1.
            int columnCount = this.TSGetColumnCount();
            for (int i = 0; i < columnCount; i++)
            {
                int width;
                int right = this.TSGetControlXPosition(i, 1, columnCount, out width) - 2 + width + TSAutoPanel.m_X_Space;
                column = column + 1;
                if (location.X <= right)
                {
                    break;
                }
            }

            int lastColumn = -1;
            int columnWidth;
            // end is the probe's right edge when it starts at the found column's left edge.
            int end = this.TSGetControlXPosition(column, 1, columnCount, out columnWidth) + size.Width;

            // rowSpan is the fewest rows whose combined height reaches size.Height; 60 pixels give
            // 3 rows (25, 50, 75).
            rowSpan = 1;
            int height = TSAutoPanel.m_PerRowHeight;
            while (height < size.Height)
            {
                rowSpan = rowSpan + 1;
                height += TSAutoPanel.m_PerRowHeight;
            }

            // lastColumn is the first column whose right boundary reaches end, and columnSpan
            // counts from column to it. Example: single widths 185, column 0, probe width 300:
            // column 0 ends at 203 and column 1 at 205-2+185+20 = 408, so the span is 2.
            for (int i = 0; i < columnCount; i++)
            {
                int width;
                int right = this.TSGetControlXPosition(i, 1, columnCount, out width) - 2 + width + TSAutoPanel.m_X_Space;
                lastColumn++;
                if (end <= right)
                {
                    break;
                }
            }
            columnSpan = lastColumn - column + 1;
        }

        /// <summary>
        /// Moves ctrl to (column, row) with the spans in position, after first relocating any other
        /// tracked controls whose display cells overlap that block. Every moved control gets a
        /// fresh ControlPosition record and, if it is an EditorDesignPanel, a SetConfig call. The
        /// panel is then repainted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LayoutControl(Control ctrl, int column, int row, ControlPosition position)
        {
            // Collects each overlapping control once; the break ends the scan of a cell after its
            // first owner is found. Visibility is not checked here.
            Dictionary<Control, ControlPosition> displacedControls = null;
            for (int c = column; c < column + position.ColumnSpan; c++)
            {
                for (int r = row; r < row + position.RowSpan; r++)
                {
                    foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
                    {
                        if (!this.Controls.Contains(pair.Key))
                        {
                            continue;
                        }
                        if (pair.Key == ctrl)
                        {
                            continue;
                        }
                        ControlPosition other = pair.Value;
                        if (c < other.DisplayColumn || c >= other.DisplayColumn + other.ColumnSpan)
                        {
                            continue;
                        }
                        if (r < other.DisplayRow || r >= other.DisplayRow + other.RowSpan)
                        {
                            continue;
                        }
                        if (displacedControls == null)
                        {
                            displacedControls = new Dictionary<Control, ControlPosition>();
                        }
                        if (!displacedControls.ContainsKey(pair.Key))
                        {
                            displacedControls.Add(pair.Key, pair.Value);
                        }
                        break;
                    }
                }
            }

            int columnCount = this.TSGetColumnCount();
            if (displacedControls != null)
            {
                // Builds the occupied set from the visible controls that stay put plus the target
                // block, so displaced controls cannot land on either.
                List<Point> occupied = new List<Point>();
                foreach (KeyValuePair<Control, ControlPosition> pair in this.m_ControlsPos)
                {
                    if (!this.Controls.Contains(pair.Key))
                    {
                        continue;
                    }
                    if (!pair.Key.Visible)
                    {
                        continue;
                    }
                    if (displacedControls.ContainsKey(pair.Key))
                    {
                        continue;
                    }
                    if (pair.Key == ctrl)
                    {
                        continue;
                    }
                    ControlPosition other = pair.Value;
                    for (int r = other.DisplayRow; r < other.DisplayRow + other.RowSpan; r++)
                    {
                        for (int c = other.DisplayColumn; c < other.DisplayColumn + other.ColumnSpan; c++)
                        {
                            Point cell = new Point(c, r);
                            if (!occupied.Contains(cell))
                            {
                                occupied.Add(cell);
                            }
                        }
                    }
                }
                for (int r = row; r < row + position.RowSpan; r++)
                {
                    for (int c = column; c < column + position.ColumnSpan; c++)
                    {
                        Point cell = new Point(c, r);
                        if (!occupied.Contains(cell))
                        {
                            occupied.Add(cell);
                        }
                    }
                }

                // Each displaced control tries three places in turn, and its chosen cells are
                // added to the occupied set before the next control is placed.
                foreach (KeyValuePair<Control, ControlPosition> displaced in displacedControls)
                {
                    ControlPosition displacedPosition = displaced.Value;
                    int originalRow = displacedPosition.DisplayRow;
                    int rowSpan = displacedPosition.RowSpan;
                    int columnSpan = displacedPosition.ColumnSpan;
                    int targetColumn = 0;
                    int targetRow = 0;
                    bool placed = false;

                    // First choice: a start cell inside the block given by position's display
                    // coordinates and spans. When position is ctrl's current record, this is the
                    // area ctrl leaves, so the two controls swap. The fit test covers rowSpan+1
                    // rows and columnSpan+1 columns inclusive and rejects columns past
                    // columnCount.
                    for (targetRow = position.DisplayRow; targetRow < position.DisplayRow + position.RowSpan; targetRow++)
                    {
                        for (targetColumn = position.DisplayColumn; targetColumn < position.DisplayColumn + position.ColumnSpan; targetColumn++)
                        {
                            bool conflict = false;
                            for (int r = targetRow; r <= targetRow + rowSpan; r++)
                            {
                                for (int c = targetColumn; c <= targetColumn + columnSpan; c++)
                                {
                                    if (occupied.Contains(new Point(c, r)) || c > columnCount)
                                    {
                                        conflict = true;
                                        break;
                                    }
                                }
                                if (conflict)
                                {
                                    break;
                                }
                            }
                            if (!conflict)
                            {
                                placed = true;
                                break;
                            }
                        }
                        if (placed)
                        {
                            break;
                        }
                    }

                    // Second choice: the control's own row, trying start columns from 0 to
                    // columnCount - columnSpan.
                    if (!placed)
                    {
                        targetRow = originalRow;
                        for (targetColumn = 0; targetColumn <= columnCount - columnSpan; targetColumn++)
                        {
                            bool conflict = false;
                            for (int r = targetRow; r <= targetRow + rowSpan; r++)
                            {
                                for (int c = targetColumn; c <= targetColumn + columnSpan; c++)
                                {
                                    if (occupied.Contains(new Point(c, r)) || c > columnCount)
                                    {
                                        conflict = true;
                                        break;
                                    }
                                }
                                if (conflict)
                                {
                                    break;
                                }
                            }
                            if (!conflict)
                            {
                                placed = true;
                                break;
                            }
                        }
                    }

                    // Last choice: rows from 0 downward, skipping the original row, taking the
                    // first row and column that pass the same test.
                    if (!placed)
                    {
                        targetRow = -1;
                        bool conflict = false;
                        while (true)
                        {
                            targetRow++;
                            if (targetRow == originalRow)
                            {
                                conflict = true;
                                continue;
                            }
                            for (targetColumn = 0; targetColumn <= columnCount - columnSpan; targetColumn++)
                            {
                                conflict = false;
                                for (int r = targetRow; r <= targetRow + rowSpan; r++)
                                {
                                    for (int c = targetColumn; c <= targetColumn + columnSpan; c++)
                                    {
                                        if (occupied.Contains(new Point(c, r)) || c > columnCount)
                                        {
                                            conflict = true;
                                            break;
                                        }
                                    }
                                    if (conflict)
                                    {
                                        break;
                                    }
                                }
                                if (!conflict)
                                {
                                    break;
                                }
                            }
                            if (!conflict)
                            {
                                break;
                            }
                        }
                    }

                    // The chosen cells are claimed so later displaced controls avoid them.
                    for (int r = targetRow; r < targetRow + rowSpan; r++)
                    {
                        for (int c = targetColumn; c < targetColumn + columnSpan; c++)
                        {
                            Point cell = new Point(c, r);
                            if (!occupied.Contains(cell))
                            {
                                occupied.Add(cell);
                            }
                        }
                    }

                    // Positions and sizes the control as TSSetControlMinSize does, and replaces
                    // its record with one whose logical and display cells are the new cell;
                    // PreferredWidth starts at 0 on the new record. The panel grows if the
                    // control's bottom edge passes Height; row 4 with rowSpan 2 gives a bottom of
                    // 150.
                    int displacedWidth;
                    displaced.Key.Location = new Point(this.TSGetControlXPosition(targetColumn, columnSpan, columnCount, out displacedWidth), TSAutoPanel.m_PerRowHeight * targetRow);
                    displaced.Key.Size = new Size(displacedWidth, (rowSpan > 1) ? ((TSAutoPanel.m_PerRowHeight * rowSpan) - 3) : displaced.Key.Height);
                    ControlPosition newDisplacedPosition = new ControlPosition(targetColumn, targetRow, columnSpan, rowSpan);
                    this.AddOrUpdateControlPosition(displaced.Key, newDisplacedPosition);
                    EditorDesignPanel displacedPanel = displaced.Key as EditorDesignPanel;
                    if (displacedPanel != null)
                    {
                        displacedPanel.SetConfig(newDisplacedPosition);
                    }
                    int bottom = TSAutoPanel.m_PerRowHeight * rowSpan + TSAutoPanel.m_PerRowHeight * targetRow;
                    if (bottom > this.Height)
                    {
                        this.Height = bottom;
                    }
                }
            }

            // Finally ctrl itself is placed the same way, but the height is not grown for it.
            int controlWidth;
            ctrl.Location = new Point(this.TSGetControlXPosition(column, position.ColumnSpan, columnCount, out controlWidth), TSAutoPanel.m_PerRowHeight * row);
            ctrl.Size = new Size(controlWidth, (position.RowSpan > 1) ? ((TSAutoPanel.m_PerRowHeight * position.RowSpan) - 3) : ctrl.Height);
            ControlPosition newPosition = new ControlPosition(column, row, position.ColumnSpan, position.RowSpan);
            this.AddOrUpdateControlPosition(ctrl, newPosition);
            EditorDesignPanel designPanel = ctrl as EditorDesignPanel;
            if (designPanel != null)
            {
                designPanel.SetConfig(newPosition);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Raises DesignControlRemoved if there are subscribers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void OnDesignControlRemoved(TSDesignControlEventArgs e)
        {
            if (this.DesignControlRemoved != null)
            {
                this.DesignControlRemoved(this, e);
            }
        }

        /// <summary>
        /// Raises DesignControlConfig if there are subscribers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void OnDesignControlConfig(TSDesignControlEventArgs e)
        {
            if (this.DesignControlConfig != null)
            {
                this.DesignControlConfig(this, e);
            }
        }

        /// <summary>
        /// Outputs the display coordinates and spans. An untracked control gives column and row -1
        /// with both spans 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetControlPosition(Control ctrl, out int displayColumn, out int displayRow, out int columnSpan, out int rowSpan)
        {
            if (!this.m_ControlsPos.ContainsKey(ctrl))
            {
                displayColumn = -1;
                displayRow = -1;
                columnSpan = 0;
                rowSpan = 0;
                return;
            }
            ControlPosition position = this.m_ControlsPos[ctrl];
            displayColumn = position.DisplayColumn;
            displayRow = position.DisplayRow;
            columnSpan = position.ColumnSpan;
            rowSpan = position.RowSpan;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Concat("TSAutoPanel { Name=", this.Name, " }");
        }

        /// <summary>
        /// Grid metrics shared by all instances: 25-pixel rows, a 20-pixel column gap and a
        /// 300-pixel width allowance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static TSAutoPanel()
        {
            m_PerRowHeight = 25;
            m_X_Space = 20;
            m_Y_Space = 300;
        }

        /// <summary>
        /// A control's grid record. Column and Row are the requested cell. DisplayColumn and
        /// DisplayRow are where ReAlignControlPos shows the control after collisions and empty rows
        /// and columns are removed, and pixel placement uses them. PreferredWidth comes from
        /// ITSEditor.GetMinWidth and caps column width.
        /// </summary>
        internal class ControlPosition
        {
            public int Column;
            public int Row;
            public int ColumnSpan;
            public int RowSpan;
            public int DisplayColumn;
            public int DisplayRow;
            public int PreferredWidth;

            /// <summary>
            /// The display cell starts equal to the logical cell. PreferredWidth stays 0 until
            /// ReAlignControlPos sets it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ControlPosition(int column, int row, int columnSpan, int rowSpan)
            {
                this.DisplayColumn = this.Column = column;
                this.DisplayRow = this.Row = row;
                this.ColumnSpan = columnSpan;
                this.RowSpan = rowSpan;
            }

            /// <summary>
            /// Prints each logical value with its display value in parentheses.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                return string.Concat(new string[] { "ControlPosition{ Column=", this.Column.ToString(), "(", this.DisplayColumn.ToString(), "), Row=", this.Row.ToString(), "(", this.DisplayRow.ToString(), "), ColumnSpan=", this.ColumnSpan.ToString(), ", RowSpan=", this.RowSpan.ToString(), " }" });
            }
        }
    }
}
