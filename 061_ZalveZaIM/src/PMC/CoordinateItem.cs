/*
 * A Windows Forms control that paints a small card: three clickable text rows showing
 * TSMeterialCount, TSGlassCount and TSFittingCount, a filled colour band near the bottom, and
 * TSStockStatus centred beneath it. Every property setter calls Invalidate, so any change repaints
 * the card. During painting, DrawSelectItem records each row's hit rectangle. The mouse handlers
 * test the pointer against those rectangles, so hit testing always follows the layout of the last
 * paint. Hovering turns a row red, and pressing on a row raises SelectedCoordinateItemEvent and
 * marks that row as selected, which paints it dark red.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.IM.Enums;
using System.Drawing.Drawing2D;

namespace ZalveZa.IM.PMC
{
    public class CoordinateItem : UserControl
    {
        private Color _controlColor;
        private string _stockStatus;

        private string _materialCount;
        private string _glassCount;
        private string _fittingCount;
        /// <summary>
        /// Height in pixels reserved at the bottom for the colour band and the status text; the
        /// three rows share whatever height is left above it.
        /// </summary>
        private int _colorRectHeight = 30;
        private SelectItemType _selectItemType;

        private Graphics _graphics;

        /// <summary>
        /// Set only by DrawSelectItem; until the first paint they are empty rectangles, which
        /// contain no point, so mouse events before then match no row.
        /// </summary>
        private Rectangle rectSelectedMeterial;
        private Rectangle rectSelectedGlass;
        private Rectangle rectSelectedFitting;

        #region 属性声明区

        /// <summary>
        /// Used both for the bottom band and for the stock status text.
        /// </summary>
        public Color TSControlColor
        {
            get
            {
                return _controlColor;
            }
            set
            {
                _controlColor = value;
                this.Invalidate();
            }
        }

        public string TSStockStatus
        {
            get
            {
                return _stockStatus;
            }
            set
            {
                _stockStatus = value;
                this.Invalidate();
            }
        }

        public string TSMeterialCount
        {
            get
            {
                return _materialCount;
            }
            set
            {
                _materialCount = value;
                this.Invalidate();
            }
        }

        public string TSGlassCount
        {
            get
            {
                return _glassCount;
            }
            set
            {
                _glassCount = value;
                this.Invalidate();
            }
        }

        public string TSFittingCount
        {
            get
            {
                return _fittingCount;
            }
            set
            {
                _fittingCount = value;
                this.Invalidate();
            }
        }

        public int TSColorRectHeight
        {
            get
            {
                return _colorRectHeight;
            }
            set
            {
                _colorRectHeight = value;
                this.Invalidate();
            }
        }

        public SelectItemType TSSelectItemType
        {
            get
            {
                return _selectItemType;
            }
            set
            {
                _selectItemType = value;
                this.Invalidate();
            }
        }
        #endregion

        #region 事件声明区

        public event SelectedCoordinateItemHandler SelectedCoordinateItemEvent;

        #endregion

        #region 构造函数
        public CoordinateItem()
        {
            InitializeComponent();

            // Double-buffers painting to cut flicker, which matters because every mouse move over
            // the control invalidates it.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion

        #region 重写原生消息方法区

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            BufferedGraphicsContext _bufferedGraphicsContext = BufferedGraphicsManager.Current;
            BufferedGraphics _bufferedGraphics = _bufferedGraphicsContext.Allocate(e.Graphics, e.ClipRectangle);

            _bufferedGraphics.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            _bufferedGraphics.Graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
            _bufferedGraphics.Dispose();

            _graphics = e.Graphics;

            // The band is drawn before the rows, which DrawSelectItem both paints and turns into
            // fresh hit rectangles, and the status text comes last.
            this.DrawColorRect(e.Graphics);

            this.DrawSelectItem(e.Graphics);

            this.DrawStockStatus(e.Graphics);
        }

        /// <summary>
        /// The three rows do not overlap, so at most one hover colour turns red at a time, and the
        /// cursor becomes a hand over any row.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            bool isOverLink = false;

            if (rectSelectedMeterial.Contains(new Point(e.X, e.Y)))
            {
                _horzColor = Color.Red;
                isOverLink = true;
            }
            else
            {
                _horzColor = Color.SteelBlue;
            }

            if (rectSelectedGlass.Contains(new Point(e.X, e.Y)))
            {
                _verColor = Color.Red;
                isOverLink = true;
            }
            else
            {
                _verColor = Color.SteelBlue;
            }

            if (rectSelectedFitting.Contains(new Point(e.X, e.Y)))
            {
                _extColor = Color.Red;
                isOverLink = true;
            }
            else
            {
                _extColor = Color.SteelBlue;
            }

            // Repaints on every move, even when no colour changed, so DrawSelectItem picks up the
            // new hover colours.
            this.Invalidate();

            if (isOverLink)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Without this reset, a row hovered when the pointer left the control would stay red.
            _horzColor = Color.SteelBlue;
            _verColor = Color.SteelBlue;
            _extColor = Color.SteelBlue;

            this.Invalidate();
        }

        /// <summary>
        /// The handler is invoked before TSSelectItemType changes, so subscribers still see the
        /// previous selection. When nothing is subscribed, the selection is not changed at all.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (rectSelectedMeterial.Contains(new Point(e.X, e.Y)))
            {
                if (SelectedCoordinateItemEvent != null)
                {
                    CoordinateItemArgs _itemArgs = new CoordinateItemArgs(CoorItemType.Meterial);
                    SelectedCoordinateItemEvent(this, _itemArgs);
                    TSSelectItemType = SelectItemType.Meterial;
                }
            }

            if (rectSelectedGlass.Contains(new Point(e.X, e.Y)))
            {
                if (SelectedCoordinateItemEvent != null)
                {
                    CoordinateItemArgs _itemArgs = new CoordinateItemArgs(CoorItemType.Glass);
                    SelectedCoordinateItemEvent(this, _itemArgs);
                    TSSelectItemType = SelectItemType.Glass;
                }
            }

            if (rectSelectedFitting.Contains(new Point(e.X, e.Y)))
            {
                if (SelectedCoordinateItemEvent != null)
                {
                    CoordinateItemArgs _itemArgs = new CoordinateItemArgs(CoorItemType.Fitting);
                    SelectedCoordinateItemEvent(this, _itemArgs);
                    TSSelectItemType = SelectItemType.Fitting;
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }
        #endregion

        /// <summary>
        /// Splits the space above the band into three equal rows. With the default 104x147 size and
        /// a band height of 30, rectHeight is (147-30)/3 = 39. The rows start at y = 39/2-5 = 14,
        /// 53 and 92, and each hit rectangle is 104-2*5 = 94 wide and 39 tall. Each rectangle ends
        /// exactly where the next begins.
        /// </summary>
        private void DrawSelectItem(Graphics _g)
        {
            int rectWidth=0;
            int rectHeight=0;
            Font font=null;
            string strMeterialCount="";
            string strGlassCount="";
            string strFittingCount="";
            Color horzColor=_horzColor;
            Color verColor=_verColor;
            Color extColor=_extColor;

            rectWidth=5;
            rectHeight=(this.Height-this.TSColorRectHeight)/3;

            // The selected row's dark red overrides its hover colour, so a selected row stays dark
            // red even while hovered.
            if (this.TSSelectItemType == SelectItemType.Meterial)
            {
                horzColor = Color.DarkRed;
            }
            else if (this.TSSelectItemType == SelectItemType.Glass)
            {
                verColor = Color.DarkRed;
            }
            else if (this.TSSelectItemType == SelectItemType.Fitting)
            {
                extColor = Color.DarkRed;
            }

            font=new Font("宋体", 10, FontStyle.Bold);
            // The count properties must be non-null before the first paint, because ToString is
            // called on each of them.
            strMeterialCount = "型材： " + this.TSMeterialCount.ToString();
            using (SolidBrush textBrush = new SolidBrush(horzColor))
                _g.DrawString(strMeterialCount, font, textBrush, new PointF((float)rectWidth, (float)(rectHeight / 2 - 5)));

            // The hit rectangle is rebuilt on every paint, so resizing the control or changing
            // TSColorRectHeight moves the clickable areas with the text.
            rectSelectedMeterial = new Rectangle(rectWidth, rectHeight / 2 - 5, this.Width - 2 * rectWidth, rectHeight);

            strGlassCount = "玻璃： " + this.TSGlassCount.ToString();
            using (SolidBrush textBrush = new SolidBrush(verColor))
                _g.DrawString(strGlassCount, font, textBrush, new PointF((float)rectWidth, (float)(rectHeight + rectHeight / 2 - 5)));

            rectSelectedGlass = new Rectangle(rectWidth, rectHeight + rectHeight / 2 - 5, this.Width - 2 * rectWidth, rectHeight);

            strFittingCount = "配件： " + this.TSFittingCount.ToString();
            using (SolidBrush textBrush = new SolidBrush(extColor))
                _g.DrawString(strFittingCount, font, textBrush, new PointF((float)rectWidth, (float)(rectHeight * 2 + rectHeight / 2 - 5)));

            rectSelectedFitting = new Rectangle(rectWidth, rectHeight * 2 + rectHeight / 2 - 5, this.Width - 2 * rectWidth, rectHeight);
            font.Dispose();
        }

        /// <summary>
        /// The band starts TSColorRectHeight pixels above the bottom and is 20 pixels shorter than
        /// that, which leaves the bottom strip for the status text. With the defaults it spans y =
        /// 117 to 127, and it is inset 2 pixels on each side.
        /// </summary>
        private void DrawColorRect(Graphics _g)
        {
            int rectWidth=0;
            Rectangle rectColor = new Rectangle();
            SolidBrush brush = null;

            rectWidth = this.Width;

            rectColor = new Rectangle(2, this.Height - this.TSColorRectHeight, rectWidth-4, this.TSColorRectHeight-20);

            // The outline and the fill use the same colour, so the outline only adds the one-pixel
            // edge that FillRectangle leaves undrawn.
            using (Pen pen = new Pen(_controlColor))
                _g.DrawRectangle(pen, rectColor);

            brush = new SolidBrush(_controlColor);
            _g.FillRectangle(brush, rectColor);
            brush.Dispose();
        }

        private void DrawStockStatus(Graphics _g)
        {
            Font font = null;
            font = new Font("宋体", 9, FontStyle.Bold);
            // The text is measured so it can be centred horizontally: x is (Width - text width)/2.
            // It sits 16 pixels above the bottom edge, which is y = 131 at the default height,
            // below the band.
            SizeF _fontSize = _g.MeasureString(_stockStatus, font);
            Brush brush=new SolidBrush(_controlColor);
            _g.DrawString(_stockStatus, font, brush, new PointF(((this.Width - _fontSize.Width) / 2), (this.Height - 16)));
            brush.Dispose();
            font.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region //闪动的超级连接区

        /// <summary>
        /// Hover colours read by DrawSelectItem. OnMouseMove switches each one between SteelBlue
        /// and Red, and OnMouseLeave resets all three.
        /// </summary>
        private Color _horzColor = Color.SteelBlue;               //型材字体颜色
        private Color _verColor = Color.SteelBlue;                //玻璃字体颜色
        private Color _extColor = Color.SteelBlue;                //配件字体颜色

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The default 104x147 size set here is the one used in the layout examples above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CoordinateItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Name = "CoordinateItem";
            this.Size = new System.Drawing.Size(104, 147);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
