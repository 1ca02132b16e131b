/*
 * Hosts four CoordinateItem child controls in a row and draws a title, an underline and a
 * clickable text label across the top. Public properties forward stock status strings and PMCData
 * counts to each child. When a child reports a selection, its handler stamps a fixed
 * CoorStockStatus on the args (item 1 OverFlow, 2 Enough, 3 Safe, 4 Less), re-raises
 * SelectedCoordinateItemEvent and clears the selection on the other three. Hovering over the
 * label's rectangle recolors it and changes the cursor, and a press there raises TSRefleshEvent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.IM.Enums;

namespace ZalveZa.IM.PMC
{
    public class CoordinateCollection : UserControl
    {
        /// <summary>
        /// PaintStock draws this at (5, 4). The setter invalidates the control so a new title is
        /// repainted at once.
        /// </summary>
        private string _title
            ;
        public string TSTitle
        {
            get { return _title; }
            set { _title = value; this.Invalidate(); }
        }

        /// <summary>
        /// Not stored here: the value lives only in child 1, and no repaint of this control is
        /// requested.
        /// </summary>
        public string TSStockStatus1
        {
            get { return m_CoordinateItem1.TSStockStatus; }
            set { m_CoordinateItem1.TSStockStatus = value; }
        }

        public string TSStockStatus2
        {
            get { return m_CoordinateItem2.TSStockStatus; }
            set { m_CoordinateItem2.TSStockStatus = value; }
        }

        public string TSStockStatus3
        {
            get { return m_CoordinateItem3.TSStockStatus; }
            set { m_CoordinateItem3.TSStockStatus = value; }
        }

        public string TSStockStatus4
        {
            get { return m_CoordinateItem4.TSStockStatus; }
            set { m_CoordinateItem4.TSStockStatus = value; }
        }

        private PMCData _pmcData1;
        /// <summary>
        /// Only a non-null value copies JobLength, GlassLength and FittingLength into child 1's
        /// material, glass and fitting counts. Assigning null stores null, but child 1 keeps
        /// showing the last counts it was given.
        /// </summary>
        public PMCData TSPMCData1
        {
            get { return _pmcData1; }
            set
            {
                if (value != null)
                {
                    m_CoordinateItem1.TSMeterialCount = value.JobLength;
                    m_CoordinateItem1.TSGlassCount = value.GlassLength;
                    m_CoordinateItem1.TSFittingCount = value.FittingLength;
                }

                _pmcData1 = value;
            }
        }

        private PMCData _pmcData2;
        public PMCData TSPMCData2
        {
            get { return _pmcData2; }
            set
            {
                if (value != null)
                {
                    m_CoordinateItem2.TSMeterialCount = value.JobLength;
                    m_CoordinateItem2.TSGlassCount = value.GlassLength;
                    m_CoordinateItem2.TSFittingCount = value.FittingLength;
                }

                _pmcData2 = value;
            }
        }

        private PMCData _pmcData3;
        public PMCData TSPMCData3
        {
            get { return _pmcData3; }
            set
            {
                if (value != null)
                {
                    m_CoordinateItem3.TSMeterialCount = value.JobLength;
                    m_CoordinateItem3.TSGlassCount = value.GlassLength;
                    m_CoordinateItem3.TSFittingCount = value.FittingLength;
                }

                _pmcData3 = value;
            }
        }

        private PMCData _pmcData4;
        public PMCData TSPMCData4
        {
            get { return _pmcData4; }
            set
            {
                if (value != null)
                {
                    m_CoordinateItem4.TSMeterialCount = value.JobLength;
                    m_CoordinateItem4.TSGlassCount = value.GlassLength;
                    m_CoordinateItem4.TSFittingCount = value.FittingLength;
                }

                _pmcData4 = value;
            }
        }

        /// <summary>
        /// Clears the selection state on all four children, from item 4 down to item 1.
        /// </summary>
        public void TSSelectItemTypeNone()
        {
            m_CoordinateItem4.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem3.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem2.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem1.TSSelectItemType = SelectItemType.None;
        }

        /// <summary>
        /// Raised from OnMouseDown with the MouseEventArgs passed as plain EventArgs.
        /// </summary>
        public event EventHandler TSRefleshEvent;
        public event SelectedCoordinateItemHandler SelectedCoordinateItemEvent;

        /// <summary>
        /// Shared by PaintLabel and the mouse handlers: DarkRed while the pointer is over the
        /// label, SteelBlue otherwise.
        /// </summary>
        private Color _refleshColor = Color.SteelBlue;
        private IContainer components;
        private CoordinateItem m_CoordinateItem2;
        private CoordinateItem m_CoordinateItem1;
        private CoordinateItem m_CoordinateItem3;
        private CoordinateItem m_CoordinateItem4;

        /// <summary>
        /// InitializeComponent must run first because it creates the four children; subscribing
        /// before it would dereference null fields. Each later BackColor change goes through
        /// OnBackColorChanged, which copies the color to the children.
        /// </summary>
        public CoordinateCollection()
        {
            InitializeComponent();
            this.BackColor = ZalveZa.Styles.CustomStyle.ColorAppBack;

            // Reduces flicker, since the mouse handlers call Invalidate on every pointer move.
            SetStyle(ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.AllPaintingInWmPaint, true);
            m_CoordinateItem1.SelectedCoordinateItemEvent +=
                new SelectedCoordinateItemHandler(m_CoordinateItem1_SelectedCoordinateItemEvent);
            m_CoordinateItem2.SelectedCoordinateItemEvent +=
                new SelectedCoordinateItemHandler(m_CoordinateItem2_SelectedCoordinateItemEvent);
            m_CoordinateItem3.SelectedCoordinateItemEvent +=
                new SelectedCoordinateItemHandler(m_CoordinateItem3_SelectedCoordinateItemEvent);
            m_CoordinateItem4.SelectedCoordinateItemEvent +=
                new SelectedCoordinateItemHandler(m_CoordinateItem4_SelectedCoordinateItemEvent);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Draws onto e.Graphics, with the title and its underline first and the label after them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            BufferedGraphics bufferGraphics = BufferedGraphicsManager.Current.Allocate(e.Graphics, e.ClipRectangle);
            bufferGraphics.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            bufferGraphics.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

            this.PaintStock(e.Graphics);
            this.PaintLabel(e.Graphics);
        }

        /// <summary>
        /// The underline runs at y = 18 from x = 5 to Width - 10, so with the default width of 331
        /// it ends at 321. The children start at y = 20, so the line sits just above them.
        /// </summary>
        private void PaintStock(Graphics e)
        {
            Font font;
            SolidBrush titleBrush;

            font = new Font("宋体", 10, FontStyle.Bold);
            titleBrush = new SolidBrush(Color.SteelBlue);

            e.DrawString(_title, font, titleBrush, new PointF(5, 4));
            e.DrawLine(new Pen(Brushes.SteelBlue), new Point(5, 18), new Point(this.Width - 10, 18));
        }

        /// <summary>
        /// The text origin (Width - 50, 4) is the same point used for the hit rectangle in
        /// OnMouseMove and OnMouseDown. Moving the label means changing all three places.
        /// </summary>
        private void PaintLabel(Graphics e)
        {
            Font font;
            SolidBrush brush;

            font = new Font("宋体", 9, FontStyle.Regular);

            brush = new SolidBrush(_refleshColor);
            e.DrawString("刷新", font, brush, new PointF(this.Width - 50, 4));
        }

        /// <summary>
        /// Keeps the four children on the same background as this control.
        /// </summary>
        protected override void OnBackColorChanged(System.EventArgs e)
        {
            base.OnBackColorChanged(e);
            m_CoordinateItem1.BackColor = this.BackColor;
            m_CoordinateItem2.BackColor = this.BackColor;
            m_CoordinateItem3.BackColor = this.BackColor;
            m_CoordinateItem4.BackColor = this.BackColor;
        }

        /// <summary>
        /// The status is written into the args only when a listener exists, and the args are then
        /// forwarded with the original sender. The other three items are cleared in either case,
        /// and the item that raised the event keeps its own selection.
        /// </summary>
        private void m_CoordinateItem1_SelectedCoordinateItemEvent(object sender,
            CoordinateItemArgs e)
        {
            if (this.SelectedCoordinateItemEvent != null)
            {
                e.ECoorStockStatus = CoorStockStatus.OverFlow;
                this.SelectedCoordinateItemEvent(sender, e);
            }

            m_CoordinateItem4.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem3.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem2.TSSelectItemType = SelectItemType.None;
        }

        /// <summary>
        /// Same pattern as item 1, but stamps Enough and clears items 1, 3 and 4.
        /// </summary>
        private void m_CoordinateItem2_SelectedCoordinateItemEvent(object sender,
            CoordinateItemArgs e)
        {
            if (this.SelectedCoordinateItemEvent != null)
            {
                e.ECoorStockStatus = CoorStockStatus.Enough;
                this.SelectedCoordinateItemEvent(sender, e);
            }

            m_CoordinateItem1.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem4.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem3.TSSelectItemType = SelectItemType.None;
        }

        /// <summary>
        /// Stamps Safe and clears items 1, 2 and 4.
        /// </summary>
        private void m_CoordinateItem3_SelectedCoordinateItemEvent(object sender,
            CoordinateItemArgs e)
        {
            if (this.SelectedCoordinateItemEvent != null)
            {
                e.ECoorStockStatus = CoorStockStatus.Safe;
                this.SelectedCoordinateItemEvent(sender, e);
            }

            m_CoordinateItem1.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem4.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem2.TSSelectItemType = SelectItemType.None;
        }

        /// <summary>
        /// Stamps Less and clears items 1, 2 and 3.
        /// </summary>
        private void m_CoordinateItem4_SelectedCoordinateItemEvent(object sender,
            CoordinateItemArgs e)
        {
            if (this.SelectedCoordinateItemEvent != null)
            {
                e.ECoorStockStatus = CoorStockStatus.Less;
                this.SelectedCoordinateItemEvent(sender, e);
            }

            m_CoordinateItem1.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem3.TSSelectItemType = SelectItemType.None;
            m_CoordinateItem2.TSSelectItemType = SelectItemType.None;
        }

        /// <summary>
        /// Hit test is a 30x10 rectangle at (Width - 50, 4). With width 331 it covers x 281 to 310
        /// and y 4 to 13, because Contains excludes the right and bottom edges. Both branches
        /// invalidate, so every pointer move causes a repaint.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);

            Rectangle refleshRect = new Rectangle(new Point(this.Width - 50, 4),
                new Size(30, 10));
            if (refleshRect.Contains(new Point(e.X, e.Y)))
            {
                _refleshColor = Color.DarkRed;

                this.Cursor = Cursors.Hand;
                this.Invalidate();
            }
            else
            {
                _refleshColor = Color.SteelBlue;

                this.Cursor = Cursors.Default;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Resets the label color so it does not stay highlighted when the pointer leaves from
        /// inside the label area.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            _refleshColor = Color.SteelBlue;

            this.Invalidate();
        }

        /// <summary>
        /// Uses the same rectangle as OnMouseMove, and a press with any mouse button inside it
        /// raises the event.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);

            Rectangle refleshRect = new Rectangle(new Point(this.Width - 50, 4),
                new Size(30, 10));
            if (refleshRect.Contains(new Point(e.X, e.Y)))
            {
                if (this.TSRefleshEvent != null)
                    this.TSRefleshEvent(this, e);
            }
        }

        /// <summary>
        /// Releases the components container. The base call then disposes the control itself,
        /// including the children in its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the four 76x90 children at y = 20 and x = 7, 87, 167 and 247, a step of 80
        /// pixels. Items 1 to 4 are colored CornflowerBlue, ForestGreen, Goldenrod and IndianRed,
        /// and each starts with counts of "0".
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CoordinateItem4 = new ZalveZa.IM.PMC.CoordinateItem();
            this.m_CoordinateItem3 = new ZalveZa.IM.PMC.CoordinateItem();
            this.m_CoordinateItem2 = new ZalveZa.IM.PMC.CoordinateItem();
            this.m_CoordinateItem1 = new ZalveZa.IM.PMC.CoordinateItem();
            this.SuspendLayout();
            // 
            // m_CoordinateItem4
            // 
            this.m_CoordinateItem4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_CoordinateItem4.Location = new System.Drawing.Point(247, 20);
            this.m_CoordinateItem4.Name = "coorItem4Less";
            this.m_CoordinateItem4.Size = new System.Drawing.Size(76, 90);
            this.m_CoordinateItem4.TabIndex = 3;
            this.m_CoordinateItem4.TSColorRectHeight = 30;
            this.m_CoordinateItem4.TSControlColor = System.Drawing.Color.IndianRed;
            this.m_CoordinateItem4.TSFittingCount = "0";
            this.m_CoordinateItem4.TSGlassCount = "0";
            this.m_CoordinateItem4.TSMeterialCount = "0";
            this.m_CoordinateItem4.TSStockStatus = "";
            // 
            // m_CoordinateItem3
            // 
            this.m_CoordinateItem3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_CoordinateItem3.Location = new System.Drawing.Point(167, 20);
            this.m_CoordinateItem3.Name = "coorItem4Safe";
            this.m_CoordinateItem3.Size = new System.Drawing.Size(76, 90);
            this.m_CoordinateItem3.TabIndex = 2;
            this.m_CoordinateItem3.TSColorRectHeight = 30;
            this.m_CoordinateItem3.TSControlColor = System.Drawing.Color.Goldenrod;
            this.m_CoordinateItem3.TSFittingCount = "0";
            this.m_CoordinateItem3.TSGlassCount = "0";
            this.m_CoordinateItem3.TSMeterialCount = "0";
            this.m_CoordinateItem3.TSStockStatus = "";
            // 
            // m_CoordinateItem2
            // 
            this.m_CoordinateItem2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_CoordinateItem2.Location = new System.Drawing.Point(87, 20);
            this.m_CoordinateItem2.Name = "coorItem4Enough";
            this.m_CoordinateItem2.Size = new System.Drawing.Size(76, 90);
            this.m_CoordinateItem2.TabIndex = 1;
            this.m_CoordinateItem2.TSColorRectHeight = 30;
            this.m_CoordinateItem2.TSControlColor = System.Drawing.Color.ForestGreen;
            this.m_CoordinateItem2.TSFittingCount = "0";
            this.m_CoordinateItem2.TSGlassCount = "0";
            this.m_CoordinateItem2.TSMeterialCount = "0";
            this.m_CoordinateItem2.TSStockStatus = "";
            // 
            // m_CoordinateItem1
            // 
            this.m_CoordinateItem1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_CoordinateItem1.Location = new System.Drawing.Point(7, 20);
            this.m_CoordinateItem1.Name = "coorItem4OverFlow";
            this.m_CoordinateItem1.Size = new System.Drawing.Size(76, 90);
            this.m_CoordinateItem1.TabIndex = 0;
            this.m_CoordinateItem1.TSColorRectHeight = 30;
            this.m_CoordinateItem1.TSControlColor = System.Drawing.Color.CornflowerBlue;
            this.m_CoordinateItem1.TSFittingCount = "0";
            this.m_CoordinateItem1.TSGlassCount = "0";
            this.m_CoordinateItem1.TSMeterialCount = "0";
            this.m_CoordinateItem1.TSStockStatus = "";
            // 
            // CoordinateCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_CoordinateItem4);
            this.Controls.Add(this.m_CoordinateItem3);
            this.Controls.Add(this.m_CoordinateItem2);
            this.Controls.Add(this.m_CoordinateItem1);
            this.Name = "CoordinateCollection";
            this.Size = new System.Drawing.Size(331, 112);
            this.ResumeLayout(false);
        }

    };
}
