/*
 * Draws and drives a horizontal tab strip as an owner-painted WinForms control. Pages are kept in
 * an ordered list alongside a per-page cache of measured header widths, and every paint, hit test
 * and scroll step walks that list from the left edge shifted by a scroll offset. Adding,
 * inserting, removing or renaming a page refreshes the width cache and the summed length. That
 * length decides whether the strip overflows and whether scroll arrows appear beside the close and
 * close-all buttons on the right. Mouse moves track which tab or button is under the pointer and
 * repaint only what changed, while left clicks select a tab, raise close requests or scroll.
 */
#region Using Directives


using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using ZalveZa;
using ZalveZa.Helper;
using ZalveZa.Styles;


#endregion

namespace ZalveZa.UIBase_Perm.MenuTab
{
    /// <summary>
    /// Closing is only requested through events: the control raises CloseTab, CloseTabClicked and
    /// CloseAllTabClicked and leaves removing pages to their handlers.
    /// </summary>
    public class AppTabControl : Control
    {
        #region Event Terms


        /// <summary>
        /// 选中Tab改变事件。
        /// </summary>
        /// <remarks>
        /// 此事件在设置SelectedIndex属性之后触发。
        /// </remarks>
        public event EventHandler SelectedIndexChanged;


        /// <summary>
        /// 关闭Tab事件，在点击关闭Tab时触发。
        /// </summary>
        public event EventHandler CloseTabClicked;


        /// <summary>
        /// 关闭所有Tab事件，在点击关闭所有Tab按钮时触发。
        /// </summary>
        public event EventHandler CloseAllTabClicked;


        /// <summary>
        /// 关闭特定Tab事件，在点击关闭特定Tab的按钮时触发。
        /// </summary>
        public event AppTabCloseEventHandler CloseTab;


        #endregion

        #region Field Terms

        /// <summary>
        /// The ordered list that every index in the control refers to; SelectedIndex, the hover
        /// index and _startIndex are all positions in it. GetTabPageList hands out this same list,
        /// not a copy.
        /// </summary>
        private List<TabPage> _pages;

        /// <summary>
        /// Wrapper created with a reference back to this control. Reads in this class go through it
        /// (indexer, Count, IndexOf), while the internal insert, add and remove methods below write
        /// straight to _pages.
        /// </summary>
        private AppTabPageCollection _tabPages;

        /// <summary>
        /// 选中的Tab索引。
        /// </summary>
        private int _tabSelectIndex;

        /// <summary>
        /// 执行左右移动命令后的X偏移量。
        /// </summary>
        private int _offset;

        /// <summary>
        /// 开始显示的Tab标签的索引。
        /// </summary>
        private int _startIndex;

        /// <summary>
        /// Tab标签所占的总长度。
        /// </summary>
        private int _length;

        /// <summary>
        /// 是否已达到控件容纳上限。
        /// </summary>
        private bool _isLenMax;

        /// <summary>
        /// 鼠标正在移动的Tab索引。
        /// </summary>
        private int _tabHoverIndex;

        /// <summary>
        /// 鼠标是否位于Tab的关闭按钮上。
        /// </summary>
        private bool _isTabCloseHover;

        /// <summary>
        /// 鼠标正在移动的按钮区域。
        /// </summary>
        private HitArea _tabHoverArea;

        /// <summary>
        /// 是否绘制右侧的控制按钮。
        /// </summary>
        public bool CanClose;

        /// <summary>
        /// 不能关闭的Tab名称集合。
        /// </summary>
        public List<string> ListNoCloseTab;


        /// <summary>
        /// Header width per page, measured from its Text plus 24 pixels of padding. Hit tests,
        /// scrolling and InitLen read widths from here, while DrawCtrl measures again on each
        /// paint. An entry must exist for every page before InitLen runs, or the dictionary lookup
        /// throws.
        /// </summary>
        private Dictionary<TabPage, int> _tabPagesWidth;

        /// <summary>
        /// Designer container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Nested Types

        /// <summary>
        /// 鼠标所在的按钮区域。
        /// </summary>
        private enum HitArea
        {
            /// <summary>
            /// Null means the pointer is over none of the strip buttons. GetMouseArea tests Close,
            /// CloseAll, Left and Right in that order and returns the first hit.
            /// </summary>
            Null = 0,
            Left = 1,
            Right = 2,
            Close = 3,
            CloseAll = 4
        }

        #endregion

        #region Constructors


        /// <summary>
        /// 创建一个新的Tab控件。
        /// </summary>
        public AppTabControl()
            : base()
        {
            this._pages = new List<TabPage>();

            // -1 for the selection and the hover index means no tab. While nothing is selected,
            // SelectedTab returns null and the bottom border line is drawn unbroken.
            this._tabSelectIndex = -1;

            this._tabHoverIndex = -1;

            this._tabPagesWidth = new Dictionary<TabPage, int>();

            // Double buffering keeps the full repaint in OnPaint, which runs on many hover
            // changes, from flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.InitializeComponent();

            this.CanClose = true;

            this.ListNoCloseTab = new List<string>();

            // Created after _pages and the width cache are in place.
            this._tabPages = new AppTabPageCollection(this);
        }


        #endregion

        #region Method TerMs

        /// <summary>
        /// 判断Tab是否允许关闭。
        /// </summary>
        private bool IsSys(int intTabHoverIndex, string HaverName)
        {
            // A negative index and index 0 are never closable, so the first tab always stays. With
            // no name list every other tab is closable; otherwise a tab is closable unless its
            // Text is in ListNoCloseTab, matched exactly by List.Contains. Example: with the list
            // {"Home"}, a tab at index 3 titled "Home" gets false.
            if (intTabHoverIndex <= 0)
            {
                return false;
            }

            if (this.ListNoCloseTab == null || this.ListNoCloseTab.Count <= 0)
            {
                return true;
            }

            return !this.ListNoCloseTab.Contains(HaverName);
        }
        #endregion

