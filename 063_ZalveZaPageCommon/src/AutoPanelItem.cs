/*
 * Hosts one control as a cell of the grid panel. It stores the row and column index and span the
 * panel uses for placement, and its setters ignore negative indices and non-positive spans. On
 * every resize it stretches the hosted control to its full width and centres it vertically at the
 * control's own height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZalveZa.PageCommon
{
    public class AutoPanelItem : UserControl
    {
        private Control mControl;
        private int rowIndex;
        private int columnIndex;
        private int rowSpan;
        private int columnSpan;
        public int RowIndex
        {
            get
            {
                return this.rowIndex;
            }
            set
            {
                // A negative value is ignored and the previous index is kept, which is 0 for a new
                // item.
                if (value >= 0)
                {
                    this.rowIndex = value;
                }
            }
        }
        public int ColumnIndex
        {
            get
            {
                return this.columnIndex;
            }
            set
            {
                if (value >= 0)
                {
                    this.columnIndex = value;
                }
            }
        }
        public int RowSpan
        {
            get
            {
                return this.rowSpan;
            }
            set
            {
                // Zero or negative spans are ignored, so the constructor's default of 1 stays.
                if (value > 0)
                {
                    this.rowSpan = value;
                }
            }
        }
        public int ColumnSpan
        {
            get
            {
                return this.columnSpan;
            }
            set
            {
                if (value > 0)
                {
                    this.columnSpan = value;
                }
            }
        }
        public AutoPanelItem(Control control)
        {
            this.mControl = control;
            this.rowSpan = 1;
            this.columnSpan = 1;
            this.Controls.Add(control);
        }
        public Control Control
        {
            get
            {
                return this.mControl;
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.mControl != null)
            {
                this.mControl.Width = this.Width;
                // With a 75 px cell and a 21 px control, the control is placed at y = 27. A
                // control taller than the cell gets a negative y and is clipped at the top.
                this.mControl.Location = new Point(0, (this.Height - this.mControl.Height) / 2);
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.mControl != null)
            {
                // The hosted control is added again on load and the layout is reapplied, so it
                // picks up the size the panel assigned before the item was loaded.
                this.Controls.Add(this.mControl);
                this.OnSizeChanged(EventArgs.Empty);
            }
        }
    }
}
