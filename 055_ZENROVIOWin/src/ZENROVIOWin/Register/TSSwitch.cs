/*
 * A WinForms user control that draws a row of small numbered squares, one per tab, and selects a
 * square when the mouse moves over it. Setting TSTabCount rebuilds the list of square rectangles
 * and requests a repaint. Painting and mouse hit-testing both read that same list, so nothing is
 * drawn or selectable until the count is set. A selection change raises TSSelectTabIndexChanged
 * with the new zero-based index and repaints the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENROVIOWin.Register
{
    /// <summary>
    /// 自定义 Tab 控制类
    /// </summary>
    public class TSSwitch : UserControl
    {
        //定义Tab页面选择变化时间处理
        public event TSSelectTabIndexHandler TSSelectTabIndexChanged;

        //Tab项矩形集合
        private List<Rectangle> recList;
        //当前选择
        private int nTSSeletecIndex;
        //选择项颜色
        private Color nTSSeletedColor;
        //Tab页面数量
        private int ntsTabCount;

        /// <summary>
        /// Designer container, disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TSSwitch()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.nTSSeletedColor = Color.FromArgb(229, 125, 20);
            // Starts empty, so painting and hit-testing do nothing until TSTabCount is assigned.
            recList = new List<Rectangle>();
        }

        /// <summary>
        /// Tab页面数量
        /// </summary>
        public int TSTabCount
        {
            get { return ntsTabCount; }
            set
            {
                // The first square's top-left corner sits at (10,10).
                int x = 10;
                int y = 10;
                Font font = new Font("宋体", 8, FontStyle.Regular);
                font.Dispose();
                ntsTabCount = value;
                // Clearing first means a lower count drops the old squares instead of appending to
                // them.
                recList.Clear();
                for (int i = 0; i < ntsTabCount; i++)
                {
                    // Each square is 12x12 and the next starts 18 pixels later, leaving a 6-pixel
                    // gap; three tabs give squares at x = 10, 28 and 46.
                    recList.Add(new Rectangle(x, y, 12, 12));
                    x = x + 18;
                    continue;
                }
                // Repaints with the new layout; the selected index is kept, so an index past the
                // new count highlights no square.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 绘图方法，自定义绘图
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The buffer covers only the clip rectangle and is cleared to BackColor; the squares
            // themselves are drawn on e.Graphics.
            BufferedGraphics bufferGraphics = BufferedGraphicsManager.Current.Allocate(e.Graphics, e.ClipRectangle);
            bufferGraphics.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            bufferGraphics.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            bufferGraphics.Graphics.Clear(this.BackColor);
            OnTSPainterControl((Graphics)e.Graphics);
            bufferGraphics.Dispose();
        }

        /// <summary>
        /// 自定义绘图
        /// </summary>
        /// <param name="e"></param>
        private void OnTSPainterControl(Graphics e)
        {
            int i;
            int nCount;
            int numberTrue;
            SizeF strLen;
            int xPointTS;
            int ytPointTS;
            Rectangle re = new Rectangle();
            // Also requires a positive count; the loop then walks recList, which the setter filled
            // with exactly that many rectangles.
            if (this.ntsTabCount > 0)
            {
                Font font = new Font("宋体", 8, FontStyle.Regular);
                nCount = recList.Count;
                for (i = 0; i < nCount; i++)
                {
                    // Squares are labelled from 1 while indexes start at 0.
                    numberTrue = i + 1;
                    strLen = e.MeasureString(numberTrue.ToString(), font);
                    re = recList[i];
                    // Horizontally centres the label; text measured 7.4 wide truncates to 7, and
                    // (12 - 7) / 2 = 2, so drawing starts at X + 2.
                    xPointTS = re.X + (12 - (int)(strLen.Width)) / 2;
                    ytPointTS = re.Y + 1;
                    // Unselected squares are white with black text; the selected one uses
                    // nTSSeletedColor with white text.
                    if (nTSSeletecIndex != i)
                    {
                        e.FillRectangle(Brushes.White, recList[i]);
                        e.DrawString(numberTrue.ToString(), font, Brushes.Black, xPointTS, ytPointTS);
                    }
                    else
                    {
                        // The custom brush is disposed after each fill, while the stock Brushes
                        // are shared and left alone.
                        using (SolidBrush selBrush = new SolidBrush(nTSSeletedColor))
                        {
                            e.FillRectangle(selBrush, recList[i]);
                        }
                        e.DrawString(numberTrue.ToString(), font, Brushes.White, xPointTS, ytPointTS);
                    }
                    continue;
                }
                font.Dispose();
            }
        }

        /// <summary>
        /// 鼠标移动方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle re = new Rectangle();
            int remove;
            int nCount;
            Point point = new Point(e.X, e.Y);
            nCount = recList.Count;
            for (remove = 0; remove < nCount; remove++)
            {
                re = recList[remove];
                // The event and repaint happen only when the hovered square differs from the
                // current selection, so moving inside one square does not fire repeatedly.
                if (re.Contains(point))
                {
                    if (nTSSeletecIndex != remove)
                    {
                        nTSSeletecIndex = remove;
                        // With no subscribers the selection still changes and repaints.
                        if (TSSelectTabIndexChanged != null)
                        {
                            TSSelectTabIndexArgs tsea = new TSSelectTabIndexArgs(remove);
                            TSSelectTabIndexChanged(this, tsea);
                        }
                        this.Invalidate();
                    }
                    // Sets the hand cursor whenever the pointer is over any square.
                    this.Cursor = Cursors.Hand;
                }
            }
        }

        #region 释放操作
        /// <summary>
        /// 释放操作
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码 Component Designer generated code
        /// <summary>
        /// 页面初始化操作
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TSSwitch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::ZENROVIOWin.Properties.Resources.TSBackColor;
            this.Name = "TSSwitch";
            this.Size = new System.Drawing.Size(157, 24);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
