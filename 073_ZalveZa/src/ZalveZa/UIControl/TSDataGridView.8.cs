/*
 * Draws a totals strip on a separate status label along the bottom of the grid, with one segment
 * per column and a title in the row-header area. Sums are kept in the columnSums dictionary, keyed
 * by each column's DataPropertyName. ComputeColumnSums fills that dictionary from the bound
 * DataView's table when rows change, unless calls to Suspend/Resume have paused it. It then
 * invalidates the label, so PaintSumLine redraws every segment through DrawSumLine. Size, layout
 * and column changes run LayoutSumLine, which keeps the label pinned above the horizontal
 * scrollbar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;

namespace ZalveZa.UIControl {
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell {
        /// <summary>
        /// Only the X position and width of each column are taken from the first displayed row's
        /// cell rectangles. They are shifted into the label's coordinate space by subtracting
        /// statusLabel.Left plus one pixel, with Y fixed at 0. If no cell is displayed, nothing is
        /// drawn, so an empty grid shows a blank strip.
        /// </summary>
        private void PaintSumLine(object sender, PaintEventArgs e) {
            try {
                DataGridViewCell firstCell = FirstDisplayedCell;
                if (firstCell == null) {
                    return;
                }
                int rowIndex = firstCell.RowIndex;
                int columnIndex = 0;
                int columnCount = Columns.Count;
                Rectangle bounds;
                while (columnIndex < columnCount) {
                    bounds = GetCellDisplayRectangle(columnIndex, rowIndex, true);
                    bounds = new Rectangle(bounds.Left - statusLabel.Left - 1, 0, bounds.Width, statusLabel.Height);
                    DrawSumLine(e.Graphics, bounds, columnIndex, Columns[columnIndex].Width);
                    columnIndex++;
                }
            } catch (Exception ex) {
                InvokeCommonFunction(this, ex);
            }
        }
        /// <summary>
        /// Redraws a single column's segment during cell painting, so the strip follows horizontal
        /// scrolling without a full repaint. Row-header painting (ColumnIndex &lt; 0) is skipped.
        /// The Graphics is created on the label, so it must be disposed here.
        /// </summary>
        private void PaintCellForSumLine(DataGridViewCellPaintingEventArgs e) {
            Rectangle bounds;
            Graphics graphics = null;
            if (statusLabel == null) {
                return;
            }
            if (e.ColumnIndex < 0) {
                return;
            }
            bounds = GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            bounds = new Rectangle(bounds.Left - statusLabel.Left - 1, bounds.Top, bounds.Width, statusLabel.Height);
            graphics = statusLabel.CreateGraphics();
            try {
                DrawSumLine(graphics, bounds, e.ColumnIndex, this.Columns[e.ColumnIndex].Width);
            } finally {
                if (graphics != null) {
                    graphics.Dispose();
                }
            }
        }
        /// <summary>
        /// Paints one segment, with g in label coordinates and m as the column index. Clipping to g
        /// keeps the fill, the text and the two border lines inside the column. The background is
        /// inset one pixel on each side so the grid lines at g.Left and g.Right stay visible. The
        /// title and the row-header borders are redrawn on every call under a second clip.
        /// </summary>
        private void DrawSumLine(Graphics e, Rectangle g, int m, int o) {
            SolidBrush backBrush = new SolidBrush(ColumnHeadersDefaultCellStyle.BackColor);
            try {
                SolidBrush textBrush = new SolidBrush(DefaultCellStyle.ForeColor);
                try {
                    Pen gridPen = new Pen(GridColor);
                    try {
                        e.SetClip(g);
                        e.FillRectangle(backBrush, g.Left + 1, 0, g.Width - 2, g.Height);
                        e.DrawLine(gridPen, g.Left, 0, g.Left, g.Height);
                        e.DrawLine(gridPen, g.Right, 0, g.Right, g.Height);
                        SizeF titleSize;
                        if (m >= 0) {
                            // The hard cast assumes every column reached here is a
                            // TSDataGridViewTextBoxColumn. ComputeColumnSums, by contrast, skips
                            // other column types.
                            TSDataGridViewTextBoxColumn pe = (TSDataGridViewTextBoxColumn)this.Columns[m];
                            string propertyName = pe.DataPropertyName;
                            if (pe.NeedSum) {
                                string text = "";
                                DataGridViewCellStyle style = this.Columns[m].DefaultCellStyle;
                                SizeF textSize;
                                float textLeft;
                                if (columnSums.ContainsKey(propertyName)) {
                                    // "n2" gives a two-decimal, grouped fallback. If the column's
                                    // own Format throws, the catch keeps that fallback text.
                                    text = columnSums[propertyName].ToString("n2");
                                    try {
                                        text = columnSums[propertyName].ToString(style.Format);
                                    } catch { }
                                } else {
                                    // A sum that is missing, either never computed or removed
                                    // after a failed computation, is shown as this fixed
                                    // placeholder.
                                    text = "000";
                                }
                                textSize = e.MeasureString(text, this.Font);
                                textLeft = 0;
                                // Follows the column's own alignment and padding. For example,
                                // with g.Left=100, width 80, text width 30 and left padding 2,
                                // centred text starts at 100+25+2=127. Right-aligned text starts
                                // at 180-30-Padding.Right.
                                switch (style.Alignment) {
                                    case DataGridViewContentAlignment.TopCenter:
                                    case DataGridViewContentAlignment.MiddleCenter:
                                    case DataGridViewContentAlignment.BottomCenter:
                                        textLeft = g.Left + (g.Width - textSize.Width) / 2 + style.Padding.Left;
                                        break;
                                    case DataGridViewContentAlignment.TopRight:
                                    case DataGridViewContentAlignment.MiddleRight:
                                    case DataGridViewContentAlignment.BottomRight:
                                        textLeft = g.Right - textSize.Width - style.Padding.Right;
                                        break;
                                    default:
                                        textLeft = g.Left + style.Padding.Left;
                                        break;
                                }
                                e.DrawString(text, this.Font, textBrush, textLeft, (g.Height - textSize.Height) / 2);
                            }
                        }
                        // The clip is widened to the row-header band plus one pixel so the title
                        // and its left and right borders are not cut off by the column clip above.
                        e.SetClip(new Rectangle(0, 0, this.RowHeadersWidth + 1, statusLabel.Height));
                        titleSize = e.MeasureString("合计", this.Font);
                        e.DrawString("合计", this.Font, textBrush, (RowHeadersWidth - titleSize.Width) / 2, (g.Height - titleSize.Height) / 2);
                        e.DrawLine(gridPen, 0, 0, 0, g.Height);
                        e.DrawLine(gridPen, RowHeadersWidth - 1, 0, RowHeadersWidth - 1, g.Height);
                    } finally {
                        if (gridPen != null) {
                            gridPen.Dispose();
                        }
                    }
                } finally {
                    if (textBrush != null) {
                        textBrush.Dispose();
                    }
                }
            } finally {
                if (backBrush != null) {
                    backBrush.Dispose();
                }
            }
        }
        /// <summary>
        /// Recomputes every sum on each row change while the sum line is shown, so bulk edits
        /// should be wrapped in Suspend/ResumeComputeColumnSumValue.
        /// </summary>
        private void HandleRowChanged(object e, DataRowChangeEventArgs g) {
            try {
                if (ShowSumLine) {
                    ComputeColumnSums();
                }
            } catch (Exception m) {
                InvokeCommonFunction(this, m);
            }
        }
        /// <summary>
        /// Returns the cached total for a DataPropertyName. It throws when no sum is stored, for
        /// example before the first computation or after a failure.
        /// </summary>
        public decimal GetSumValue(string strColumnName) {
            if (columnSums.ContainsKey(strColumnName)) {
                return columnSums[strColumnName];
            }
            throw new Exception(string.Format("", strColumnName));
        }
        /// <summary>
        /// While this is set, ComputeColumnSums returns at once and the cached sums go stale until
        /// resume.
        /// </summary>
        public void SuspendComputeColumnSumValue() {
            computeSumSuspended = true;
        }
        /// <summary>
        /// Pass true to bring the sums and the strip up to date after a batch of changes made while
        /// suspended.
        /// </summary>
        public void ResumeComputeColumnSumValue(bool bNeedComputeOnResume) {
            computeSumSuspended = false;
            if (bNeedComputeOnResume) {
                ComputeColumnSums();
            }
        }
        /// <summary>
        /// Runs only when DataSource is a DataView. It totals the whole underlying table, not just
        /// the rows the view currently shows. Columns whose DataPropertyName is absent from the
        /// table keep any earlier cached value.
        /// </summary>
        private void ComputeColumnSums() {
            DataView view;
            DataTable table;
            int columnIndex;
            int columnCount;
            TSDataGridViewTextBoxColumn column;
            view = this.DataSource as DataView;
            if (view == null) {
                return;
            }
            if (computeSumSuspended) {
                return;
            }
            table = view.Table;
            columnIndex = 0;
            columnCount = this.Columns.Count;
            while (columnIndex < columnCount) {
                column = this.Columns[columnIndex] as TSDataGridViewTextBoxColumn;
                if (column != null && column.NeedSum) {
                    string propertyName = column.DataPropertyName;
                    if (table.Columns.Contains(propertyName)) {
                        try {
                            decimal sum = ComputeColumnSum(table, propertyName, column);
                            if (columnSums.ContainsKey(propertyName)) {
                                columnSums[propertyName] = sum;
                            } else {
                                columnSums.Add(propertyName, sum);
                            }
                        } catch (Exception) {
                            if (columnSums.ContainsKey(propertyName)) {
                                columnSums.Remove(propertyName);
                            }
                        }
                    }
                }
                columnIndex++;
            }
            // Invalidation triggers the label's repaint, which redraws the strip with the new
            // values.
            if (statusLabel != null) {
                statusLabel.Invalidate();
            }
        }
        /// <summary>
        /// Sums column g over all rows of table e. When the column uses the default compute type
        /// and AlternatingColumnName names an existing column, rows are grouped. Otherwise
        /// DataTable.Compute is used.
        /// </summary>
        private decimal ComputeColumnSum(DataTable e, string g, TSDataGridViewTextBoxColumn m) {
            decimal sum = 0;
            bool sumByGroup = m.IsDefaultSumComputeType
                && !string.IsNullOrEmpty(this.AlternatingColumnName)
                && e.Columns.Contains(this.AlternatingColumnName);
            if (sumByGroup) {
                string previousKey = "";
                int rowIndex = 0;
                int rowCount = e.Rows.Count;
                // Only the first row of each consecutive run with the same key (trailing spaces
                // trimmed, case ignored) is added. For example, keys A,a,B,A with values 1,2,3,4
                // give 1+3+4=8. Nulls and values that cannot be converted are skipped row by row.
                while (rowIndex < rowCount) {
                    DataRow row = e.Rows[rowIndex];
                    string key = row[this.AlternatingColumnName].ToString().TrimEnd();
                    if (!string.Equals(previousKey, key, StringComparison.CurrentCultureIgnoreCase)) {
                        previousKey = key;
                        try {
                            if (row[g] != System.DBNull.Value) {
                                sum += System.Convert.ToDecimal(row[g]);
                            }
                        } catch { }
                    }
                    rowIndex++;
                }
            } else {
                // Compute returns DBNull when there are no non-null values, and the sum then stays
                // 0.
                object result = e.Compute("sum([" + g + "])", "");
                if (result != System.DBNull.Value) {
                    sum = System.Convert.ToDecimal(result);
                }
            }
            return sum;
        }
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            try {
                LayoutSumLine();
            } catch (Exception g) {
                InvokeCommonFunction(this, g);
            }
        }
        private void HandleLayoutChanged(object e, EventArgs g) {
            try {
                LayoutSumLine();
            } catch (Exception m) {
                InvokeCommonFunction(this, m);
            }
        }
        private void HandleColumnChanged(object e, EventArgs g) {
            try {
                LayoutSumLine();
            } catch (Exception m) {
                InvokeCommonFunction(this, m);
            }
        }
        /// <summary>
        /// The label sits just above the horizontal scrollbar when it is visible, otherwise one
        /// pixel above the bottom edge. For example, Height 300, label height 22 and a 17-pixel
        /// scrollbar put it at Y=261. The width stops short of the vertical scrollbar when that is
        /// visible, otherwise two pixels short of the edge.
        /// </summary>
        private void LayoutSumLine() {
            if (statusLabel == null) {
                return;
            }
            statusLabel.Location = new System.Drawing.Point(GetCellDisplayRectangle(-1, -1, true).X, this.Height - statusLabel.Height - (HorizontalScrollBar.Visible ? HorizontalScrollBar.Height : 1));
            statusLabel.Width = this.Width - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 2);
        }
        /// <summary>
        /// The add and remove accessors use a compare-exchange retry loop. If another thread
        /// changes the delegate between the read and the write, the combine or remove is redone on
        /// the newer value, so no subscription is lost.
        /// </summary>
        public event TSDataGridViewAlternatingEventHandler TSAlternatingJudgeEvent {
            add {
                TSDataGridViewAlternatingEventHandler current, previous, combined;
                current = this.alternatingJudgeHandler;
                do {
                    previous = current;
                    combined = (TSDataGridViewAlternatingEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.alternatingJudgeHandler, combined, previous);
                } while (current != previous);
            }
            remove {
                TSDataGridViewAlternatingEventHandler current, previous, remaining;
                current = this.alternatingJudgeHandler;
                do {
                    previous = current;
                    remaining = (TSDataGridViewAlternatingEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.alternatingJudgeHandler, remaining, previous);
                } while (current != previous);
            }
        }
        [System.ComponentModel.DefaultValue(false)]
        public bool UseSelfAlternatingStyle {
            get {
                return this.isAutoSizing;
            }
            set {
                this.isAutoSizing = value;
            }
        }
        /// <summary>
        /// Names the column whose consecutive equal values form the groups used in
        /// ComputeColumnSum. When it is empty or absent from the table, plain table sums are used.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string AlternatingColumnName {
            get {
                return this.alternatingColumnName;
            }
            set {
                this.alternatingColumnName = value;
            }
        }
    }
}
