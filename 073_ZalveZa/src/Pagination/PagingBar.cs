/*
 * Builds a pagination strip of link labels for a TSDataGridView, with first, previous, next and
 * last links, "more" arrows and up to ten numbered page links that show a sliding window of pages.
 * The window is set by pageOffset, the index of the first page shown, and by visiblePageCount,
 * which ArrangeLinks computes from the panel width. Clicks go through HandleLink: numbered links
 * and ordinary navigation links raise a paging event on the grid, and the arrow links only move
 * the window. The grid's total-count and current-index events feed back into the bar to resize the
 * window, scroll it and recolor the links.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pagination
{
    partial class PagingBar : Panel
    {
        private ZalveZa.UIControl.TSDataGridView grid;
        private LinkLabel previousMoreLink;
        private LinkLabel nextMoreLink;
        private LinkLabel firstLink;
        private LinkLabel previousLink;
        private LinkLabel nextLink;
        private LinkLabel lastLink;
        /// <summary>
        /// Number of numbered links shown, from 0 to 10, recomputed by ArrangeLinks on each resize
        /// or total-count change.
        /// </summary>
        private int visiblePageCount;
        /// <summary>
        /// Zero-based page index shown by the numbered link whose tag is 0; each numbered link
        /// shows page tag + pageOffset.
        /// </summary>
        private int pageOffset;
        /// <summary>
        /// Static, so every PagingBar instance shares these two colors.
        /// </summary>
        private static Color currentPageColor = Color.Red;
        private static Color pageColor = Color.Blue;
        /// <summary>
        /// The numbered link last colored as current, so the next current-index change can reset it
        /// to pageColor.
        /// </summary>
        private LinkLabel currentPageLink;

        public PagingBar(ZalveZa.UIControl.TSDataGridView grid)
        {
            PrepareControl(this);
            this.grid = grid;
            // Links must exist before ArrangeLinks runs, because ArrangeLinks reads their tags and
            // updates the arrow links.
            this.CreateLinks();
            grid.PageTotalCountChanged += new EventHandler(this.OnPageTotalCountChanged);
            grid.PageCurrentIndexChanged += new EventHandler(this.OnPageCurrentIndexChanged);
            this.ArrangeLinks();
        }

        private int GetButtonWidth()
        {
            // The default of 30 is only kept if measuring throws before the assignment.
            int width = 30;
            Graphics graphics = this.CreateGraphics();
            using (graphics)
            {
                // Every link gets this same width, taken from one measured label plus 5 pixels of
                // margin.
                width = (int)graphics.MeasureString("[尾页]", this.Font).Width + 5;
            }
            return width;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                Graphics graphics = e.Graphics;
                Pen pen = new Pen(Color.Black);
                using (pen)
                {
                    // Draws a one-pixel separator along the bottom edge of the panel.
                    graphics.DrawLine(pen, 0, this.Height - 1, this.Width - 1, this.Height - 1);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.UIControl.CommonFuntion.WriteLog(grid, ex);
            }
        }

        private void CreateLinks()
        {
            this.Padding = new Padding(20, 1, 1, 1);
            int width = this.GetButtonWidth();
            // Links dock to the left, and a control added later sits further left, so links are
            // created right to left: the last link ends up rightmost and the first link leftmost.
            lastLink = CreateLink("尾页", -4, width);
            lastLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
            nextLink = CreateLink("共0条记录", -3, width);
            nextLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
            nextMoreLink = CreateLink("►", -6, width);
            nextMoreLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
            // Counting down means [1] is added last among the numbers and so sits leftmost; tags 0
            // to 9 are window positions, not page numbers.
            for (int index = 9; index >= 0; index--)
            {
                this.CreateLink("[" + (index + 1).ToString() + "]", index, width).LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
            }
            previousMoreLink = CreateLink("◄", -5, width);
            previousMoreLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
            previousLink = CreateLink("第8/0页", -2, width);
            previousLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
            firstLink = CreateLink("[首页]", -1, width);
            firstLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
        }

        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                LinkLabel link = sender as LinkLabel;
                this.HandleLink(link);
            }
            catch (Exception ex)
            {
                ZalveZa.UIControl.CommonFuntion.WriteLog(grid, ex);
            }
        }

        private void HandleLink(LinkLabel link)
        {
            ZalveZa.UIControl.enTSPagingType pagingType = ZalveZa.UIControl.enTSPagingType.Normal;
            int pageIndex = this.grid.PageCurrentIndex;
            // Tags 0 and up are window positions; negative tags are cast straight to the paging
            // type, so they must match that enum's values.
            int tag = Convert.ToInt32(link.Tag);
            if (tag >= 0)
            {
                // For example, the link with tag 2 and a pageOffset of 10 asks for page index 12,
                // which is labeled [13].
                pageIndex = tag + this.pageOffset;
            }
            else
            {
                pagingType = (ZalveZa.UIControl.enTSPagingType)tag;
            }
            if (pagingType == ZalveZa.UIControl.enTSPagingType.PreviousMore)
            {
                if (this.pageOffset <= 0)
                {
                    return;
                }
                // Moves back one full window and clamps at 0, so with a window of 6 an offset of 4
                // becomes 0, not -2.
                this.pageOffset -= this.visiblePageCount;
                if (this.pageOffset < 0)
                {
                    this.pageOffset = 0;
                }
                this.RefreshPageLinks();
            }
            else if (pagingType == ZalveZa.UIControl.enTSPagingType.NextMore)
            {
                // Does nothing when the current window already reaches the last page, so the
                // offset never moves past the total.
                if (this.pageOffset + this.visiblePageCount >= this.grid.PageTotalCount)
                {
                    return;
                }
                this.pageOffset += this.visiblePageCount;
                this.RefreshPageLinks();
            }
            else
            {
                // Numbered links keep the Normal type with their computed index; the other links
                // pass the grid's current index with their own type.
                ZalveZa.UIControl.TSPagingEventArgs args = new ZalveZa.UIControl.TSPagingEventArgs(pagingType, pageIndex);
                this.grid.RaiseTSPaging(args);
            }
        }

        private LinkLabel CreateLink(string text, int tag, int width)
        {
            LinkLabel link = new LinkLabel();
            link.Text = text;
            link.Tag = tag;
            link.Dock = System.Windows.Forms.DockStyle.Left;
            link.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            link.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            link.Width = width;
            this.Controls.Add(link);
            return link;
        }

        private void OnPageTotalCountChanged(object sender, EventArgs e)
        {
            this.ArrangeLinks();
        }

        void ArrangeLinks()
        {
            int buttonWidth, index, count, pageTag;
            LinkLabel link;
            this.Padding = new Padding(20, 1, 1, 1);
            buttonWidth = this.GetButtonWidth();
            // Six button widths are kept for the non-numbered links. For example, a width of 600
            // and buttons of 50 give (600 - 300) / 50 = 6, which is then capped by the page total
            // and by 10.
            this.visiblePageCount = (this.Width - buttonWidth * 6) / buttonWidth;
            this.visiblePageCount = Math.Min(this.visiblePageCount, this.grid.PageTotalCount);
            this.visiblePageCount = Math.Min(10, this.visiblePageCount);
            count = this.Controls.Count;
            for (index = 0; index < count; index++)
            {
                link = this.Controls[index] as LinkLabel;
                if (link == null)
                    continue;
                pageTag = (int)link.Tag;
                if (pageTag < 0)
                    continue;
                // Links beyond the window are hidden; links whose page falls outside the page
                // range are skipped and keep their previous state.
                if (pageTag + 1 > this.visiblePageCount)
                {
                    link.Visible = false;
                    continue;
                }
                if (pageTag + this.pageOffset >= this.grid.PageTotalCount)
                    continue;
                if (pageTag + this.pageOffset < 0)
                    continue;
                link.Text = "[" + (pageTag + this.pageOffset + 1).ToString() + "]";
                link.Visible = true;
                // The current page's link color is left unchanged here; OnPageCurrentIndexChanged
                // and RefreshPageLinks set the current color.
                if (pageTag + this.pageOffset == this.grid.PageCurrentIndex)
                    continue;
                link.LinkColor = pageColor;
            }
            this.UpdateMoreButtons();
        }

        private void RefreshPageLinks()
        {
            int count = this.Controls.Count;
            for (int index = 0; index < count; index++)
            {
                LinkLabel link = this.Controls[index] as LinkLabel;
                if (link == null)
                    continue;
                int pageTag = (int)link.Tag;
                // Only links inside the window are relabeled; hidden links past visiblePageCount
                // are not touched.
                if (pageTag < 0 || pageTag >= this.visiblePageCount)
                    continue;
                int pageIndex = pageTag + this.pageOffset;
                link.Text = "[" + (pageIndex + 1).ToString() + "]";
                // Hides positions past the last page, so a final partial window shows fewer links.
                if (pageIndex + 1 > this.grid.PageTotalCount)
                {
                    link.Visible = false;
                }
                else if (pageIndex >= 0)
                {
                    link.Visible = true;
                }
                if (pageIndex != this.grid.PageCurrentIndex)
                    link.LinkColor = pageColor;
                else
                    link.LinkColor = currentPageColor;
            }
            this.UpdateMoreButtons();
        }

        private void UpdateMoreButtons()
        {
            // The back arrow is enabled only when earlier pages exist, and the forward arrow only
            // when pages remain past the window.
            this.previousMoreLink.Enabled = this.pageOffset > 0;
            this.nextMoreLink.Enabled = this.pageOffset + this.visiblePageCount < this.grid.PageTotalCount;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            try
            {
                this.ArrangeLinks();
            }
            catch (Exception ex)
            {
                ZalveZa.UIControl.CommonFuntion.WriteLog(grid, ex);
            }
        }

        private void OnPageCurrentIndexChanged(object sender, EventArgs e)
        {
            // Scrolls the window forward one full window at a time until it holds the new current
            // page. For example, with a window of 5 and an offset of 0, current index 7 moves the
            // offset to 5. The visiblePageCount check stops the loop when no numbered links are
            // shown.
            while (this.grid.PageCurrentIndex >= this.pageOffset + this.visiblePageCount && this.visiblePageCount > 0)
            {
                this.HandleLink(this.nextMoreLink);
            }
            // Scrolls back until the offset no longer passes the current page, stopping at offset
            // 0.
            while (this.grid.PageCurrentIndex < this.pageOffset && this.pageOffset > 0)
            {
                this.HandleLink(this.previousMoreLink);
            }
            if (this.currentPageLink != null)
            {
                this.currentPageLink.LinkColor = pageColor;
            }
            int count = this.Controls.Count;
            for (int index = 0; index < count; index++)
            {
                LinkLabel link = this.Controls[index] as LinkLabel;
                if (link == null)
                    continue;
                int pageTag = (int)link.Tag;
                if (pageTag < 0)
                    continue;
                // Finds the link whose window position, current index minus offset, matches; in
                // the example above that is tag 2.
                if (pageTag != this.grid.PageCurrentIndex - this.pageOffset)
                    continue;
                this.currentPageLink = link;
                this.currentPageLink.LinkColor = currentPageColor;
                break;
            }
            this.previousLink.Enabled = this.grid.PageCurrentIndex != 0;
            // Next stays enabled unless the current page is the last one, judged by index + 1
            // against the total.
            this.nextLink.Enabled = this.grid.PageCurrentIndex + 1 != this.grid.PageTotalCount;
        }
    }

}
