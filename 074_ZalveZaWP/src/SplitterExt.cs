/*
 * Extends a Splitter docked on the left with a painted button that shows or hides a target
 * control. CalRect works out the button area `_rectShow`. It runs again whenever ShowControl is
 * set, the size changes or the splitter moves. OnPaint fills that area with a gradient and
 * vertical text, and OnMouseClick toggles the target's Visible flag when the click lands inside
 * it. When the target is docked Left, painting and cursor handling stop early, but clicks still
 * toggle it. SetVisible shows or hides the splitter together with its Parent.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZalveZa.TPL;
using CYSAREX.DWPUB.Contants;
using ZalveZa.DWUIBase;

namespace ZalveZa.WP
{
    public class SplitterExt : Splitter
    {
        Control _ShowControl;
        private Rectangle _rectShow;
        /// <summary>
        /// This height is used both as the splitter's MinSize and as the button height when the
        /// target is not docked Left.
        /// </summary>
        readonly int _height = 35;
        Color _cloButtonForeColor;
        Color _cloButtonColor;
        StringFormat _sFormat;
        Font _drawFont;
        string _strShowName;
        string _strHideName;

        /// <summary>
        /// 滚动分割条上按钮的背景色
        /// </summary>
        public Color ButtonBackColor
        {
            get
            {
                return (_cloButtonColor);
            }
            set
            {
                _cloButtonColor = value;
            }
        }

        /// <summary>
        /// 滚动分割条上按钮的前景色
        /// </summary>
        public Color ButtonForeColor
        {
            get
            {
                return (_cloButtonForeColor);
            }
            set
            {
                _cloButtonForeColor = value;
            }
        }

        /// <summary>
        /// 滚动分割条上按钮上文字的字体
        /// </summary>
        public Font ButtonFont
        {
            get
            {
                return (_drawFont);
            }
            set
            {
                _drawFont = value;
            }
        }

        public SplitterExt()
        {
            MinSize = _height;

            _sFormat = new StringFormat();
            // Vertical text direction lets the label run down the narrow strip, and it is centred
            // both across and along the strip.
            _sFormat.FormatFlags = StringFormatFlags.DirectionVertical;
            _sFormat.Alignment = StringAlignment.Center;
            _sFormat.LineAlignment = StringAlignment.Center;
            _cloButtonColor = Color.LightBlue;
            _cloButtonForeColor = Color.Black;

            _drawFont = new Font("宋体", 10.5f);
            ShowedText = TextContants.PartCAMHide;
            HiddenedText = TextContants.PartCAMShow;

            this.BackColor = ConfigOptions.TheRetentionCtrl.IrrelevantCtrlBackColor;

            this.Dock = DockStyle.Left;
        }

        void CalRect()
        {
            // Worked example for a left-docked target: at Width 10 the whole strip is used,
            // (0,0,10,H); at Width 40 the area is the right-hand 15 pixels, (25,0,15,H).
            // Otherwise, with a client height of 500, the button is (0,465,Width,35), pinned to
            // the bottom.
            if (ShowControl != null && ShowControl.Dock == DockStyle.Left)
            {
                if (Width < 15)
                {
                    _rectShow = new Rectangle(0, 0, Width, ClientRectangle.Height); // 显示全部

                }
                else
                {
                    _rectShow = new Rectangle(Width - 15, 0, 15, ClientRectangle.Height); // 显示与tvPanlCAM之间的渐变条小一点
                }
            }
            else
            {
                _rectShow = new Rectangle(0, ClientRectangle.Bottom - _height, ClientRectangle.Width, _height); // 如果要显示按钮，那么大小我们也要考虑进去
            }
        }

        /// <summary>
        /// 显示或者隐藏的目标控件
        /// </summary>
        public Control ShowControl
        {
            get
            {
                return (_ShowControl);
            }
            set
            {
                _ShowControl = value;
                // The rectangle depends on the target's Dock, so it must be recomputed whenever
                // the target changes.
                CalRect();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            CalRect();
            Invalidate();
        }
        
        /// <summary>
        /// 显示的文本
        /// </summary>
        public string ShowedText
        {
            get
            {
                return (_strShowName);
            }
            set
            {
                _strShowName = value;
                // Invalidate makes the new text appear on the next paint.
                Invalidate();
            }
        }


        /// <summary>
        /// 隐藏的文本
        /// </summary>
        public string HiddenedText
        {
            get
            {
                return (_strHideName);
            }
            set
            {
                _strHideName = value;
                Invalidate();
            }
        }


        protected string ButtonText
        {
            get
            {
                // With no target the button shows empty text. Otherwise the label follows the
                // target's current visibility, so it changes after each toggle.
                if (ShowControl != null)
                {
                    if (ShowControl.Visible)
                    {
                        return (ShowedText);
                    }
                    else
                    {
                        return (HiddenedText);
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowControl != null && ShowControl.Dock == DockStyle.Left)
            {
                return;
            }
            if (!Enabled)
            {
                return;
            }
            // Each channel is the integer midpoint with white; for example LightBlue (173,216,230)
            // gives (214,235,242), the lighter end of the gradient.
            Color nearColor = Color.FromArgb((_cloButtonColor.R + 255) / 2, (_cloButtonColor.G + 255) / 2,
                (_cloButtonColor.B + 255) / 2);
            // At a 90-degree angle the gradient runs top to bottom across the button area. Both
            // brushes are disposed when the block ends.
            using (LinearGradientBrush lgrdBrush = new LinearGradientBrush(_rectShow, _cloButtonColor,
                nearColor, 90.0f))
            using (SolidBrush foreBrush = new SolidBrush(_cloButtonForeColor))
            {
                e.Graphics.FillRectangle(lgrdBrush, _rectShow);

                e.Graphics.DrawString(ButtonText, _drawFont, foreBrush, _rectShow, _sFormat);
            }
        }

        protected override void OnSplitterMoved(SplitterEventArgs sevent)
        {
            base.OnSplitterMoved(sevent);
            CalRect();
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ShowControl != null && ShowControl.Dock == DockStyle.Left)
            {
                return;
            }
            if (!Enabled)
            {
                return;
            }
            // The cursor is changed only while the left button is held down inside the button
            // area.
            if (_rectShow.Contains(e.X, e.Y) && e.Button == MouseButtons.Left)
            {
                Parent.Cursor = Cursors.Arrow;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Clicks outside the button area are ignored. Unlike painting, this path does not
            // check Enabled or the target's Dock.
            if (!_rectShow.Contains(e.X, e.Y))
            {
                return;
            }
            if (ShowControl != null)
            {
                ShowControl.Visible = !ShowControl.Visible;
            }
            Invalidate();
        }

        /// <summary>
        /// 根据是否显示或隐藏右边设置一下相应的属性以达到显示或隐藏的目的
        /// </summary>
        /// <param name="bVisible">指定是显示还是隐藏，true为显示，false为隐藏</param>
        public void SetVisible(bool bVisible)
        {
            // Hiding the splitter hides its Parent as well. Showing it makes the Parent and the
            // target visible. Parent must be non-null in both cases.
            this.Visible = bVisible;
            if (!bVisible)
            {
                this.Parent.Visible = false;
            }
            else
            {
                this.Parent.Visible = true;
                if (this.ShowControl != null)
                {
                    this.ShowControl.Visible = bVisible;
                }
            }
        }
    }
}
