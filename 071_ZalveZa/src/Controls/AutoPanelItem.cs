/*
 * Wraps one child control in a user control that stretches the child to its own width and centres
 * it vertically. It also stores a grid position and span that an enclosing layout can read. Index
 * setters ignore negative values and span setters ignore values below 1, so an invalid value
 * leaves the previous one in place.
 */
using System;
using System.Windows.Forms;

namespace ZalveZa.Controls
{
    public class AutoPanelItem : UserControl
    {
        private Control innerControl;

        int rowIndex;
        public int RowIndex
        {
            get { return rowIndex; }
            set { if (value >= 0) rowIndex = value; }
        }

        int columnIndex;
        public int ColumnIndex
        {
            get { return columnIndex; }
            set { if (value >= 0) columnIndex = value; }
        }

        int rowSpan;
        public int RowSpan
        {
            get { return rowSpan; }
            set { if (value > 0) rowSpan = value; }
        }

        int columnSpan;
        public int ColumnSpan
        {
            get { return columnSpan; }
            set { if (value > 0) columnSpan = value; }
        }

        /// <summary>
        /// Spans start at 1 and indexes keep their default of 0. The wrapped control becomes a
        /// child straight away, before the item is loaded.
        /// </summary>
        public AutoPanelItem(Control control)
        {
            innerControl = control;
            RowSpan = 1;
            ColumnSpan = 1;
            this.Controls.Add(control);
        }

        public Control Control
        {
            get { return innerControl; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (innerControl != null)
            {
                innerControl.Width = this.Width;
                // Vertical centring: an item height of 40 and a child height of 20 give y = 10. A
                // child taller than the item gets a negative y and is clipped at the top.
                innerControl.Location = new System.Drawing.Point(0, (this.Height - innerControl.Height) / 2);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (innerControl != null)
            {
                this.Controls.Add(innerControl);
                OnSizeChanged(EventArgs.Empty);
            }
        }
    }
}
