/*
 * Paints a status panel with a bold title written one character per line down the left edge and
 * one row per DetailFollowItem beside it. Each row is either "caption:value" text or, for progress
 * items holding "a/b", the caption followed by a colored bar for a divided by b. Assigning
 * TSFollowTitle or TSLstDetailFollowItem triggers a repaint. OnPaint then calls DrawTitle and
 * DrawContent, and DrawContent hands each progress row to DrawTimeBar with a position and width
 * taken from the caption's measured width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ZalveZa.AM.FollowBill
{
    public class DetailStatusFollowItem : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public DetailStatusFollowItem()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 标题:跟单状态归档
        /// </summary>
        private string _TSFollowTitle = "";
        public string TSFollowTitle
        {
            get { return _TSFollowTitle; }
            // The title must not be null, since DrawTitle calls ToCharArray on it.
            set
            {
                _TSFollowTitle = value;
                //重绘
                this.Invalidate();
            }
        }       
        //DetailFollowItem泛型对象
        private List<DetailFollowItem> _TSLstDetailFollowItem =null;
        public List<DetailFollowItem> TSLstDetailFollowItem
        {
            get { return _TSLstDetailFollowItem; }
            // Only assigning a new list repaints; adding or removing items in the current list
            // shows up at the next repaint from another cause.
            set 
            {
                _TSLstDetailFollowItem = value;
               
                //重绘
                this.Invalidate();
            }
        }
        //渲染
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BufferedGraphics myBuffer = BufferedGraphicsManager.Current.Allocate(e.Graphics, e.ClipRectangle);
            Graphics g = myBuffer.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            //画主标题
            DrawTitle(e.Graphics);
            //画内容
            DrawContent(e.Graphics);
            myBuffer.Dispose();
        }
        //画主标题(竖行)
        private void DrawTitle(Graphics e)
        {
            //字体
            Font _font_Title = new Font("宋体", 10, FontStyle.Bold);
            //计算高度
            SizeF size = CalTitleHeight(e, _TSFollowTitle, _font_Title);
            // The measured height of the whole single-line title is used as the vertical step for
            // each character.
            int _float_X = (int)size.Height;
            //X起始位置
            int _float_Title_X = 5;
            //Y起始位置
            int _float_Title_Y = (this.Height - ((_TSFollowTitle.ToCharArray()).Length * _float_X)) / 2; //垂直居中
            //画
            foreach (char _t in _TSFollowTitle.ToCharArray())
            {
                e.DrawString(_t.ToString(), _font_Title, Brushes.Black, _float_Title_X, _float_Title_Y);
                _float_Title_Y = _float_Title_Y + _float_X;
            }
            _font_Title.Dispose();
        }
        //画样式内容(依次)
        private void DrawContent(Graphics g)
        {
            //字体
            Font _font_Title = new Font("宋体", 9, FontStyle.Regular);
            //计算宽度和高度(主标题)
            SizeF size = CalTitleHeight(g, _TSFollowTitle, _font_Title);
            //X起始位置
            int _float_X = 30;
            //Y起始位置
            int _float_Y = 5;
            // A null list draws only the title. Rows start at x 30, y 5 and step down 15 pixels
            // each, so rows past the control's height are cut off.
            if (_TSLstDetailFollowItem != null)
            {
                //------------------循环写详细内容------------
                foreach (DetailFollowItem td in _TSLstDetailFollowItem)
                {
                    //标题字符,默认为Caption
                    string _strTitle = td.TSCaption + ":";
                    //内容&&需要显示进度情况
                    if (td.IsProcess && !string.IsNullOrEmpty(td.TSValue) && td.TSValue.Contains("/") && td.TSValue.Split('/').Length == 2)
                    {
                        //计算标题宽度
                        size = CalTitleHeight(g, _strTitle, _font_Title);
                        // This branch runs only when IsProcess is set and the value splits on '/'
                        // into exactly two parts, as in "3/4". A value such as "1/2/3" is written
                        // as plain text instead.
                        g.DrawString(_strTitle, _font_Title, Brushes.Black, _float_X, _float_Y);
                        //绘制进度图
                        DrawTimeBar(g, td, new Point(_float_X + (int)size.Width + 5, _float_Y), this.Width - _float_X - (int)size.Width);
                    }
                    else
                    {
                        //具体写值
                        g.DrawString(_strTitle + td.TSValue, _font_Title, Brushes.Black, _float_X, _float_Y);
                    }
                    _float_Y = _float_Y + 15;
                }
            }
            _font_Title.Dispose();
        }
        /// <summary>
        /// 计算元素高度
        /// </summary>
        /// <param name="mGraphics"></param>
        /// <param name="stCaption"></param>
        /// <returns></returns>
        private static SizeF CalTitleHeight(Graphics mGraphics, string stCaption, Font _font)
        {
            return mGraphics.MeasureString(stCaption, _font);
        }
        //画进度
        private void DrawTimeBar(Graphics g, DetailFollowItem dtlF, Point loc, int Width)
        {
            //完成颜色DarkSeaGreen
            Color dsgColor = Color.DarkSeaGreen;
            //未完成颜色PaleVioletRed
            Color psvColor = Color.PaleVioletRed;
            //白色
            Brush wbrush = Brushes.White;
            // 14 pixels are kept back from the given width: with control width 189 and a caption
            // 40 wide, Width is 189 - 30 - 40 = 119 and the bar is 105 long.
            int Totallength = Width - 14;//总长度
            int borderx = loc.X + 2;//主矩形框X轴
            int bordery = loc.Y + 1;//主矩形框Y轴
            int barheight = 12;//主矩形框高度
            decimal yu = 0;
            //主矩形框
            Rectangle rec = new Rectangle(borderx, bordery, Totallength, barheight);
            //值为空
            if (dtlF.TSValue == "")
            {
                g.DrawRectangle(Pens.White, rec);
                return;
            }
            string[] _strValues = dtlF.TSValue.Split('/');
            if (_strValues.Length != 2)
            {
                g.DrawRectangle(Pens.DarkSeaGreen, rec);
                return;
            }
            string _strRecive = _strValues[0];
            string _strRelay = _strValues[1];
            decimal _decimalReceive = 0;
            decimal _decimalRelay = 0;
            // TryParse leaves a non-numeric part at 0, so "x/4" and "3/x" both draw only the
            // PaleVioletRed outline.
            decimal.TryParse(_strRecive, out _decimalReceive);
            decimal.TryParse(_strRelay, out _decimalRelay);
            // 画白色背景 
            g.FillRectangle(wbrush, new Rectangle(borderx + 1, bordery, Totallength, barheight - 1));
            // 画外边框 
            Pen pBorder = new Pen(psvColor);
            // A zero or negative denominator skips the division and draws just the outline.
            if (_decimalRelay > 0)
            {
                // "3/4" gives 0.75 and fills (int)(105 * 0.75) = 78 pixels PaleVioletRed, while
                // "4/4" fills the whole bar DarkSeaGreen. "5/4" gives 1.25: Math.Min caps the fill
                // at full length, but it stays PaleVioletRed because only exactly 1 selects green.
                yu = _decimalReceive / _decimalRelay;
                //进度矩形框
                Rectangle proRec = new Rectangle(borderx, bordery - 1, (int)(Totallength * Math.Min(yu, 1m)), barheight);
                if (yu == 0)
                {
                    g.DrawRectangle(pBorder, rec);
                }
                else if (yu == 1)
                {
                    g.FillRectangle(Brushes.DarkSeaGreen, proRec);
                }
                else
                {
                    g.FillRectangle(Brushes.PaleVioletRed, proRec);
                }
            }
            else
            {
                g.DrawRectangle(pBorder, rec);
            }
            pBorder.Dispose();
            //内容
            Font f1 = new Font("楷体", 9, FontStyle.Regular, GraphicsUnit.Point);
            // The raw "a/b" text is written over the bar near its left edge.
            g.DrawString(dtlF.TSValue, f1, Brushes.Black, borderx, bordery - 3);
            f1.Dispose();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets a default size of 189 by 82 and a fixed single border; title centering and bar
        /// width use the actual Height and Width at paint time.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "DetailStatusFollowItem";
            this.Size = new System.Drawing.Size(189, 82);
            this.ResumeLayout(false);
        }
    }
}
