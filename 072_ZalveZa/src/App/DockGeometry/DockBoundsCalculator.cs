/*
 * Computes the on-screen rectangle a control would fill when docked along one edge of its
 * container's client area. GetDockBounds casts its untyped arguments and picks one of four edge
 * helpers by dock side. Each helper reads the container's screen client rectangle, gets a strip
 * thickness from GetDockThickness and anchors the strip to its edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLayout;

namespace App.DockGeometry
{
    internal sealed class DockBoundsCalculator
    {
        private DockBoundsCalculator()
        {
        }

        /// <summary>
        /// The container must be a ControlHost2 and the control a Control, or the casts throw
        /// InvalidCastException. Styles other than the four edges, such as None or Fill, throw
        /// InvalidOperationException.
        /// </summary>
        public static Rectangle GetDockBounds(DockStyle dock, object container, object control)
        {
            ControlHost2 host = (ControlHost2)container;
            Control dockedControl = (Control)control;

            switch (dock)
            {
                case DockStyle.Left:
                    return GetLeftBounds(host, dockedControl);
                case DockStyle.Right:
                    return GetRightBounds(host, dockedControl);
                case DockStyle.Top:
                    return GetTopBounds(host, dockedControl);
                case DockStyle.Bottom:
                    return GetBottomBounds(host, dockedControl);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Side strips take their thickness from the control's width and top or bottom strips from
        /// its height, clamped to 100..300. A width of 50 gives 100, 450 gives 300, and 200 stays
        /// 200.
        /// </summary>
        private static int GetDockThickness(Control control, DockStyle dock)
        {
            if (dock == DockStyle.Left || dock == DockStyle.Right)
                return Math.Max(100, Math.Min(300, control.Width));

            return Math.Max(100, Math.Min(300, control.Height));
        }

        private static Rectangle GetTopBounds(ControlHost2 container, Control control)
        {
            Rectangle area = container.GetClientRectangleOnScreen();
            // An empty client rectangle yields an empty result instead of a strip.
            if (area.IsEmpty)
                return default(Rectangle);

            int thickness = GetDockThickness(control, DockStyle.Top);
            return new Rectangle(area.Left, area.Top, area.Width, thickness);
        }

        private static Rectangle GetBottomBounds(ControlHost2 container, Control control)
        {
            Rectangle area = container.GetClientRectangleOnScreen();
            if (area.IsEmpty)
                return default(Rectangle);

            int thickness = GetDockThickness(control, DockStyle.Bottom);
            // For an area at Y 0 with height 600 and thickness 150, the strip starts at Y 450. An
            // area shorter than 100 gets a strip that begins above its top.
            return new Rectangle(area.Left, area.Bottom - thickness, area.Width, thickness);
        }

        private static Rectangle GetLeftBounds(ControlHost2 container, Control control)
        {
            Rectangle area = container.GetClientRectangleOnScreen();
            if (area.IsEmpty)
                return default(Rectangle);

            int thickness = GetDockThickness(control, DockStyle.Left);
            return new Rectangle(area.Left, area.Top, thickness, area.Height);
        }

        private static Rectangle GetRightBounds(ControlHost2 container, Control control)
        {
            Rectangle area = container.GetClientRectangleOnScreen();
            if (area.IsEmpty)
                return default(Rectangle);

            int thickness = GetDockThickness(control, DockStyle.Right);
            // For an area at X 0 with width 800 and thickness 200, the strip spans X 600 to 800.
            return new Rectangle(area.Right - thickness, area.Top, thickness, area.Height);
        }
    }
}
