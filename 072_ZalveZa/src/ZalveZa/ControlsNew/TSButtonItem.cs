/*
 * A WinForms button that paints all of itself: a background that switches between a three-piece
 * skin image on hover and a flat light fill, an optional image, a trimmed caption and an optional
 * drop-down arrow, laid out by one of three button types. OnPaint runs fixed steps: setButtonSize
 * first resizes the control from the measured caption and image, then background, image, caption
 * and arrow are drawn into a buffered surface and rendered. Setting TSButtonType, TSCaption,
 * TSDropDown or TSImage invalidates the control, so the next paint redoes size and layout. For
 * Medium and Small types a square thumbnail of the image is cached in tsThumb and released when
 * the image is replaced or the control is disposed.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using ZalveZa.Styles;

namespace ZalveZa.ControlsNew
{
    public class TSButtonItem : Button
    {
        /// <summary>
        /// For the Small type this is the least width when an image is set, and the exact width
        /// when none is.
        /// </summary>
        private int btnH = 80;

        /// <summary>
        /// Least width of a Medium button and the starting width set by the constructor.
        /// </summary>
        private int btnW = 44;
        
        /// <summary>
        /// Side length, in pixels, of the square thumbnail used for the Medium type.
        /// </summary>
        private int mbtnW = 36;

        /// <summary>
        /// Side length, in pixels, of the square thumbnail used for the Small type.
        /// </summary>
        private int sbtnW = 16;

        private Image btnImage;

        /// <summary>
        /// Scratch bitmap the image is copied into before drawing; it is kept between paints and
        /// reused while the image size stays the same.
        /// </summary>
        private Bitmap buffButton;

        /// <summary>
        /// Set by mouse enter and cleared by mouse leave; drawButtonBackground reads it to pick the
        /// skin images or the flat fill.
        /// </summary>
        private bool isMouseOn = false;

        private ETSButtonType tsButtonType;

        private string tsCaption = "";

        private bool tsDropDown = false;

        private Image tsImage;

        private Image tsThumb;

        private System.ComponentModel.IContainer components = null;
        
        public TSButtonItem()
        {
            InitializeComponent();

            // DoubleBuffered is a protected property, so it is set through reflection with
            // non-public instance binding flags.
            this.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance |
            BindingFlags.NonPublic).SetValue(this, true, null);

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.FlatAppearance.BorderSize = 0;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderColor = Color.FromArgb(245, 245, 245);
            this.BackColor = Color.FromArgb(218, 233, 250);

            this.Size = new System.Drawing.Size(btnW, 58);
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.FromArgb(112, 112, 112);
            this.Font = new Font("宋体", 9f);
        }

        public ETSButtonType TSButtonType
        {
            get { return tsButtonType; }
            set
            {
                tsButtonType = value;
                this.Invalidate();
            }
        }
        public string TSCaption
        {
            // Trailing spaces are removed both when the caption is stored and when it is read.
            // Passing null to the setter throws, because TrimEnd is called on the value.
            get { return tsCaption.TrimEnd(); }
            set
            {
                tsCaption = value.TrimEnd();
                this.Invalidate();
            }
        }
        public bool TSDropDown
        {
            get { return tsDropDown; }
            set
            {
                tsDropDown = value;
                this.Invalidate();
            }
        }
        public Image TSImage
        {
            get
            {
                // With no image set the getter returns null whatever the button type, so callers'
                // null checks skip image layout and drawing.
                if (tsImage == null)
                    return tsImage;
                else
                    switch (TSButtonType)
                    {
                        case ETSButtonType.Medium:
                            // The getter returns a thumbnail, kept until the image or size changes, scaled to 36x36 for
                            // Medium or 16x16 for Small. Every caller, including the size and
                            // layout code, therefore sees the scaled size rather than the stored
                            // image's size.
                            return getThumb(mbtnW);
                        case ETSButtonType.Small:
                            return getThumb(sbtnW);
                        default:
                            return tsImage;
                    }

            }
            set
            {
                if (tsThumb != null)
                {
                    tsThumb.Dispose();
                    tsThumb = null;
                }
                tsImage = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The cache is keyed only on width. Switching from Medium to Small finds a 36-pixel
        /// thumbnail where 16 is wanted, so it disposes that one and builds a new one. Because
        /// width and height are both set to size, the image is stretched to a square whatever its
        /// aspect ratio.
        /// </summary>
        private Image getThumb(int size)
        {
            if (tsThumb == null || tsThumb.Width != size)
            {
                if (tsThumb != null)
                    tsThumb.Dispose();
                tsThumb = tsImage.GetThumbnailImage(size, size, null, IntPtr.Zero);
            }
            return tsThumb;
        }

        #region 事件
        protected override void OnPaint(PaintEventArgs e)
        {
            BufferedGraphicsContext currentContext;
            currentContext = BufferedGraphicsManager.Current;
            // The buffer covers only the clip rectangle. It is rendered onto e.Graphics at the
            // end, and both buffer and graphics are disposed afterwards.
            BufferedGraphics myBuffer = currentContext.Allocate(
                   e.Graphics, e.ClipRectangle);
            Graphics g = myBuffer.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
            g.Clear(Color.Transparent);
            // Sizing must come first: the drawing steps after it place everything from Width and
            // Height, which this call may just have changed.
            setButtonSize(g);
            drawButtonBackground(g);
            drawButtonImage(g);
            drawButtonCaption(g);
            if (tsDropDown)
                drawDropDown(g);
            myBuffer.Render(e.Graphics);
            g.Dispose();
            myBuffer.Dispose();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            this.isMouseOn = true;
            this.Cursor = Cursors.Hand;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            this.isMouseOn = false;
        }

        #endregion

        #region 绘制外观

        /// <summary>
        /// On hover the left and right end pieces are drawn at their own size at the two edges. The
        /// middle piece is stretched between them. If each end were 3 pixels wide on an 80-pixel
        /// button, the middle would start at x=3 with width 75, and the right piece would start at
        /// x=77.
        /// </summary>
        private void drawButtonBackground(Graphics g)
        {

            Image imgLeft;
            Image imgMiddle;
            Image imgRight;



            Point ptRight;
            Point ptMiddle;
            Point ptLeft;
            Color backColor;
            if (this.isMouseOn)
            {
                imgLeft = ZalveZa.Styles.Sheet.GetMenuImage("ButtonBackALeft2");
                imgMiddle = ZalveZa.Styles.Sheet.GetMenuImage("ButtonBackAMiddle2");
                imgRight = ZalveZa.Styles.Sheet.GetMenuImage("ButtonBackARight2");

                //绘制背景
                ptLeft = new Point(0, 0);

                g.DrawImage(imgLeft, ptLeft.X, ptLeft.Y, imgLeft.Width, imgLeft.Height);

                ptMiddle = new Point(imgLeft.Width, 0);

                g.DrawImage(imgMiddle, ptMiddle.X, ptMiddle.Y, this.Width - (imgLeft.Width + imgRight.Width - 1), imgMiddle.Height);

                ptRight = new Point(this.Width - imgRight.Width, 0);

                g.DrawImage(imgRight, ptRight.X, ptRight.Y, imgRight.Width, imgRight.Height);
            }
            else
            {
                backColor = Color.FromArgb(250, 250, 250);

                // The fill begins at -1,-1 and is one pixel wider and taller than the control, so
                // it reaches every edge pixel.
                using (SolidBrush backBrush = new SolidBrush(backColor))
                    g.FillRectangle(backBrush, new Rectangle(-1, -1, this.Width + 1, this.Height + 1));
            }
        }

        /// <summary>
        /// When the caption is empty ctSize stays zero, so each branch falls back to its least
        /// width.
        /// </summary>
        private void setButtonSize(Graphics g)
        {
            SizeF ctSize = new SizeF();
            if (TSCaption != null && TSCaption != "")
                ctSize = g.MeasureString(TSCaption, this.Font);

            switch (TSButtonType)
            {
                case ETSButtonType.Medium:
                    // Medium width is the larger of btnW and the wider of caption and image plus
                    // 5. For a 50-pixel caption and a 36-pixel thumbnail that gives max(44, 55) =
                    // 55.
                    if (TSImage != null)
                    {
                        if (TSCaption != null && TSCaption.TrimEnd() != "")
                            this.Width = btnW > (((int)ctSize.Width > TSImage.Width ? (int)ctSize.Width : TSImage.Width) + 5) ? btnW : (((int)ctSize.Width > TSImage.Width ? (int)ctSize.Width : TSImage.Width) + 5);
                        else
                            this.Width = btnW > TSImage.Width + 5 ? btnW : TSImage.Width + 5;
                    }
                    else
                        this.Width = btnW;
                    this.Height = 58;
                    break;

                case ETSButtonType.Small:
                    this.Height = 22;
                    if (TSImage != null)
                    {
                        // Here the current Width is kept when it is already larger, so once a
                        // Small button with an image has grown, it does not shrink again.
                        this.Width = Width > btnH ? Width : btnH;
                        if (TSCaption != null && TSCaption.TrimEnd() != "")
                        {
                            // A 60-pixel caption with a 16-pixel thumbnail gives 96 with a
                            // drop-down and 91 without. The extra 5 pixels leave room for the
                            // arrow drawn at the right edge.
                            if (tsDropDown)
                                this.Width = Width > Convert.ToInt32(ctSize.Width + TSImage.Width + 20) ? Width : Convert.ToInt32(ctSize.Width + TSImage.Width + 20);
                            else
                                this.Width = Width > Convert.ToInt32(ctSize.Width + TSImage.Width + 15) ? Width : Convert.ToInt32(ctSize.Width + TSImage.Width + 15);
                        }
                    }
                    else
                        this.Width = btnH;
                    break;

                case ETSButtonType.None:
                    if (TSCaption != null && TSCaption.TrimEnd() != "")
                    {
                        if (tsDropDown)
                            this.Width = Convert.ToInt32(ctSize.Width) + 15 > 65 ? Convert.ToInt32(ctSize.Width) + 15 : 65;
                        else
                            this.Width = Convert.ToInt32(ctSize.Width) + 10 > 65 ? Convert.ToInt32(ctSize.Width) + 10 : 65;
                    }
                    else
                        this.Width = 65;
                    this.Height = 22;
                    break;
            }
        }

        private void drawButtonCaption(Graphics g)
        {
            SizeF ctSize;
            //根据外观不同绘制文本
            if (TSCaption != null && TSCaption.TrimEnd() != "")
            {
                switch (TSButtonType)
                {
                    case ETSButtonType.Medium:
                        {
                            ctSize = g.MeasureString(TSCaption.TrimEnd(), this.Font);
                            // Centred across the width at y=38, just below the Medium image, which
                            // starts at y=1 and is 36 pixels high.
                            Point ptCaption = new Point((this.Width - (int)ctSize.Width) / 2, 38);

                            using (SolidBrush foreBrush = new SolidBrush(this.ForeColor))
                                g.DrawString(TSCaption.TrimEnd(), this.Font, foreBrush, ptCaption.X, ptCaption.Y);
                        }
                        break;
                    case ETSButtonType.Small:
                        {
                            ctSize = g.MeasureString(TSCaption.TrimEnd(), this.Font);
                            // x=25 puts the text to the right of the 16-pixel thumbnail drawn at
                            // x=5. With height 22 and 12-pixel text, y is (22-12)/2+3 = 8.
                            Point ptCaption = new Point(25, (this.Height - (int)ctSize.Height) / 2 + 3);

                            using (SolidBrush foreBrush = new SolidBrush(this.ForeColor))
                                g.DrawString(TSCaption.TrimEnd(), this.Font, foreBrush, ptCaption.X, ptCaption.Y);
                        }
                        break;
                    case ETSButtonType.None:
                        {
                            ctSize = g.MeasureString(TSCaption.TrimEnd(), this.Font);
                            // The None type draws no image, so the text starts near the left edge.
                            Point ptCaption = new Point(5, (this.Height - (int)ctSize.Height) / 2 + 3);

                            using (SolidBrush foreBrush = new SolidBrush(this.ForeColor))
                                g.DrawString(TSCaption.TrimEnd(), this.Font, foreBrush, ptCaption.X, ptCaption.Y);
                        }
                        break;
                }
            }
        }

        private void drawButtonImage(Graphics g)
        {
            if (TSImage == null)
                return;

            if (buffButton == null || buffButton.Width != TSImage.Width || buffButton.Height != TSImage.Height)
            {
                if (buffButton != null)
                    buffButton.Dispose();
                // The bitmap is allocated again whenever the image size changes.
                buffButton = new Bitmap(TSImage.Width, TSImage.Height);
            }
            // The image is drawn onto a copy first cleared with BackColor, and that copy is then
            // drawn onto the control.
            Graphics gg = Graphics.FromImage(buffButton);
            gg.Clear(this.BackColor);
            gg.DrawImage(TSImage, 0, 0, TSImage.Width, TSImage.Height);
            gg.Dispose();

            // The None type has no case here, so an image set on such a button is copied into the
            // buffer but never drawn.
            switch (TSButtonType)
            {
                case ETSButtonType.Medium:
                    Point ptMilImage = new Point((this.Width - buffButton.Width) / 2, 1);
                    g.DrawImage(buffButton, ptMilImage.X, ptMilImage.Y, buffButton.Width, buffButton.Height);
                    break;

                case ETSButtonType.Small:
                    // For height 22 and a 16-pixel thumbnail, y is (22-16)/2+1 = 4.
                    Point ptSMImage = new Point(5, (this.Height - buffButton.Height) / 2 + 1);
                    g.DrawImage(buffButton, ptSMImage.X, ptSMImage.Y, buffButton.Width, buffButton.Height);
                    break;

            }

        }

        private void drawDropDown(Graphics g)
        {
            Pen bigPen;
            Pen smallPen;
            switch (TSButtonType)
            {
                case ETSButtonType.Medium:
                    bigPen = new Pen(this.ForeColor);
                    g.DrawLine(bigPen, (this.Width - 5) / 2, 53, (this.Width + 5) / 2, 53);
                    g.DrawLine(bigPen, (this.Width - 3) / 2, 54, (this.Width + 3) / 2, 54);
                    g.DrawLine(bigPen, (this.Width - 1) / 2, 55, (this.Width + 1) / 2, 55);
                    bigPen.Dispose();
                    break;
                case ETSButtonType.Small:
                // Both 22-pixel-high types draw the same triangle at rows 10 to 12, within the
                // last 10 pixels of the width, which is the space setButtonSize adds for a
                // drop-down.
                case ETSButtonType.None:
                    smallPen = new Pen(this.ForeColor);
                    g.DrawLine(smallPen, this.Width - 10, 10, this.Width - 5, 10);
                    g.DrawLine(smallPen, this.Width - 9, 11, this.Width - 6, 11);
                    g.DrawLine(smallPen, this.Width - 8, 12, this.Width - 7, 12);
                    smallPen.Dispose();
                    break;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The cached thumbnail is released here, because the TSImage setter is the only other
            // place that frees it.
            if (disposing && tsThumb != null)
            {
                tsThumb.Dispose();
                tsThumb = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
