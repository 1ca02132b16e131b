/*
 * A rounded panel that draws a preview through a pluggable PreviewRenderer and repaints when that
 * renderer raises bounds notifications. SetRenderer hands the OnRendererBoundsChanged handler to
 * the old renderer through abq and to the new one through abp. The handler repaints either the
 * reported rectangle or the whole panel. Each size change rebuilds a clip region with 5-pixel
 * rounded corners. OnPaint passes the drawing to the static PreviewRenderer.ShowFormPreview
 * whenever a renderer is set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Docking.BoundsEvents;
using Docking.Panels;
using ZalveZa.Jalnelia.Internal.SharedHelpers;
using ZalveZa.Jalnelia.Public.Docking.Renderers;

namespace Docking.Preview
{
    internal sealed class DockPreviewPanel : DoubleBufferedPanel
    {
        private PreviewRenderer renderer;

        /// <summary>
        /// Gets the custom preview renderer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreviewRenderer GetRenderer()
        {
            return renderer;
        }

        /// <summary>
        /// Sets the custom preview renderer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRenderer(PreviewRenderer value)
        {
            // The old renderer gets abq before the field is replaced and the new one gets abp
            // afterward, and null is accepted on either side.
            if (this.renderer != null)
            {
                this.renderer.abq(new EventHandler<BoundsEventArgs>(OnRendererBoundsChanged));
            }

            this.renderer = value;

            if (this.renderer != null)
            {
                this.renderer.abp(new EventHandler<BoundsEventArgs>(OnRendererBoundsChanged));
            }
        }

        #region Overrides
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            GraphicsPath path = (GraphicsPath)GraphicsUtility.CreateRoundRectPath(0,
                0,
                this.Width,
                this.Height,
                5);
            try
            {
                // The region is first set to the full client rectangle and then replaced by the
                // rounded path. The path is disposed in finally even if creating a region throws.
                this.Region = new Region(this.ClientRectangle);
                this.Region = new Region(path);
            }
            finally
            {
                if (path != null)
                {
                    path.Dispose();
                }
            }

            base.OnSizeChanged(e);
            // The whole panel is invalidated after the base call so that it repaints inside the
            // new rounded shape.
            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // With no renderer set, only the base painting runs.
            if (GetRenderer() != null)
            {
                PreviewRenderer.ShowFormPreview(this.ClientRectangle,
                    GetRenderer(),
                    e.Graphics);
            }
        }
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRendererBoundsChanged(object sender, BoundsEventArgs e)
        {
            Rectangle bounds = e.Bounds();

            // A non-empty rectangle limits the repaint to that area, while an empty one, such as
            // Rectangle.Empty, repaints the whole panel.
            if (!bounds.IsEmpty)
            {
                this.Invalidate(e.Bounds());
                return;
            }

            this.Invalidate();
        }
        #endregion
    }
}
