/*
 * A WinForms user control that draws a row of numbered squares and moves a highlight to whichever
 * square the mouse hovers over. Setting TSTabCount rebuilds the square rectangles in _Rects and
 * repaints. OnPaint hands drawing to DrawButton, which reads _Rects and _Selected. OnMouseMove
 * hit-tests the pointer against the same _Rects list, so painting and hover detection share one
 * layout. On a new hover it updates _Selected, raises TSSelectTabIndexChanged and repaints;
 * _Selected starts at 0, so the first square is highlighted before any hover.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalveZa.PageCommon
{
    public partial class TSSwitch : UserControl
    {
        public TSSwitch()
        {
            InitializeComponent();
            _Rects = new List<Rectangle>();
            // Fill colour of the highlighted square; the other squares are painted white.
            _BackgroundColor = Color.FromArgb(229, 125, 20);
        }

        // <summary>  
        /// 选择项改变事件  
        /// </summary>  
        public event TSSelectTabIndexHandler TSSelectTabIndexChanged;

        /// <summary>  
        /// 选择项个数  
        /// </summary>  
        public int TSTabCount
        {
            get { return _TabCount; }
            set
            {
                // The setter rebuilds the whole layout each time, so any earlier rectangles are
                // discarded rather than appended to.
                _TabCount = value;
                _Rects.Clear();
                // Squares start at (10,10), are 12 pixels wide and sit 6 pixels apart, a stride of
                // 18. For a count of 3 the X positions are 10, 28 and 46. A zero or negative count
                // adds no squares.
                int tmpX = 10, tmpY = 10;
                for (int i = 0; i < _TabCount; i++)
                {
                    _Rects.Add(new Rectangle(tmpX, tmpY, 12, 12));
                    tmpX += 12 + 6;
                }
                // Requests a repaint so the new number of squares shows without waiting for
                // another paint trigger.
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
                base.OnPaint(e);
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                BufferedGraphics myBuffer = currentContext.Allocate(e.Graphics, e.ClipRectangle);

                myBuffer.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                myBuffer.Graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                myBuffer.Graphics.Clear(this.BackColor);

                //绘制当前次级选择项  
                DrawButton(e.Graphics);
                myBuffer.Dispose();
        }

        /// <summary>  
        /// 绘制Button  
        /// </summary>  
        /// <param name="e"></param>  
        private void DrawButton(System.Drawing.Graphics e)
        {
            Font font;
            int count;
            Rectangle rect;
            // With no squares, nothing is drawn and no font is created.
            if (_TabCount > 0)
            {
                font = new Font("宋体",8F,FontStyle.Regular);
                count = _Rects.Count;

                SizeF strLen;
                int lengX, lengY;
                for (int i = 0; i < count; i++)
                {
                    rect = _Rects[i];

                    //获取文字长度，使文字在button中央  
                    strLen = e.MeasureString((i + 1).ToString(), font);
                    // Centres the label horizontally using integer division. A measured width of 8
                    // gives (12-8)/2 = 2, so the text starts at rect.X+2. Text wider than 12
                    // pixels gives a negative offset and starts left of the square.
                    lengX = rect.X + (12 - (int)strLen.Width) / 2;

                    //绘制button  
                    if (_Selected == i)
                    {
                        // The selected square is filled with _BackgroundColor and labelled in
                        // white; the others are white with black labels.
                        using (SolidBrush bgBrush = new SolidBrush(_BackgroundColor))
                        {
                            e.FillRectangle(bgBrush, _Rects[i]);
                        }
                        lengY = rect.Y + 1;
                        e.DrawString((i + 1).ToString(), font, Brushes.White, lengX, lengY);
                    }
                    else
                    {
                        e.FillRectangle(Brushes.White, _Rects[i]);
                        lengY = rect.Y + 1;
                        e.DrawString((i + 1).ToString(), font, Brushes.Black, lengX, lengY);
                    }
                }
                // The font is created per paint and released here once every square is drawn.
                font.Dispose();
            }
        }

        /// <summary>  
        /// 鼠标移动焦点改变时，选择项随之相应更改  
        /// </summary>  
        /// <param name="e"></param>  
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point mouseLocation = new Point(e.X, e.Y);
            Rectangle rect;
            int count = _Rects.Count;
            // Only squares containing the pointer get past the check below; the squares do not
            // overlap, so at most one matches.
            for (int index = 0; index < count; index++)
            {
                rect = _Rects[index];

                //当前焦点不在rect内部，则跳过。  
                if (!rect.Contains(mouseLocation))
                {
                    continue;
                }

                //某个次级Tab菜单被选中  
                if (_Selected != index)
                {
                    // Selection changes only when the hovered square differs from the current one,
                    // so moving within the same square raises no event and no repaint.
                    _Selected = index;

                    //触发事件，响应selectedChanged事件改变次级Tab的显示项  
                    if (TSSelectTabIndexChanged != null)
                    {
                        // The event argument carries the zero-based index; the drawn label is that
                        // index plus one.
                        TSSelectTabIndexArgs e1 = new TSSelectTabIndexArgs(index);
                        TSSelectTabIndexChanged(this, e1);
                    }

                    // Repaints so the highlight moves to the newly hovered square.
                    Invalidate();
                    this.Cursor = Cursors.Hand;
                }

                //当前为原来选中项  
                else if (_Selected == index)
                {
                    this.Cursor = Cursors.Hand;
                }
            }
        }

        #region 定义变量
        /// <summary>  
        /// 存储次级选择项的边界矩形  
        /// </summary>  
        private List<Rectangle> _Rects;

        /// <summary>  
        /// 次级选择选中状态  
        /// </summary>  
        private int _Selected;

        /// <summary>  
        /// 次级选择项的背景色  
        /// </summary>  
        private Color _BackgroundColor;

        /// <summary>  
        /// 选择项的数目  
        /// </summary>  
        private int _TabCount;
        #endregion

    }
}
