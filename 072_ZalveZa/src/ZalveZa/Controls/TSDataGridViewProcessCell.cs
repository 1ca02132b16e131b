/*
 * Draws a progress bar inside a grid text cell whose value has the form "done/total". It parses
 * both halves as decimals, fills a bar in proportion to their ratio, and writes the ratio and a
 * percentage over it. Paint first lets the base cell draw, then returns early unless
 * IsDisplayProcess is set. For well-formed values it raises TSProcessPainting with a
 * TSProcessPaintArgs, so subscribers can replace either caption before it is drawn.
 * IsClickInRectangle is a separate hit test based on the stored Point_X and Point_Y values. Cell
 * values are typed as strings, and new rows start empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.UIBase;


namespace ZalveZa.Controls
{
    public class TSDataGridViewProcessCell : TSDataGridViewTextBoxCell 
    {
        public delegate void TSProcessPaintEventHandler(object sender, TSProcessPaintArgs e);
        public event TSProcessPaintEventHandler TSProcessPainting;


        public Dictionary<int, System.Drawing.Rectangle> mChildLibrary;//选择框选中的单元格

        private bool isDisplayProcess;//是否显示进度条

        public TSDataGridViewProcessCell()
        {
            mChildLibrary = new Dictionary<int, Rectangle>(100);
            // Both numbers of the ratio are formatted with this pattern, so a value of 3 is shown
            // as "3.00".
            this.FormatString = "0.00";
        }

        #region 属性
        /// <summary>
        /// Defaults to false, so a cell shows only the base text rendering until this is set.
        /// </summary>
        public bool IsDisplayProcess
        {
            get { return isDisplayProcess; }
            set { isDisplayProcess = value; }
        }

        private int pointX;

        private int pointY;

        public int Point_X
        {
            get { return pointX; }
            set { pointX = value; }
        }

        public int Point_Y
        {
            get { return pointY; }
            set { pointY = value; }
        }
        
        #endregion

        public bool IsClickInRectangle(int x, int y, int intColumnHeader, int intRowHeadersWidth,int rowIndex)
        {
            // intA is an integer-division result; it is scaled by 23 and subtracted from intC
            // before the vertical range test.
            int intA = (31 + (rowIndex + 1) * 23 - Point_Y) / 23 - 1;
            int intB = 41 + x;
            int intC = 31 + 23 * rowIndex + y;

            // The point counts as a hit only when both shifted coordinates fall inside ranges that
            // start at Point_X or Point_Y plus Point_X_Left and span Point_X_Width.
            if (intB >= Point_X + Point_X_Left && intB <= Point_X + Point_X_Left + Point_X_Width)
            {
                if (intC - intA * 23 >= Point_Y + Point_X_Left && intC - intA * 23 <= Point_Y + Point_X_Left + Point_X_Width)
                {
                    return true;
                }
            }

            return false;
        }

        private int Point_X_Width = 0;

        private int Point_X_Left = 0;

        private string formatString;

        public string FormatString
        {
            get { return formatString; }
            set { formatString = value; }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            if (!this.IsDisplayProcess)
            {
                return;
            }

            Color gridInsideColor = Color.DarkSeaGreen;
            Color gridOutsideColor = Color.PaleVioletRed;

            // The outline is inset 2 px on each side and 4 px at the top and bottom; for example,
            // a 100×23 cell gives a 96×15 rectangle.
            int point_X_Width = cellBounds.Width - 4;

            int point_Y_Heigth = cellBounds.Height - 8;

            int point_X = cellBounds.X;

            int point_Y = cellBounds.Y;

            Rectangle rectOut = new Rectangle(point_X + 2, point_Y + 4, point_X_Width, point_Y_Heigth);

            //获取本单元格中的字符串
            string strCellText = this.Value == null ? string.Empty : this.Value.ToString().TrimEnd();
             
            // An empty or whitespace-only value draws only a white outline, and no event is
            // raised; new rows start this way because DefaultNewRowValue is empty.
            if (strCellText == "")
            {
                using (Pen pen = new Pen(Color.White)) graphics.DrawRectangle(pen, rectOut);
                return;
            }

            TSProcessPaintArgs args = new TSProcessPaintArgs();

            string[] strTemp = strCellText.Split(new char[] { '/' });

            // Values without exactly one '/' (for example "5" or "1/2/3") get only a green outline
            // and return without text.
            if (strTemp.Length != 2)
            {
                using (Pen pen = new Pen(gridInsideColor)) graphics.DrawRectangle(pen, rectOut);
                return;
            }

            string strLeftText = strTemp[0];

            string strRightText = strTemp[1];

            decimal decLeftText = 0;

            decimal decRightText = 0;

            // TryParse leaves the output at 0 when parsing fails, so a half such as "x" is treated
            // as zero.
            decimal.TryParse(strLeftText, out decLeftText);

            decimal.TryParse(strRightText, out decRightText);

            string strCellRightText = "0%";

            string strCellLeftText = (decLeftText).ToString(FormatString) + "/" + (decRightText).ToString(FormatString);

            // Clears the interior one pixel inside the outline, so the bar and text are drawn on
            // white.
            graphics.FillRectangle(Brushes.White, new Rectangle(point_X + 3, point_Y + 5, point_X_Width - 1, point_Y_Heigth - 1));

            // For "3/4", decProcess is 0.75, so the bar spans (int)(width × 0.75) and the caption
            // reads "75.00%".
            if (decRightText > 0)//如果大于零，被除数不能为零
            {
                decimal decProcess = decLeftText / decRightText;

                //取数据表中对象的进度，乘以显示宽度，得到显示的进度长度
                Rectangle rectProcess = new Rectangle(point_X + 2, point_Y + 4, (int)(point_X_Width * decProcess), point_Y_Heigth);

                // A ratio of exactly 0 draws only a red outline, exactly 1 fills the bar green,
                // and any other positive ratio fills it red.
                if (decProcess == decimal.Zero)
                {
                    using (Pen pen = new Pen(gridOutsideColor)) graphics.DrawRectangle(pen, rectOut);
                }
                else if (decProcess == decimal.One)
                {
                    graphics.FillRectangle(Brushes.DarkSeaGreen, rectProcess);
                }
                else
                {
                    graphics.FillRectangle(Brushes.PaleVioletRed, rectProcess);
                }

                strCellRightText = (decProcess * 100).ToString("0.00") + "%";//显示进度占比
            }
            else
            {
                // A total of zero or below, including a total that failed to parse, draws a red
                // outline and shows "0%".
                using (Pen pen = new Pen(gridOutsideColor)) graphics.DrawRectangle(pen, rectOut);

                strCellRightText = "0%";
            }

            Font fontRight = new Font("楷体", 9, FontStyle.Bold, GraphicsUnit.Point);

            Font fontLeft = new Font("楷体", 9, FontStyle.Regular, GraphicsUnit.Point);

            SizeF sizeLeft = graphics.MeasureString(strCellLeftText, fontLeft);

            SizeF sizeRight = graphics.MeasureString(strCellRightText, fontLeft);

            args.CellProcessLeftText = strCellLeftText;

            args.CellProcessRightText = strCellRightText;

            args.ColumnIndex = this.ColumnIndex;

            args.RowIndex = this.RowIndex;

            args.Number1 = decLeftText;

            args.Number2 = decRightText;

            // Handlers receive the default captions and the parsed numbers, and can overwrite the
            // caption fields in place; the strings read back afterwards are the ones drawn.
            OnTSProcessPainting(args);

            //获取事件中设置的内容，作为显示字符
            strCellLeftText = args.CellProcessLeftText;

            strCellRightText = args.CellProcessRightText;

            // The fit test uses sizes measured from the default captions before the event, both
            // measured in the regular font; the fraction is drawn only when both captions fit.
            if (point_X_Width > sizeLeft.Width + sizeRight.Width)
            {
                graphics.DrawString(strCellLeftText, fontLeft, Brushes.Black, point_X + 2, point_Y + 5);
            }

            // The percentage is always drawn, at a fixed 50 px in from the bar's right end.
            graphics.DrawString(strCellRightText, fontRight, Brushes.Black, point_X + point_X_Width - 50, point_Y + 5);

            fontRight.Dispose();

            fontLeft.Dispose();
        }

        #region 事件
        #region OnTSProcessPainting
        /// <summary>
        /// 事件重载，返回其他显示内容
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTSProcessPainting(TSProcessPaintArgs e)
        {
            // The null check skips raising the event when there are no subscribers.
            if (TSProcessPainting != null)
            {
                TSProcessPainting(this, e);
            }
        }
        #endregion

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);
        }



        #endregion

        #region 继承
        /// <summary>
        /// Cell values are treated as strings, matching the "done/total" text that Paint splits.
        /// </summary>
        public override Type ValueType
    {
        get
        {
            return typeof(string);
        }
    }

    /// <summary>
    /// 新增时能够传出的Value值价格默认值
    /// </summary>
    public override object DefaultNewRowValue
    {
        // New rows start with an empty string, which Paint draws as a white outline only.
        get
        {
            return string.Empty;
        }
    }
        #endregion

    }

    /// <summary>
    /// Carries one cell's position, its two captions and the parsed numerator (Number1) and
    /// denominator (Number2) to TSProcessPainting handlers; either number is 0 if parsing failed.
    /// </summary>
    public class TSProcessPaintArgs
    {
         /// <summary>
        /// 当前单元格的行
        /// </summary>
        public Int32 RowIndex;
        /// <summary>
        /// 当前单元格的列
        /// </summary>
        public Int32 ColumnIndex;

        public string CellProcessLeftText;

        public string CellProcessRightText;

        public decimal Number1;

        public decimal Number2;
    }
}
