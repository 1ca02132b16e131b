/*
 * Draws a grid of caption and value fields on a user control. InitDataHeader stores the list and
 * requests a repaint. OnPaint sizes the grid from the largest row and column extents, then draws
 * each field as caption, colon and value, with a line under the value. Resizing also triggers a
 * repaint, because every position is computed from the current Width and Height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Bootstrap;

namespace ZalveZa.AM.FollowBill
{
    public partial class InvoiceHeaderField : UserControl
    {
        private List<FieldObject> fieldObjects;
        private IContainer components;

        public InvoiceHeaderField()
        {
            InitializeRuntime();
            InitializeBase(this);
            InitializeComponent();
        }

        public void InitDataHeader(List<FieldObject> lstFieldObject)
        {
            // The list reference is kept, so later changes to the list show on the next repaint.
            fieldObjects = lstFieldObject;
            this.Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.fieldObjects == null || this.fieldObjects.Count <= 0)
            {
                return;
            }

            Graphics graphics = e.Graphics;
            Font font = new Font("宋体", 9f, FontStyle.Regular);
            SizeF sizeF = graphics.MeasureString("", font);
            int textHeight = (int)sizeF.Height;
            int rowCount = 0;
            int i = 0;
            int columnCount = 0;
            int spacing = 10;
            // columnCount becomes the largest ColumnIndex + SpanColumn, and rowCount becomes the
            // largest RowIndex + 1.
            while (i < fieldObjects.Count)
            {
                if (fieldObjects[i].ColumnIndex + fieldObjects[i].SpanColumn > columnCount)
                {
                    columnCount = fieldObjects[i].ColumnIndex + fieldObjects[i].SpanColumn;
                }
                if (fieldObjects[i].RowIndex + 1 > rowCount)
                {
                    rowCount = fieldObjects[i].RowIndex + 1;
                }

                i++;
            }
            // With Width 722, three columns and spacing 10, columnWidth = (722 - 40) / 3 = 227
            // after integer division.
            int columnWidth = (this.Width - spacing * (columnCount + 1)) / columnCount;
            // rowGap spreads the leftover height evenly: with Height 87, two rows and textHeight
            // 12, it is (87 - 24) / 3 = 21.
            int rowGap = (this.Height - rowCount * textHeight) / (rowCount + 1);
            foreach (FieldObject item in fieldObjects)
            {
                string caption = item.Caption;
                string fieldValue = item.FieldValue;
                int rowIndex = item.RowIndex;
                int columnIndex = item.ColumnIndex;
                int spanColumn = item.SpanColumn;
                sizeF = graphics.MeasureString(caption + "：", font);
                // With the numbers above, column 0 starts at x = 20 and column 1 at 30 + 227 =
                // 257.
                int left = spacing * (columnIndex + 2) + columnWidth * columnIndex;
                int top = rowGap * (rowIndex + 1) + textHeight * rowIndex;
                string s = caption + "：" + fieldValue;
                graphics.DrawString(s, font, Brushes.Black, new PointF(left, top));
                int lineStartX = left + (int)sizeF.Width;
                int lineY = top + (int)sizeF.Height;
                // The underline starts after the caption and colon. It spans the field's columns
                // plus the gaps between them, minus the caption width: two columns of 227 and a
                // 40-pixel caption give 454 + 10 - 40 = 424.
                int lineLength = columnWidth * spanColumn + spacing * (spanColumn - 1) - (int)sizeF.Width;
                graphics.DrawLine(new Pen(Brushes.Black), new Point(lineStartX, lineY), new Point(lineStartX + lineLength, lineY));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "InvoiceHeaderField";
            this.Size = new Size(722, 87);
            this.ResumeLayout(false);
        }

        internal static void InitializeRuntime()
        {
            ModuleInitializer.Initialize();
        }
    }
}
