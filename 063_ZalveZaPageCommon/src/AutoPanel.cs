/*
 * Lays out wrapped child controls on a grid whose size comes from the items themselves. Build
 * takes the column and row counts as the largest index-plus-span among the items, adds each item
 * as a child, sets IsLoaded and raises Built. OnSizeChanged builds first if needed, then splits
 * the padded area into equal columns separated by gaps of Cs times the column width, and into
 * equal rows with no gap, and places each item. When the collection raises ItemsChanged, IsLoaded
 * is cleared so the next resize or AdustItems call rebuilds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ZalveZa.PageCommon
{
    public class AutoPanel : Panel
    {
        private EventHandler mBuilt;
        private int itemRowCount;
        private int itemColumnCount;
        private AutoPanelItemCollection mItems;
        /// <summary>
        /// Gap between adjacent columns as a fraction of one column's width; the constructor sets
        /// it to 0.12.
        /// </summary>
        private readonly float Cs;
        private bool IsLoaded;
        public event EventHandler Built
        {
            // The read, combine and CompareExchange loop retries until no other thread replaced
            // mBuilt in between, so concurrent subscriptions are not lost; remove follows the same
            // pattern.
            add
            {
                EventHandler value1;
                EventHandler comparand;
                EventHandler value2;
                value1 = this.mBuilt;
                do
                {
                    comparand = value1;
                    value2 = (EventHandler)Delegate.Combine(comparand, value);
                    value1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.mBuilt, value2, comparand);
                }
                while ((object)value1 != (object)comparand);
            }
            remove
            {
                EventHandler value1;
                EventHandler comparand;
                EventHandler value2;
                value1 = this.mBuilt;
                do
                {
                    comparand = value1;
                    value2 = (EventHandler)Delegate.Remove(comparand, value);
                    value1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.mBuilt, value2, comparand);
                }
                while ((object)value1 != (object)comparand);
            }
        }
        public AutoPanelItemCollection Items
        {
            get
            {
                return this.mItems;
            }
        }
        public AutoPanel()
        {
            this.Cs = 0.12f;
            this.mItems = new AutoPanelItemCollection();
            this.mItems.ItemsChanged += new EventHandler(this.OnItemsChanged);
        }
        private void OnItemsChanged(object sender, EventArgs e)
        {
            // This only marks the grid stale; nothing is laid out again until the next
            // OnSizeChanged or AdustItems call.
            this.IsLoaded = false;
        }
        /// <summary>
        /// Does nothing once loaded. Column and row counts are recomputed from the current items, so
        /// removing items can shrink the grid.
        /// </summary>
        public void Build()
        {
            int num1;
            int num2;
            IEnumerator ie;
            AutoPanelItem item;
            if (this.IsLoaded)
            {
                return;
            }
            this.itemColumnCount = 0;
            this.itemRowCount = 0;
            ie=this.Items.GetEnumerator();
            try
            {
                while (ie.MoveNext())
                {
                    item = (AutoPanelItem)ie.Current;
                    // An item at column 2 spanning 2 columns needs 4 columns, so itemColumnCount
                    // becomes at least 4.
                    num1 = item.ColumnIndex + item.ColumnSpan;
                    num2 = item.RowIndex + item.RowSpan;
                    if (num1 > this.itemColumnCount)
                    {
                        this.itemColumnCount = num1;
                    }
                    if (num2 > this.itemRowCount)
                    {
                        this.itemRowCount = num2;
                    }
                    this.Controls.Add(item);
                }
            }
            finally
            {
                IDisposable d = ie as IDisposable;
                if (d != null) d.Dispose();
            }
            // Built fires after IsLoaded is set, so a handler that triggers a resize does not
            // build again.
            this.IsLoaded = true;
            this.OnBuilt(EventArgs.Empty);
        }
        protected void OnBuilt(EventArgs e)
        {
            if (this.mBuilt != null)
            {
                this.mBuilt(this, e);
            }
        }
        public void AdustItems()
        {
            // Calling the override directly reruns the layout at the current size, and through the
            // base call it also raises SizeChanged.
            this.OnSizeChanged(EventArgs.Empty);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            int num1;
            int num2;
            int num3;
            int num4;
            int num5;
            IEnumerator ie;
            AutoPanelItem item;
            base.OnSizeChanged(e);
            if (!this.IsLoaded)
            {
                // When already loaded, Build returns at once and the counts from the last build
                // stay in use.
                this.Build();
            }
            num1 = this.Width - this.Padding.Left - this.Padding.Right;
            num2 = this.Height - this.Padding.Top - this.Padding.Bottom;
            // The guard prevents the division by zero that an empty grid would cause in the column
            // and row sizes below.
            if (this.itemColumnCount <= 0 || this.itemRowCount <= 0 || this.Items.Count <= 0)
            {
                return;
            }
            // With 1000 px usable and 3 columns, 1000 / (3 + 2 × 0.12) = 308.6, truncated to 308;
            // the gap becomes 36, so 3 × 308 + 2 × 36 = 996 and 4 px are left unused at the right.
            num3 = (int)((float)num1 / ((float)this.itemColumnCount + (float)(this.itemColumnCount - 1) * this.Cs));
            num4 = (int)(this.Cs * (float)num3);
            // Integer division, so a 300 px height over 4 rows gives 75 px rows and any remainder
            // stays unused at the bottom.
            num5 = num2 / this.itemRowCount;
            ie=this.Items.GetEnumerator();
            try
            {
                while (ie.MoveNext())
                {
                    item = (AutoPanelItem)ie.Current;
                    // A spanning item also covers the gaps inside its span; two columns of 308
                    // with a 36 gap give 652 px.
                    item.Size = new Size(item.ColumnSpan * num3 + (item.ColumnSpan - 1) * num4, item.RowSpan * num5);
                    // Each preceding column contributes one width and one gap, so column 2 starts
                    // at 2 × 308 + 2 × 36 = 688 plus the left padding.
                    item.Left = this.Padding.Left + item.ColumnIndex * num3 + item.ColumnIndex * num4;
                    item.Top = this.Padding.Top + item.RowIndex * num5;
                }
            }
            finally
            {
                IDisposable d = ie as IDisposable;
                if (d != null) d.Dispose();
            }
        }
        /// <summary>
        /// Parameter order is row, column, then column span before row span. Out-of-range values
        /// are silently ignored by the item's setters, so the defaults of index 0 and span 1
        /// remain.
        /// </summary>
        public void SetControl(Control control, int rowIndex, int columnIndex, int columnSpan, int rowSpan)
        {
            AutoPanelItem item;
            item = new AutoPanelItem(control);
            item.ColumnSpan = columnSpan;
            item.RowSpan = rowSpan;
            this.Items.Add(item);
            this.Controls.Add(item);
            item.RowIndex = rowIndex;
            item.ColumnIndex = columnIndex;
        }
    }
}
