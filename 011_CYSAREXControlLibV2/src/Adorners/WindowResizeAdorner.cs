using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using CYSAREX.ControlLibV2.Bases;

namespace CYSAREX.ControlLibV2.Adorners
{
    /// <summary>
    /// Invisible grips along the edges (sideSize thick) and at the corners (angleSize square) of a window's
    /// content; dragging one resizes the window, never below its MinWidth/MinHeight.
    /// </summary>
    public class WindowResizeAdorner : AdornerBase
    {
        private readonly VisualCollection visuals;
        private readonly double sideSize;
        private readonly double angleSize;
        private readonly Thumb left, top, right, bottom, leftTop, rightTop, rightBottom, leftBottom;

        public WindowResizeAdorner(FrameworkElement element, string id, double sideSize, double angleSize)
            : base(element, id)
        {
            this.sideSize = sideSize;
            this.angleSize = angleSize;
            visuals = new VisualCollection(this);
            left = CreateThumb(Cursors.SizeWE, -1, 0);
            right = CreateThumb(Cursors.SizeWE, 1, 0);
            top = CreateThumb(Cursors.SizeNS, 0, -1);
            bottom = CreateThumb(Cursors.SizeNS, 0, 1);
            leftTop = CreateThumb(Cursors.SizeNWSE, -1, -1);
            rightBottom = CreateThumb(Cursors.SizeNWSE, 1, 1);
            rightTop = CreateThumb(Cursors.SizeNESW, 1, -1);
            leftBottom = CreateThumb(Cursors.SizeNESW, -1, 1);
        }

        /// <summary>
        /// xSide/ySide: -1 moves the left/top edge, 1 the right/bottom edge, 0 leaves that axis alone.
        /// </summary>
        private Thumb CreateThumb(Cursor cursor, int xSide, int ySide)
        {
            var thumb = new Thumb
            {
                Cursor = cursor,
                Opacity = 0,
                Template = new ControlTemplate(typeof(Thumb)) { VisualTree = new FrameworkElementFactory(typeof(Border)) }
            };
            thumb.DragDelta += (sender, e) => Resize(xSide, ySide, e.HorizontalChange, e.VerticalChange);
            visuals.Add(thumb);
            return thumb;
        }

        private void Resize(int xSide, int ySide, double dx, double dy)
        {
            Window window = Window.GetWindow(AdornedElement);
            if (window == null || window.WindowState != WindowState.Normal)
            {
                return;
            }
            if (xSide != 0)
            {
                double width = Math.Max(window.MinWidth, window.ActualWidth + xSide * dx);
                if (xSide < 0)
                {
                    window.Left += window.ActualWidth - width;
                }
                window.Width = width;
            }
            if (ySide != 0)
            {
                double height = Math.Max(window.MinHeight, window.ActualHeight + ySide * dy);
                if (ySide < 0)
                {
                    window.Top += window.ActualHeight - height;
                }
                window.Height = height;
            }
        }

        protected override int VisualChildrenCount
        {
            get { return visuals.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visuals[index];
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double w = finalSize.Width;
            double h = finalSize.Height;
            double a = angleSize;
            double s = sideSize;
            left.Arrange(new Rect(0, a, s, Math.Max(0, h - 2 * a)));
            right.Arrange(new Rect(Math.Max(0, w - s), a, s, Math.Max(0, h - 2 * a)));
            top.Arrange(new Rect(a, 0, Math.Max(0, w - 2 * a), s));
            bottom.Arrange(new Rect(a, Math.Max(0, h - s), Math.Max(0, w - 2 * a), s));
            leftTop.Arrange(new Rect(0, 0, a, a));
            rightTop.Arrange(new Rect(Math.Max(0, w - a), 0, a, a));
            rightBottom.Arrange(new Rect(Math.Max(0, w - a), Math.Max(0, h - a), a, a));
            leftBottom.Arrange(new Rect(0, Math.Max(0, h - a), a, a));
            return finalSize;
        }
    }
}