        #region Properties Terms


        /// <summary>
        /// 获取一个TabPage集合。
        /// </summary>
        public AppTabPageCollection TabPages
        {
            get
            {
                return this._tabPages;
            }
        }

        /// <summary>
        /// Gives internal callers the live list backing the control.
        /// </summary>
        internal List<TabPage> GetTabPageList()
        {
            return this._pages;
        }

        /// <summary>
        /// 获取Tab的总数。
        /// </summary>
        public int TabCount
        {
            get
            {
                return this._pages.Count;
            }
        }

        /// <summary>
        /// 获取或设置选中Tab的索引。
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public int SelectedIndex
        {
            get
            {
                return this._tabSelectIndex;
            }
            // No range check is made, so any value is stored. Invalidate runs only when the value
            // changes, but OnSelectedIndexChanged runs on every set, so assigning the current
            // index still raises SelectedIndexChanged and scrolls that tab into view.
            set
            {
                if( this._tabSelectIndex != value )
                {
                    this._tabSelectIndex = value;

                    this.Invalidate();
                }

                this.OnSelectedIndexChanged( EventArgs.Empty );
            }
        }

        /// <summary>
        /// 获取或设置选中的Tab。
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public TabPage SelectedTab
        {
            get
            {
                // An out-of-range index, including -1, yields null instead of throwing.
                if( this._pages.Count > this._tabSelectIndex && this._tabSelectIndex >= 0 )
                {
                    return this._pages[ this._tabSelectIndex ];
                }
                return null;
            }
            set
            {
                // idx is whatever TabPages.IndexOf returns for the page. The assignment is skipped
                // when idx already matches, so unlike SelectedIndex, reassigning the selected page
                // raises no event.
                int idx = this.TabPages.IndexOf( value );

                if( idx != this._tabSelectIndex )
                {
                    this.SelectedIndex = idx;
                }
            }
        }

        #endregion

        #region Method Terms


        /// <summary>
        /// Handlers see the new index before ShowSelectedTab adjusts the scroll position, so the
        /// strip may not yet show the tab while the event runs.
        /// </summary>
        private void OnSelectedIndexChanged( EventArgs e )
        {
            if( this.SelectedIndexChanged != null )
            {
                this.SelectedIndexChanged( this, e );
            }

            this.ShowSelectedTab();
        }

        /// <summary>
        /// Raised from the close button in the strip whether or not IsSys allows closing the
        /// selected tab; only that button's hover look depends on it.
        /// </summary>
        private void OnCloseTabClicked( EventArgs e )
        {
            if( this.CloseTabClicked != null )
            {
                this.CloseTabClicked( this, e );
            }
        }

        private void OnCloseAllTabClicked( EventArgs e )
        {
            if( this.CloseAllTabClicked != null )
            {
                this.CloseAllTabClicked( this, e );
            }
        }

        /// <summary>
        /// Carries the clicked tab's index; no page is removed here.
        /// </summary>
        private void OnCloseTab( AppTabCloseEventArgs e )
        {
            if( this.CloseTab != null )
            {
                this.CloseTab( this, e );
            }
        }

        /// <summary>
        /// The width is measured before the page joins the list, so InitLen finds a cache entry for
        /// it. TextChanged is hooked so that a rename remeasures the header. No repaint or
        /// repositioning is requested here.
        /// </summary>
        internal void InsertTabPage( int index, TabPage page )
        {
            this.InitTabPageWidth( page );

            page.TextChanged += new EventHandler( OnTextChanged );

            this._pages.Insert( index, page );

            // A page inserted at or before the selected one shifts the selection right, so the
            // same page stays selected.
            if( this._tabSelectIndex >= 0 && index <= this._tabSelectIndex )
            {
                this._tabSelectIndex += 1;
            }

            this.InitLen();
        }

        /// <summary>
        /// Appending leaves every existing index, including the selection, unchanged, so no
        /// adjustment is needed. As with insert, the width is cached before InitLen sums it.
        /// </summary>
        internal void AddTabPage( TabPage page )
        {
            this.InitTabPageWidth( page );

            page.TextChanged += new EventHandler( OnTextChanged );

            this._pages.Add( page );

            this.InitLen();
        }

        /// <summary>
        /// Looks up the position through TabPages and delegates; a negative result is stopped by
        /// the guard in RemoveTabPageAt.
        /// </summary>
        internal void RemoveTabPage( TabPage page )
        {
            int idx = this.TabPages.IndexOf( page );

            this.RemoveTabPageAt( idx );
        }

