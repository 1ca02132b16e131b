/*
 * A small two-state button for showing or hiding the sidebar, built from two pairs of 28x12
 * picture boxes stacked at (0,0), one pair for up and one for down. Setting Direction keeps only
 * one pair as child controls. Within that pair, moving the pointer over the normal image swaps it
 * for the hover image, and leaving the hover image swaps back. Clicking the hover image raises
 * OnClick with the current direction. Each handler passes exceptions to WinFunction.DealWithError
 * instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.CM.Args;
using ZalveZa.Helper;

namespace ZalveZa.CM.Controls
{
    public partial class TSCMSidebarShowHideButtonUD : UserControl
    {
        #region 属性

        private enDirection _Direction;

        public enDirection Direction
        {
            get { return _Direction; }
            // Until this setter runs, all four boxes are children from InitializeComponent.
            // Removed boxes stay in their fields with their handlers attached, so setting the
            // other direction later simply adds them back. Visible flags are not reset here, so a
            // pair re-enters in whatever hover state it last had.
            set
            {
                _Direction = value;
                if (_Direction == enDirection.Up)
                {
                    //加载顶部
                    this.Controls.Add(this.pbUpMove);
                    this.Controls.Add(this.pbUpNormal);
                    this.Controls.Remove(this.pbDownNormal);
                    this.Controls.Remove(this.pbDownMove);
                }
                else
                {
                    //加载底部
                    this.Controls.Add(this.pbDownNormal);
                    this.Controls.Add(this.pbDownMove);
                    this.Controls.Remove(this.pbUpMove);
                    this.Controls.Remove(this.pbUpNormal);
                }
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 按钮被点击
        /// </summary>
        public event TSCMSidebarShowHideEventHandle OnClick;
        private void InvokeOnClick()
        {
            try
            {
                // With no subscribers, no args object is built and the click is ignored.
                if (OnClick != null)
                {
                    // The args carry the direction set when the click happens, so a handler can
                    // tell which way to toggle.
                    TSCMSidebarShowHideArgs e = new TSCMSidebarShowHideArgs(this._Direction);
                    OnClick(this, e);
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        public TSCMSidebarShowHideButtonUD()
        {
            InitializeComponent();

            // Only the hover images take clicks. A normal image has to switch to its hover image
            // on mouse move first, so a click only counts after the pointer has moved onto the
            // button.
            pbUpMove.Click += new System.EventHandler(this.picbox_Click);
            pbDownMove.Click += new System.EventHandler(this.picbox_Click);
            // The MouseMove handlers on the normal images and the MouseLeave handlers on the hover
            // images work in pairs. The boxes share the same bounds, so whichever one is showing
            // covers the whole control.
            pbUpNormal.MouseMove += new System.Windows.Forms.MouseEventHandler(pbUpNormal_MouseMove);
            pbDownNormal.MouseMove += new System.Windows.Forms.MouseEventHandler(pbDownNormal_MouseMove);
            pbDownMove.MouseLeave += new System.EventHandler(this.pbDownMove_MouseLeave);
            pbUpMove.MouseLeave += new System.EventHandler(this.pbUpMove_MouseLeave);
        }

        private void picbox_Click(object sender, EventArgs e)
        {
            try
            {
                // InvokeOnClick already catches exceptions from subscribers.
                InvokeOnClick();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void pbDownNormal_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                pbDownMove.Visible = true;
                pbDownNormal.Visible = false;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void pbUpNormal_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                pbUpMove.Visible = true;
                pbUpNormal.Visible = false;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void pbDownMove_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pbDownNormal.Visible = true;
                pbDownMove.Visible = false;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void pbUpMove_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pbUpNormal.Visible = true;
                pbUpMove.Visible = false;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        #endregion
    }
}
