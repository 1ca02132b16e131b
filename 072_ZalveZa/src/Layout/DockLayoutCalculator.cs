/*
 * Computes the screen rectangle a control should take when docked along one edge of an area, or
 * across all of it. CalculateDockedBounds first picks the area, then hands it to the helper for
 * the requested side. Each side helper anchors a strip to its edge and gets the strip's thickness
 * from GetDockEdge. Fill returns the whole area, and every other style throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Layout
{
    internal sealed class DockLayoutCalculator
    {
        private DockLayoutCalculator()
        {
        }

        #region 方法

        #region Dock停靠

        /// <summary>
        /// Strip thickness is the control's width (Left/Right) or height (Top/Bottom), raised to at
        /// least 100 and capped at half the area. For example, with an area 500 wide, a control 60
        /// wide gives min(250, 100) = 100 and one 400 wide gives 250. An area 150 wide caps the
        /// result at 75, below the 100 floor. ctr must be a Control, or the cast throws.
        /// </summary>
        private static int GetDockEdge(object ctr, DockStyle dockStyle, Rectangle dockArea)
        {
            if (dockStyle == DockStyle.Left || dockStyle == DockStyle.Right)
                return Math.Min((int)(dockArea.Width / 2), Math.Max(100, ((Control)ctr).Width));
            else
                return Math.Min((int)(dockArea.Height / 2), Math.Max(100, ((Control)ctr).Height));
        }

        private static Rectangle LayoutDockTop(object ctr, Rectangle dockArea)
        {
            int num = 0;
            // An all-zero area skips the control lookup and produces a zero-height strip at the
            // origin.
            if (!dockArea.IsEmpty)
            {
                num = GetDockEdge(ctr, DockStyle.Top, dockArea);
            }
            Rectangle result = new Rectangle(dockArea.Left, dockArea.Top, dockArea.Width, num);
            return result;
        }

        private static Rectangle LayoutDockBottom(object ctr, Rectangle dockArea)
        {
            int num = 0;
            if (!dockArea.IsEmpty)
            {
                num = GetDockEdge(ctr, DockStyle.Bottom, dockArea);
            }
            // The strip is pushed up from the bottom edge; an area with Top 0 and Height 600 and a
            // thickness of 150 gives Y = 450.
            Rectangle result = new Rectangle(dockArea.Left, dockArea.Bottom - num, dockArea.Width, num);
            return result;
        }

        private static Rectangle LayoutDockLeft(object ctr, Rectangle dockArea)
        {
            int num = 0;
            if (!dockArea.IsEmpty)
            {
                num = GetDockEdge(ctr, DockStyle.Left, dockArea);
            }
            Rectangle result = new Rectangle(dockArea.Left, dockArea.Top, num, dockArea.Height);
            return result;
        }

        private static Rectangle LayoutDockRight(object ctr, Rectangle dockArea)
        {
            int num = 0;
            if (!dockArea.IsEmpty)
            {
                num = GetDockEdge(ctr, DockStyle.Right, dockArea);
            }
            // The strip is pushed left from the right edge, so its right side lines up with the
            // area's right side.
            Rectangle result = new Rectangle(dockArea.Right - num, dockArea.Top, num, dockArea.Height);
            return result;
        }

        /// <summary>
        /// Fill occupies the full area unchanged, with no size floor or cap.
        /// </summary>
        private static Rectangle LayoutDockFill(object ctr, Rectangle dockArea)
        {
            return dockArea;
        }

        public static Rectangle CalculateDockedBounds(DockStyle dockStyle, object ctr, object parent, Rectangle originalArea)
        {
            Rectangle dockArea = originalArea;

            // When a parent is given, originalArea is ignored and the parent's client area,
            // converted to screen coordinates, is used instead.
            if (parent != null)
            {
                //參數上的ClientRectangle不正確的
                dockArea = ((Control)parent).RectangleToScreen(((Control)parent).ClientRectangle);
            }

            Rectangle result = new Rectangle();

            switch (dockStyle)
            {
                // DockStyle.None, and any value outside the five handled styles, ends up here.
                default:
                    throw new InvalidOperationException();
                case DockStyle.Left:
                    result = LayoutDockLeft(ctr, dockArea);
                    break;
                case DockStyle.Right:
                    result = LayoutDockRight(ctr, dockArea);
                    break;
                case DockStyle.Top:
                    result = LayoutDockTop(ctr, dockArea);
                    break;
                case DockStyle.Bottom:
                    result = LayoutDockBottom(ctr, dockArea);
                    break;
                case DockStyle.Fill:
                    result = LayoutDockFill(ctr, dockArea);
                    break;
            }

            return result;
        }

        #endregion

        #endregion
    }
}