        internal void RemoveTabPageAt( int idx )
        {
            // Negative indexes are ignored. Indexes at or past TabCount are not checked and fail
            // in the list indexer.
            if( idx < 0 )
            {
                return;
            }

            TabPage TC = this._pages[ idx ];
            // Unsubscribing with a new delegate works because delegates to the same method on the
            // same instance compare equal.
            TC.TextChanged -= new EventHandler( OnTextChanged );

            if( this._tabPagesWidth.ContainsKey( TC ) )
            {
                this._tabPagesWidth.Remove( TC );
            }

            this._pages.RemoveAt( idx );

            // InitLen runs before the selection is adjusted because setting SelectedIndex leads
            // into ShowSelectedTab and MoveRec, which read _length.
            this.InitLen();

            // Removing a tab left of the selection moves the selected page down one slot, so the
            // index is decremented to keep the same page selected, and the setter raises
            // SelectedIndexChanged. Example: with tabs A, B, C and C selected at 2, removing A
            // makes SelectedIndex 1, still C.
            if( idx < this.SelectedIndex )
            {
                this.SelectedIndex = this.SelectedIndex - 1;
            }
            else if( idx == this.SelectedIndex )
            {
                // When the selected last tab is removed, the tab before it is selected, or -1 once
                // none are left. Otherwise the index now points at the next tab, which is
                // repainted and reported as the new selection.
                if( this._tabSelectIndex >= this.TabCount )
                {
                    // Example: with A, B, C and C selected at 2, removing C leaves a count of 2,
                    // so 2 >= 2 and B at index 1 becomes selected. Removing the only tab gives -1.
                    this.SelectedIndex = this.SelectedIndex - 1;
                }
                else
                {
                    this.Invalidate();
                    this.OnSelectedIndexChanged( EventArgs.Empty );
                }
            }
            else
            {
                // A removed tab to the right of the selection changes no index, so only a repaint
                // is needed.
                this.Invalidate();
            }

            // Runs last so the scroll position is corrected after the list has shrunk; it may pull
            // earlier tabs back into view.
            this.RePositionTabs();
        }

