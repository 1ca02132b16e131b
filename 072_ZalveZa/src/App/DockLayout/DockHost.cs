/*
 * Manages four edge panel controls inside a parent host. It places them around the parent's client
 * area, shows the ones a set of allowed-dock flags permits, hit-tests a screen point against the
 * visible ones and disposes them. ApplyAllowedDocks copies locations that LayoutPanels has just
 * recomputed. It only ever turns panels on, so HidePanels is what turns them off. Each public
 * member checks ValidateNotDisposed first, and ApplyAllowedDocks does so through LayoutPanels.
 */
using System.Drawing;
using System.Windows.Forms;
using ControlLayout;
using ZalveZa.Jalnelia.Public.Docking.Enums;
using ZalveZa.Jalnelia.Internal.SharedHelpers;
using Utilities;

namespace App.DockLayout
{
    internal class DockHost : Disposable
    {
        /// <summary>
        /// Only LayoutPanels writes these four rectangles, and it sets just their Location. Their
        /// Size is never assigned in this class.
        /// </summary>
        private Rectangle leftPartBounds;

        private Rectangle rightPartBounds;
        
        private Rectangle topPartBounds;
        
        private Rectangle bottomPartBounds;
        
        private Control topPart;
        
        private Control bottomPart;
        
        private Control leftPart;
        
        private Control rightPart;
        
        private ControlHost2 _parent;
        #region Main part
        /// <summary>
        /// Converts the screen point to parent client coordinates, then tests visible panels in the
        /// order left, right, top, bottom. The first panel whose bounds contain the point wins. A
        /// point over none of them returns DockStyle.None.
        /// </summary>
        public DockStyle HitTestDock(Point dockInfo)
        {
            ValidateNotDisposed();

            Point clientPoint = _parent.ToClientPoint(dockInfo);
            if ((leftPart).Visible && (leftPart).Bounds.Contains(clientPoint))
                return DockStyle.Left;
            if ((rightPart).Visible && (rightPart).Bounds.Contains(clientPoint))
                return DockStyle.Right;
            if ((topPart).Visible && (topPart).Bounds.Contains(clientPoint))
                return DockStyle.Top;
            if ((bottomPart).Visible && (bottomPart).Bounds.Contains(clientPoint))
                return DockStyle.Bottom;
            return DockStyle.None;
        }

        public Rectangle LeftBounds
        {
            get
            {
                ValidateNotDisposed();

                return leftPartBounds;
            }
        }

        public Rectangle TopBounds
        {
            get
            {
                ValidateNotDisposed();

                return rightPartBounds;
            }
        }

        public Rectangle RightBounds
        {
            get
            {
                ValidateNotDisposed();

                return topPartBounds;
            }
        }

        public Rectangle BottomBounds
        {
            get
            {
                ValidateNotDisposed();

                return bottomPartBounds;
            }
        }

        /// <summary>
        /// Centers each panel on its edge with a 24-pixel margin, using integer halves. In an
        /// 800x600 client area, a left panel 100 high goes to (24, 250), and a right panel 80 wide
        /// goes to X 800 - 80 - 24 = 696.
        /// </summary>
        public void LayoutPanels()
        {
            ValidateNotDisposed();

            Size newParentBounds = _parent.GetClientSize();
            int width = newParentBounds.Width;
            int height = newParentBounds.Height;
            Point parentCenter = new Point(width / 2, height / 2);
            leftPartBounds.Location = new Point(24, parentCenter.Y - leftPart.Height / 2);
            rightPartBounds.Location = new Point(width - rightPart.Width - 24, parentCenter.Y - rightPart.Height / 2);
            topPartBounds.Location = new Point(parentCenter.X - topPart.Width / 2, 24);
            bottomPartBounds.Location = new Point(parentCenter.X - bottomPart.Width / 2, height - bottomPart.Height - 24);
        }

        public void ApplyAllowedDocks(zAllowedDock a)
        {
            // Positions are recomputed first so the panels take locations that match the current
            // parent size before any of them is shown.
            LayoutPanels();

            leftPart.Location = leftPartBounds.Location;
            rightPart.Location = rightPartBounds.Location;
            topPart.Location = topPartBounds.Location;
            bottomPart.Location = bottomPartBounds.Location;

            // A missing flag leaves that panel's visibility unchanged, so a panel shown by an
            // earlier call stays visible until HidePanels runs.
            if (FlagHelpers.HasFlags(a, zAllowedDock.Left))
                leftPart.Visible = true;

            if (FlagHelpers.HasFlags(a, zAllowedDock.Right))
                rightPart.Visible = true;

            if (FlagHelpers.HasFlags(a, zAllowedDock.Top))
                topPart.Visible = true;

            if (FlagHelpers.HasFlags(a, zAllowedDock.Bottom))
                bottomPart.Visible = true;
        }

        public void HidePanels()
        {
            ValidateNotDisposed();

            bottomPart.Hide();
            leftPart.Hide();
            rightPart.Hide();
            topPart.Hide();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The panel controls are released only on the disposing path. Nulling the fields
            // leaves no reference to the disposed controls.
            if (disposing)
            {
                rightPart.Dispose();
                rightPart = null;
                bottomPart.Dispose();
                bottomPart = null;
                leftPart.Dispose();
                leftPart = null;
                topPart.Dispose();
                topPart = null;
            }
        }
    }
}
