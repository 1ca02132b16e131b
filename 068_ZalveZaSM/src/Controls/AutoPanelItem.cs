/*
 * Wraps one child control together with a grid position (row and column index) and a span in each
 * direction, for a layout owner to read, and keeps the child sized to this item. The constructor
 * and OnLoad place the child in Controls. Every resize stretches the child to full width and
 * centres it vertically.
 */
namespace ZalveZa.SM.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AutoPanelItem : UserControl
    {
        private Control control;
        private int rowIndex;
        private int columnIndex;
        private int rowSpan;
        private int columnSpan;
        private IContainer components;

        public int RowIndex
        {
            get
            {
                return this.rowIndex;
            }
            set
            {
                // Negative values are ignored, so the index keeps its previous value, which is 0
                // until first set.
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
                // A span must be at least 1. Zero or negative assignments leave the current span
                // unchanged, and the constructor starts both spans at 1.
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
            this.InitializeComponent();
            this.control = control;
            this.rowSpan = 1;
            this.columnSpan = 1;
            this.Controls.Add(control);
        }

        public Control Control
        {
            get
            {
                return this.control;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.Control != null)
            {
                this.Control.Width = this.Width;
                // Centring example: with an item height of 30 and a child height of 20, the child
                // sits at y = (30 - 20) / 2 = 5. A child taller than the item gets a negative y.
                this.Control.Location = new Point(0, (this.Height - this.Control.Height) / 2);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.Control != null)
            {
                this.Controls.Add(this.Control);
                // Runs the resize logic once, so the child is laid out at load even if no later
                // size change occurs.
                this.OnSizeChanged(EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
