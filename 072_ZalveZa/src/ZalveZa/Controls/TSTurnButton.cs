/*
 * Scrolls the sibling controls of its parent sideways while the button is held down, and draws
 * itself from images. A mouse press enables a 50 ms timer and a release disables it. On each tick
 * the siblings are shifted together by just enough to bring the nearest control that lies past one
 * edge back inside. The hover and press flags set by the mouse overrides, together with
 * TurnDirection, choose which image DrawImage paints.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.Styles;

namespace ZalveZa.Controls
{
    /// <summary>
    /// Button that scrolls the sibling controls of its parent while it is held down.
    /// </summary>
    public class TSTurnButton : Button
    {
        /// <summary>
        /// Hover and press flags, set only by the mouse overrides and read by DrawImage to pick the
        /// image.
        /// </summary>
        private bool _isenter = false;
        private bool _isdown = false;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Enabled only between mouse down and mouse up, so the siblings move one step per 50 ms
        /// tick while the button is held.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Gap in pixels kept between a sibling's edge and the button, used by both edge tests in
        /// timer1_Tick.
        /// </summary>
        private int _width = 3;
        private TurnDirection _turndirection;

        /// <summary>
        /// Direction in which the sibling controls are scrolled.
        /// </summary>
        public TurnDirection TurnDirection
        {
            get { return _turndirection; }
            set { _turndirection = value; }
        }

        /// <summary>
        /// Default size is 12 by 87, and the timer stays off until the first mouse press.
        /// </summary>
        public TSTurnButton()
            : base()
        {
            this.timer1 = new System.Windows.Forms.Timer();
            this.timer1.Interval = 50;

            this.Height = 87;
            this.Width = 12;

            timer1.Enabled = false;
            timer1.Tick += new EventHandler(timer1_Tick);
        }

        public TSTurnButton(int iWidth, int iHeight)
            : base()
        {
            this.timer1 = new System.Windows.Forms.Timer();
            this.timer1.Interval = 50;

            this.Width = iWidth;
            this.Height = iHeight;

            timer1.Enabled = false;
            timer1.Tick += new EventHandler(timer1_Tick);
        }

        /// <summary>
        /// Moves the sibling controls one step while the button is held down.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Any exception thrown during a tick is discarded, and the timer keeps running.
            try
            {
                if (this.Parent != null && this.Parent.Controls != null)
                {
                    // The first pass measures only visible siblings that are not TSTurnButtons.
                    // intX and intWidth track the largest left edge and its width; since intX
                    // starts at 0, only a control with X above 0 can set them. limit tracks the
                    // smallest left edge and starts at 9999.
                    int intX = 0;
                    int intWidth = 0;
                    int limit = 9999;
                    int tempPoint = 0;
                    int tempPointPer = 0;
                    foreach (Control _c in this.Parent.Controls)
                    {
                        if (!_c.Visible)
                        {
                            continue;
                        }
                        // The exact type is compared, so a subclass of TSTurnButton counts as an
                        // ordinary sibling and is measured and moved.
                        if (_c.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }

                        Point _p = _c.Location;
                        int cWidth = _c.Width;

                        // A control reaches past the right edge here. tempPoint is the shift that
                        // brings its right edge, plus the gap and this button's width, inside the
                        // parent. For example, with parent width 300, X 250, width 80, gap 3 and
                        // button width 12, the shift is 250+80+3+12-300 = 45. When several
                        // controls reach past the edge, the one with the smallest shift wins.
                        if (_p.X + cWidth + _width > this.Parent.Width && (tempPoint <= 0 || _p.X + cWidth + _width + this.Width - this.Parent.Width < tempPoint))
                        {
                            tempPoint = _p.X + cWidth + _width + this.Width - this.Parent.Width;
                        }

                        // A control reaches into the left gap here; the one with the smallest
                        // shift wins. tempPointPer is the shift that puts
                        // its left edge past the gap and the button. For example, X -20 gives
                        // 3+20+12 = 35.
                        if (_p.X < _width && (tempPointPer <= 0 || _width - _p.X + this.Width < tempPointPer))
                        {
                            tempPointPer = _width - _p.X + this.Width;
                        }

                        if (_p.X > intX)
                        {
                            intX = _p.X;
                            intWidth = cWidth;
                        }

                        if (_p.X < limit)
                        {
                            limit = _p.X;
                        }
                    }
                    // The second pass moves every non-button sibling by the same amount, hidden
                    // ones included, so their offsets to each other are kept.
                    foreach (Control _c in this.Parent.Controls)
                    {
                        if (_c.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }

                        if (TurnDirection == TurnDirection.Left)
                        {
                            // Nothing moves when the leftmost visible edge already clears the gap
                            // plus the button, or when no control sits in the gap. With gap 3,
                            // width 12 and leftmost X 10, the first test fails (10 < 15), but
                            // tempPointPer stays 0 because 10 is not below 3, so nothing moves.
                            if (limit >= (_width + this.Width))
                                continue;

                            if (tempPointPer <= 0)
                                continue;

                            _c.Location = new Point(_c.Location.X + tempPointPer, _c.Location.Y);
                        }
                        else if (TurnDirection == TurnDirection.Right)
                        {
                            // The rightmost-placed control decides whether to stop. With parent
                            // 300, button 12 and gap 3, controls at X 200 and 290 (width 80) give
                            // a shift of 85, moving them to 115 and 205. On the next tick
                            // 205+80+3+12 = 300, which fits, so scrolling stops.
                            if (intX + intWidth + _width + this.Width <= this.Parent.Width)
                                continue;

                            if (tempPoint <= 0)
                                continue;

                            _c.Location = new Point(_c.Location.X - tempPoint, _c.Location.Y);
                        }
                    }
                }
            }
            catch
            { }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            DrawImage(pevent);
        }

        private void DrawImage(PaintEventArgs e)
        {
            // The background is painted first, and Text is never drawn. While the button is
            // pressed with the pointer outside it, no branch matches, so only the background
            // shows.
            this.OnPaintBackground(e);
            Graphics g = e.Graphics;

            if (!_isenter && !_isdown)
            {
                string str = "";
                if (TurnDirection == TurnDirection.Right)
                {
                    str = "TurnRightA";
                }
                else
                {
                    str = "TurnLeftA";
                }

                // The image name combines the direction with a state letter: A when idle, B when
                // hovered, C when hovered and pressed. The image is stretched to the full button
                // size.
                Image img = Sheet.GetMenuImage(str);
                Point pTemp = new Point(0, 0);
                g.DrawImage(img, pTemp.X, pTemp.Y, this.Width, this.Height);
            }
            else if (_isenter && !_isdown)
            {
                string str = "";
                if (TurnDirection == TurnDirection.Right)
                {
                    str = "TurnRightB";
                }
                else
                {
                    str = "TurnLeftB";
                }

                Image img2 = Sheet.GetMenuImage(str);
                Point pTemp2 = new Point(0, 0);
                g.DrawImage(img2, pTemp2.X, pTemp2.Y, this.Width, this.Height);
            }
            else if (_isenter && _isdown)
            {
                string str = "";
                if (TurnDirection == TurnDirection.Right)
                {
                    str = "TurnRightC";
                }
                else
                {
                    str = "TurnLeftC";
                }

                Image img3 = Sheet.GetMenuImage(str);
                Point pTemp3 = new Point(0, 0);
                g.DrawImage(img3, pTemp3.X, pTemp3.Y, this.Width, this.Height);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            _isenter = true;
            // Each mouse override overwrites Text with its own marker, which never appears because
            // DrawImage draws no text.
            this.Text = "1";
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            _isenter = false;
            this.Text = "2";
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Pressing starts the timer, so the first move comes one 50 ms interval later, not at
            // once.
            timer1.Enabled = true;
            _isdown = true;
            this.Text = "3";
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);

            // Releasing stops the timer, which ends scrolling even if controls still lie past the
            // edge.
            timer1.Enabled = false;
            _isdown = false;
            this.Text = "4";
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
