/*
 * Draws the tabs of a strip that runs along the bottom edge of a panel, and supplies the layout
 * geometry that goes with them. Buttons are laid out left to right. The first one starts at a
 * fixed margin, which is wider when scrolling is on, minus the scroll offset. Each later one
 * follows the previous with a 2-pixel gap, and every button is 16 pixels tall and its measured
 * text width plus 16 wide. HasScroll compares the last button's right edge with the panel's, and
 * that flag widens the margins used by the first-button and clip rectangles. Draw then paints one
 * tab into a rectangle produced by that layout, with colors taken from the base class getters.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

using ZalveZa.Jalnelia.Public.TabbedDocument.Helpers;
using ZalveZa.Jalnelia.Public.TabbedDocument.Renderers.Base;
using ZalveZa.Jalnelia.Public.TabbedDocument.Enums;
using System.Collections.Generic;

namespace ZalveZa.Jalnelia.Public.TabbedDocument.Renderers
{
    public class BottomTabButtonRenderer : TabButtonRenderer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BottomTabButtonRenderer()
        {
        }

        /// <summary>
        /// Traces a slanted tab outline, starting 0.75 times the height left of bounds.X at the
        /// top. From there it goes diagonally down to the flat bottom, then along the bottom,
        /// through a 2-pixel bevel at the bottom-right, and up the vertical right edge. Example:
        /// bounds (40, 100, 60, 16) becomes top 99 and bottom 115. The points are (28, 98), (42,
        /// 113), (45, 115), (98, 115), (100, 113) and (100, 98).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Draw(Rectangle bounds, string text, bool selected, Font font, Graphics graphics)
        {
            Rectangle textRect;
            using (GraphicsPath path = new GraphicsPath())
            {
                // bounds is a struct copy, so shifting it here and again below never changes the
                // caller's rectangle.
                bounds.Y -= 1;

                int leftX1topmost = bounds.X - (int)(bounds.Height * 0.75);
                int leftY1topmost = bounds.Top;

                int leftX1bottommost = bounds.X + (int)(bounds.Height * 0.25) - 2;
                int leftY1bottommost = bounds.Bottom - 2;

                int leftX2bottom = bounds.X + (int)(bounds.Height * 0.25) + 1;
                int leftY2bottom = bounds.Bottom;

                int rightX1topmost = bounds.Right - 2;
                int rightY1topmost = bounds.Bottom;
                int rightX2topmost = bounds.Right;
                int rightY2topmost = bounds.Bottom - 2;
                int rightX1bottommost = bounds.Right;
                int rightY1bottommost = bounds.Top;
                // Both top corners of the fill path sit one pixel above the outline drawn later at
                // leftY1topmost, so the fill covers the row the outline leaves open.
                path.AddLine(leftX1topmost, leftY1topmost - 1, leftX1bottommost, leftY1bottommost);
                path.AddLine(leftX1bottommost, leftY1bottommost, leftX2bottom, leftY2bottom);
                path.AddLine(leftX2bottom, leftY2bottom, rightX1topmost, rightY1topmost);
                path.AddLine(rightX1topmost, rightY1topmost, rightX2topmost, rightY2topmost);
                path.AddLine(rightX2topmost, rightY2topmost, rightX1bottommost, rightY1bottommost - 1);
                path.CloseFigure();
                // These two steps move the gradient rectangle's top up by 2 and keep its bottom
                // unchanged, so the brush area covers the path's raised top row.
                bounds.Y -= 2;
                bounds.Height += 2;
                // The gradient runs from the Gradient2 color to the Gradient1 color in the
                // direction given by BackGradientMode.
                using (LinearGradientBrush bgBrush = new LinearGradientBrush(bounds, GetBackGradient2Color(selected),
                    GetBackGradient1Color(selected), BackGradientMode))
                {
                    graphics.FillPath(bgBrush, path);
                    using (Pen pen = new Pen(GetBorder2Color(selected)))
                    {
                        // The outline is stroked as five separate segments without a closing top
                        // segment, so the tab's top edge has no border in this color.
                        graphics.DrawLine(pen, leftX1topmost, leftY1topmost, leftX1bottommost, leftY1bottommost);
                        graphics.DrawLine(pen, leftX1bottommost, leftY1bottommost, leftX2bottom, leftY2bottom);
                        graphics.DrawLine(pen, leftX2bottom, leftY2bottom, rightX1topmost, rightY1topmost);
                        graphics.DrawLine(pen, rightX1topmost, rightY1topmost, rightX2topmost, rightY2topmost);
                        graphics.DrawLine(pen, rightX2topmost, rightY2topmost, rightX1bottommost, rightY1bottommost);
                    }
                }
                // Only unselected tabs get a line one pixel below the top, drawn in the selected
                // border color, which visually separates them from the content area above.
                if (!selected)
                    using (Pen pen = new Pen(GetBorder2Color(true)))
                        graphics.DrawLine(pen, leftX1topmost, leftY1topmost + 1, rightX1bottommost, rightY1bottommost + 1);
            }

            // textRect inherits the bounds after both shifts (top moved up by 3 in total), so the
            // text lands 10 pixels right and 1 pixel below the original top.
            textRect = bounds;
            textRect.X += 10;
            textRect.Y += 4;
            using (Brush textBrush = new SolidBrush(TextColor))
                graphics.DrawString(text, font, textBrush, textRect);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawButtonsLine(Graphics graphics, Rectangle panelBounds, Rectangle buttonsPanelBounds)
        {
            // The line ends at x = panelBounds.Width rather than panelBounds.Right; the two match
            // only when panelBounds.X is 0.
            using (Pen pen = new Pen(GetBorder2Color(true)))
                graphics.DrawLine(pen, panelBounds.X, buttonsPanelBounds.Y + 1, panelBounds.Width, buttonsPanelBounds.Y + 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override
            void DrawScrollBackButton(Rectangle bounds, zButtonState state, Graphics graphics)
        {
            // Builds a left-pointing triangle whose tip sits 5 pixels in from the left edge and 1
            // pixel below the vertical middle. It is 4 pixels wide and 8 tall. For bounds (0, 0,
            // 14, 14) the points are (5, 8), (9, 4) and (9, 12).
            int beginX = bounds.Left + 5;
            int beginY = bounds.Top + bounds.Height / 2 + 1;
            int middleX = beginX + 4;
            int middleY = beginY - 4;
            int endX = middleX;
            int endY = beginY + 4;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddLine(beginX, beginY, middleX, middleY);
                path.AddLine(middleX, middleY, endX, endY);
                path.CloseFigure();
                // Each state fills the triangle and strokes it with lines offset one pixel
                // outward. Pressed swaps the dark and light edges to give a sunken look. A state
                // value not listed here draws nothing.
                switch (state)
                {
                    case zButtonState.Focus:
                        graphics.FillPath(Brushes.LightGreen, path);
                        graphics.DrawLine(Pens.Blue, beginX, beginY - 1, middleX, middleY - 1);
                        graphics.DrawLine(Pens.Blue, middleX, middleY - 1, endX, endY + 1);
                        graphics.DrawLine(Pens.White, endX, endY + 1, beginX, beginY + 1);
                        break;
                    case zButtonState.Disabled:
                        graphics.FillPath(Brushes.Gray, path);
                        graphics.DrawLine(Pens.DarkGray, beginX, beginY - 1, middleX, middleY - 1);
                        graphics.DrawLine(Pens.DarkGray, middleX, middleY - 1, endX, endY + 1);
                        graphics.DrawLine(Pens.White, endX, endY + 1, beginX, beginY + 1);
                        break;
                    case zButtonState.UnderMouseCursor:
                        graphics.FillPath(Brushes.LightSteelBlue, path);
                        graphics.DrawLine(Pens.Blue, beginX, beginY - 1, middleX, middleY - 1);
                        graphics.DrawLine(Pens.Blue, middleX, middleY - 1, endX, endY + 1);
                        graphics.DrawLine(Pens.White, endX, endY + 1, beginX, beginY + 1);
                        break;
                    case zButtonState.Normal:
                        graphics.FillPath(Brushes.LightSteelBlue, path);
                        graphics.DrawLine(Pens.DarkBlue, beginX, beginY - 1, middleX, middleY - 1);
                        graphics.DrawLine(Pens.DarkBlue, middleX, middleY - 1, endX, endY + 1);
                        graphics.DrawLine(Pens.White, endX, endY + 1, beginX, beginY + 1);
                        break;
                    case zButtonState.Pressed:
                        graphics.FillPath(Brushes.LightSteelBlue, path);
                        graphics.DrawLine(Pens.DarkBlue, endX, endY + 1, beginX, beginY + 1);
                        graphics.DrawLine(Pens.DarkBlue, middleX, middleY - 1, endX, endY + 1);
                        graphics.DrawLine(Pens.WhiteSmoke, beginX, beginY - 1, middleX, middleY - 1);
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawScrollNextButton(Rectangle bounds, zButtonState state, Graphics graphics)
        {
            // Builds a right-pointing triangle whose flat side is on the bounds' left edge and
            // whose tip is 5 pixels right of it. For bounds (0, 0, 14, 14), beginY is 9 and the
            // path points are (5, 8), (0, 3) and (0, 13). The stroke lines below reuse the same
            // one-pixel offsets.
            int beginX = bounds.Left + 5;
            int beginY = bounds.Top + bounds.Height / 2 + 2;
            int middleX = beginX - 5;
            int middleY = beginY - 5;
            int endX = middleX;
            int endY = beginY + 4;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddLine(beginX, beginY - 1, middleX, middleY - 1);
                path.AddLine(middleX, middleY - 1, endX, endY + 1);
                path.CloseFigure();
                switch (state)
                {
                    case zButtonState.Focus:
                        graphics.FillPath(Brushes.LightGreen, path);
                        graphics.DrawLine(Pens.Blue, beginX, beginY - 1, middleX, middleY - 1);
                        graphics.DrawLine(Pens.Blue, middleX, middleY - 1, endX, endY + 1);
                        graphics.DrawLine(Pens.White, endX, endY + 1, beginX, beginY + 1);
                        break;
                    case zButtonState.Disabled:
                        graphics.FillPath(Brushes.Gray, path);
                        graphics.DrawLine(Pens.DarkGray, beginX, beginY - 1, middleX, middleY - 1);
                        graphics.DrawLine(Pens.DarkGray, middleX, middleY - 1, endX, endY + 1);
                        graphics.DrawLine(Pens.White, endX, endY + 1, beginX, beginY + 1);
                        break;
                    case zButtonState.UnderMouseCursor:
                        graphics.FillPath(Brushes.LightSteelBlue, path);
                        graphics.DrawLine(Pens.Blue, beginX, beginY - 1, middleX, middleY - 1);
                        graphics.DrawLine(Pens.Blue, middleX, middleY - 1, endX, endY + 1);
                        graphics.DrawLine(Pens.White, endX, endY + 1, beginX, beginY + 1);
                        break;
                    case zButtonState.Normal:
                        graphics.FillPath(Brushes.LightSteelBlue, path);
                        graphics.DrawLine(Pens.DarkBlue, beginX, beginY - 1, middleX, middleY - 1);
                        graphics.DrawLine(Pens.DarkBlue, middleX, middleY - 1, endX, endY + 1);
                        graphics.DrawLine(Pens.White, endX, endY + 1, beginX, beginY + 1);
                        break;
                    case zButtonState.Pressed:
                        graphics.FillPath(Brushes.LightSteelBlue, path);
                        graphics.DrawLine(Pens.DarkBlue, endX, endY + 1, beginX, beginY + 1);
                        graphics.DrawLine(Pens.DarkBlue, middleX, middleY - 1, endX, endY + 1);
                        graphics.DrawLine(Pens.WhiteSmoke, beginX, beginY - 1, middleX, middleY - 1);
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool HasScroll(Rectangle panelBounds, Rectangle lastButtonBounds)
        {
            // Touching the panel's right edge exactly already counts as needing scroll.
            return lastButtonBounds.Right >= panelBounds.Right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Rectangle GetScrollBackButtonBounds(Rectangle panelBounds)
        {
            // The back button is 14 by 14 and sits entirely outside the panel bounds, ending 2
            // pixels before the left edge. The next button starts 8 pixels past the right edge.
            return new Rectangle(panelBounds.Left - 16, panelBounds.Top + 1, 14, 14);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Rectangle GetScrollNextButtonBounds(Rectangle panelBounds)
        {
            return new Rectangle(panelBounds.Right + 8, panelBounds.Top + 1, 14, 14);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Rectangle GetFirstButtonBounds(Rectangle panelBounds,
            bool hasScroll, int scrolPos, string text, Font font, Graphics graphics)
        {
            // The margin is 17, or 31 with scrolling, minus the scroll offset. It is an absolute x
            // that ignores panelBounds.Left. The top is 19 above the panel bottom (16 height plus
            // 3). Example: bottom 200, hasScroll and scrolPos 40 give x = -9 and y = 181.
            var x = 17;
            if (hasScroll) x += 14;
            return GetButtonRectangle(x - scrolPos,
                panelBounds.Bottom - 16 - 2 - 1, text, font, graphics);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Rectangle GetNextButtonBounds(Rectangle previousBounds, string text, Font font, Graphics graphics)
        {
            // Keeps the previous button's top so the whole row stays aligned, with a 2-pixel gap
            // between buttons.
            return GetButtonRectangle(previousBounds.Right + 2, previousBounds.Top, text, font, graphics);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Rectangle GetButtonsClipRectangle(Rectangle panelBounds, bool hasScroll, int captionButtonsCount)
        {
            // The margin is 5, or 19 with scrolling, applied on both sides, and the width also
            // leaves room for caption buttons of 16 pixels each. Example: Right 300, scrolling and
            // 2 caption buttons give 300 - 38 - 32 = 230. A narrow panel can yield a negative
            // width.
            var left = 5;
            if (hasScroll) left += 14;
            var captionButtonsWidth = captionButtonsCount * 16;
            return new Rectangle(left, panelBounds.Bottom - 16 - 2 - 1,
                panelBounds.Right - left * 2 - captionButtonsWidth, 18);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Rectangle GetCaptionButtonsRectangle(Rectangle panelBounds, int captionButtonsCount)
        {
            // Caption buttons sit flush against the panel's right edge, 16 pixels each, with their
            // top 17 pixels above the bottom. A count of 0 gives an empty rectangle.
            var width = captionButtonsCount * 16;
            var height = 14;
            return new Rectangle(panelBounds.Right - width, panelBounds.Bottom - 16 - 1, width, height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Rectangle GetClientRectangle(Rectangle panelBounds)
        {
            // The client area always starts at y = 0 and stops 19 pixels above the panel bottom,
            // leaving that band for the tab strip.
            Rectangle rect = new Rectangle();
            rect.X = panelBounds.X;
            rect.Y = 0;
            rect.Width = panelBounds.Width;
            rect.Height = panelBounds.Height - rect.Y - 16 - 2 - 1;
            return rect;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetCaptionButtonIndex(Rectangle captionButtonsBounds, Point point)
        {
            // Each caption button is 16 pixels wide, so integer division yields the index. A point
            // 37 pixels in gives 37 / 16 = 2. A point outside the bounds gives -1.
            if (!captionButtonsBounds.Contains(point)) return -1;
            return (point.X - captionButtonsBounds.Left) / 16;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool CanSwapButtons(TabButton displacedButton, TabButton selectedButton, Point mouseLocation)
        {
            // This layout places no condition on swapping.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool IsMouseBeforeSwapPoint(TabButton displacedButton, TabButton selectedButton, Point mouseLocation)
        {
            // The swap point is the displaced button's left edge plus the dragged button's width.
            // While the mouse is left of that point, the drag is treated as still before it.
            return mouseLocation.X < displacedButton.Left + selectedButton.Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool IsLastButtonBeyondScrollNext(TabButton lastButton, Rectangle scrollNextBounds)
        {
            // True when the last button's right edge extends past the left edge of the scroll-next
            // button.
            return lastButton.Left + lastButton.Width > scrollNextBounds.Left;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override int GetButtonsWidthBefore(IList<TabButton> buttons, int firstShownButtonIndex)
        {
            // Sums the widths of the buttons scrolled out of view on the left. An index of 0 gives
            // 0. The index is expected not to exceed the list's count.
            int result = 0;
            for (int i = 0; i < firstShownButtonIndex; i++) result += buttons[i].Width;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Rectangle GetButtonRectangle(int x, int y, string text, Font font, Graphics graphics)
        {
            Rectangle rect = new Rectangle();
            rect.X = x;
            rect.Y = y;
            // The measured SizeF width is truncated to an int before 16 is added. Height stays
            // fixed at 16 whatever the font size.
            int width = 16 + (int)graphics.MeasureString(text, font).Width;
            rect.Height = 16;
            rect.Width = width;
            return rect;
        }
    }
}
