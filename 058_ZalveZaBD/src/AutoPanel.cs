/*
 * Lays out child controls on a proportional grid, where each item carries a row, a column and
 * spans. ArrangeItems derives the grid size from the items and adds them as children.
 * OnSizeChanged, also reached through RefreshLayout, then sizes and places every item to fill the
 * padded client area. Changing the item collection clears the arranged flag, so the next resize
 * re-runs ArrangeItems and raises BindingChanged again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.PageCommon;

namespace ZalveZa.BD {
    internal partial class AutoPanel:Panel {
        public event EventHandler BindingChanged;
        /// <summary>
        /// Grid size is the largest ColumnIndex+ColumnSpan and RowIndex+RowSpan seen; these values
        /// only grow, since nothing here resets them.
        /// </summary>
        private int columnCount;
        private int rowCount;
        /// <summary>
        /// Horizontal gap as a fraction of one cell width; rows get no gap.
        /// </summary>
        private readonly float spacingRatio;
        /// <summary>
        /// True once ArrangeItems has run for the current item set; OnItemsChanged clears it.
        /// </summary>
        private bool arranged;
        private AutoPanelItemCollection items;
        private IContainer components;

        public AutoPanelItemCollection Items {
            get { return this.items; }
        }
        public AutoPanel() {
            u.ba.ytt();
            this.spacingRatio = 0.12f;
            sw(this);
            this.items = new AutoPanelItemCollection();
            this.items.ItemsChanged+=new EventHandler(this.OnItemsChanged);
        }

        private void OnItemsChanged(Object sender, EventArgs e) {
            this.arranged = false;
        }

        public void ArrangeItems() {
            if (!this.arranged) {
                IEnumerator e = this.Items.GetEnumerator();
                try {
                    while (e.MoveNext()) {
                        AutoPanelItem item = ((AutoPanelItem)(e.Current));
                        // An item at column 1 spanning 2 columns makes the grid at least 3 columns
                        // wide.
                        int columns = item.ColumnIndex + item.ColumnSpan;
                        int rows = item.RowIndex + item.RowSpan;
                        if (columns > this.columnCount) {
                            this.columnCount = columns;
                        }
                        if (rows > this.rowCount) {
                            this.rowCount = rows;
                        }
                        this.Controls.Add(item);
                    }
                }
                finally { if(e is IDisposable) ((IDisposable)e).Dispose(); }
                this.OnBindingChanged(EventArgs.Empty);
                this.arranged = true;
            }
        }

        protected void OnBindingChanged(EventArgs e) {
            if (this.BindingChanged != null) {
                BindingChanged(this, e);
            }
        }
        /// <summary>
        /// Replays OnSizeChanged at the current size to force a relayout without an actual resize.
        /// </summary>
        public void RefreshLayout() {
            this.OnSizeChanged(EventArgs.Empty);
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            this.ArrangeItems();
            int width = (this.Width - this.Padding.Left - this.Padding.Right);
            int height = (this.Height - this.Padding.Top - this.Padding.Bottom);
            // columnCount and rowCount must be positive so the divisions below cannot divide by
            // zero.
            if (this.columnCount > 0) {
                if (this.rowCount > 0) {
                    if (this.Items.Count > 0) {
                        // Solves n cells plus n-1 gaps of ratio r for the cell width. With width
                        // 600, 3 columns and r 0.12, this gives 600/3.24 = 185, a gap of 22 and a
                        // total of 599. Truncation can leave a few pixels unused on the right.
                        int cellWidth = ((int)(width / (this.columnCount + (this.columnCount - 1) * this.spacingRatio)));
                        int gap = (int)(cellWidth * this.spacingRatio);
                        // Integer division, so leftover pixels stay unused at the bottom.
                        int cellHeight = (height / this.rowCount);
                        IEnumerator enumerator = this.Items.GetEnumerator();
                        try {
                            while (enumerator.MoveNext()) {
                                AutoPanelItem item = ((AutoPanelItem)(enumerator.Current));
                                // A spanned item also covers the gaps it crosses, so two columns
                                // give 2*185+22 = 392.
                                item.Size = new Size(((item.ColumnSpan * cellWidth) + ((item.ColumnSpan - 1) * gap)), (item.RowSpan * cellHeight));
                                item.Top = (this.Padding.Top + (item.RowIndex * cellHeight));
                                // Each earlier column adds one cell and one gap, so column 2
                                // starts at Padding.Left+414.
                                item.Left = (this.Padding.Left + (item.ColumnIndex * cellWidth) + (item.ColumnIndex * gap));
                            }
                        }
                        finally { if(enumerator is IDisposable) ((IDisposable)enumerator).Dispose(); }
                    }
                }
            }
        }
        /// <summary>
        /// Parameter order is row before column but columnSpan before rowSpan. Adding to Items
        /// clears the arranged flag, so the next resize recomputes the grid.
        /// </summary>
        public void AddControl(Control control, int row, int column, int columnSpan, int rowSpan) {
            AutoPanelItem item;
            item = new AutoPanelItem(control);
            item.ColumnIndex = column;
            item.RowIndex = row;
            item.ColumnSpan = columnSpan;
            item.RowSpan = rowSpan;
            this.Items.Add(item);
            this.Controls.Add(item);
        }
        protected override void Dispose(bool disposing) {
            if (disposing && this.components!=null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.Name="AutoPanel";
        }
    }
}
