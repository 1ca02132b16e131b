/*
 * Places five dock guide controls (left, top, fill, right, bottom) in a cross inside a host and
 * reports which guide a point falls on. LayoutDock converts a rectangle into host client
 * coordinates, centres the fill guide in it, and sets the side guides around it. It also records
 * the combined target rectangle and each guide's location. SetDock runs that layout and then shows
 * only the side guides whose flags are set. GetDockStyleAt reads the guides' current bounds and
 * visibility, so its answer follows the last SetDock or HideControls call. The guides and host are
 * stored as object and reach their real types only through the static cast helpers at the end.
 */
using System.Runtime.CompilerServices;
namespace Docking
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using ZalveZa.Jalnelia.Public.Docking.Enums;
    using App.Imaging;
    using Bootstrap;
    using ControlLayout;
    using Utilities;

    internal sealed class DockLayout2 : ZalveZa.Jalnelia.Internal.SharedHelpers.Disposable
    {
        /// <summary>
        /// The guide fields are cast to Control by the helpers, and the fill guide also to
        /// FillImageControl, so a guide of another type makes those casts throw.
        /// </summary>
        private object leftGuide;
        private object topGuide;
        private object fillGuide;
        private object rightGuide;
        private object bottomGuide;
        /// <summary>
        /// lastRect and lastDock hold the converted rectangle and the dock flags of the previous
        /// LayoutDock call, so an unchanged call can return early.
        /// </summary>
        private Rectangle lastRect;
        /// <summary>
        /// Rectangle covering the fill guide, stretched to the outer edge of each side guide whose
        /// flag was set in the last layout.
        /// </summary>
        private Rectangle targetBounds;
        private zAllowedDock lastDock;
        /// <summary>
        /// Cast to ControlHost2 whenever screen points or rectangles are converted to client
        /// coordinates.
        /// </summary>
        private object host;
        /// <summary>
        /// LayoutDock refreshes only the Location of the side rectangles; fillBounds is rebuilt in
        /// full from the fill guide.
        /// </summary>
        private Rectangle topBounds;
        private Rectangle bottomBounds;
        private Rectangle fillBounds;
        private Rectangle leftBounds;
        private Rectangle rightBounds;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DockStyle GetDockStyleAt(Point point)
        {
            ValidateNotDisposed();
            // The point is converted through the host so it can be compared with the guides'
            // Bounds.
            Point local = ToLocal(host, point);
            // The fill guide is tested first, so where a side guide overlaps it by 7 pixels, the
            // fill guide wins; hidden guides never match.
            Rectangle bounds = GetBounds(fillGuide);
            if (bounds.Contains(local) && IsVisible(fillGuide))
                return DockStyle.Fill;
            bounds = GetBounds(leftGuide);
            if (bounds.Contains(local) && IsVisible(leftGuide))
                return DockStyle.Left;
            bounds = GetBounds(rightGuide);
            if (bounds.Contains(local) && IsVisible(rightGuide))
                return DockStyle.Right;
            bounds = GetBounds(topGuide);
            if (bounds.Contains(local) && IsVisible(topGuide))
                return DockStyle.Top;
            bounds = GetBounds(bottomGuide);
            if (bounds.Contains(local) && IsVisible(bottomGuide))
                return DockStyle.Bottom;
            return DockStyle.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Rectangle RightBounds()
        {
            ValidateNotDisposed();
            return this.rightBounds;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Rectangle FillBounds()
        {
            ValidateNotDisposed();
            return this.fillBounds;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Rectangle BottomBounds()
        {
            ValidateNotDisposed();
            return this.bottomBounds;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Rectangle TopBounds()
        {
            ValidateNotDisposed();
            return this.topBounds;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Rectangle LeftBounds()
        {
            ValidateNotDisposed();
            return this.leftBounds;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Rectangle TargetBounds()
        {
            ValidateNotDisposed();
            return this.targetBounds;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool IsFillVisible()
        {
            return IsVisible(this.fillGuide);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LayoutDock(zAllowedDock value, Rectangle r)
        {
            ValidateNotDisposed();
            // The incoming rectangle is converted to host client coordinates before it is compared
            // or used.
            Rectangle rect = ComputeRect(host, r);
            // Both the flags and the converted rectangle must match the previous call for layout
            // to be skipped.
            if (lastDock == value && RectEquals(lastRect, rect))
                return;
            lastRect = rect;
            lastDock = value;
            int width = rect.Width;
            int height = rect.Height;
            // The centre is relative to the rectangle; its location is added later by the Offset
            // calls.
            Point center = new Point(width / 2, height / 2);
            Point offset = rect.Location;
            // Example: a 200x100 rectangle at (10,20) with a 40x40 fill guide gives centre
            // (100,50) and fill at (80,30), or (90,50) after the offset.
            Point fillLocation = new Point(center.X - GetWidth(fillGuide) / 2, center.Y - GetHeight(fillGuide) / 2);
            // The left guide ends 7 pixels inside the fill guide; with a 30x40 left guide, X = 80
            // - 30 + 7 = 57, then 67 after the offset.
            Point leftLocation = new Point(fillLocation.X - GetWidth(leftGuide) + 7, center.Y - GetHeight(leftGuide) / 2);
            // The top guide overlaps the fill guide by 7 pixels and is shifted one pixel further
            // left than plain centring.
            Point topLocation = new Point(center.X - GetWidth(topGuide) / 2 - 1, fillLocation.Y - GetHeight(topGuide) + 7);
            // With the same sizes, the right guide starts at 80 + 40 - 7 = 113, then 123 after the
            // offset.
            Point rightLocation = new Point(fillLocation.X + GetWidth(fillGuide) - 7, center.Y - GetHeight(rightGuide) / 2);
            // The bottom guide is placed from the fill guide bottom, overlapping it by 7 pixels
            // like the other side guides.
            Point bottomLocation = new Point(center.X - GetWidth(bottomGuide) / 2, fillLocation.Y + GetHeight(fillGuide) - 7);
            // Converts every guide location from rectangle-relative to host-client coordinates.
            fillLocation.Offset(offset);
            leftLocation.Offset(offset);
            rightLocation.Offset(offset);
            topLocation.Offset(offset);
            bottomLocation.Offset(offset);
            // Locations are assigned before targetBounds is read back through GetLeft, GetRight,
            // GetTop and GetBottom, so those reads see the new positions.
            SetLocation(leftGuide, leftLocation);
            SetLocation(rightGuide, rightLocation);
            SetLocation(topGuide, topLocation);
            SetLocation(bottomGuide, bottomLocation);
            SetLocation(fillGuide, fillLocation);
            bool left = SameDock(value, zAllowedDock.Left);
            bool right = SameDock(value, zAllowedDock.Right);
            bool top = SameDock(value, zAllowedDock.Top);
            bool bottom = SameDock(value, zAllowedDock.Bottom);
            SameDock(value, zAllowedDock.Fill);
            // Each edge starts at the fill guide and moves out to a side guide only when that
            // side's flag is set. Example with Left and Right set and 30-wide side guides: X = 67,
            // right = 123 + 30 = 153, width = 86. Y stays 50 and height 40.
            targetBounds.X = GetLeft(fillGuide);
            if (left)
                targetBounds.X = GetLeft(leftGuide);
            targetBounds.Y = GetTop(fillGuide);
            if (top)
                targetBounds.Y = GetTop(topGuide);
            int targetRight = GetRight(fillGuide);
            if (right)
                targetRight = GetRight(rightGuide);
            targetBounds.Width = targetRight - targetBounds.Left;
            int targetBottom = GetBottom(fillGuide);
            if (bottom)
                targetBottom = GetBottom(bottomGuide);
            targetBounds.Height = targetBottom - targetBounds.Top;
            // Only the Location of these stored rectangles changes here.
            leftBounds.Location = leftLocation;
            rightBounds.Location = rightLocation;
            topBounds.Location = topLocation;
            bottomBounds.Location = bottomLocation;
            // The fill guide's reported rectangle is shifted by the guide's own left and top,
            // putting it in the same coordinates as the guide locations.
            fillBounds = GetPanelBounds(fillGuide);
            fillBounds.X += GetLeft(fillGuide);
            fillBounds.Y += GetTop(fillGuide);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDock(zAllowedDock value, Rectangle r)
        {
            ValidateNotDisposed();
            LayoutDock(value, r);
            // Each side guide is shown only if its flag is in value; the bounds were already laid
            // out above.
            SetVisible(leftGuide, SameDock(value, zAllowedDock.Left));
            SetVisible(rightGuide, SameDock(value, zAllowedDock.Right));
            SetVisible(topGuide, SameDock(value, zAllowedDock.Top));
            SetVisible(bottomGuide, SameDock(value, zAllowedDock.Bottom));
            // The fill guide is always shown, and the Fill flag only drives its panel flag, so
            // GetDockStyleAt can return Fill even when Fill is not allowed.
            SetVisible(fillGuide, true);
            SetPanelFlag(fillGuide, SameDock(value, zAllowedDock.Fill));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideControls()
        {
            // With every guide hidden, GetDockStyleAt returns DockStyle.None for any point.
            ValidateNotDisposed();
            SetVisible(bottomGuide, false);
            SetVisible(leftGuide, false);
            SetVisible(rightGuide, false);
            SetVisible(topGuide, false);
            SetVisible(fillGuide, false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool a)
        {
            // Guides are released only on the disposing path.
            if (!a)
                return;
            // Each guide is disposed and then its field is cleared, so the object no longer holds
            // it.
            DisposeComponent(fillGuide);
            this.fillGuide = null;
            DisposeComponent(rightGuide);
            this.rightGuide = null;
            DisposeComponent(bottomGuide);
            this.bottomGuide = null;
            DisposeComponent(leftGuide);
            this.leftGuide = null;
            DisposeComponent(topGuide);
            this.topGuide = null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WarmUpEngine()
        {
            Bootstrapper.Initialize();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ToLocal(object a, Point b)
        {
            // Each helper casts its object argument, so an argument of the wrong type throws
            // InvalidCastException.
            return ((ControlHost2)a).ToClientPoint(b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetBounds(object a)
        {
            return ((Control)a).Bounds;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle ComputeRect(object a, Rectangle b)
        {
            return ((ControlHost2)a).ToClientRectangle(b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RectEquals(System.Drawing.Rectangle a, System.Drawing.Rectangle b)
        {
            // Uses Rectangle's value equality, which compares X, Y, Width and Height.
            return a == b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Size GetControlSize(object a)
        {
            return ((Control)a).Size;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Size GetPanelSize(object a)
        {
            // Requires the fill guide, the only field cast to FillImageControl.
            return ((FillImageControl)a).GetSize();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetText(object a, object b)
        {
            ((Control)a).Text = (string)b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachControl(object a, object b)
        {
            ((ControlHost2)a).AppendControl((System.Windows.Forms.Control)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContent(object a)
        {
            return ((ControlHost2)a).GetLayoutControls();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DetachControl(object a, object b)
        {
            ((ControlHost2)a).TrackControl((Control)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsVisible(object a)
        {
            return ((System.Windows.Forms.Control)a).Visible;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetWidth(object a)
        {
            return ((System.Windows.Forms.Control)a).Width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHeight(object a)
        {
            return ((System.Windows.Forms.Control)a).Height;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRight(object a)
        {
            return ((System.Windows.Forms.Control)a).Right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBottom(object a)
        {
            return ((System.Windows.Forms.Control)a).Bottom;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLeft(object a)
        {
            return ((System.Windows.Forms.Control)a).Left;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTop(object a)
        {
            return ((System.Windows.Forms.Control)a).Top;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLocation(object a, System.Drawing.Point b)
        {
            ((System.Windows.Forms.Control)a).Location = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(object a, bool b)
        {
            ((Control)a).Visible = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Rectangle GetPanelBounds(object a)
        {
            return ((FillImageControl)a).GetBounds();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPanelFlag(object a, bool b)
        {
            ((FillImageControl)a).SetVisible(b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SameDock(object a, object b)
        {
            // Both arguments are passed as object, so zAllowedDock values are boxed before
            // FlagHelpers.HasFlags sees them.
            return FlagHelpers.HasFlags(a, b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object a)
        {
            ((System.ComponentModel.Component)a).Dispose();
        }
    }
}
