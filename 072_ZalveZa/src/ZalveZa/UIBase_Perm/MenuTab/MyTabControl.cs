/*
 * Draws a tab control entirely by hand: the control styles set in the constructor hand all
 * painting to OnPaint. OnPaint fills the band down to the selected tab's bottom edge with
 * BackColor and the page area below it with BackColorPage, draws every tab button, then adds the
 * border. Each button's shape comes from GetTabPath as a rounded outline open at the bottom, and
 * OnPaintTabButton fills, outlines and labels it. The four colour fields are read only while
 * painting and their setters don't invalidate, so a new colour shows at the next repaint.
 * TabNumberUnderMouse maps the cursor position to a tab index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace ZalveZa.UIBase_Perm.MenuTab
{
    /// <summary>
    /// 应用系统TAB控件
    /// </summary>
    public class MyTabControl : TabControl
    {
        #region 变量定义
        private Color m_BackColorPage;
        private Color m_BackColorUnSelectButton;
        /// <summary>
        /// Backs the BackColor property, which hides Control.BackColor with new, so only code
        /// reading through a MyTabControl reference sees this value; OnPaint uses it for the band
        /// above the page.
        /// </summary>
        private Color m_BackColor;
        private Color m_BorderColor;
        private IContainer components;
        #endregion

        /// <summary>
        /// 应用系统TAB控件构造函数
        /// </summary>
       public MyTabControl()
        {
           
        //设置空间的样式
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint, true);
            // Defaults: page and band in the system control colour, unselected buttons gray,
            // borders black.
            m_BackColorPage = SystemColors.Control;
            m_BackColorUnSelectButton = Color.Gray;
            m_BorderColor = Color.Black;
            m_BackColor = SystemColors.Control;
        }

        /// <summary>
        /// 设置控件的背景颜色
        /// </summary>
       public new Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }

       /// <summary>
       /// 设置Page改变时的颜色
       /// </summary>
       public Color BackColorPage
       {
           get { return m_BackColorPage; }
           set { m_BackColorPage = value; }
       }
       /// <summary>
       /// 设置控件的边框颜色
       /// </summary>
       public Color BorderColor
       {
           get { return m_BorderColor;}
            set { m_BorderColor = value; }
       }
       /// <summary>
       /// 没选中时的按钮背景
       /// </summary>
       public Color BackColorUnSelectButton
       {
           get { return m_BackColorUnSelectButton; }
           set { m_BackColorUnSelectButton = value; }
       }
       #region 呈现
       /// <summary>
       /// 画图
       /// </summary>
       /// <param name="e"></param>
       protected override void OnPaint(PaintEventArgs e)
       {
           // The base call raises the Paint event first, so anything its handlers draw is painted
           // over by the fills below.
           base.OnPaint(e);
           // The empty catch swallows any exception thrown while drawing, leaving whatever was
           // already painted.
           try
           {
               Graphics g = e.Graphics;
               g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
               //选中选项卡的底部坐标
               int iTabPageHeight = 20;
               //选中选项卡的左坐标
               int iFirstTabPageLeft = 2;
               //选中选项卡的右坐标
               int iFirstTabPageRight = 2;
               // SelectedIndex is -1 when nothing is selected, for example with no pages, and then
               // the defaults above are used. Example: a selected tab with Left 2, Right 80,
               // Bottom 21 gives a band height of 21, a gap start of 4 and a gap end of 80.
               if (this.SelectedIndex >= 0)
               {
                   Rectangle rect = this.GetTabRect(this.SelectedIndex);
                   iTabPageHeight = rect.Bottom;
                   iFirstTabPageLeft = rect.Left + 2;
                   iFirstTabPageRight = rect.Right;
               }
               // The fill starts at -1 and runs one pixel past the width so the edges are covered;
               // its extra row at iTabPageHeight is overwritten by the page fill next.
               SolidBrush brush = new SolidBrush(this.BackColor);
               try
               {
                   //用指定的控件画刷画矩形
                   g.FillRectangle(brush,
                       -1,
                       -1,
                       this.Width + 1,
                       (iTabPageHeight + 1)
                       );
               }
               finally
               {
                   if (brush != null) brush.Dispose();
               }
               SolidBrush brushPage = new SolidBrush(this.BackColorPage);
               try
               {
                   //把用指定的画刷来填充矩形 
                   g.FillRectangle(brushPage,
                      -1,
                      iTabPageHeight,
                      this.Width + 1,
                      this.Height - iTabPageHeight + 1);
               }
               finally
               {
                   if (brushPage != null) brushPage.Dispose();
               }

               //画Tab按钮
               for (int i = 0, n = this.TabCount; i < n; i++)
               {
                   // Buttons are drawn after both fills so they sit on top of the background.
                   OnPaintTabButton(g, i);
               }
               Pen borderPen = new Pen(this.BorderColor);
               try
               {
                   // With a selection, the top border is drawn as two pieces that skip from
                   // iFirstTabPageLeft to iFirstTabPageRight, leaving the selected tab open into
                   // the page; without one, a closed rectangle frames the page below the default
                   // band height of 20.
                   if (this.SelectedIndex >= 0)
                   {
                       //控件的左边线
                       g.DrawLine(borderPen, new Point(0, iTabPageHeight), new Point(0, this.Height - 1));
                       //控件的底边线
                       g.DrawLine(borderPen, new Point(0, this.Height - 1), new Point(this.Width - 1, this.Height - 1));
                       //控件的右边线
                       g.DrawLine(borderPen, new Point(this.Width - 1, this.Height - 1), new Point(this.Width - 1, iTabPageHeight));
                       //控件的左边到起始线
                       g.DrawLine(borderPen, new Point(0, 0 + iTabPageHeight), new Point(iFirstTabPageLeft, iTabPageHeight));
                       //选中按钮右侧到控件最右的线
                       g.DrawLine(borderPen, new Point(iFirstTabPageRight, iTabPageHeight), new Point(this.Width - 1, iTabPageHeight));
                   }
                   else
                   {
                       //绘制控件背景
                       g.DrawRectangle(borderPen, 0, iTabPageHeight, this.Width - 1, this.Height - 1 - iTabPageHeight);
                   }
               }
               finally
               {
                   if (borderPen != null) borderPen.Dispose();
               }
           }
           catch
           { }
       }
       /// <summary>
       /// 绘制单一TAB按钮 
       /// </summary>
       /// <param name="g">control的画布</param>
       /// <param name="index">tab的索引</param>
       private void OnPaintTabButton(Graphics g, int index)
       {
           Rectangle rect = this.GetTabRect(index);
           GraphicsPath path = GetTabPath(index);
           int startVert;

           Color tabBackColor;
           // Unselected tabs start 2 pixels lower and take the unselected colour, so the selected
           // tab looks raised and shares the page colour; GetTabPath makes the same top-edge
           // choice.
           if (this.SelectedIndex != index)
           {
               startVert = rect.Top + 2;
               tabBackColor = this.BackColorUnSelectButton;
           }
           else
           {
               startVert = rect.Top;
               tabBackColor = this.BackColorPage;
           }

           SolidBrush brush = new SolidBrush(tabBackColor);
           try
           {
               g.FillPath(brush, path);
           }
           finally
           {
               if (brush != null) brush.Dispose();
           }
           Pen borderPen = new Pen(this.BorderColor);
           try
           {
               g.DrawPath(borderPen, path);
               // An unselected tab gets a border-coloured line along its bottom, closing it off
               // from the page; the selected tab gets that line in its own colour, so no border
               // separates it from the page.
               if (this.SelectedIndex != index)
               {
                   g.DrawLine(borderPen, new Point(rect.Left + 2, rect.Bottom), new Point(rect.Right, rect.Bottom));
               }
               else
               {
                   Pen fillPen = new Pen(tabBackColor);
                   try
                   {
                       //画线
                       g.DrawLine(fillPen, new Point(rect.Left + 2, rect.Bottom), new Point(rect.Right, rect.Bottom));
                   }
                   finally
                   {
                       if (fillPen != null) fillPen.Dispose();
                   }
               }
           }
           finally
           {
               if (borderPen != null) borderPen.Dispose();
           }
           // GetTabPath builds a new path on each call, so this method owns it and disposes it
           // once fill and outline are done.
           path.Dispose();
           SolidBrush TextBrush = new SolidBrush(Color.Black);
           //画标题名
           try
           {
               // The title is always drawn in black with the control's Font, 8 pixels in from the
               // tab's left and 4 below its top edge, whatever the colour properties hold.
               g.DrawString(this.TabPages[index].Text, this.Font, TextBrush, rect.Left + 8, startVert + 4);
           }
           finally
           {
               if (TextBrush != null) TextBrush.Dispose();
           }
       }
       /// <summary>
       /// 创建TAB按钮路径
       /// </summary>
       /// <param name="tabIndex"></param>
       /// <returns></returns>
       private GraphicsPath GetTabPath(int tabIndex)
       {
           //得到TAB的矩形
           Rectangle rect = this.GetTabRect(tabIndex);
           //声明前边线的线段的垂直距离
           int startVert;

           // Same top-edge rule as OnPaintTabButton: the selected tab starts at its rectangle's
           // top, others 2 pixels lower.
           if (this.SelectedIndex == tabIndex)
           {
               //矩形上边线的垂直距离
               startVert = rect.Top;
           }
           else
           {
               startVert = rect.Top + 2;
           }
           //路径对象
           GraphicsPath path = new GraphicsPath();

           //绘制按钮底部边界
           path.AddLine(
              rect.Left + 2, rect.Bottom,
              rect.Left + 2, startVert + 3);

           //绘制按钮左上角
           path.AddArc(rect.Left + 2, startVert,
               6, 6, 180, 90);

           //绘制按钮顶端
           path.AddLine(
              rect.Left + 5, startVert,
              rect.Right - 3, startVert);

           //绘制按钮右上角
           path.AddArc(rect.Right - 6, startVert,
              6, 6, 270, 90);

           //绘制按钮右边线
           path.AddLine(rect.Right, startVert + 3,
              rect.Right, rect.Bottom);

           // The figure has no bottom segment, so DrawPath leaves the tab open at the bottom while
           // FillPath still closes it for filling. Example: an unselected tab with Left 10, Top 2,
           // Right 90, Bottom 21 gets startVert 4, a left edge at x 12 from y 21 up to 7, a
           // 6-pixel corner arc at (12, 4), a top edge from x 15 to 87, an arc at (84, 4) and a
           // right edge at x 90 from y 7 down to 21.
           return path;
       }
       #endregion
       /// <summary>
       /// 判断鼠标位置那个TAB按钮上
       /// </summary>
       /// <returns></returns>
       private int TabNumberUnderMouse()
       {
           //提取标签页的数量
           int Count = this.TabCount;
           //得到鼠标的坐标
           Point mousePosition = MousePosition;
           //客户区坐标
           Point clientPosition = PointToClient(mousePosition);
           //循环比较
           for (int i = 0; i < Count; i++)
           {
               //判断鼠标是否在该按钮区域内
               Rectangle tabRect = GetTabRect(i);
               // Control.MousePosition is in screen coordinates, so it is converted to client
               // coordinates first; the first tab rectangle containing the point wins.
               if (tabRect.Contains(clientPosition))
               {
                   return i;
               }
           }

           // -1 means the cursor is over no tab, which includes a control with no pages.
           return -1;
       }

       #region Component Designer generated code

       /// <summary>
       /// 释放对象
       /// </summary>
       protected override void Dispose(bool disposing)
       {
           if (disposing)
           {
               // The container is released only on an explicit Dispose, not from the finalizer
               // path.
               if (components != null)
                   components.Dispose();
           }
           base.Dispose(disposing);
       }

       private void InitializeComponent()
       {
           this.components = new System.ComponentModel.Container();
           this.Name = "MyTabControl";
       }
       #endregion
   }
}
