/*
 * Lays out child controls on a grid that stretches to fill the panel. Each AutoPanelItem carries a
 * row and column index and span, and the panel sizes and positions it from those numbers. Items
 * come in through SetControl or the Items collection. On each resize, Build syncs Controls with
 * Items, counts the grid's rows and columns and raises Built, and then the padded client area is
 * split into equal cells. The _building flag, cleared by the collection's change handler, stops
 * Build from rerunning until the items change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.Controls
{
    public class AutoPanel : Panel
    {
        /// <summary>
        /// Backing delegate for Built; it is changed only through the compare-exchange loops below
        /// and invoked by OnBuilt.
        /// </summary>
        private EventHandler _built;
        /// <summary>
        /// Holds the largest RowIndex + RowSpan over all items, so it is the grid's row count: an
        /// item at row 2 spanning 1 makes it 3.
        /// </summary>
        private int _maxRowIndex;
        private int _maxColumnIndex;
        /// <summary>
        /// Gap between columns as a fraction of one cell width; rows get no gap.
        /// </summary>
        private readonly float _horizontalSpacing = 0.12f;
        private bool _building;
        private AutoPanelItemCollection _items;
        public event EventHandler Built
        {
            add
            {
                EventHandler originalValue, existingValue, newValue;

                // If another thread replaced _built between the read and the exchange,
                // CompareExchange returns that other value and the loop retries on it, so no
                // concurrent subscription is lost.
                do
                {
                    existingValue = _built;
                    newValue = (EventHandler)Delegate.Combine(existingValue, value);
                    originalValue = System.Threading.Interlocked.CompareExchange(ref _built, newValue, existingValue);
                }
                while (originalValue != existingValue);
            }

            remove
            {
                EventHandler originalValue, existingValue, newValue;

                do
                {
                    existingValue = _built;
                    // Removing a handler that is not attached leaves the delegate unchanged.
                    newValue = (EventHandler)Delegate.Remove(existingValue, value);
                    originalValue = System.Threading.Interlocked.CompareExchange(ref _built, newValue, existingValue);
                }
                while (originalValue != existingValue);
            }
        }

        public AutoPanelItemCollection Items
        {
            get
            {
                return _items;
            }
        }

        public AutoPanel()
        {
            this._items = new AutoPanelItemCollection();
            // Any change to the items clears the flag, so the next Build runs in full.
            this._items.ItemsChanged += delegate{_building = false;};
        }

        public void Build()
        {
            // Build runs again only after the item collection has changed, because ItemsChanged
            // clears this flag. The maxima are recomputed on each run, and items no longer in the
            // collection are taken out of Controls.
            if (_building) return;

            _maxColumnIndex = 0;
            _maxRowIndex = 0;

            List<AutoPanelItem> currentItems = new List<AutoPanelItem>();
            foreach (AutoPanelItem panelItem in this.Items) currentItems.Add(panelItem);

            // Walks backward so that removing a control does not shift the indices still to be
            // visited.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                AutoPanelItem existing = this.Controls[i] as AutoPanelItem;
                if (existing != null && !currentItems.Contains(existing)) this.Controls.Remove(existing);
            }

            foreach (AutoPanelItem panelItem in this.Items)
            {
                int column = panelItem.ColumnIndex + panelItem.ColumnSpan;
                int row = panelItem.RowIndex + panelItem.RowSpan;

                if (column > _maxColumnIndex) _maxColumnIndex = column;
                if (row > _maxRowIndex) _maxRowIndex = row;

                this.Controls.Add(panelItem);
            }

            OnBuilt(EventArgs.Empty);

            _building = true;
        }

        protected void OnBuilt(EventArgs e)
        {
            if (_built != null) _built(this, e);
        }

        /// <summary>
        /// Forces a layout pass without a real resize; the base call also raises SizeChanged.
        /// </summary>
        public void AdustItems()
        {
            OnSizeChanged(EventArgs.Empty);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            Build();

            // Returns before the divisions below when there are no items or a zero count would
            // divide by zero.
            if (_maxColumnIndex <= 0 || _maxRowIndex <= 0 || this.Items.Count <= 0) return;

            int width = this.Width - this.Padding.Left - this.Padding.Right;

            // The width holds n cells plus n-1 gaps of 0.12 cell: 400 px and 2 columns give 400 /
            // 2.12 = 188 px cells and 22 px gaps.
            int itemWidth = (int)(width / (_maxColumnIndex + _horizontalSpacing * (_maxColumnIndex - 1)));

            int spacing = (int)(itemWidth * _horizontalSpacing);

            int height = this.Height - this.Padding.Top - this.Padding.Bottom;

            int itemHeight = height / _maxRowIndex;

            foreach (AutoPanelItem panelItem in this.Items)
            {
                // A spanning item also covers the gaps inside it: with 188 px cells and 22 px
                // gaps, ColumnSpan 2 gives 398 px.
                panelItem.Size = new Size((panelItem.ColumnSpan * itemWidth) + ((panelItem.ColumnSpan - 1) * spacing), panelItem.RowSpan * itemHeight);
                panelItem.Top = this.Padding.Top + (panelItem.RowIndex * itemHeight);
                panelItem.Left = this.Padding.Left + (panelItem.ColumnIndex * itemWidth) + (panelItem.ColumnIndex * spacing);
            }
        }

        /// <summary>
        /// Note the argument order, with column span before row span; the item is placed only on
        /// the next resize or AdustItems call.
        /// </summary>
        public void SetControl(Control control, int rowIndex, int columnIndex, int columnSpan, int rowSpan)
        {
            AutoPanelItem item = new AutoPanelItem(control);

            item.RowIndex = rowIndex;
            item.ColumnIndex = columnIndex;
            item.ColumnSpan = columnSpan;
            item.RowSpan = rowSpan;

            this.Items.Add(item);
            this.Controls.Add(item);
        }
    }
}
