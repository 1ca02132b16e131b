/*
 * Draws rounded rectangles on a GDI+ Graphics object, either through native GDI calls on its
 * device context or by building a GraphicsPath outline. DrawRoundRect and FillRoundRect follow one
 * sequence: take the HDC, create a GDI pen and brush, select both, call RoundRect, restore the
 * previous objects while deleting the created ones, then release the HDC in a finally block.
 * Colors reach GDI through ColorToColorRef, and pen dash styles through TranslatePenStyle.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalveZa.Jalnelia.Internal.SharedHelpers
{
    public sealed class GraphicsUtility
    {
        /// <summary>
        /// The private constructor blocks instances, so the class is used only through its static
        /// members.
        /// </summary>
        private GraphicsUtility()
        {
        }

        #region Graphics

        	[DllImport("Gdi32")]
	private static extern Boolean RoundRect(IntPtr hdc, Int32 nLeftRect, Int32 nTopRect, Int32 nRightRect, Int32 nBottomRect, Int32 nWidthEllipse, Int32 nHeightEllipse);


        [DllImport("Gdi32")]
        private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("Gdi32")]
        private static extern Boolean DeleteObject(IntPtr hObject);

        [DllImport("Gdi32")]
        private static extern IntPtr CreatePen(PenStyle fnPenStyle, Int32 nWidth, Int32 crColor);

        [DllImport("Gdi32")]
        private static extern IntPtr CreateBrushIndirect(ref LogBrush lplb);

        private enum PenStyle
        {
            PS_SOLID = 0,
            PS_DASH = 1,
            PS_DOT = 2,
            PS_DASHDOT = 3,
            PS_DASHDOTDOT = 4,
            PS_NULL = 5,
            PS_INSIDEFRAME = 6,
            PS_USERSTYLE = 7
        }

        /// <summary>
        /// Null and Hollow share the value 1, so either name selects the same native brush style.
        /// </summary>
        private enum BrushStyle
        {
            Solid = 0,
            Null = 1,
            Hollow = 1,
            Hatched = 2
        }

        /// <summary>
        /// Field order follows the native brush layout that CreateBrushIndirect reads, so fields
        /// must not be reordered.
        /// </summary>
        private struct LogBrush
        {
            public BrushStyle Style;
            public Int32 Color;
            public Int32 Hatch;
        }

        public static GraphicsPath CreateRoundRectPath(Int32 x, Int32 y, Int32 width, Int32 height, Int32 round)
        {
            return CreateRoundRectPath(
                x, y, width, height, round, round, round, round
                );
        }

        /// <summary>
        /// Each corner is cut by one straight diagonal, not an arc: with x=0, y=0, width=100,
        /// height=50 and every radius 10, the points run (0,10), (10,0), (90,0), (100,10),
        /// (100,40), (90,50), (10,50), (0,40).
        /// </summary>
        public static GraphicsPath CreateRoundRectPath(Int32 x, Int32 y, Int32 width, Int32 height, Int32 roundLeftTop, Int32 roundRightTop, Int32 roundLeftBottom, Int32 roundRightBottom)
        {

                GraphicsPath path = new GraphicsPath();

                Point[] points = new Point[]
                {
                    new Point(x, y + roundLeftTop) ,
                    new Point(x + roundLeftTop, y) ,
                    new Point(x + width - roundRightTop, y) ,
                    new Point(x + width, y + roundRightTop) ,
                    new Point(x + width, y + height - roundRightBottom),
                    new Point(x + width - roundRightBottom, y + height),
                    new Point(x + roundLeftBottom, y + height),
                    new Point(x, y + height - roundLeftBottom)
                };

                path.AddLines(points);

                // CloseFigure adds the final edge from (x, y+height-roundLeftBottom) back to the
                // first point, closing the left side.
                path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Only the outline is drawn: the brush uses the Null style, so the interior keeps whatever
        /// was already painted.
        /// </summary>
        public static void DrawRoundRect(Rectangle bounds, Int32 roundX, Int32 roundY, Pen pen, Graphics graphics)
        {
                // While the HDC is held, the Graphics object should not be drawn on directly; the
                // finally block releases it even if a native call throws.
                IntPtr hdc = graphics.GetHdc();
                try
                {
                    Int32 colorref = ColorToColorRef(pen.Color);

                    IntPtr penHandle;

                    // The pen width is cast to an integer, so a width of 1.7 becomes 1.
                    penHandle = CreatePen(TranslatePenStyle(pen.DashStyle), (Int32)pen.Width, colorref);

                    IntPtr penOld;

                    IntPtr brushOld;

                    LogBrush brush = new LogBrush();
                    brush.Color = ColorToColorRef(Color.Transparent);
                    brush.Style = BrushStyle.Null;
                    IntPtr brushHandle = CreateBrushIndirect(ref brush);

                    // SelectObject returns the previously selected objects, which are kept so they
                    // can be restored afterwards.
                    penOld = SelectObject(hdc, penHandle);
                    brushOld = SelectObject(hdc, brushHandle);

                    RoundRect(
                        hdc,
                        bounds.X, bounds.Y, bounds.Right, bounds.Bottom,
                        roundX, roundY
                        );

                    // Selecting the old pen back returns the created pen, which is then deleted;
                    // the created brush is handled the same way on the next line.
                    DeleteObject(SelectObject(hdc, penOld));
                    DeleteObject(SelectObject(hdc, brushOld));
                }
                finally
                {
                    graphics.ReleaseHdc(hdc);
                }
        }

        /// <summary>
        /// Fills the shape with a solid brush and a PS_NULL pen, so no outline is drawn.
        /// </summary>
        public static void FillRoundRect(Rectangle bounds, Int32 roundX, Int32 roundY, Color backColor, Graphics graphics)
        {
                IntPtr hdc = graphics.GetHdc();
                try
                {
                    Int32 colorref = ColorToColorRef(backColor);

                    IntPtr penHandle;

                    penHandle = CreatePen(PenStyle.PS_NULL, 1, 0x00000000);

                    LogBrush brush = new LogBrush();
                    brush.Color = colorref;
                    brush.Style = BrushStyle.Solid;
                    IntPtr brushHandle = CreateBrushIndirect(ref brush);

                    IntPtr penOld;

                    IntPtr brushOld;

                    penOld = SelectObject(hdc, penHandle);
                    brushOld = SelectObject(hdc, brushHandle);

                    RoundRect(
                        hdc,
                        bounds.X, bounds.Y, bounds.Right, bounds.Bottom, roundX, roundY
                        );

                    DeleteObject(SelectObject(hdc, penOld));
                    DeleteObject(SelectObject(hdc, brushOld));
                }
                finally
                {
                    graphics.ReleaseHdc(hdc);
                }
        }

        private static Int32 ColorToColorRef(Color color)
        {
            // Alpha is dropped and the bytes are packed as 0x00BBGGRR: R=10, G=20, B=30 gives
            // 0x1E140A, which is 1971210.
            Int32 v = (color.B << 16) + (color.G << 8) + color.R;

            return v;
        }

        private static PenStyle TranslatePenStyle(DashStyle style)
        {
            switch (style)
            {
                case DashStyle.Custom:
                    return PenStyle.PS_USERSTYLE;
                case DashStyle.Dash:
                    return PenStyle.PS_DASH;
                case DashStyle.DashDot:
                    return PenStyle.PS_DASHDOT;
                case DashStyle.DashDotDot:
                    return PenStyle.PS_DASHDOTDOT;
                case DashStyle.Dot:
                    return PenStyle.PS_DOT;
                case DashStyle.Solid:
                    return PenStyle.PS_SOLID;
                // Any DashStyle not listed above falls back to a solid pen.
                default:
                    return PenStyle.PS_SOLID;
            }
        }

        #endregion
    }
}