        private void OnTextChanged( object sender, EventArgs eventArgs )
        {
            // Only TabPage senders are handled. The header is remeasured, the total length and
            // overflow flag recomputed and the scroll position corrected before repainting.
            // Exceptions go to WinFunction.DealWithError instead of reaching the page that raised
            // TextChanged.
            try
            {
                TabPage page = sender as TabPage;

                if( page != null )
                {
                    this.InitTabPageWidth( page );
                    this.InitLen();
                    this.RePositionTabs();
                    this.Invalidate();
                }
            }
            catch( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        private void InitTabPageWidth( TabPage page )
        {
            int width;

            // Measures with a temporary Graphics from CreateGraphics, which is disposed in the
            // finally block.
            Graphics g = this.CreateGraphics();

            try
            {
                string str = page.Text;

                SizeF size = g.MeasureString( str, this.Font );

                // 24 pixels are added to the text width as header padding. Example: a text
                // measuring 40.7 pixels gives 40 + 24 = 64.
                width = ( int )size.Width + 14 + 10;

                // Remeasuring a page already present overwrites its entry, so a rename replaces
                // the width rather than adding a second one.
                if( this._tabPagesWidth.ContainsKey( page ) )
                {
                    this._tabPagesWidth[ page ] = width;
                }
                else
                {
                    this._tabPagesWidth.Add( page, width );
                }
            }
            finally
            {
                if( g != null )
                {
                    g.Dispose();
                }
            }
        }

        private void InitLen()
        {
            // Sums the cached widths of all pages, not only the visible ones; the strip overflows
            // when the sum exceeds Width - 107. Example: Width 500 leaves 393, so three tabs of
            // 150 (450 in all) set _isLenMax and bring up the scroll arrows.
            this._length = 0;

            for (int i = 0; i < this.TabPages.Count; i++)
            {
                this._length += this._tabPagesWidth[(TabPage)this.TabPages[i]];
            }

            if (this._length > this.Width - 107)
            {
                this._isLenMax = true;
            }
            else
            {
                this._isLenMax = false;
            }
        }

        #endregion

        #region Paint Tab Methods


        protected override void OnPaint( PaintEventArgs pe )
        {
            base.OnPaint( pe );

            // Any exception while drawing is discarded, so a failure leaves the rest of that paint
            // undone without notice.
            try
            {
                Graphics g = pe.Graphics;

                this.DrawCtrl( g );
            }
            catch
            {
            }

        }


        private void DrawCtrl( Graphics g )
        {
            // Tabs are drawn first, each clipped by PaintTabBg. The clip is then reset to the
            // whole control so the body fill, the border line and the buttons can paint anywhere.
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Color borderColor = CustomStyle.ColorTabBorder;

            //绘制标签
            #region Tab Code

            int x = 6 + this._offset;
            // lineLeft and lineRight bound the gap in the border at y 25 under the selected tab.
            // They stay 0 when nothing is selected, so the first line segment is empty and the
            // second spans the full width.
            int lineLeft = 0;
            int lineRight = 0;
            int btnWidth = this.GetTabNameBegin();
            int count = this.TabCount;
            int itemLen;
            string strText;
            Rectangle rect;

            for (int i = 0; i < count; i++)
            {
                strText = this.TabPages[i].Text;

                // Measured on each paint with the same 24-pixel padding as InitTabPageWidth, while
                // hit tests use the cached value.
                itemLen = (int)g.MeasureString(strText, this.Font).Width + 14 + 10;

                // Every tab occupies y 2 to 25, and its shape path may flare 6 pixels beyond this
                // rectangle on either side.
                rect = new Rectangle(x, 2, itemLen, 23);

                if (this.SelectedIndex == i)
                {
                    // The gap reaches 6 pixels past the rectangle to match the selected tab's
                    // flares. If the gap starts inside the button strip it collapses to the strip
                    // edge; if only its right end enters, that end is clamped. Example: Width 400
                    // and strip 58 with a tab at 320..380 give left 314 and right 386, clamped to
                    // 342.
                    lineLeft = rect.Left - 6;

                    lineRight = rect.Right + 6;

                    if (lineLeft > this.Width - btnWidth)
                    {
                        lineLeft = this.Width - btnWidth;

                        lineRight = this.Width - btnWidth;
                    }
                    else if (lineRight > this.Width - btnWidth)
                    {
                        lineRight = this.Width - btnWidth;
                    }
                }

                this.PaintTabBg(g, i, rect);

                x += itemLen;
            }

            #endregion

            //绘制底部色
            g.SetClip(new Rectangle(0, 0, this.Width, this.Height));

            using (Brush brush = new SolidBrush(CustomStyle.ColorAppBack))
            {
                // Fills from y 25 down to the bottom edge with the app background, covering
                // anything the tab gradients drew below the strip.
                g.FillRectangle(brush, 0, 25, this.Width, this.Height - 2 - 23);
            }

            using (Pen pen = new Pen(borderColor))
            {
                // The border is drawn in two pieces, leaving lineLeft..lineRight open so the
                // selected tab appears joined to the body.
                g.DrawLine(pen, new Point(0, 25), new Point(lineLeft, 25));

                g.DrawLine(pen, new Point(lineRight, 25), new Point(this.Width, 25));
            }

            // CanClose only controls painting. GetMouseArea and OnMouseClick do not read it, so
            // the button areas of the strip still respond to clicks.
            if (this.CanClose)
            {
                this.PaintButtons(g);
            }
        }


        private void PaintTabBg( Graphics g, int idx, Rectangle rect )
        {
            #region Draw Tab Bg

            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Clips to everything left of the button strip, so a tab scrolled under the buttons is
            // cut off there.
            int btnWidth = this.GetTabNameBegin();

            Rectangle clipRect = new Rectangle(0, 0, this.Width - btnWidth, this.Height);

            g.SetClip(clipRect);

            string strText = this.TabPages[idx].Text;

            //Get the path

            GraphicsPath path = this.GetTabShapePath(idx, rect);

            //Get the data

            Color borderColor = CustomStyle.ColorTabBorder;

            bool isCloseHover;

            // Hover is decided from the live mouse position at paint time, not from
            // _tabHoverIndex.
            bool isHover = this.IsMouseInTab(idx, rect, out isCloseHover);

            Color backColor;
            Color topColor;
            Color middleColor;

            // A selected tab uses its own colors whether hovered or not, which is why OnMouseMove
            // does not repaint a newly hovered selected tab.
            if (this.SelectedIndex == idx)
            {
                backColor = CustomStyle.ColorAppBack;

                topColor = CustomStyle.ColorTabSelectBackTop;

                middleColor = CustomStyle.ColorTabSelectBackMiddle;
            }
            else
            {
                if (isHover)
                {
                    backColor = CustomStyle.ColorTabUnSelectHotBack;

                    topColor = CustomStyle.ColorTabUnSelectHotBackTop;

                    middleColor = CustomStyle.ColorTabUnSelectHotBackMiddle;
                }
                else
                {
                    backColor = CustomStyle.ColorTabUnSelectBack;

                    topColor = CustomStyle.ColorTabUnSelectBackTop;

                    middleColor = CustomStyle.ColorTabUnSelectBackMiddle;
                }

                // Only unselected tabs get a closed outline. The selected tab's path is left open,
                // so DrawPath draws no bottom edge and the tab runs into the body.
                path.CloseFigure();
            }

            //Fill

            LinearGradientBrush topBrush = new LinearGradientBrush(new Point(rect.X, rect.Y),
                                                                   new Point(rect.X, rect.Y + 7),
                                                                   topColor,
                                                                   middleColor);

            try
            {
                // Two gradients are used: topColor to middleColor over the first 7 pixels, then
                // middleColor to backColor from y + 5 to the bottom. The fill rectangles reach 6
                // pixels past each side to cover the flares, and clipping to the path trims them
                // to the tab shape.
                LinearGradientBrush lgbRound = new LinearGradientBrush(new Point(rect.X, rect.Y + 5),
                                                                       new Point(rect.X, rect.Bottom),
                                                                       middleColor,
                                                                       backColor);

                try
                {
                    // Intersecting with the path narrows the current clip. It is restored to
                    // clipRect afterwards so the border and text are clipped only by the button
                    // strip.
                    g.SetClip(path, CombineMode.Intersect);

                    g.FillRectangle(topBrush, new Rectangle(rect.X - 6, rect.Y, rect.Width + 12, 7));

                    g.FillRectangle(lgbRound, new Rectangle(rect.X - 6, rect.Y + 6, rect.Width + 12, rect.Height - 6));

                    g.SetClip(clipRect);
                }
                finally
                {
                    if (lgbRound != null)
                    {
                        lgbRound.Dispose();
                    }
                }
            }
            finally
            {
                if (topBrush != null)
                {
                    topBrush.Dispose();
                }
            }

            //Border
            Pen pen = new Pen(borderColor);

            try
            {
                g.DrawPath(pen, path);
            }
            finally
            {
                if (pen != null)
                {
                    pen.Dispose();
                }
            }
            path.Dispose();

            // Closable tabs start their text at Left + 7, others at Left + 13.
            bool isCanClose = IsSys(idx, strText);

            int width;

            if (isCanClose)
            {
                width = rect.Left + 7;
            }
            else
            {
                width = rect.Left + 13;
            }

            //Draw the Tab text

            SolidBrush strbrush = new SolidBrush(Color.Black);

            try
            {
                // Centers the text vertically in the 23-pixel height, then moves it down 2 pixels.
                g.DrawString(strText, this.Font, strbrush, width, rect.Top + (23 - this.Font.Height) / 2 + 2);
            }
            finally
            {
                if (strbrush != null)
                {
                    strbrush.Dispose();
                }
            }

            //Draw the Close icon

            if (isCanClose)
            {
                // The cross spans 6 pixels from Right - 14. While the pointer is on the tab's
                // close box, a 12-pixel dark red circle is drawn behind the cross, which turns
                // white and thicker.
                Color crossColor = Color.Gray;

                float crossWidth = 1f;

                if (isCloseHover)
                {
                    crossColor = Color.White;

                    crossWidth = 2f;

                    SolidBrush brush = new SolidBrush(Color.DarkRed);

                    try
                    {
                        g.FillPie(brush, new Rectangle(rect.Right - 14 - 3, rect.Top + 6, 12, 12), 0f, 360f);
                    }
                    finally
                    {
                        if (brush != null)
                        {
                            brush.Dispose();
                        }
                    }
                }

                Pen tPen = new Pen(crossColor, crossWidth);

                try
                {
                    g.DrawLine(tPen, rect.Right - 14, rect.Top + 9, rect.Right - 14 + 6, rect.Top + 15);

                    g.DrawLine(tPen, rect.Right - 14 + 6, rect.Top + 9, rect.Right - 14, rect.Top + 15);
                }
                finally
                {
                    if (tPen != null)
                    {
                        tPen.Dispose();
                    }
                }
            }

            #endregion
        }

        private GraphicsPath GetTabShapePath(int idx, Rectangle rect)
        {
            // Builds the outline from bottom-left, along the top, to bottom-right. The figure is
            // left open, and callers close it when they need a filled or hit-testable shape.
            GraphicsPath path = new GraphicsPath();

            //左侧弧线
            if (idx == 0 || this.SelectedIndex == idx)
            {
                // The first tab and the selected tab flare outward from Left - 6 at the bottom,
                // overlapping the neighbor on the left. Other tabs curve inward from Left + 6 so
                // they sit behind that neighbor's edge.
                path.AddCurve(new Point[]
                {
                    new Point(rect.Left - 6, rect.Bottom),
                    new Point(rect.Left - 3, rect.Bottom - 2),
                    new Point(rect.Left, rect.Top + rect.Height / 2),
                    new Point(rect.Left + 3, rect.Top + 3),
                    new Point(rect.Left + 7, rect.Top)
                });
            }
            else
            {
                path.AddCurve(new Point[]
                {
                    new Point(rect.Left + 6, rect.Bottom),
                    new Point(rect.Left + 3, rect.Bottom - 3),
                    new Point(rect.Left, rect.Top + rect.Height / 2)
                });

                path.AddCurve(new Point[]
                {
                    new Point(rect.Left, rect.Top + rect.Height / 2),
                    new Point(rect.Left + 3, rect.Top + 3),
                    new Point(rect.Left + 7, rect.Top)
                });
            }

            //上方直线
            path.AddLine(new Point(rect.Left + 6, rect.Top), new Point(rect.Right - 6, rect.Top));

            //右侧弧线
            if (this.SelectedIndex - 1 == idx)
            {
                // The tab just left of the selection curves inward to Right - 6 so it does not
                // cover the selected tab's left flare. Example with three tabs and index 1
                // selected: tab 0 flares left and tucks right, tab 1 flares both sides, tab 2
                // tucks left and flares right.
                path.AddCurve(new Point[]
                {
                    new Point(rect.Right - 7, rect.Top),
                    new Point(rect.Right - 3, rect.Top + 3),
                    new Point(rect.Right, rect.Top + rect.Height / 2)
                });

                path.AddCurve(new Point[]
                {
                    new Point(rect.Right, rect.Top + rect.Height / 2),
                    new Point(rect.Right - 3, rect.Bottom - 2),
                    new Point(rect.Right - 6, rect.Bottom)
                });
            }
            else
            {
                // Every tab not directly left of the selection flares out to Right + 6 at the
                // bottom.
                path.AddCurve(new Point[]
                {
                    new Point(rect.Right - 7, rect.Top),
                    new Point(rect.Right - 3, rect.Top + 3),
                    new Point(rect.Right, rect.Top + rect.Height / 2),
                    new Point(rect.Right + 3, rect.Bottom - 3),
                    new Point(rect.Right + 6, rect.Bottom)
                });
            }

            return path;
        }

        #region Buttons

        private void PaintButtons(Graphics g)
        {
            // Close and close-all are always painted here; the scroll arrows only appear while the
            // tabs overflow, matching GetLeftButtonRect and GetRightButtonRect returning empty
            // otherwise.
            this.PaintCloseButton(g);

            this.PaintCloseAllButton(g);

            if (this._isLenMax)
            {
                this.PaintLeftButton(g);

                this.PaintRightButton(g);
            }
        }

        private void PaintLeftButton(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            int btnWidth = this.GetTabNameBegin();

            // Clipped to the button strip, and the button's square plus a 1-pixel margin is
            // cleared to BackColor before drawing.
            g.SetClip(new Rectangle(this.Width - btnWidth, 0, btnWidth, this.Height));

            Rectangle rect = this.GetLeftButtonRect();

            using (Brush bgBrush = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(bgBrush, new Rectangle(rect.Left - 1, rect.Top - 1, rect.Width + 2, rect.Height + 2));
            }

            Color hotColor = CustomStyle.ColorTabBorder;

            Color arrowColor;

            // Hover is read from the live mouse position. It shows a filled circle in the border
            // color with a white arrow; otherwise the arrow is near-black.
            if (this.GetMouseArea() == HitArea.Left)
            {
                arrowColor = Color.White;

                using (Brush hotBrush = new SolidBrush(hotColor))
                {
                    g.FillPie(hotBrush, rect, 0f, 360f);
                }
            }
            else
            {
                arrowColor = Color.FromArgb(10, 10, 10);
            }

            using (Brush arrowBrush = new SolidBrush(arrowColor))
            {
                GraphicsPath path = new GraphicsPath();

                // Triangle with its flat side on the right and its tip on the left, so it points
                // left.
                path.AddLines(new PointF[]
                {
                    new PointF((float)(rect.Right - 5), rect.Top + 1.5f),
                    new PointF((float)(rect.Right - 5), rect.Bottom - 1.5f),
                    new PointF((float)(rect.Left + 3), rect.Top + rect.Height / 2 - 0.6f)
                });

                g.FillPath(arrowBrush, path);
                path.Dispose();
            }
        }

        private void PaintRightButton(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            int btnWidth = this.GetTabNameBegin();

            g.SetClip(new Rectangle(this.Width - btnWidth, 0, btnWidth, this.Height));

            Rectangle rect = this.GetRightButtonRect();

            using (Brush bgBrush = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(bgBrush, new Rectangle(rect.Left - 1, rect.Top - 1, rect.Width + 2, rect.Height + 2));
            }

            Color hotColor = CustomStyle.ColorTabBorder;

            Color arrowColor;

            if (this.GetMouseArea() == HitArea.Right)
            {
                arrowColor = Color.White;

                using (Brush hotBrush = new SolidBrush(hotColor))
                {
                    g.FillPie(hotBrush, rect, 0f, 360f);
                }
            }
            else
            {
                arrowColor = Color.FromArgb(10, 10, 10);
            }

            using (Brush arrowBrush = new SolidBrush(arrowColor))
            {
                GraphicsPath path = new GraphicsPath();

                // Mirror of the left arrow: flat side on the left, tip on the right.
                path.AddLines(new PointF[]
                {
                    new PointF((float)(rect.Left + 5), rect.Top + 1.5f),
                    new PointF((float)(rect.Left + 5), rect.Bottom - 1.5f),
                    new PointF((float)(rect.Right - 3), rect.Top + rect.Height / 2 - 0.6f)
                });

                g.FillPath(arrowBrush, path);
                path.Dispose();
            }
        }

        private void PaintCloseButton(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            int btnWidth = this.GetTabNameBegin();

            g.SetClip(new Rectangle(this.Width - btnWidth, 0, btnWidth, this.Height));

            Rectangle rect = this.GetCloseButtonRect();

            using (Brush bgBrush = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(bgBrush, new Rectangle(rect.Left - 2, rect.Top - 2, rect.Width + 4, rect.Height + 4));
            }

            float penWidth = 1f;

            bool isCanClose = true;

            // The hover highlight depends on whether the selected tab may close, and with nothing
            // selected it counts as closable. A click still raises CloseTabClicked either way.
            int idx = this.SelectedIndex;

            if (idx >= 0)
            {
                isCanClose = this.IsSys(idx, this.TabPages[idx].Text);
            }

            Color crossColor;

            if (this.GetMouseArea() == HitArea.Close && isCanClose)
            {
                penWidth = 2f;

                crossColor = Color.White;

                using (Brush hotBrush = new SolidBrush(Color.DarkRed))
                {
                    g.FillPie(hotBrush, rect, 0f, 360f);
                }
            }
            else
            {
                crossColor = Color.FromArgb(40, 40, 40);
            }

            using (Pen pen = new Pen(crossColor, penWidth))
            {
                // Draws an 8-pixel cross inset 3 pixels inside the 14-pixel button.
                g.DrawLine(pen, rect.Left + 3, rect.Top + 3, rect.Left + 11, rect.Top + 11);

                g.DrawLine(pen, rect.Left + 11, rect.Top + 3, rect.Left + 3, rect.Top + 11);
            }
        }

        private void PaintCloseAllButton(Graphics g)
        {
            int btnWidth = this.GetTabNameBegin();

            g.SetClip(new Rectangle(this.Width - btnWidth, 0, btnWidth, this.Height));

            Rectangle rect = this.GetCloseAllButtonRect();

            Image img;

            // Picks the hot or normal image by hover and draws it at its natural size. The hit
            // area is sized from the normal image.
            if (this.GetMouseArea() == HitArea.CloseAll)
            {
                img = Sheet.Images.WinCloseAllHot;
            }
            else
            {
                img = Sheet.Images.WinCloseAll;
            }

            g.DrawImageUnscaled(img, rect.Location);
        }

        #endregion

        #region Tab Absolute Point

        private int GetTabNameBegin()
        {
            // Width reserved on the right for buttons: 58 pixels for close and close-all, 88 once
            // the scroll arrows are shown. Tabs, tab hit tests and the border gap stop at Width
            // minus this value, while overflow is tested against Width - 107.
            int width = 58;

            if (this._isLenMax)
            {
                width = 88;
            }

            return width;
        }

        private Rectangle GetLeftButtonRect()
        {
            // Returns Empty while there are no arrows. Rectangle.Empty contains no point, so
            // GetMouseArea never reports Left or Right then.
            if (!this._isLenMax)
            {
                return Rectangle.Empty;
            }

            // Left at Width - 82, right at Width - 65, close at Width - 48 and close-all at Width
            // - 28 all fall inside the 88-pixel strip.
            return new Rectangle(this.Width - 82, 7, 14, 14);
        }

        private Rectangle GetRightButtonRect()
        {
            if (!this._isLenMax)
            {
                return Rectangle.Empty;
            }

            return new Rectangle(this.Width - 65, 7, 14, 14);
        }

        private Rectangle GetCloseButtonRect()
        {
            return new Rectangle(this.Width - 48, 7, 14, 14);
        }

        private Rectangle GetCloseAllButtonRect()
        {
            // Sized from the image so the hit area matches what PaintCloseAllButton draws.
            Image img = Sheet.Images.WinCloseAll;

            return new Rectangle(this.Width - 28, 3, img.Width, img.Height);
        }

        private HitArea GetMouseArea()
        {
            HitArea area = HitArea.Null;

            // Uses the current cursor position rather than event coordinates, so paint code can
            // call it too.
            Point pt = this.PointToClient(Control.MousePosition);

            Rectangle closeRect = this.GetCloseButtonRect();

            Rectangle closeAllRect = this.GetCloseAllButtonRect();

            Rectangle leftRect = this.GetLeftButtonRect();

            Rectangle rightRect = this.GetRightButtonRect();

            if (closeRect.Contains(pt))
            {
                area = HitArea.Close;
            }
            else if (closeAllRect.Contains(pt))
            {
                area = HitArea.CloseAll;
            }
            else if (leftRect.Contains(pt))
            {
                area = HitArea.Left;
            }
            else if (rightRect.Contains(pt))
            {
                area = HitArea.Right;
            }

            return area;
        }

        private bool IsMouseInTab(int idx, Rectangle rect, out bool isCloseHover)
        {
            isCloseHover = false;

            GraphicsPath path = this.GetTabShapePath(idx, rect);

            // Closing the figure makes IsVisible test the filled tab shape, flares included.
            path.CloseFigure();

            Point pt = this.PointToClient(Control.MousePosition);

            // A pointer over the button strip never counts as inside a tab, even where a tab
            // extends under it.
            if (pt.X >= this.Width - this.GetTabNameBegin())
            {
                path.Dispose();
                return false;
            }

            string strText = this.TabPages[idx].Text;

            // Close hover is only reported for closable tabs. The test box runs from Right - 18 to
            // Right - 4, slightly larger than the drawn cross, and it is set whether or not the
            // point is inside the path.
            if (this.IsSys(idx, strText))
            {
                Rectangle closeRect = new Rectangle(rect.Right - 14 - 4, rect.Top + 5, 14, 14);

                isCloseHover = closeRect.Contains(pt);
            }

            bool visible = path.IsVisible(pt);
            path.Dispose();
            return visible;
        }

        private int GetTabPosition(out Rectangle rect, out bool isCloseHover)
        {
            isCloseHover = false;

            rect = Rectangle.Empty;

            int idx = -1;

            int x = 6 + this._offset;

            int btnWidth = this.GetTabNameBegin();

            int count = this.TabCount;

            int w;

            Rectangle itemRect;

            // Walks the tabs with cached widths from the scrolled start and skips tabs that start
            // inside the button strip. Neighboring shapes overlap by their flares, so the lowest
            // index whose shape holds the pointer wins. Returns -1 with an empty rect when no tab
            // is hit.
            for (int i = 0; i < count; i++)
            {
                w = this._tabPagesWidth[this.TabPages[i]];

                itemRect = new Rectangle(x, 2, w, 23);

                if (x < this.Width - btnWidth && this.IsMouseInTab(i, itemRect, out isCloseHover))
                {
                    rect = itemRect;

                    idx = i;

                    break;
                }

                x += w;
            }

            return idx;
        }

        private Rectangle GetTabRectangle(int idx)
        {
            Rectangle rect = Rectangle.Empty;

            // Rebuilds a tab's rectangle from cached widths. An index below 0, or at or past
            // TabCount, yields Rectangle.Empty.
            if (idx < 0)
            {
                return rect;
            }

            int x = 6 + this._offset;

            int count = this.TabCount;

            int w;

            for (int i = 0; i < count; i++)
            {
                w = this._tabPagesWidth[this.TabPages[i]];

                if (i == idx)
                {
                    rect = new Rectangle(x, 2, w, 23);

                    break;
                }

                x += w;
            }

            return rect;
        }

        #endregion

        #region Move Buttons

        private void MoveLec()
        {
            // Steps back one tab and recomputes _offset from scratch as minus the widths before
            // the new start. Example: widths 100, 80, 120 with start 2 become start 1 and offset
            // -100.
            if (this._startIndex > 0)
            {
                this._startIndex -= 1;

                this._offset = 0;

                for (int i = 0; i < this._startIndex; i++)
                {
                    this._offset -= this._tabPagesWidth[this.TabPages[i]];
                }

                this.Invalidate();
            }
        }

        private void MoveRec()
        {
            // Advances only while the start is not the last tab.
            if (this._startIndex < this.TabPages.Count - 1)
            {
                // Width of the tab about to scroll out of view on the left.
                int w = this._tabPagesWidth[this.TabPages[this._startIndex]];

                // Scrolls only while the free space right of the tabs, Width - 107 - (length +
                // offset), is at most 20 pixels. Example: Width 500, length 600 and offset 0 give
                // 393 - 600 = -207, so the first visible tab's width is taken off the offset.
                if (this.Width - 107 - (this._length + this._offset) <= 20)
                {
                    this._startIndex += 1;

                    this._offset -= w;

                    this.Invalidate();
                }
            }
        }

        private void ShowSelectedTab()
        {
            // For -1 the rectangle is empty, with Left and Right both 0, so nothing scrolls unless
            // the control is narrower than 107 pixels.
            Rectangle rect = this.GetTabRectangle(this.SelectedIndex);

            // A tab cut off on the left becomes the first visible one, and the offset is
            // recomputed as minus the widths of the tabs before it.
            if (rect.Left < 0)
            {
                this._startIndex = this.SelectedIndex;

                this._offset = 0;

                for (int i = this._startIndex - 1; i >= 0; i--)
                {
                    this._offset -= this._tabPagesWidth[this.TabPages[i]];
                }

                this.Invalidate();
            }
            else if (rect.Right > this.Width - 107)
            {
                // A tab past the right edge of the tab area gets one MoveRec step, which moves by
                // one tab width and may leave it partly hidden.
                this.MoveRec();
            }
        }

        private void RePositionTabs()
        {
            // Without overflow the strip returns to its unscrolled position.
            if (!this._isLenMax)
            {
                this._offset = 0;

                this._startIndex = 0;

                this.Invalidate();

                return;
            }

            // Nothing to pull back when the first tab is already at the start.
            if (this._startIndex <= 0)
            {
                return;
            }

            // Free space to the right of the last tab. Earlier tabs are scrolled back in one at a
            // time while their widths fit. Example: 400 available, length 500 and offset -200
            // leave 100; an 80-pixel tab fits (start down one, offset -120, space 20), and a
            // following 60-pixel tab does not.
            int space = this.Width - 107 - (this._length + this._offset);

            int w;

            for (int i = this._startIndex - 1; i >= 0; i--)
            {
                w = this._tabPagesWidth[this.TabPages[i]];

                space -= w;

                if (space < 0)
                {
                    break;
                }

                // This branch does not invalidate, while OnTextChanged and OnSizeChanged repaint
                // after calling it.
                this._startIndex -= 1;

                this._offset += w;
            }
        }

        #endregion

        #region Mouse Event Terms


        protected override void OnSizeChanged( EventArgs e )
        {
            base.OnSizeChanged( e );

            try
            {
                // Same overflow test as InitLen, but it reuses the stored _length because resizing
                // does not change tab widths. Exceptions here are discarded.
                if( this._length > this.Width - 107 )
                {
                    this._isLenMax = true;
                }
                else
                {
                    this._isLenMax = false;
                }

                this.RePositionTabs();
                this.Invalidate();
            }
            catch
            {
            }

        }

        protected override void OnMouseMove( MouseEventArgs e )
        {
            base.OnMouseMove( e );

            try
            {
                HitArea ms = this.GetMouseArea();

                // Moving between buttons, or on or off them, repaints only the button strip.
                if (ms != this._tabHoverArea)
                {
                    int btnWidth = this.GetTabNameBegin();

                    this.Invalidate(new Rectangle(this.Width - btnWidth, 0, btnWidth, this.Height));

                    this._tabHoverArea = ms;
                }

                Rectangle rect = Rectangle.Empty;

                bool isCloseHover = false;

                int curSelectIdx = -1;

                // Tabs are looked up only when the pointer is not on a button; over a button the
                // hover index becomes -1.
                if (ms == HitArea.Null)
                {
                    curSelectIdx = this.GetTabPosition(out rect, out isCloseHover);
                }

                // Still on the same tab, or still on none: that tab is repainted only when its
                // close-box hover flips.
                if (curSelectIdx == this._tabHoverIndex)
                {
                    if (curSelectIdx >= 0 && this._isTabCloseHover != isCloseHover)
                    {
                        this._isTabCloseHover = isCloseHover;

                        this.Invalidate(rect);
                    }

                    return;
                }

                // Leaving all tabs repaints the previously hovered one so its hover colors clear.
                if (curSelectIdx < 0)
                {
                    if (this._tabHoverIndex < this.TabCount)
                    {
                        this.Invalidate(this.GetTabRectangle(this._tabHoverIndex));
                    }
                }
                else
                {
                    // The newly hovered tab is repainted unless it is selected, since selected
                    // tabs do not change color on hover. The previously hovered tab is repainted
                    // to clear its highlight.
                    if (curSelectIdx != this.SelectedIndex)
                    {
                        this.Invalidate(rect);
                    }

                    if (this._tabHoverIndex >= 0 && this._tabHoverIndex < this.TabCount)
                    {
                        this.Invalidate(this.GetTabRectangle(this._tabHoverIndex));
                    }
                }

                // State is stored after the repaints are queued; painting itself reads the live
                // mouse position, not these fields.
                this._tabHoverIndex = curSelectIdx;

                this._isTabCloseHover = isCloseHover;
            }
            catch
            {
            }

        }

        protected override void OnMouseClick( MouseEventArgs e )
        {
            base.OnMouseClick( e );

            try
            {
                // Only the left button acts, and all exceptions in this handler are discarded.
                if( e.Button != MouseButtons.Left )
                {
                    return;
                }

                Rectangle rect;

                bool isCloseHover;

                // A tab and a button cannot both be hit, because GetTabPosition never reports a
                // point in the button strip and every button lies inside it.
                int tabIndex = this.GetTabPosition( out rect, out isCloseHover );

                if( tabIndex >= 0 )
                {
                    // Clicking a tab's cross only raises CloseTab with that index; the selection
                    // is not changed and no page is removed here.
                    if( isCloseHover )
                    {
                        AppTabCloseEventArgs e1 = new AppTabCloseEventArgs( tabIndex );

                        this.OnCloseTab( e1 );
                    }
                    else if( tabIndex != this.SelectedIndex )
                    {
                        this.SelectedIndex = tabIndex;
                    }
                }

                // Left and Right scroll by one tab, while Close and CloseAll only raise their
                // events.
                switch( this.GetMouseArea() )
                {
                    case HitArea.Left:

                        this.MoveLec();

                        break;

                    case HitArea.Right:

                        this.MoveRec();

                        break;

                    case HitArea.Close:

                        this.OnCloseTabClicked( EventArgs.Empty );

                        break;

                    case HitArea.CloseAll:

                        this.OnCloseAllTabClicked( EventArgs.Empty );

                        break;

                    default:
                        break;
                }
            }
            catch
            {
            }

        }

        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only when disposing is true; the base Dispose is
            // always called.
            if( components != null )
            { 
                if( disposing )
                { 
                    components.Dispose(); 
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region component designer generated code


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Name = "AppTabControl";
        }


        #endregion

        #endregion
    }
}
