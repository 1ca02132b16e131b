/*
 * A Windows Forms panel that draws a horizontal bar, then vertical marks on it where each cut
 * piece ends along a total length. InitDraw stores the total length and the list of pieces, then
 * invalidates the panel. The next OnPaint draws the bar with DrawSquare and then the cumulative
 * marks with DrawMarchdist. DrawMarchdist reads the list that InitDraw stored.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.PageCommon.MTOptimize
{
    public class OptimizeDistribute : Panel
    {
        /// <summary>
        /// Total length, in the same units as each piece's MeterialLength; the marks are scaled by
        /// dividing the bar width by it.
        /// </summary>
        private int Length;
        private List<CuttingDistribute> lstcuttingDistribute;
        private IContainer components;

        #region 构造函数
        public OptimizeDistribute()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Adding the panel to the given container lets the container dispose it along with the
        /// container's other components.
        /// </summary>
        public OptimizeDistribute(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        #endregion
        #region 方法

        /// <summary>
        /// 初始化绘制
        /// </summary>
        /// <param name="iLength">服装总长度</param>
        /// <param name="lstcutDistribute">裁剪方法</param>
        public void InitDraw(int iLength, List<CuttingDistribute> lstcutDistribute)
        {
            Length = iLength;
            lstcuttingDistribute = lstcutDistribute;
            // Invalidate queues a repaint, so the new length and pieces appear at once instead of
            // at the next unrelated repaint.
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The bar is painted first so that the marks drawn afterwards stay on top of its blue
            // fill.
            DrawSquare(e.Graphics);
            DrawMarchdist(e.Graphics);
        }

        /// <summary>
        /// 绘制尺码分布外框线条
        /// </summary>
        /// <param name="g"></param>
        private void DrawSquare(Graphics g)
        {
            // This leaves a 10-pixel margin on each side of the bar.
            int iWidth = this.Width - 20;
            int iHeight = this.Height;
            int iSquareHeight = 20;
            // This centres the 20-pixel bar vertically; for example, a height of 60 gives y = 20,
            // so the bar spans 20 to 40.
            int y = (iHeight - iSquareHeight) / 2;
            int x = 10;
            Pen p = new Pen(Brushes.Black);
            Rectangle rect = new Rectangle();
            rect.X = x;
            rect.Y = y;
            rect.Width = iWidth;
            rect.Height = iSquareHeight;
            g.DrawRectangle(p, rect);
            p.Dispose();
            g.FillRectangle(Brushes.Blue, rect);
        }

        /// <summary>
        /// 绘制尺码颜色分布
        /// </summary>
        /// <param name="g">绘图类</param>
        private void DrawMarchdist(Graphics g)
        {
            int iSquareWidth;
            int y;
            int x;
            int iSquareHeight;
            iSquareWidth = this.Width - 20;
            int iHeight = this.Height;
            iSquareHeight = 20;
            y = (iHeight - iSquareHeight) / 2 - 2;
            // Despite its name, x is the lower y-coordinate of each mark. With a height of 60, y =
            // 18 and x = 45, so each mark runs from 2 pixels above the bar to 5 pixels below it.
            x = (iHeight - iSquareHeight) / 2 + iSquareHeight + 5;
            int iTop = 10;
            // Pixels per length unit; for example, a width of 220 gives 200 pixels, and a length
            // of 400 gives 0.5. Float division by zero does not throw, and the check below keeps
            // such a value unused.
            float times = (float)iSquareWidth / (float)Length;
            if (Length > 0 && lstcuttingDistribute.Count > 0)
            {
                foreach (CuttingDistribute MeterialDist in this.lstcuttingDistribute)
                {
                    // Each piece's pixel width is truncated, then added to the running position.
                    // For example, a piece of 150 at 0.5 gives 75, so the mark lands at 10 + 75 =
                    // 85. Truncation adds up over the pieces, so the last mark can fall a few
                    // pixels left of the bar's end.
                    int iUseLen = (int)(MeterialDist.MeterialLength * times);
                    iTop += iUseLen;
                    Pen p = new Pen(Brushes.Black);
                    g.DrawLine(p, new Point(iTop, y), new Point(iTop, x));
                    p.Dispose();
                }
            }
        }


        /// <summary>
        /// 重载：资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, not from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        #endregion
    }
}
