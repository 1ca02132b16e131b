using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    ///     Represents a panel that sizes itself and its items.
    /// </summary>
    public class AutoPanel : Panel
    {
        private EventHandler builtHandler;
        private int columnCount;
        private int rowCount;
        private readonly float spacing;
        private bool isBuilt;
        private AutoPanelItemCollection items;

        /// <summary>
        ///     Occurs when the panel has been built.
        /// </summary>
        public event EventHandler Built
        {
            add { builtHandler = (EventHandler) Delegate.Combine(builtHandler, value); }
            remove { builtHandler = (EventHandler) Delegate.Remove(builtHandler, value); }
        }

        /// <summary>
        ///     Gets the panel items.
        /// </summary>
        /// <value>The panel items.</value>
        public AutoPanelItemCollection Items
        {
            get { return items; }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="AutoPanel" /> class.
        /// </summary>
        public AutoPanel()
        {
            items = new AutoPanelItemCollection();
            spacing = .12f;
            // Any change to the collection marks the panel unbuilt, so the next resize picks up
            // the new items.
            items.ItemsChanged += delegate { isBuilt = false; };
        }

        /// <summary>
        ///     Builds the panel.
        /// </summary>
        public void Build()
        {
            if (!isBuilt)
            {
                columnCount = 0;
                rowCount = 0;
                foreach (AutoPanelItem item in Items)
                {
                    Controls.Add(item);
                    // Column and row counts are recomputed from the current items, so removing
                    // items shrinks the grid.
                    int columnSpan = item.ColumnIndex + item.ColumnSpan;
                    if (columnSpan > columnCount) columnCount = columnSpan;
                    int rowSpan = item.RowIndex + item.RowSpan;
                    if (rowSpan > rowCount) rowCount = rowSpan;
                }
                // Handlers run before isBuilt is set, so a handler that calls Build or resizes the
                // panel will build again.
                OnBuilt(EventArgs.Empty);
                isBuilt = true;
            }
        }

        /// <summary>
        ///     Raises the <see cref="Built" /> event.
        /// </summary>
        protected void OnBuilt(EventArgs e)
        {
            if (builtHandler != null) builtHandler(this, e);
        }

        /// <summary>
        ///     Adjusts the panel items.
        /// </summary>
        public void AdustItems()
        {
            // The layout runs only from the size-changed path, so this re-runs it without the
            // panel changing size.
            OnSizeChanged(EventArgs.Empty);
        }

        /// <summary>
        ///     Raises the <see cref="Control.SizeChanged" /> event.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Building first makes sure columnCount and rowCount cover every item before any size
            // is worked out.
            Build();
            int width = Width - Padding.Left - Padding.Right;
            // With no items yet both counts are zero, which leaves the layout unchanged and avoids
            // a division by zero.
            if (columnCount > 0 && rowCount > 0)
            {
                // Total width holds columnCount cells plus (columnCount - 1) gaps, each gap
                // spacing times a cell. E.g. width 400, 3 columns: 400 / 3.24 gives 123 px per
                // cell.
                int widthPerItem = (int) (width/(columnCount + (columnCount - 1)*spacing));
                // With 123 px cells the gap is 14 px, so three columns use 397 of 400 px; the
                // truncation remainder stays empty on the right.
                int pixelSpace = (int) (widthPerItem*spacing);
                if (Items.Count > 0)
                {
                    int height = Height - Padding.Top - Padding.Bottom;
                    // Rows have no gap, and the integer division leaves up to rowCount - 1 pixels
                    // unused at the bottom.
                    int heightPerItem = height/rowCount;
                    foreach (AutoPanelItem item in Items)
                    {
                        // A spanning item also covers the gaps between its columns, so two columns
                        // at 123 px with a 14 px gap give 260 px.
                        item.Size = new Size((item.ColumnSpan*widthPerItem) + ((item.ColumnSpan - 1)*pixelSpace),
                                             (int) (item.RowSpan*heightPerItem));
                        item.Top = Padding.Top + (int) (item.RowIndex*heightPerItem);
                        item.Left = Padding.Left + item.ColumnIndex*widthPerItem + item.ColumnIndex*pixelSpace;
                    }
                }
            }
        }

        /// <summary>
        ///     Sets a control in the specified column and row.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="columnSpan">
        ///     The number of columns a control should occupy, starting from the given column. The table
        ///     cell must also reside within the proper column-span range.
        /// </param>
        /// <param name="rowSpan">
        ///     The number of rows a control should occupy, starting from the given row. The table cell
        ///     must also reside within the proper row-span range.
        /// </param>
        public void SetControl(Control control, int rowIndex, int columnIndex, int columnSpan, int rowSpan)
        {
            AutoPanelItem item = new AutoPanelItem(control);
            item.RowIndex = rowIndex;
            item.ColumnIndex = columnIndex;
            item.ColumnSpan = columnSpan;
            item.RowSpan = rowSpan;
            Controls.Add(item);
            Items.Add(item);
        }
    }
}
