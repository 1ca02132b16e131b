/*
 * Shows a small 12x28 sidebar toggle built from a left-pointing and a right-pointing image pair,
 * each with a normal and a pressed look, all stacked at the same spot. Setting Direction keeps
 * only one pair in the control's child list. Hovering over a normal image swaps in the pressed
 * image, and leaving the pressed image swaps back. Clicks are wired only on the pressed images, so
 * only a click on the shown pressed image raises OnClick, which carries the current Direction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.CM.Args;
using ZalveZa.Helper;

namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 主界面收展控制按钮 左右效果
    /// </summary>
    public partial class TSCMSidebarShowHideButtonLR : UserControl
    {
        /// <summary>
        /// Holds the value last set through Direction; both click handlers pass it to subscribers.
        /// </summary>
        private enDirection _Direction;

        /// <summary>
        /// 显示、隐藏事件
        /// </summary>
        public event TSCMSidebarShowHideEventHandle OnClick;

        public TSCMSidebarShowHideButtonLR()
        {
            InitializeComponent();
            // Hover and click wiring happens here in code, after the designer has built the four
            // boxes.
            SCMSidebarShowHideAddMouseOverChangedImage();
        }

        /// <summary>
        /// Handler names are crossed: the pbLeftNormal_* handlers drive the right pair and the
        /// pbRightNormal_* handlers drive the left pair. Each pair enters its pressed state on
        /// MouseMove over the normal box and leaves it on MouseLeave of the pressed box, because
        /// the pressed box covers the normal one once it is shown.
        /// </summary>
        private void SCMSidebarShowHideAddMouseOverChangedImage()
        {
            this.pbRightNormal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbLeftNormal_MouseMove);
            this.pbRightDown.MouseLeave += new System.EventHandler(this.pbLeftNormal_MouseLeave);
            
            this.pbRightDown.Click += new EventHandler(this.pbLeftNormal_Click);
            this.pbLeftDown.Click += new EventHandler(this.pbRightNormal_Click);
            this.pbLeftDown.MouseLeave += new System.EventHandler(this.pbRightNormal_MouseLeave);
            this.pbLeftNormal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbRightNormal_MouseMove);
        }

        /// <summary>
        /// Raised for a click on pbRightDown. Both click handlers send the same args, so
        /// subscribers can tell which pair was clicked only from Direction.
        /// </summary>
        void pbLeftNormal_Click(object sender, EventArgs e)
        {
            try
            {
                if (OnClick != null)
                {
                    TSCMSidebarShowHideArgs args = new TSCMSidebarShowHideArgs(_Direction);

                    OnClick(this, args);
                }
            }
            catch (Exception xe)
            {
                // Any exception thrown by a subscriber is passed to WinFunction.DealWithError
                // instead of leaving the event handler.
                WinFunction.DealWithError(xe);
            }
        }

        void pbRightNormal_Click(object sender, EventArgs e)
        {
            try
            {
                if (OnClick != null)
                {
                    TSCMSidebarShowHideArgs args = new TSCMSidebarShowHideArgs(_Direction);

                    OnClick(this, args);
                }
            }
            catch (Exception xe)
            {
                WinFunction.DealWithError(xe);
            }
        }

        void pbLeftNormal_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.pbRightNormal.Visible = true;
                this.pbRightDown.Visible = false;
            }
            catch (Exception xe)
            {
                WinFunction.DealWithError(xe);
            }
        }

        void pbLeftNormal_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.pbRightNormal.Visible = false;
                this.pbRightDown.Visible = true;
            }
            catch (Exception xe)
            {
                WinFunction.DealWithError(xe);
            }
        }

        void pbRightNormal_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.pbLeftNormal.Visible = false;
                this.pbLeftDown.Visible = true;
            }
            catch (Exception xe)
            {
                WinFunction.DealWithError(xe);
            }
        }

        void pbRightNormal_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.pbLeftNormal.Visible = true;
                this.pbLeftDown.Visible = false;
            }
            catch (Exception xe)
            {
                WinFunction.DealWithError(xe);
            }
        }

        public enDirection Direction
        {
            get
            {
                return _Direction;
            }
            set
            {
                _Direction = value;

                // Any value other than Left selects the right pair.
                if (value != enDirection.Left)
                {
                    this.Controls.Add(this.pbRightNormal);
                    this.Controls.Add(this.pbRightDown);
                    this.Controls.Remove(this.pbLeftDown);
                    this.Controls.Remove(this.pbLeftNormal);
                    // Resets the removed pair to its normal look, so it starts unpressed if a
                    // later Direction change brings it back.
                    this.pbLeftNormal.Visible = true;
                    this.pbLeftDown.Visible = false;
                }
                else
                {
                    this.Controls.Add(this.pbLeftDown);
                    this.Controls.Add(this.pbLeftNormal);
                    this.Controls.Remove(this.pbRightNormal);
                    this.Controls.Remove(this.pbRightDown);
                    this.pbRightNormal.Visible = true;
                    this.pbRightDown.Visible = false;
                }
            }
        }

        /// <summary>
        /// The four boxes are disposed by hand because the pair that Direction removed is no longer
        /// a child, so base disposal would not reach it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                this.pbRightNormal.Dispose();
                this.pbRightDown.Dispose();
                this.pbLeftNormal.Dispose();
                this.pbLeftDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
