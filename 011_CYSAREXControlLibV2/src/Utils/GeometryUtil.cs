using System;
using System.Windows;
using System.Windows.Media;

namespace CYSAREX.ControlLibV2.Utils
{
    public static class GeometryUtil
    {
        /// <summary>
        /// The rounded rectangle that fills rect inside a border of the given thickness and outer corner radius:
        /// each inner corner radius is the outer one less half the thickness of the side it meets (never below 0).
        /// </summary>
        public static Geometry GetRoundRectangle(Rect rect, Thickness borderThickness, CornerRadius cornerRadius)
        {
            Size topLeft = InnerRadius(cornerRadius.TopLeft, borderThickness.Left, borderThickness.Top);
            Size topRight = InnerRadius(cornerRadius.TopRight, borderThickness.Right, borderThickness.Top);
            Size bottomRight = InnerRadius(cornerRadius.BottomRight, borderThickness.Right, borderThickness.Bottom);
            Size bottomLeft = InnerRadius(cornerRadius.BottomLeft, borderThickness.Left, borderThickness.Bottom);

            var geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(new Point(rect.Left + topLeft.Width, rect.Top), true, true);
                context.LineTo(new Point(rect.Right - topRight.Width, rect.Top), false, false);
                context.ArcTo(new Point(rect.Right, rect.Top + topRight.Height), topRight, 0, false, SweepDirection.Clockwise, false, false);
                context.LineTo(new Point(rect.Right, rect.Bottom - bottomRight.Height), false, false);
                context.ArcTo(new Point(rect.Right - bottomRight.Width, rect.Bottom), bottomRight, 0, false, SweepDirection.Clockwise, false, false);
                context.LineTo(new Point(rect.Left + bottomLeft.Width, rect.Bottom), false, false);
                context.ArcTo(new Point(rect.Left, rect.Bottom - bottomLeft.Height), bottomLeft, 0, false, SweepDirection.Clockwise, false, false);
                context.LineTo(new Point(rect.Left, rect.Top + topLeft.Height), false, false);
                context.ArcTo(new Point(rect.Left + topLeft.Width, rect.Top), topLeft, 0, false, SweepDirection.Clockwise, false, false);
            }
            geometry.Freeze();
            return geometry;
        }

        private static Size InnerRadius(double radius, double sideX, double sideY)
        {
            return new Size(Math.Max(0, radius - sideX / 2), Math.Max(0, radius - sideY / 2));
        }
    }
}
