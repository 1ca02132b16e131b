/*
 * Draws a row of rounded, browser-style tab headers with a strip of buttons (close, close all, and
 * left/right scroll when the tabs overflow) at the right edge, and turns mouse input into
 * selection changes and events. Pages are held in a list and a per-page width cache, and every
 * page's cached width is measured before it joins the list. Summing those widths decides the
 * overflow flag, which in turn sets the width of the button strip. The scroll offset and first
 * visible index together shift the tab row left. Painting and mouse handling both recompute tab
 * rectangles from the same left origin and widths, and hover state is read from the current cursor
 * position at the time of the call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZalveZa.Styles;

namespace ZalveZa.SM
{
    internal partial class AppTabControl: Control
    {
        /// <summary>
        /// Ordered pages backing the collection; list order is the drawing order, left to right.
        /// </summary>
        private List<TabPage> pages;
        /// <summary>
        /// Held as object and cast back to AppTabPageCollection in the TabPages getter.
        /// </summary>
        private object tabPageCollection;
        private int selectedIndex;
        /// <summary>
        /// Pixels added to the tabs' starting x; zero or negative, and kept equal to minus the
        /// summed widths of the tabs before firstVisibleIndex.
        /// </summary>
        private int scrollOffset;
        /// <summary>
        /// Index of the leftmost tab after scrolling; the scroll methods move it one tab at a time
        /// and recompute scrollOffset to match.
        /// </summary>
        private int firstVisibleIndex;
        /// <summary>
        /// Sum of the cached widths of all pages, refreshed by CalculateTotalWidth.
        /// </summary>
        private int totalTabWidth;
        /// <summary>
        /// True when totalTabWidth exceeds Width - 107; it switches the scroll buttons on and
        /// widens the reserved button strip from 58 to 88 pixels.
        /// </summary>
        private bool isOverflow;
        /// <summary>
        /// Tab last seen under the cursor, or -1; OnMouseMove uses it only to decide which areas to
        /// repaint.
        /// </summary>
        private int hotIndex;
        /// <summary>
        /// Whether the cursor was over the hot tab's close cross, so that moving onto or off the
        /// cross repaints that tab.
        /// </summary>
        private bool hotOnClose;
        /// <summary>
        /// Button last seen under the cursor, compared in OnMouseMove to repaint the button strip
        /// only when hover changes.
        /// </summary>
        private HitButton hotButton;
        /// <summary>
        /// When false only the drawing of the buttons is skipped; the strip is still reserved and
        /// clicks in it still hit the buttons.
        /// </summary>
        public bool ShowButtons;
        //不可关闭的标题
        public List<string> FixedCaptions;
        /// <summary>
        /// Cached pixel width of each page's header, keyed by page; GetTabUnderMouse,
        /// GetTabRectangle, the scroll code and CalculateTotalWidth all read widths from here.
        /// </summary>
        private Dictionary<TabPage, int> tabWidths;
        private IContainer components;

        //选择节点改变
        public event EventHandler TabPageIndexChanged;
        //点击标签上的关闭按钮，参数：索引
        public event AppTabEventHandler TabPageClick;
        //点击标题右侧叉关闭
        public event EventHandler TabPageClose;
        //点击标题右侧全关
        public event EventHandler TabPageCloseAll;

        /// <summary>
        /// Starts with no selection (-1) and no hot tab. Double buffering is turned on because each
        /// hover change repaints the tabs.
        /// </summary>
        public AppTabControl()
        {
            this.pages = new List<TabPage>();
            this.selectedIndex = -1;
            this.hotIndex = -1;
            this.ShowButtons = true;
            this.FixedCaptions = new List<string>();
            this.tabWidths = new Dictionary<TabPage, int>();
            this.InitializeComponent();
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Created last, after the list and width cache it works on already exist.
            this.tabPageCollection = new AppTabPageCollection(this);
        }

        //是否可以关闭标签
        private bool CanCloseTab(int e, string o)
        {
            // Tab 0 can never be closed; a later tab can be closed unless its text exactly matches
            // one of FixedCaptions. For example, with FixedCaptions = {"Home"}, tab 3 captioned
            // "Home" returns false and tab 3 captioned "Log" returns true.
            if (e > 0)
            {
                if (this.FixedCaptions != null)
                {
                    if (this.FixedCaptions.Count > 0)
                    {
                        if (this.FixedCaptions.Contains(o))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Collection wrapper whose add, insert and remove operations reach this control through
        /// AddTabPage, InsertTabPage and RemoveTabPage.
        /// </summary>
        public AppTabPageCollection TabPages
        {
            get
            {
                return (AppTabPageCollection)this.tabPageCollection;
            }
        }

        /// <summary>
        /// Returns the live list itself, so changes made by the caller bypass width measuring and
        /// event hookup.
        /// </summary>
        internal List<TabPage> GetTabPageList()
        {
            return this.pages;
        }

        public int TabCount
        {
            get
            {
                return this.pages.Count;
            }
        }

        /// <summary>
        /// Setting a new value repaints the control. TabPageIndexChanged is raised, and the
        /// selection scrolled into view, on every set, even when the value is unchanged. No range
        /// check is made, and -1 means no tab is selected.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                if (this.selectedIndex != value)
                {
                    this.selectedIndex = value;
                    base.Invalidate();
                }
                this.OnTabPageIndexChanged(EventArgs.Empty);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TabPage SelectedTab
        {
            get
            {
                if (this.pages.Count > this.selectedIndex && this.selectedIndex >= 0)
                {
                    return this.pages[this.selectedIndex];
                }
                return null;
            }
            set
            {
                // Only assigns when the index differs, so giving the page that is already selected
                // raises no event.
                int num = this.TabPages.IndexOf(value);
                if (num != this.selectedIndex)
                {
                    this.SelectedIndex = num;
                }
            }
        }

        private void OnTabPageIndexChanged(EventArgs e)
        {
            if (this.TabPageIndexChanged != null)
            {
                this.TabPageIndexChanged(this, e);
            }
            // Runs after the handlers, so the scroll position follows any change that a handler
            // makes to the selection.
            this.EnsureSelectedVisible();
        }

        private void OnTabPageClose(EventArgs e)
        {
            if (this.TabPageClose != null)
            {
                this.TabPageClose(this, e);
            }
        }

        private void OnTabPageCloseAll(EventArgs e)
        {
            if (this.TabPageCloseAll != null)
            {
                this.TabPageCloseAll(this, e);
            }
        }

        private void OnTabPageClick(AppTabEventArgs e)
        {
            if (this.TabPageClick != null)
            {
                this.TabPageClick(this, e);
            }
        }

        /// <summary>
        /// The page is measured before it is inserted, because CalculateTotalWidth looks up a
        /// cached width for every page in the list. The selected index is not shifted when a page
        /// is inserted before it.
        /// </summary>
        internal void InsertTabPage(int e, TabPage o)
        {
            this.MeasureTabPage(o);
            // Subscribing keeps the cached width in step when the caption changes; RemoveTabPageAt
            // unsubscribes.
            o.TextChanged += this.TabPage_TextChanged;
            this.pages.Insert(e, o);
            this.CalculateTotalWidth();
        }

        internal void AddTabPage(TabPage e)
        {
            this.MeasureTabPage(e);
            e.TextChanged += this.TabPage_TextChanged;
            this.pages.Add(e);
            this.CalculateTotalWidth();
        }

        /// <summary>
        /// The index comes from the collection; RemoveTabPageAt ignores a negative index.
        /// </summary>
        internal void RemoveTabPage(TabPage e)
        {
            int num2 = this.TabPages.IndexOf(e);
            this.RemoveTabPageAt(num2);
        }

        /// <summary>
        /// Removes the page, its width entry and its text handler, then moves the selection so it
        /// keeps pointing at a sensible page, and finally pulls hidden tabs back into view if room
        /// has opened up.
        /// </summary>
        internal void RemoveTabPageAt(int e)
        {
            if (e < 0)
            {
                return;
            }
            TabPage tabPage = this.pages[e];
            tabPage.TextChanged -= this.TabPage_TextChanged;
            if (this.tabWidths.ContainsKey(tabPage))
            {
                this.tabWidths.Remove(tabPage);
            }
            this.pages.RemoveAt(e);
            this.CalculateTotalWidth();
            int num;
            // A page before the selection was removed, so the selected page moved down one slot.
            // With pages A, B, C and C selected at 2, removing A gives index 1, still C.
            if (e < this.SelectedIndex)
            {
                num = this.SelectedIndex;
                this.SelectedIndex = num - 1;
            }
            else if (e != this.SelectedIndex)
            {
                base.Invalidate();
            }
            else if (this.selectedIndex >= this.TabCount)
            {
                // The selected page was the last one, so the selection moves to the new last page.
                // Removing C at 2 from A, B, C selects B at 1; removing the only page gives -1.
                num = this.SelectedIndex;
                this.SelectedIndex = num - 1;
            }
            else
            {
                // The selected page was removed from the middle; the index stays the same but now
                // names the following page, so the change is reported without going through the
                // setter.
                base.Invalidate();
                this.OnTabPageIndexChanged(EventArgs.Empty);
            }
            // Runs last, after both the total width and the selection are updated.
            this.AdjustScroll();
        }

        private void TabPage_TextChanged(object sender, EventArgs e)
        {
            // The measured width changes with the new caption, so the total and the overflow state
            // are recomputed too; errors go to the shared error handler instead of escaping the
            // event.
            try
            {
                TabPage tabPage = sender as TabPage;
                if (tabPage != null)
                {
                    this.MeasureTabPage(tabPage);
                    this.CalculateTotalWidth();
                    base.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Measures with a temporary Graphics object from the control, so the width can be cached
        /// before any paint happens.
        /// </summary>
        private void MeasureTabPage(TabPage e)
        {
            Graphics graphics = base.CreateGraphics();
            try
            {
                string text = e.Text;
                SizeF sizeF = graphics.MeasureString(text, this.Font);
                // Adds 24 pixels to the text width, leaving room for the side padding and the
                // close cross; a caption measuring 60.7 pixels caches 84. DrawTabs uses the same
                // formula.
                int value = (int)sizeF.Width + 14 + 10;
                if (this.tabWidths.ContainsKey(e))
                {
                    this.tabWidths[e] = value;
                }
                else
                {
                    this.tabWidths.Add(e, value);
                }
            }
            finally
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
        }

        /// <summary>
        /// Sums the widths in collection order and sets the overflow flag. 107 pixels are held back
        /// on the right for the button strip, so with Width 500 the tabs overflow once their total
        /// is more than 393.
        /// </summary>
        private void CalculateTotalWidth()
        {
            this.totalTabWidth = 0;
            int count = this.TabPages.Count;
            for (int i = 0; i < count; i++)
            {
                // Throws if a page has no cached width, which is why pages are measured before
                // they are added.
                this.totalTabWidth += this.tabWidths[(TabPage)this.TabPages.GetItem(i)];
            }
            if (this.totalTabWidth > base.Width - 107)
            {
                this.isOverflow = true;
                return;
            }
            this.isOverflow = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Painting errors are swallowed so that a failed draw does not escape OnPaint.
            try
            {
                Graphics graphics = e.Graphics;
                this.DrawTabs(graphics);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lays out the tabs left to right, draws each one, fills the content background under the
        /// row, and draws the baseline at y = 25 with a gap under the selected tab.
        /// </summary>
        private void DrawTabs(Graphics e)
        {
            e.SmoothingMode = SmoothingMode.AntiAlias;
            Color borderColor = CustomStyle.ColorTabBorder;
            // Tabs start 6 pixels in, so the first tab's left flare, which reaches 6 pixels past
            // its rectangle, stays visible.
            int num = 6 + this.scrollOffset;
            int lineLeftEnd = 0;
            int lineRightStart = 0;
            int buttonsWidth = this.GetButtonsWidth();
            int count = this.TabCount;
            for (int i = 0; i < count; i++)
            {
                string text = ((TabPage)this.TabPages.GetItem(i)).Text;
                SizeF sizeF = e.MeasureString(text, this.Font);
                // Widths are measured again with the paint Graphics rather than read from the
                // cache.
                int width = (int)sizeF.Width + 14 + 10;
                Rectangle rectangle = new Rectangle(num, 2, width, 23);
                if (this.SelectedIndex == i)
                {
                    // Leaves a gap in the baseline from 6 pixels left to 6 pixels right of the
                    // selected tab, the same span its flared bottom covers, so the tab looks open
                    // into the content below.
                    lineLeftEnd = rectangle.Left - 6;
                    lineRightStart = rectangle.Right + 6;
                    // Keeps the gap ends from running into the button strip. If the selected tab
                    // has scrolled under the buttons, both ends sit at the strip's edge and the
                    // gap closes. With no selection both ends stay 0 and the second line spans the
                    // full width.
                    if (lineLeftEnd > base.Width - buttonsWidth)
                    {
                        lineLeftEnd = base.Width - buttonsWidth;
                        lineRightStart = base.Width - buttonsWidth;
                    }
                    if (lineRightStart > base.Width - buttonsWidth)
                    {
                        lineRightStart = base.Width - buttonsWidth;
                    }
                }
                this.DrawTab(e, i, rectangle);
                num += width;
            }
            // DrawTab left the clip set to the tab area; it is reset to the whole control before
            // the background and baseline are drawn.
            e.SetClip(new Rectangle(0, 0, base.Width, base.Height));
            using (SolidBrush solidBrush = new SolidBrush(CustomStyle.ColorAppBack))
            {
                // Fills from y = 25, the bottom of the tab rectangles (2 + 23), down to the bottom
                // of the control, so the tab fills above are not covered.
                e.FillRectangle(solidBrush, 0, 25, base.Width, base.Height - 2 - 23);
            }
            using (Pen pen = new Pen(borderColor))
            {
                e.DrawLine(pen, new Point(0, 25), new Point(lineLeftEnd, 25));
                e.DrawLine(pen, new Point(lineRightStart, 25), new Point(base.Width, 25));
            }
            // Buttons are drawn last so they sit above any tab that has scrolled under the strip.
            if (this.ShowButtons)
            {
                this.DrawButtons(e);
            }
        }

        /// <summary>
        /// Clips to the left of the button strip. It fills the tab shape with a two-part vertical
        /// gradient, draws its outline, then its caption and, if the tab can be closed, a close
        /// cross. Hover is read from the cursor here rather than from hotIndex.
        /// </summary>
        private void DrawTab(Graphics e, int o, Rectangle s)
        {
            e.SmoothingMode = SmoothingMode.AntiAlias;
            int num = this.GetButtonsWidth();
            Rectangle clip = new Rectangle(0, 0, base.Width - num, base.Height);
            e.SetClip(clip);
            string text = ((TabPage)this.TabPages.GetItem(o)).Text;
            GraphicsPath path = this.CreateTabPath(o, s);
            Color borderColor = CustomStyle.ColorTabBorder;
            Color unSelectBack = CustomStyle.ColorTabUnSelectBack;
            Color unSelectHotBack = CustomStyle.ColorTabUnSelectHotBack;
            bool mouseOnClose;
            // The close hover flag is set even for the selected tab, so the selected tab still
            // shows the red close circle.
            bool mouseInTab = this.HitTestTab(o, s, out mouseOnClose);
            Color baseColor;
            Color topColor;
            Color middleColor;
            // The selected tab uses the app background as its bottom color, so it blends into the
            // content area filled below the row.
            if (this.SelectedIndex == o)
            {
                baseColor = CustomStyle.ColorAppBack;
                topColor = CustomStyle.ColorTabSelectBackTop;
                middleColor = CustomStyle.ColorTabSelectBackMiddle;
            }
            else
            {
                if (mouseInTab)
                {
                    baseColor = unSelectHotBack;
                    topColor = CustomStyle.ColorTabUnSelectHotBackTop;
                    middleColor = CustomStyle.ColorTabUnSelectHotBackMiddle;
                }
                else
                {
                    baseColor = unSelectBack;
                    topColor = CustomStyle.ColorTabUnSelectBackTop;
                    middleColor = CustomStyle.ColorTabUnSelectBackMiddle;
                }
                // Only unselected tabs get a closed outline; the selected tab's path stays open
                // along its bottom, so no border line separates it from the content.
                path.CloseFigure();
            }
            // The top gradient covers the first 7 pixels and the lower one starts at 5, so the two
            // bands overlap by 2 pixels and leave no seam.
            using (LinearGradientBrush linearGradientBrush2 = new LinearGradientBrush(new Point(s.X, s.Y), new Point(s.X, s.Y + 7), topColor, middleColor))
            {
                using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(new Point(s.X, s.Y + 5), new Point(s.X, s.Bottom), middleColor, baseColor))
                {
                    // Intersecting the clip with the tab path keeps the rectangular fills, which
                    // are widened by 6 pixels on each side to cover the flares, inside the curved
                    // shape.
                    e.SetClip(path, CombineMode.Intersect);
                    e.FillRectangle(linearGradientBrush2, new Rectangle(s.X - 6, s.Y, s.Width + 12, 7));
                    e.FillRectangle(linearGradientBrush, new Rectangle(s.X - 6, s.Y + 6, s.Width + 12, s.Height - 6));
                    e.SetClip(clip);
                }
            }
            using (Pen pen = new Pen(borderColor))
            {
                e.DrawPath(pen, path);
            }
            path.Dispose();
            bool canClose = this.CanCloseTab(o, text);
            int textLeft;
            // Tabs without a close cross shift their text 6 pixels further right; both cases use
            // the same width.
            if (canClose)
            {
                textLeft = s.Left + 7;
            }
            else
            {
                textLeft = s.Left + 13;
            }
            //绘画标题文字
            using (SolidBrush solidBrush2 = new SolidBrush(Color.Black))
            {
                // Centers the font in the 23-pixel tab and then moves it 2 pixels lower; for a
                // 13-pixel font the text starts at Top + 7.
                e.DrawString(text, this.Font, solidBrush2, (float)textLeft, (float)(s.Top + (23 - this.Font.Height) / 2 + 2));
            }
            if (canClose)
            {
                Color crossColor = Color.Gray;
                float width = 1f;
                // On hover a 12-pixel red disc is drawn centered on the cross, at Right - 11 and
                // Top + 12, with a thicker white cross over it.
                if (mouseOnClose)
                {
                    crossColor = Color.White;
                    width = 2f;
                    //绘画圆形，显示关闭
                    using (SolidBrush solidBrush3 = new SolidBrush(Color.DarkRed))
                    {
                        e.FillPie(solidBrush3, new Rectangle(s.Right - 14 - 3, s.Top + 6, 12, 12), 0f, 360f);
                    }
                }
                using (Pen pen2 = new Pen(crossColor, width))
                {
                    e.DrawLine(pen2, s.Right - 14, s.Top + 9, s.Right - 14 + 6, s.Top + 15);
                    e.DrawLine(pen2, s.Right - 14 + 6, s.Top + 9, s.Right - 14, s.Top + 15);
                }
            }
        }

        /// <summary>
        /// Returns whether the cursor lies inside the tab's closed outline, and reports through the
        /// out flag whether it is in the 14-pixel close box. Anything over the button strip counts
        /// as a miss, so tabs under the buttons cannot be hovered or clicked.
        /// </summary>
        private bool HitTestTab(int e, Rectangle o, out bool s)
        {
            s = false;
            GraphicsPath path = this.CreateTabPath(e, o);
            path.CloseFigure();
            // Uses the current cursor position instead of event coordinates, so paint code can
            // call this too.
            Point point = base.PointToClient(Control.MousePosition);
            int num = this.GetButtonsWidth();
            if (point.X >= base.Width - num)
            {
                path.Dispose();
                return false;
            }
            string text = ((TabPage)this.TabPages.GetItem(e)).Text;
            if (this.CanCloseTab(e, text))
            {
                // This box is slightly larger than the drawn cross, starting at Right - 18 and Top
                // + 5, so the click target is easier to hit.
                Rectangle closeRectangle = new Rectangle(o.Right - 14 - 4, o.Top + 5, 14, 14);
                s = closeRectangle.Contains(point);
            }
            // The out flag can be true even when the point lies outside the outline; callers only
            // act on it when a tab is returned.
            bool visible = path.IsVisible(point);
            path.Dispose();
            return visible;
        }

        /// <summary>
        /// Walks the tabs using cached widths and returns the first whose outline contains the
        /// cursor, along with its rectangle and close hover flag, or -1. Because neighbouring
        /// outlines overlap at their flares, order decides which tab gets a shared point.
        /// </summary>
        private int GetTabUnderMouse(out Rectangle e, out bool o)
        {
            o = false;
            e = Rectangle.Empty;
            int num = 6 + this.scrollOffset;
            int buttonsWidth = this.GetButtonsWidth();
            int num5 = this.TabCount;
            for (int num4 = 0; num4 < num5; num4++)
            {
                int width = this.tabWidths[(TabPage)this.TabPages.GetItem(num4)];
                Rectangle rectangle = new Rectangle(num, 2, width, 23);
                // Skips tabs whose left edge is already at or beyond the button strip.
                if (num < base.Width - buttonsWidth && this.HitTestTab(num4, rectangle, out o))
                {
                    e = rectangle;
                    return num4;
                }
                num += width;
            }
            return -1;
        }

        /// <summary>
        /// Rebuilds the rectangle of one tab from the scroll origin and cached widths; a negative
        /// or out-of-range index gives Rectangle.Empty.
        /// </summary>
        private Rectangle GetTabRectangle(int e)
        {
            if (e < 0)
            {
                return Rectangle.Empty;
            }
            int num = 6 + this.scrollOffset;
            int count = this.TabCount;
            for (int num2 = 0; num2 < count; num2++)
            {
                int num3 = this.tabWidths[(TabPage)this.TabPages.GetItem(num2)];
                if (num2 == e)
                {
                    return new Rectangle(num, 2, num3, 23);
                }
                num += num3;
            }
            return Rectangle.Empty;
        }

        /// <summary>
        /// Builds the outline: a left edge, a top line and a right edge. The first tab and the
        /// selected tab flare outward at the bottom-left to Left - 6; other tabs start at Left + 6
        /// and tuck under their left neighbour. The right edge flares out to Right + 6 unless the
        /// next tab is selected, in which case it curves back to Right - 6, so the selected tab's
        /// left flare is drawn over it.
        /// </summary>
        private GraphicsPath CreateTabPath(int e, Rectangle o)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            // When tab 0 is selected it matches both tests, and no index equals SelectedIndex - 1,
            // so no right edge curves back.
            if (e == 0 || e == this.SelectedIndex)
            {
                graphicsPath.AddCurve(new Point[]
				{
					new Point(o.Left - 6, o.Bottom),
					new Point(o.Left - 3, o.Bottom - 2),
					new Point(o.Left, o.Top + o.Height / 2),
					new Point(o.Left + 3, o.Top + 3),
					new Point(o.Left + 7, o.Top)
				});
            }
            else
            {
                graphicsPath.AddCurve(new Point[]
				{
					new Point(o.Left + 6, o.Bottom),
					new Point(o.Left + 3, o.Bottom - 3),
					new Point(o.Left, o.Top + o.Height / 2)
				});
                graphicsPath.AddCurve(new Point[]
				{
					new Point(o.Left, o.Top + o.Height / 2),
					new Point(o.Left + 3, o.Top + 3),
					new Point(o.Left + 7, o.Top)
				});
            }
            graphicsPath.AddLine(new Point(o.Left + 6, o.Top), new Point(o.Right - 6, o.Top));
            // The outline stays open at the bottom; HitTestTab and DrawTab close it for unselected
            // tabs.
            if (e != this.SelectedIndex - 1)
            {
                graphicsPath.AddCurve(new Point[]
				{
					new Point(o.Right - 7, o.Top),
					new Point(o.Right - 3, o.Top + 3),
					new Point(o.Right, o.Top + o.Height / 2),
					new Point(o.Right + 3, o.Bottom - 3),
					new Point(o.Right + 6, o.Bottom)
				});
            }
            else
            {
                graphicsPath.AddCurve(new Point[]
				{
					new Point(o.Right - 7, o.Top),
					new Point(o.Right - 3, o.Top + 3),
					new Point(o.Right, o.Top + o.Height / 2)
				});
                graphicsPath.AddCurve(new Point[]
				{
					new Point(o.Right, o.Top + o.Height / 2),
					new Point(o.Right - 3, o.Bottom - 2),
					new Point(o.Right - 6, o.Bottom)
				});
            }
            return graphicsPath;
        }

        /// <summary>
        /// Buttons, right to left: close all at Width - 28, close at Width - 48, and the scroll
        /// pair at Width - 65 and Width - 82, shown only when the tabs overflow.
        /// </summary>
        private void DrawButtons(Graphics e)
        {
            this.DrawCloseButton(e);
            this.DrawCloseAllButton(e);
            if (this.isOverflow)
            {
                this.DrawScrollLeftButton(e);
                this.DrawScrollRightButton(e);
            }
        }

        private void DrawScrollLeftButton(Graphics e)
        {
            e.SmoothingMode = SmoothingMode.AntiAlias;
            int num = this.GetButtonsWidth();
            // Clipped to the button strip and cleared 1 pixel beyond the button with the back
            // color, which wipes out any tab drawn underneath.
            e.SetClip(new Rectangle(base.Width - num, 0, num, base.Height));
            Rectangle rectangle = this.GetScrollLeftRectangle();
            using (SolidBrush solidBrush = new SolidBrush(this.BackColor))
            {
                e.FillRectangle(solidBrush, new Rectangle(rectangle.Left - 1, rectangle.Top - 1, rectangle.Width + 2, rectangle.Height + 2));
            }
            Color color = CustomStyle.ColorTabBorder;
            Color color2;
            if (this.GetHitButton() == HitButton.ScrollLeft)
            {
                color2 = Color.White;
                using (SolidBrush solidBrush2 = new SolidBrush(color))
                {
                    e.FillPie(solidBrush2, rectangle, 0f, 360f);
                }
            }
            else
            {
                color2 = Color.FromArgb(10, 10, 10);
            }
            //左箭头
            using (SolidBrush solidBrush3 = new SolidBrush(color2))
            {
                GraphicsPath graphicsPath = new GraphicsPath();
                // Filled triangle with its flat side at Right - 5 and its tip at Left + 3, so it
                // points left; the right arrow mirrors it.
                graphicsPath.AddLines(new PointF[]
                {
                    new PointF((float)(rectangle.Right - 5), rectangle.Top + 1.5f),
                    new PointF((float)(rectangle.Right - 5), rectangle.Bottom - 1.5f),
                    new PointF((float)(rectangle.Left + 3), rectangle.Top + rectangle.Height / 2 - 0.6f)
                });
                e.FillPath(solidBrush3, graphicsPath);
                graphicsPath.Dispose();
            }
        }

        /// <summary>
        /// Mirror of DrawScrollLeftButton, with the triangle's flat side at Left + 5 and its tip at
        /// Right - 3.
        /// </summary>
        private void DrawScrollRightButton(Graphics e)
        {
            e.SmoothingMode = SmoothingMode.AntiAlias;
            int num = this.GetButtonsWidth();
            e.SetClip(new Rectangle(base.Width - num, 0, num, base.Height));
            Rectangle rectangle = this.GetScrollRightRectangle();
            using (SolidBrush solidBrush = new SolidBrush(this.BackColor))
            {
                e.FillRectangle(solidBrush, new Rectangle(rectangle.Left - 1, rectangle.Top - 1, rectangle.Width + 2, rectangle.Height + 2));
            }
            Color color = CustomStyle.ColorTabBorder;
            Color color2;
            if (this.GetHitButton() == HitButton.ScrollRight)
            {
                color2 = Color.White;
                using (SolidBrush solidBrush2 = new SolidBrush(color))
                {
                    e.FillPie(solidBrush2, rectangle, 0f, 360f);
                }
            }
            else
            {
                color2 = Color.FromArgb(10, 10, 10);
            }
            //右箭头
            using (SolidBrush solidBrush3 = new SolidBrush(color2))
            {
                GraphicsPath graphicsPath = new GraphicsPath();
                graphicsPath.AddLines(new PointF[]
                {
                    new PointF((float)(rectangle.Left + 5), rectangle.Top + 1.5f),
                    new PointF((float)(rectangle.Left + 5), rectangle.Bottom - 1.5f),
                    new PointF((float)(rectangle.Right - 3), rectangle.Top + rectangle.Height / 2 - 0.6f)
                });
                e.FillPath(solidBrush3, graphicsPath);
                graphicsPath.Dispose();
            }
        }

        /// <summary>
        /// Shows the hover state only when the selected tab can be closed, so over tab 0 or a fixed
        /// caption the cross stays grey. The click handler still raises TabPageClose in those
        /// cases.
        /// </summary>
        private void DrawCloseButton(Graphics e)
        {
            e.SmoothingMode = SmoothingMode.AntiAlias;
            int num = this.GetButtonsWidth();
            e.SetClip(new Rectangle(base.Width - num, 0, num, base.Height));
            Rectangle rectangle = this.GetCloseRectangle();
            using (SolidBrush solidBrush = new SolidBrush(this.BackColor))
            {
                e.FillRectangle(solidBrush, rectangle.Left - 2, rectangle.Top - 2, rectangle.Width + 4, rectangle.Height + 4);
            }
            float width = 1f;
            // With no selection the button is treated as closable.
            bool canClose = true;
            int index = this.SelectedIndex;
            if (index >= 0)
            {
                string text = ((TabPage)this.TabPages.GetItem(index)).Text;
                canClose = this.CanCloseTab(index, text);
            }
            Color color;
            // The hot look is a dark red disc with a 2-pixel white cross; otherwise a 1-pixel dark
            // grey cross is drawn across the 14-pixel box.
            if (this.GetHitButton() == HitButton.Close && canClose)
            {
                width = 2f;
                color = Color.White;
                using (SolidBrush solidBrush2 = new SolidBrush(Color.DarkRed))
                {
                    e.FillPie(solidBrush2, rectangle, 0f, 360f);
                }
            }
            else
            {
                color = Color.FromArgb(40, 40, 40);
            }
            //绘画退出按钮
            using (Pen pen = new Pen(color, width))
            {
                e.DrawLine(pen, rectangle.Left + 3, rectangle.Top + 3, rectangle.Left + 11, rectangle.Top + 11);
                e.DrawLine(pen, rectangle.Left + 11, rectangle.Top + 3, rectangle.Left + 3, rectangle.Top + 11);
            }
        }

        /// <summary>
        /// Draws the hot or normal close-all image at its natural size; GetCloseAllRectangle takes
        /// its size from the normal image.
        /// </summary>
        private void DrawCloseAllButton(Graphics e)
        {
            int num = this.GetButtonsWidth();
            e.SetClip(new Rectangle(base.Width - num, 0, num, base.Height));
            Rectangle rectangle = this.GetCloseAllRectangle();
            Image image;
            if (this.GetHitButton() == HitButton.CloseAll)
            {
                image = Sheet.Images.WinCloseAllHot;
            }
            else
            {
                image = Sheet.Images.WinCloseAll;
            }
            e.DrawImageUnscaled(image, rectangle.Location);
        }

        /// <summary>
        /// Rectangle.Empty contains no point, so when the tabs fit the scroll buttons can be
        /// neither hovered nor clicked.
        /// </summary>
        private Rectangle GetScrollLeftRectangle()
        {
            if (this.isOverflow)
            {
                return new Rectangle(base.Width - 82, 7, 14, 14);
            }
            return Rectangle.Empty;
        }

        private Rectangle GetScrollRightRectangle()
        {
            if (this.isOverflow)
            {
                return new Rectangle(base.Width - 65, 7, 14, 14);
            }
            return Rectangle.Empty;
        }

        private Rectangle GetCloseRectangle()
        {
            return new Rectangle(base.Width - 48, 7, 14, 14);
        }

        /// <summary>
        /// Sized from the normal image, so the hot image is hit-tested with the normal image's
        /// bounds.
        /// </summary>
        private Rectangle GetCloseAllRectangle()
        {
            return new Rectangle(base.Width - 28, 3, Sheet.Images.WinCloseAll.Width, Sheet.Images.WinCloseAll.Height);
        }

        /// <summary>
        /// Tests the current cursor against each button rectangle in turn; the rectangles do not
        /// overlap, so at most one can match.
        /// </summary>
        private HitButton GetHitButton()
        {
            HitButton result = HitButton.None;
            Point point = base.PointToClient(Control.MousePosition);
            Rectangle rectangle = this.GetCloseRectangle();
            Rectangle rectangle2 = this.GetCloseAllRectangle();
            Rectangle rectangle3 = this.GetScrollLeftRectangle();
            Rectangle rectangle4 = this.GetScrollRightRectangle();
            if (rectangle.Contains(point))
            {
                result = HitButton.Close;
            }
            else if (rectangle2.Contains(point))
            {
                result = HitButton.CloseAll;
            }
            else if (rectangle3.Contains(point))
            {
                result = HitButton.ScrollLeft;
            }
            else if (rectangle4.Contains(point))
            {
                result = HitButton.ScrollRight;
            }
            return result;
        }

        /// <summary>
        /// Width reserved at the right for buttons: 88 with the scroll pair and 58 without. The
        /// layout checks use 107 instead, a larger margin.
        /// </summary>
        private int GetButtonsWidth()
        {
            if (this.isOverflow)
            {
                return 88;
            }
            return 58;
        }

        /// <summary>
        /// Brings the previous hidden tab back. scrollOffset is recomputed from scratch as minus
        /// the sum of the widths before the new first tab; with widths 80, 60, 100 and the first
        /// visible tab going from 2 to 1, the offset becomes -80.
        /// </summary>
        private void ScrollTabsLeft()
        {
            if (this.firstVisibleIndex > 0)
            {
                this.firstVisibleIndex--;
                this.scrollOffset = 0;
                for (int i = 0; i < this.firstVisibleIndex; i++)
                {
                    this.scrollOffset -= this.tabWidths[(TabPage)this.TabPages.GetItem(i)];
                }
                base.Invalidate();
            }
        }

        /// <summary>
        /// Hides one more tab on the left, but only while the tabs' right end, totalTabWidth +
        /// scrollOffset, reaches to within 20 pixels of the Width - 107 limit or beyond it. With
        /// Width 500 and a total of 600, the first step hides tab 0 and scrolls by its width, and
        /// steps keep working until the right end drops below 373.
        /// </summary>
        private void ScrollTabsRight()
        {
            if (this.firstVisibleIndex < this.TabPages.Count - 1)
            {
                int width = this.tabWidths[(TabPage)this.TabPages.GetItem(this.firstVisibleIndex)];
                // The last tab can never become the first visible one.
                if (base.Width - 107 - (this.totalTabWidth + this.scrollOffset) <= 20)
                {
                    this.firstVisibleIndex++;
                    this.scrollOffset -= width;
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Called after every selection set. A tab that has scrolled off to the left becomes the
        /// first visible tab. A tab cut off on the right triggers only one ScrollTabsRight step,
        /// which moves the row by the width of the current first tab. With no selection the
        /// rectangle is empty and neither branch is taken.
        /// </summary>
        private void EnsureSelectedVisible()
        {
            Rectangle rectangle = this.GetTabRectangle(this.SelectedIndex);
            if (rectangle.Left < 0)
            {
                this.firstVisibleIndex = this.SelectedIndex;
                this.scrollOffset = 0;
                for (int i = this.firstVisibleIndex - 1; i >= 0; i--)
                {
                    this.scrollOffset -= this.tabWidths[(TabPage)this.TabPages.GetItem(i)];
                }
                base.Invalidate();
            }
            else if (rectangle.Right > base.Width - 107)
            {
                // May move the row by less than the selected tab needs, or not at all if the
                // 20-pixel rule is not met.
                this.ScrollTabsRight();
            }
        }

        /// <summary>
        /// When the tabs fit, resets scrolling completely. Otherwise, going leftward from the first
        /// visible tab, it brings back each hidden tab whose width fits in the free space to the
        /// right of the tabs, and stops at the first that does not fit.
        /// </summary>
        private void AdjustScroll()
        {
            if (!this.isOverflow)
            {
                this.scrollOffset = 0;
                this.firstVisibleIndex = 0;
                base.Invalidate();
                return;
            }
            if (this.firstVisibleIndex <= 0)
            {
                return;
            }
            // Free space to the right of the tabs before the 107-pixel margin; it is negative when
            // the tabs still run past that limit.
            int num = base.Width - 107 - (this.totalTabWidth + this.scrollOffset);
            for (int i = this.firstVisibleIndex - 1; i >= 0; i--)
            {
                int width = this.tabWidths[(TabPage)this.TabPages.GetItem(i)];
                num -= width;
                // With 100 pixels free and hidden widths of 70 and then 60 going leftward, the 70
                // tab comes back with 30 left over, and the 60 tab stops the loop.
                if (num < 0)
                {
                    return;
                }
                this.firstVisibleIndex--;
                this.scrollOffset += width;
            }
        }

        /// <summary>
        /// Resizing changes the space available, so overflow is recomputed with the same Width -
        /// 107 rule, the scroll position is pulled back, and the control is repainted; errors are
        /// swallowed.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            try
            {
                if (this.totalTabWidth > base.Width - 107)
                {
                    this.isOverflow = true;
                }
                else
                {
                    this.isOverflow = false;
                }
                this.AdjustScroll();
                base.Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tracks hover for the buttons and the tabs and repaints only the areas whose look
        /// changes. The drawing itself reads the cursor again, so these fields only decide what
        /// gets invalidated.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            try
            {
                // When hover on a button changes, the whole button strip is repainted.
                HitButton button = this.GetHitButton();
                if (button != this.hotButton)
                {
                    int buttonsWidth = this.GetButtonsWidth();
                    Rectangle buttonsRectangle = new Rectangle(base.Width - buttonsWidth, 0, buttonsWidth, base.Height);
                    if (button != HitButton.None || this.hotButton != HitButton.None)
                    {
                        base.Invalidate(buttonsRectangle);
                    }
                    this.hotButton = button;
                }
                int num = -1;
                Rectangle tabRectangle;
                bool onClose;
                // While the cursor is on a button, no tab counts as hot, so a tab under the strip
                // loses its hover look.
                if (button != HitButton.None)
                {
                    tabRectangle = Rectangle.Empty;
                    onClose = false;
                }
                else
                {
                    num = this.GetTabUnderMouse(out tabRectangle, out onClose);
                }
                // Same tab as before: it is repainted only when the cursor moves onto or off its
                // close box.
                if (num == this.hotIndex)
                {
                    if (num >= 0 && this.hotOnClose != onClose)
                    {
                        this.hotOnClose = onClose;
                        base.Invalidate(tabRectangle);
                    }
                }
                else
                {
                    // The newly hovered tab is repainted unless it is selected; the old hot tab is
                    // repainted too if its index is still in range after removals.
                    if (num >= 0 && num != this.SelectedIndex)
                    {
                        base.Invalidate(tabRectangle);
                    }
                    if (this.hotIndex >= 0 && this.hotIndex < this.TabCount)
                    {
                        base.Invalidate(this.GetTabRectangle(this.hotIndex));
                    }
                    this.hotIndex = num;
                    this.hotOnClose = onClose;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only left clicks count. A tab hit selects that tab or, if it is on the tab's close box,
        /// raises TabPageClick with the tab's index and leaves removing the page to the handler.
        /// The button strip is then checked separately; errors are swallowed.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            try
            {
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                Rectangle tabRectangle;
                bool onClose;
                // Tabs under the button strip never match here, so a click on a button does not
                // also select a tab.
                int num = this.GetTabUnderMouse(out tabRectangle, out onClose);
                if (num >= 0)
                {
                    if (onClose)
                    {
                        this.OnTabPageClick(new AppTabEventArgs(num));
                    }
                    else if (num != this.SelectedIndex)
                    {
                        this.SelectedIndex = num;
                    }
                }
                // Scroll, close and close-all clicks go through GetHitButton, which reports the
                // scroll buttons only while the tabs overflow.
                switch (this.GetHitButton())
                {
                    case HitButton.ScrollLeft:
                        this.ScrollTabsLeft();
                        break;
                    case HitButton.ScrollRight:
                        this.ScrollTabsRight();
                        break;
                    case HitButton.Close:
                        // Raised even when the selected tab cannot be closed; any check is left to
                        // the handler.
                        this.OnTabPageClose(EventArgs.Empty);
                        break;
                    case HitButton.CloseAll:
                        this.OnTabPageCloseAll(EventArgs.Empty);
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes the designer components container when disposing managed resources, then defers
        /// to the base control.
        /// </summary>
        protected override void Dispose(bool e)
        {
            if (e)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(e);
        }

        /// <summary>
        /// Sets up the designer container and the control name; it is called from the constructor
        /// before the double-buffering style is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Name = "AppTabControl";
        }
    }
}
