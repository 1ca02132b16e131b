/*
 * Draws a fixed-height toolbar tile with hover highlighting. The tile is built from three images
 * that Sheet.GetMenuImage supplies, with a centred caption under them. The mouse enter and leave
 * overrides set mouseEntered. OnPaint reads it to choose the "A" image set while the pointer is
 * over the tile and the "B" set otherwise. Changing PanelText repaints the tile straight away.
 * Hover changes take effect on the next paint, since neither the hover handlers nor the
 * IsMouseEnter setter invalidate.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Styles;

namespace ZalveZa.Controls
{
    public class TSButtonPanel : Panel
    {
        private Font textFont;
        private Color textColor;
        private bool mouseLeft;
        private bool mouseEntered;
        private String panelText;

        /// <summary>
        /// 返回或指定面板是否为鼠标输入状态
        /// </summary>
        public bool IsMouseEnter
        {
            // Reads the same flag the mouse handlers maintain, so a value set here can be
            // overwritten by the next enter or leave.
            get
            {
                return mouseEntered;
            }

            set
            {
                mouseEntered = value;
            }
        }

        /// <summary>
        /// 返回或指定面板的标题
        /// </summary>
        public String PanelText
        {
            get
            {
                return panelText;
            }

            set
            {
                panelText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TSButtonPanel()
        {
            // Turns on the protected DoubleBuffered property by reflection, so the background,
            // three images and text are composed off-screen and appear together.
            GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(this, true, null);//双缓冲 

            // 81 matches the height every tile image is stretched to in Draw3DPanel.
            this.Height = 81;
            textFont = new Font("SimSun", 9.0f);
            textColor = Color.FromArgb(21, 66, 139);
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 重载绘图函数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Draw3DPanel(e);
            DrawString(g);          
        }

        /// <summary>
        /// 绘制3D按钮面板
        /// </summary>
        /// <param name="e"></param>
        private void Draw3DPanel(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Image image;
            Point imagePoint;
            // Paints the parent-derived transparent background first, so the image edges blend
            // with whatever lies behind the panel.
            this.OnPaintBackground(e);

            if (mouseEntered)
            {
                image = ZalveZa.Styles.Sheet.GetMenuImage("PanelALeft2");
                imagePoint = new Point(0, 0);
                // The left cap keeps its natural width, and its height is forced to 81 whatever
                // the control's height is.
                g.DrawImage(image, imagePoint.X, imagePoint.Y, image.Width, 81);
                image = ZalveZa.Styles.Sheet.GetMenuImage("PanelAMiddle2");
                imagePoint = new Point(6, 0);
                // The middle slice is stretched between the caps; for Width 100 it covers x 6 to
                // 96, under the right cap that starts at 94.
                g.DrawImage(image, imagePoint.X, imagePoint.Y, Width - 10, 81);
                image = ZalveZa.Styles.Sheet.GetMenuImage("PanelARight2");
                imagePoint = new Point(Width - 6, 0);
                g.DrawImage(image, imagePoint.X, imagePoint.Y, image.Width, 81);
            }
            else
            {
                image = ZalveZa.Styles.Sheet.GetMenuImage("PanelBLeft2");
                imagePoint = new Point(0, 0);
                g.DrawImage(image, imagePoint.X, imagePoint.Y, image.Width, 81);
                image = ZalveZa.Styles.Sheet.GetMenuImage("PanelBMiddle2");
                imagePoint = new Point(6, 0);
                g.DrawImage(image, imagePoint.X, imagePoint.Y, Width - 10, 81);
                image = ZalveZa.Styles.Sheet.GetMenuImage("PanelBRight2");
                imagePoint = new Point(Width - 6, 0);
                g.DrawImage(image, imagePoint.X, imagePoint.Y, image.Width, 81);
            }
        }

        //绘制描述文字 
        private void DrawString(Graphics g)
        {
            if (PanelText == null)
                return;
            // With an empty separator array, TrimEnd strips trailing white space, so captions of
            // only blanks draw nothing.
            if (PanelText.TrimEnd(new char[] { }) == "")
                return;
            SizeF MeasureSize = g.MeasureString(PanelText.TrimEnd(new char[] { }), textFont);
            // Create point for upper-left corner of drawing.
            Point point = new Point((Width - (int)MeasureSize.Width) / 2, 65);
            using (SolidBrush textBrush = new SolidBrush(textColor))
                g.DrawString(PanelText.TrimEnd(new char[] { }), textFont, textBrush, point.X, point.Y);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseEntered = true;
            // Hover uses the Center layout, and leaving switches back to Zoom.
            BackgroundImageLayout = ImageLayout.Center;
            mouseLeft = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Point MousePoint;
            Rectangle ClientRect;
            MousePoint = PointToClient(Control.MousePosition);
            ClientRect = new Rectangle(new Point(0, 0), this.Size);
            // Leave also fires when the pointer moves onto a child control while still inside the
            // tile, so the hover state is kept while the pointer is within the client rectangle.
            if (ClientRect.Contains(MousePoint))
            {
                mouseLeft = false;
                return;
            }
            mouseLeft = true;

            mouseEntered = false;
            BackgroundImageLayout = ImageLayout.Zoom;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }
    
        /// <summary>
        /// The gap between neighbouring button tiles of a page's toolbar (the designers lay the tiles 3 pixels apart).
        /// </summary>
        public const int ButtonDistance = 3;
    }
}
