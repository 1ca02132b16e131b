/*
 * Drives a docking preview: it places and hides a preview form, passes dock and undock requests to
 * a layout and a host, and works out which side a screen point would dock to. Every public member
 * starts with ValidateNotDisposed. ResolveDockPanel reads edge bounds from the host and the layout
 * and writes its answer into one shared panel instance.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.DockLayout;
using ControlLayout;
using Docking;
using Docking.Windows;
using Docking3;
using ZalveZa.Jalnelia.Internal.SharedHelpers;
using ZalveZa.Jalnelia.Public.Docking.Enums;
using Utilities;

namespace Docking2
{
	internal class DockingHost : Disposable
	{
		#region Private Variables

		/// <summary>
		/// ResolveDockPanel reuses this one panel instance. Each call overwrites its DockSide and
		/// DockMode, so a caller holding an earlier result sees the new values.
		/// </summary>
		private DockingPanel panel;

		private DockPreviewForm previewForm;

		private DockLayout2 layout;

		private DockHost host;

		private ControlHost2 controlHost;

		#endregion
		#region Other

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Close()
		{
			ValidateNotDisposed();
			previewForm.ResetPreviewWindow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyBounds(Rectangle bounds)
		{
			ValidateNotDisposed();
			// The preview window is reset only when its size changes. A pure move keeps it: going
			// from 200x100 at (0,0) to 200x100 at (50,50) skips the reset.
			if (previewForm.Size != bounds.Size)
			{
				previewForm.ResetPreviewWindow();
			}
			previewForm.Bounds = bounds;
			previewForm.ApplyTopmostPosition();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Hide2()
		{
			ValidateNotDisposed();
			previewForm.Hide();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DockTo(zAllowedDock allowed, Rectangle bounds)
		{
			ValidateNotDisposed();
			layout.SetDock(allowed, bounds);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Undock()
		{
			ValidateNotDisposed();
			layout.HideControls();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDockEdge(zAllowedDock allowed, Rectangle bounds)
		{
			ValidateNotDisposed();
			host.ApplyAllowedDocks(allowed);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearDockEdge()
		{
			ValidateNotDisposed();
			host.HidePanels();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockingPanel ResolveDockPanel(zAllowedDock allowed, Point screenPoint)
		{
			ValidateNotDisposed();
			// These are the defaults returned when no region matches: no side, outer mode.
			panel.DockSide = DockStyle.None;
			panel.DockMode = zDockMode.Outer;
			// The edge bounds are in the control host's client coordinates, so the screen point is
			// converted first.
			Point point = controlHost.ToClientPoint(screenPoint);

			// The outer host edges are tested first, in the order left, top, right, bottom, so a
			// point inside both the left and top bounds resolves to Left. An edge counts only if
			// all of its flags are set in allowed.
			if (host.LeftBounds().Contains(point) && FlagHelpers.HasFlags(allowed, zAllowedDock.Left))
			{
				panel.DockSide = DockStyle.Left;
				return panel;
			}
			if (host.TopBounds().Contains(point) && FlagHelpers.HasFlags(allowed, zAllowedDock.Top))
			{
				panel.DockSide = DockStyle.Top;
				return panel;
			}
			if (host.RightBounds().Contains(point) && FlagHelpers.HasFlags(allowed, zAllowedDock.Right))
			{
				panel.DockSide = DockStyle.Right;
				return panel;
			}
			if (host.BottomBounds().Contains(point) && FlagHelpers.HasFlags(allowed, zAllowedDock.Bottom))
			{
				panel.DockSide = DockStyle.Bottom;
				return panel;
			}

			// Without a visible fill area, the inner targets are skipped and the panel comes back
			// as None/Outer.
			if (!layout.IsFillVisible())
			{
				return panel;
			}
			panel.DockMode = zDockMode.Inner;

			if (layout.LeftBounds().Contains(point) && FlagHelpers.HasFlags(allowed, zAllowedDock.Left))
			{
				panel.DockSide = DockStyle.Left;
				return panel;
			}
			if (layout.TopBounds().Contains(point) && FlagHelpers.HasFlags(allowed, zAllowedDock.Top))
			{
				panel.DockSide = DockStyle.Top;
				return panel;
			}
			if (layout.RightBounds().Contains(point) && FlagHelpers.HasFlags(allowed, zAllowedDock.Right))
			{
				panel.DockSide = DockStyle.Right;
				return panel;
			}
			if (layout.BottomBounds().Contains(point) && FlagHelpers.HasFlags(allowed, zAllowedDock.Bottom))
			{
				panel.DockSide = DockStyle.Bottom;
				return panel;
			}
			// If no inner region matches, the panel keeps DockSide None with DockMode Inner.
			if (layout.FillBounds().Contains(point) && FlagHelpers.HasFlags(allowed, zAllowedDock.Fill))
			{
				panel.DockSide = DockStyle.Fill;
			}
			return panel;
		}

		#endregion
		#region Public properties

		public Size HostSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return previewForm.Size;
			}
		}

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Objects are released only on an explicit dispose. The fields are nulled, so a second
			// call does nothing further.
			if (!disposing)
			{
				return;
			}
			if (previewForm != null)
			{
				previewForm.Dispose();
				previewForm = null;
			}
			if (layout != null)
			{
				layout.Dispose();
				layout = null;
			}
			if (host != null)
			{
				host.Dispose();
				host = null;
			}
		}
	}
}
