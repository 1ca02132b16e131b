/*
 * Shows a switcher over a docking container: a large preview of the selected dockable form in the
 * middle, sheared previews of its neighbours in Forms at lower left and lower right, a gradient
 * strip along the bottom and a window covering the whole container. ShowSelector lays out the five
 * windows from ContainerScreenBounds and shows them. It then calls UpdatePreviews, which maps
 * SelectedIndex and its neighbours to the forms each window paints. Mouse clicks and host-form key
 * handlers move SelectedIndex, refresh the previews, apply or cancel. Each preview window paints
 * with its own clone of Renderer, and that clone's draw-step event invalidates the window again.
 * Apply and Cancel both hide every window; Apply then selects the chosen form, first showing its
 * auto-hide panel when it is in auto-hide mode.
 */
using App.Docking.BoundsEvents;
using Bootstrap;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.Jalnelia.Internal.SharedHelpers;
using ZalveZa.Jalnelia.Public.Docking.Helpers;
using ZalveZa.Jalnelia.Public.Docking.Renderers;

namespace DockingPreview
{
	internal partial class PreviewSelector : FormsSelector
	{
		/// <summary>
		/// Size of each side preview, set by ShowSelector to a fifth of the container width and a
		/// third of its height. Layout, tilt and painting all read it, so until ShowSelector runs
		/// it is the empty default size.
		/// </summary>
		private Size previewSize;

		/// <summary>
		/// Backing field of PreviousForm, whose setter also shows or hides previousWindow.
		/// </summary>
		private Form previousForm;

		private Form nextForm;

		/// <summary>
		/// Form painted in centerWindow; UpdatePreviews sets it only while SelectedIndex lies
		/// inside Forms.
		/// </summary>
		private Form selectedForm;

		/// <summary>
		/// Lower-left window, placed by PlaceLeftWindow and painted sheared by
		/// OnPreviousWindowPaint.
		/// </summary>
		private Form previousWindow;

		/// <summary>
		/// Lower-right window, placed by PlaceRightWindow and painted sheared by OnNextWindowPaint.
		/// </summary>
		private Form nextWindow;

		/// <summary>
		/// Window between the two side previews, placed by PlaceCenterWindow; it receives focus
		/// when the selector opens.
		/// </summary>
		private Form centerWindow;

		/// <summary>
		/// Strip along the container bottom, filled with a gradient by OnBackgroundWindowPaint.
		/// </summary>
		private Form backgroundWindow;

		/// <summary>
		/// Window sized to the full container bounds.
		/// </summary>
		private Form overlayWindow;

		/// <summary>
		/// Clone of Renderer used only by previousWindow; its SelectedForm is set on each paint.
		/// </summary>
		private PreviewRenderer previousRenderer;

		private PreviewRenderer nextRenderer;

		private PreviewRenderer centerRenderer;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Cancel()
		{
			// Only hides the windows; SelectedIndex and the forms' selection stay as they are.
			this.HideWindows();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Apply()
		{
			// Hiding comes first so the windows disappear even when the range check below returns
			// early.
			this.HideWindows();
			// An index such as -1 or Forms.Length selects nothing.
			if (this.SelectedIndex < 0 || this.SelectedIndex >= this.Forms.Length)
			{
				return;
			}
			DockableFormInfo dockableFormInfo = this.Forms[this.SelectedIndex];
			// For an auto-hidden form the panel is opened before the form is marked selected;
			// other forms only get the selection change.
			if (IsAutoHideMode(dockableFormInfo))
			{
				ShowAutoPanel(dockableFormInfo);
			}
			SetIsSelected(dockableFormInfo, true);
		}

		/// <summary>
		/// Gets a value indicating whether the form selector has focus.
		/// </summary>
		public override bool HasFocus
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Focus on any of the five windows counts as focus on the selector.
				return HasControlFocus(this.overlayWindow)
					|| HasControlFocus(this.backgroundWindow)
					|| HasControlFocus(this.previousWindow)
					|| HasControlFocus(this.centerWindow)
					|| HasControlFocus(this.nextWindow);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ShowSelector()
		{
			// With fewer than two forms there is nothing to switch to, so no window is laid out or
			// shown.
			if (this.Forms.Length < 2)
			{
				return;
			}
			// A negative index starts the selector at the first form.
			if (this.SelectedIndex < 0)
			{
				this.SelectedIndex = 0;
			}
			// Example: a 1000 x 600 container gives 200 x 200 previews. Every layout call below
			// derives its bounds from this size, so it must be set first.
			this.previewSize = new Size(this.ContainerScreenBounds.Width / 5, this.ContainerScreenBounds.Height / 3);
			// Each layout helper forwards to a Place method: the overlay covers the container, the
			// background takes the bottom strip, previousWindow goes lower left, nextWindow lower
			// right and centerWindow between them.
			PlaceHeaderBounds(this.ContainerScreenBounds, this.overlayWindow);
			LayoutBodyPanel(this.ContainerScreenBounds, this.previewSize, this.backgroundWindow);
			LayoutCenterPanel(this.ContainerScreenBounds, this.previewSize, this.previousWindow);
			LayoutLeftPanel(this.ContainerScreenBounds, this.previewSize, this.nextWindow);
			LayoutRightPanel(this.ContainerScreenBounds, this.previewSize, this.centerWindow);
			// Only background and overlay are shown here; UpdatePreviews shows the center window
			// and sets each side window's visibility from whether a neighbour exists.
			DisplayControl(this.backgroundWindow);
			DisplayControl(this.overlayWindow);
			// Previews are filled after layout, so the windows are shown and invalidated at their
			// final bounds.
			this.UpdatePreviews();
			// Focus goes to the center window last, after UpdatePreviews has shown it.
			FocusControl(this.centerWindow);
			SelectControlForm(this.centerWindow);
		}

		/// <summary>
		/// Gets or sets the renderer.
		/// </summary>
		/// <value>The renderer.</value>
		protected override PreviewRenderer Renderer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Renderer;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The base setter runs first because GetRenderer below reads the new value back
				// through the getter.
				base.Renderer = value;
				// When the new renderer is null, the earlier clones and their subscriptions are
				// kept unchanged.
				if (GetRenderer(this) == null)
				{
					return;
				}
				// Handlers come off the old clones first, so a replaced clone no longer
				// invalidates a window.
				if (this.previousRenderer != null)
				{
					this.previousRenderer.SetFormPreviewDrawStepEvent -= this.OnPreviousDrawStep;
				}
				if (this.nextRenderer != null)
				{
					this.nextRenderer.SetFormPreviewDrawStepEvent -= this.OnNextDrawStep;
				}
				if (this.centerRenderer != null)
				{
					this.centerRenderer.SetFormPreviewDrawStepEvent -= this.OnCenterDrawStep;
				}
				// Three separate clones: each carries its own SelectedForm, and each clone's
				// draw-step event is routed to one window only.
				this.previousRenderer = (PreviewRenderer)CloneRenderer(GetRenderer(this));
				this.nextRenderer = (PreviewRenderer)CloneRenderer(GetRenderer(this));
				this.centerRenderer = (PreviewRenderer)CloneRenderer(GetRenderer(this));
				// Each clone's draw-step event invalidates the window it paints, which repaints
				// that preview.
				if (this.previousRenderer != null)
				{
					this.previousRenderer.SetFormPreviewDrawStepEvent += this.OnPreviousDrawStep;
				}
				if (this.nextRenderer != null)
				{
					this.nextRenderer.SetFormPreviewDrawStepEvent += this.OnNextDrawStep;
				}
				if (this.centerRenderer != null)
				{
					this.centerRenderer.SetFormPreviewDrawStepEvent += this.OnCenterDrawStep;
				}
			}
		}

		/// <summary>
		/// Recomputes the three preview forms for the current index without changing it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRefreshMouseClick(object sender, MouseEventArgs e)
		{
			this.UpdatePreviews();
		}

		/// <summary>
		/// Same as OnRefreshMouseClick.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUpdateMouseClick(object sender, MouseEventArgs e)
		{
			this.UpdatePreviews();
		}

		/// <summary>
		/// Clicking the left preview steps back one form and applies at once, which hides the
		/// selector. Apply re-checks the range, so an index outside Forms only hides the windows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPreviousMouseClick(object sender, MouseEventArgs e)
		{
			this.SelectedIndex--;
			ApplyFormsSelector(this);
		}

		/// <summary>
		/// Clicking the right preview steps forward one form and applies at once, with the same
		/// range handling as the left preview.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNextMouseClick(object sender, MouseEventArgs e)
		{
			this.SelectedIndex++;
			ApplyFormsSelector(this);
		}

		/// <summary>
		/// Clicking the center preview applies the current selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCenterMouseClick(object sender, MouseEventArgs e)
		{
			ApplyFormsSelector(this);
		}

		/// <summary>
		/// Translation by the tilt comes before the shear. Shear(0, -0.5) maps y to y - 0.5x,
		/// lifting the right edge by half the width. The tilt of about 0.51 times the width keeps
		/// that edge at a non-negative y. Example: width 200, tilt 101, and the right edge's top
		/// moves from 101 to 1. This is the same transform CreateLeftPreviewPath applies to the
		/// window region.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPreviousWindowPaint(object sender, PaintEventArgs e)
		{
			Graphics graphics = (Graphics)GetPaintGraphics(e);
			int tilt = CalculateTiltRadius(this.previewSize);
			TranslateGraphics(graphics, 0f, tilt);
			Matrix matrix = new Matrix();
			ShearMatrix(matrix, 0f, -0.5f);
			MultiplyGraphicsTransform(graphics, matrix);
			PreviewRenderer previewRenderer = this.previousRenderer;
			SetSelectedPreviewForm(previewRenderer, this.PreviousForm);
			DrawFormPreview(new Rectangle(0, 0, this.previewSize.Width, this.previewSize.Height), previewRenderer, graphics);
		}

		/// <summary>
		/// Shear(0, 0.5) maps y to y + 0.5x, so the preview slopes down to the right with no
		/// translation. The window height of previewSize.Height plus the tilt leaves room for the
		/// lowered edge: with 200 x 200 the lowest corner sits at 300 within 301.
		/// CreateRightPreviewPath matches this.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNextWindowPaint(object sender, PaintEventArgs e)
		{
			Graphics graphics = (Graphics)GetPaintGraphics(e);
			Matrix matrix = new Matrix();
			ShearMatrix(matrix, 0f, 0.5f);
			MultiplyGraphicsTransform(graphics, matrix);
			PreviewRenderer previewRenderer = this.nextRenderer;
			SetSelectedPreviewForm(previewRenderer, this.NextForm);
			DrawFormPreview(new Rectangle(0, 0, this.previewSize.Width, this.previewSize.Height), previewRenderer, graphics);
		}

		/// <summary>
		/// The center preview fills its window's whole client area rather than previewSize, so it
		/// follows the size chosen by PlaceCenterWindow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCenterWindowPaint(object sender, PaintEventArgs e)
		{
			Graphics graphics = (Graphics)GetPaintGraphics(e);
			PreviewRenderer previewRenderer = this.centerRenderer;
			SetSelectedPreviewForm(previewRenderer, this.selectedForm);
			DrawFormPreview(GetClientRectangle(this.centerWindow), previewRenderer, graphics);
		}

		/// <summary>
		/// Vertical gradient (angle 90) from light gray at the top to navy at the bottom; the brush
		/// is disposed in finally even if filling throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBackgroundWindowPaint(object sender, PaintEventArgs e)
		{
			LinearGradientBrush linearGradientBrush = new LinearGradientBrush(GetClientRectangle(this.backgroundWindow), GetGradientStartColor(), GetGradientEndColor(), 90f);
			try
			{
				FillPanelRectangle(GetPaintGraphics(e), linearGradientBrush, GetClientRectangle(this.backgroundWindow));
			}
			finally
			{
				if (linearGradientBrush != null)
				{
					DisposeResource(linearGradientBrush);
				}
			}
		}

		/// <summary>
		/// Moves forward and only refreshes the previews; unlike the mouse handlers it does not
		/// apply, so the selector stays open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnForwardRequested(object sender, EventArgs e)
		{
			this.SelectedIndex++;
			this.UpdatePreviews();
		}

		/// <summary>
		/// Moves back and only refreshes the previews, leaving the selector open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBackwardRequested(object sender, EventArgs e)
		{
			this.SelectedIndex--;
			this.UpdatePreviews();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnApplyRequested(object sender, EventArgs e)
		{
			ApplyFormsSelector(this);
		}

		/// <summary>
		/// Goes through the overridable Cancel, which hides all windows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCancelRequested(object sender, EventArgs e)
		{
			CancelFormsSelector(this);
		}

		/// <summary>
		/// A draw step of the previous clone repaints only the lower-left window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPreviousDrawStep(object o, BoundsEventArgs e)
		{
			InvalidateControl(this.previousWindow);
		}

		/// <summary>
		/// A draw step of the next clone repaints only the lower-right window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNextDrawStep(object o, BoundsEventArgs e)
		{
			InvalidateControl(this.nextWindow);
		}

		/// <summary>
		/// A draw step of the center clone repaints only the center window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCenterDrawStep(object o, BoundsEventArgs e)
		{
			InvalidateControl(this.centerWindow);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HideWindows()
		{
			HideControl(this.previousWindow);
			HideControl(this.nextWindow);
			HideControl(this.centerWindow);
			HideControl(this.backgroundWindow);
			HideControl(this.overlayWindow);
		}

		/// <summary>
		/// Slightly more than the 0.5 times width that the side shears add vertically: width times
		/// the tangent of the constant, about 0.51, truncated. Example: width 200 gives 101.
		/// Layout, region shapes and the left paint transform all get it through
		/// CalculateTiltRadius, so they stay consistent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int ComputeTiltOffset(Size size)
		{
			return (int)(size.Width * TangentOf(0.47123889803846897));
		}

		/// <summary>
		/// Rounded rectangle with corner radius 5, moved down by the tilt and sheared by -0.5, as
		/// in OnPreviousWindowPaint, so the visible region follows the drawn preview. The caller
		/// owns and disposes the returned path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static GraphicsPath CreateLeftPreviewPath(Size size)
		{
			int num = CalculateTiltRadius(size);
			object obj = CreateRoundRectPathShape(0, num, size.Width, size.Height, 5);
			Matrix matrix = new Matrix();
			matrix.Shear(0f, -0.5f);
			((GraphicsPath)obj).Transform(matrix);
			return (GraphicsPath)obj;
		}

		/// <summary>
		/// Rounded rectangle at the origin sheared by +0.5, matching OnNextWindowPaint; the caller
		/// disposes the path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static GraphicsPath CreateRightPreviewPath(Size size)
		{
			object obj = CreateRoundRectPathShape(0, 0, size.Width, size.Height, 5);
			Matrix matrix = new Matrix();
			matrix.Shear(0f, 0.5f);
			((GraphicsPath)obj).Transform(matrix);
			return (GraphicsPath)obj;
		}

		/// <summary>
		/// GraphicsPath joins consecutive AddLine segments, giving the points (0, h-30), (formW,
		/// 0), (w-formW, 0), (w, h-30), (w, h), (0, h), then closes back to the start. Example: a
		/// 1000 x 141 strip with 200-wide previews gives (0,111), (200,0), (800,0), (1000,111),
		/// (1000,141), (0,141).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static GraphicsPath CreateTrapezoidPath(Size binderSize, Size formSize)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddLine(0, binderSize.Height - 30, formSize.Width, 0);
			graphicsPath.AddLine(binderSize.Width - formSize.Width, 0, binderSize.Width, binderSize.Height - 30);
			graphicsPath.AddLine(binderSize.Width, binderSize.Height, 0, binderSize.Height);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		/// <summary>
		/// Puts the window 30 pixels in from the container's left edge and 30 above the bottom,
		/// with height increased by the tilt to hold the sheared shape. Example: left 0, bottom
		/// 600, 200 x 200 preview, tilt 101: bounds (30, 269, 200, 301). The window is hidden and
		/// its old region cleared before it moves, and the path is disposed once the region is
		/// built.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void PlaceLeftWindow(Rectangle containerScreenBounds, Size binderSize, object selector)
		{
			int num = CalculateTiltRadius(binderSize);
			GraphicsPath graphicsPath = (GraphicsPath)CreateRoundedPath(binderSize);
			try
			{
				SetVisible(selector, false);
				SetRegion(selector, null);
				SetBounds(selector, new Rectangle(containerScreenBounds.Left + 30, containerScreenBounds.Bottom - binderSize.Height - num - 30, binderSize.Width, binderSize.Height + num));
				SetRegion(selector, new Region(graphicsPath));
			}
			finally
			{
				if (graphicsPath != null)
				{
					((IDisposable)graphicsPath).Dispose();
				}
			}
		}

		/// <summary>
		/// Mirror of PlaceLeftWindow at the right edge: x is Right minus the preview width minus
		/// 30. Example: a container spanning 0 to 1000 with 200-wide previews gives x = 770.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void PlaceRightWindow(Rectangle containerScreenBounds, Size binderSize, object selector)
		{
			int num = CalculateTiltRadius(binderSize);
			GraphicsPath graphicsPath = (GraphicsPath)CreateMirroredPath(binderSize);
			try
			{
				SetVisible(selector, false);
				SetRegion(selector, null);
				SetBounds(selector, new Rectangle(containerScreenBounds.Right - binderSize.Width - 30, containerScreenBounds.Bottom - binderSize.Height - num - 30, binderSize.Width, binderSize.Height + num));
				SetRegion(selector, new Region(graphicsPath));
			}
			finally
			{
				if (graphicsPath != null)
				{
					((IDisposable)graphicsPath).Dispose();
				}
			}
		}

		/// <summary>
		/// Fills the gap between the side previews, leaving 70 pixels beside each. Example: 1000 x
		/// 600 container, 200 x 200 previews, tilt 101: width 1000 - 2 x 270 = 460, height 300,
		/// location (270, 600 - 101 - 300 - 30 = 169). Its region is a rounded rectangle of that
		/// full size.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void PlaceCenterWindow(Rectangle containerScreenBounds, Size binderSize, object selector)
		{
			int num = containerScreenBounds.Width - 2 * (binderSize.Width + 70);
			int size = containerScreenBounds.Height / 2;
			int y = CalculateTiltRadius(binderSize);
			SetFormLocation(selector, new Point(containerScreenBounds.Left + binderSize.Width + 70, containerScreenBounds.Bottom - y - size - 30));
			SetFormSize(selector, new Size(num, size));
			GraphicsPath graphicsPath = (GraphicsPath)CreateRoundRectPathShape(0, 0, num, size, 5);
			try
			{
				SetVisible(selector, false);
				SetRegion(selector, null);
				SetRegion(selector, new Region(graphicsPath));
			}
			finally
			{
				if (graphicsPath != null)
				{
					((IDisposable)graphicsPath).Dispose();
				}
			}
		}

		/// <summary>
		/// Strip across the full container width, tilt + 40 pixels high. Example: 1000 x 600
		/// container with tilt 101 gives bounds (0, 459, 1000, 141). Bounds are set before the
		/// client size is read, so the trapezoid is built for the new size.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void PlaceBottomWindow(Rectangle containerScreenBounds, Size binderSize, object selector)
		{
			int size = CalculateTiltRadius(binderSize);
			SetBounds(selector, new Rectangle(containerScreenBounds.Left, containerScreenBounds.Bottom - size - 40, containerScreenBounds.Width, size + 40));
			SetRegion(selector, null);
			GraphicsPath graphicsPath = (GraphicsPath)CreateTrapezoidShape(GetClientSize(selector), binderSize);
			try
			{
				SetRegion(selector, new Region(graphicsPath));
			}
			finally
			{
				if (graphicsPath != null)
				{
					((IDisposable)graphicsPath).Dispose();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void PlaceOverlayWindow(Rectangle containerScreenBounds, object selector)
		{
			SetBounds(selector, containerScreenBounds);
		}

		/// <summary>
		/// Example with three forms: index 0 gives center Forms[0], no previous (window hidden) and
		/// next Forms[1]. Index 2 gives previous Forms[1], center Forms[2] and no next. For an
		/// index outside Forms the center form and window keep their last state and both side
		/// windows are hidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdatePreviews()
		{
			if (this.SelectedIndex >= 0 && this.SelectedIndex < this.Forms.Length)
			{
				this.selectedForm = (Form)GetDockableForm(this.Forms[this.SelectedIndex]);
				DisplayControl(this.centerWindow);
				InvalidateControl(this.centerWindow);
				ActivateForm(this.centerWindow);
			}
			// A previous form exists only from the second form on.
			if (this.SelectedIndex > 0 && this.SelectedIndex < this.Forms.Length)
			{
				this.PreviousForm = (Form)GetDockableForm(this.Forms[this.SelectedIndex - 1]);
			}
			else
			{
				this.PreviousForm = null;
			}
			// A next form exists only up to the second-to-last form.
			if (this.SelectedIndex >= 0 && this.SelectedIndex < this.Forms.Length - 1)
			{
				this.NextForm = (Form)GetDockableForm(this.Forms[this.SelectedIndex + 1]);
			}
			else
			{
				this.NextForm = null;
			}
		}

		/// <summary>
		/// Setting the form also shows or hides previousWindow; the window is repainted and
		/// activated only when it ends up visible.
		/// </summary>
		private Form PreviousForm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.previousForm;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.previousForm = value;
				SetVisible(this.previousWindow, this.previousForm != null);
				if (IsControlVisible(this.previousWindow))
				{
					InvalidateControl(this.previousWindow);
					ActivateForm(this.previousWindow);
				}
			}
		}

		/// <summary>
		/// Setting the form also shows or hides nextWindow; the window is repainted and activated
		/// only when it ends up visible.
		/// </summary>
		private Form NextForm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.nextForm;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.nextForm = value;
				SetVisible(this.nextWindow, this.nextForm != null);
				if (IsControlVisible(this.nextWindow))
				{
					InvalidateControl(this.nextWindow);
					ActivateForm(this.nextWindow);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeEnvironment()
		{
			Bootstrapper.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachPaintHandler(object o, object value)
		{
			((Control)o).Paint += (PaintEventHandler)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddNextHandler(object o, object value)
		{
			((SelectorHostForm)o).AddNextRequested((EventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveNextHandler(object o, object value)
		{
			((SelectorHostForm)o).AddEnterRequested((EventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddEnterHandler(object o, object value)
		{
			((SelectorHostForm)o).AddPreviousRequested((EventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveEnterHandler(object o, object value)
		{
			((SelectorHostForm)o).AddCancelRequested((EventHandler)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachMouseClickHandler(object o, object value)
		{
			((Control)o).MouseClick += (MouseEventHandler)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTopMost(object o, bool value)
		{
			((Form)o).TopMost = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEnabledState(object o, bool value)
		{
			((Control)o).Enabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOpacity(object o, double value)
		{
			((Form)o).Opacity = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color MakeColor(int first, int second, int third)
		{
			return Color.FromArgb(first, second, third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBackColor(object o, Color value)
		{
			((Control)o).BackColor = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAutoHideMode(object o)
		{
			return ((DockableFormInfo)o).IsAutoHideMode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowAutoPanel(object o)
		{
			((DockableFormInfo)o).ShowFormAutoPanel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetIsSelected(object target, bool value)
		{
			((DockableFormInfo)target).IsSelected = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasControlFocus(object target)
		{
			return ((Control)target).Focused;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PlaceHeaderBounds(Rectangle containerScreenBounds, object selector)
		{
			PlaceOverlayWindow(containerScreenBounds, selector);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LayoutBodyPanel(Rectangle containerScreenBounds, Size value, object selector)
		{
			PlaceBottomWindow(containerScreenBounds, value, selector);
		}

		/// <summary>
		/// Forwards to PlaceLeftWindow, which ShowSelector uses for previousWindow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LayoutCenterPanel(Rectangle containerScreenBounds, Size value, object selector)
		{
			PlaceLeftWindow(containerScreenBounds, value, selector);
		}

		/// <summary>
		/// Forwards to PlaceRightWindow, which ShowSelector uses for nextWindow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LayoutLeftPanel(Rectangle containerScreenBounds, Size value, object selector)
		{
			PlaceRightWindow(containerScreenBounds, value, selector);
		}

		/// <summary>
		/// Forwards to PlaceCenterWindow, which ShowSelector uses for centerWindow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LayoutRightPanel(Rectangle containerScreenBounds, Size value, object selector)
		{
			PlaceCenterWindow(containerScreenBounds, value, selector);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisplayControl(object o)
		{
			((Control)o).Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object o)
		{
			return ((Control)o).Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SelectControlForm(object o)
		{
			((Control)o).Select();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRenderer(object target)
		{
			return ((PreviewSelector)target).Renderer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CloneRenderer(object target)
		{
			return ((PreviewRenderer)target).Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyFormsSelector(object target)
		{
			((FormsSelector)target).Apply();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPaintGraphics(object target)
		{
			return ((PaintEventArgs)target).Graphics;
		}

		/// <summary>
		/// Forwards to ComputeTiltOffset; the tilt used by layout, shapes and painting all comes
		/// from here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CalculateTiltRadius(Size size)
		{
			return ComputeTiltOffset(size);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void TranslateGraphics(object g, float dx, float dy)
		{
			((Graphics)g).TranslateTransform(dx, dy);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShearMatrix(object m, float shearX, float shearY)
		{
			((Matrix)m).Shear(shearX, shearY);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MultiplyGraphicsTransform(object g, object matrix)
		{
			((Graphics)g).MultiplyTransform((Matrix)matrix);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedPreviewForm(object target, object value)
		{
			((PreviewRenderer)target).SelectedForm = (Form)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawFormPreview(Rectangle bounds, object renderer, object graphics)
		{
			PreviewRenderer.ShowFormPreview(bounds, (PreviewRenderer)renderer, (Graphics)graphics);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetClientRectangle(object target)
		{
			return ((Control)target).ClientRectangle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetGradientStartColor()
		{
			return Color.LightGray;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetGradientEndColor()
		{
			return Color.Navy;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillPanelRectangle(object target, object brush, Rectangle rect)
		{
			((Graphics)target).FillRectangle((Brush)brush, rect);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeResource(object target)
		{
			((IDisposable)target).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CancelFormsSelector(object target)
		{
			((FormsSelector)target).Cancel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvalidateControl(object target)
		{
			((Control)target).Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HideControl(object target)
		{
			((Control)target).Hide();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double TangentOf(double a)
		{
			return Math.Tan(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateRoundRectPathShape(int x, int y, int width, int height, int round)
		{
			return GraphicsUtility.CreateRoundRectPath(x, y, width, height, round);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void TransformPath(object target, object value)
		{
			((GraphicsPath)target).Transform((Matrix)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPathLine(object target, int x1, int y1, int x2, int y2)
		{
			((GraphicsPath)target).AddLine(x1, y1, x2, y2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseFigureOf(object target)
		{
			((GraphicsPath)target).CloseFigure();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateRoundedPath(Size binderSize)
		{
			return CreateLeftPreviewPath(binderSize);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetVisible(object target, bool value)
		{
			((Control)target).Visible = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRegion(object target, object value)
		{
			((Control)target).Region = (Region)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBounds(object target, Rectangle value)
		{
			((Control)target).Bounds = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateMirroredPath(Size binderSize)
		{
			return CreateRightPreviewPath(binderSize);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormLocation(object target, Point value)
		{
			((Form)target).Location = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormSize(object target, Size value)
		{
			((Form)target).Size = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetClientSize(object target)
		{
			return ((Form)target).ClientSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateTrapezoidShape(Size binderSize, Size formSize)
		{
			return CreateTrapezoidPath(binderSize, formSize);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDockableForm(object target)
		{
			return ((DockableFormInfo)target).DockableForm;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ActivateForm(object target)
		{
			((Form)target).Activate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlVisible(object target)
		{
			return ((Control)target).Visible;
		}

		private partial class SelectorHostForm : Form
		{
			/// <summary>
			/// Handlers run by ProcessDialogKey on Escape; AddNextRequested and RemoveNextRequested
			/// edit this list.
			/// </summary>
			private EventHandler escapeKeyHandlers;

			/// <summary>
			/// Handlers run on Return; AddEnterRequested and RemoveEnterRequested edit this list.
			/// </summary>
			private EventHandler returnKeyHandlers;

			/// <summary>
			/// Handlers run on Right or Up; AddPreviousRequested and RemovePreviousRequested edit
			/// this list.
			/// </summary>
			private EventHandler rightUpKeyHandlers;

			/// <summary>
			/// Handlers run on Left or Down; AddCancelRequested and RemoveCancelRequested edit this
			/// list.
			/// </summary>
			private EventHandler leftDownKeyHandlers;

			/// <summary>
			/// Borderless, kept off the taskbar and positioned manually, so callers set bounds
			/// directly. The styles route all painting through WM_PAINT with double buffering and a
			/// full redraw on resize, and make the form itself not selectable.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public SelectorHostForm()
			{
				RunStartupHook();
				ApplyHostSettings(this);
				SetBorderStyle(this, FormBorderStyle.None);
				SetShowInTaskbar(this, false);
				SetStartPosition(this, FormStartPosition.Manual);
				SetControlStyle(this, ControlStyles.AllPaintingInWmPaint, true);
				SetControlStyle(this, ControlStyles.OptimizedDoubleBuffer, true);
				SetControlStyle(this, ControlStyles.ResizeRedraw, true);
				SetControlStyle(this, ControlStyles.Selectable, false);
				SetControlStyle(this, ControlStyles.UserPaint, true);
			}

			/// <summary>
			/// Adds without a lock. The value is combined with the list just read, and the result
			/// is swapped in only if the field still holds that list; otherwise CompareExchange
			/// returns the newer list and the loop combines again. A concurrent add or remove is
			/// therefore not lost.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddNextRequested(EventHandler value)
			{
				EventHandler current = this.escapeKeyHandlers;
				EventHandler expected;
				do
				{
					expected = current;
					EventHandler combined = (EventHandler)CombineHandlers(expected, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.escapeKeyHandlers, combined, expected);
				}
				while ((object)current != (object)expected);
			}

			/// <summary>
			/// Same retry loop with Delegate.Remove; removing a handler that is not in the list
			/// leaves the list unchanged.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void RemoveNextRequested(EventHandler value)
			{
				EventHandler current = this.escapeKeyHandlers;
				EventHandler expected;
				do
				{
					expected = current;
					EventHandler remaining = (EventHandler)RemoveHandler(expected, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.escapeKeyHandlers, remaining, expected);
				}
				while ((object)current != (object)expected);
			}

			/// <summary>
			/// Same lock-free add as AddNextRequested, for the Return list.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddEnterRequested(EventHandler value)
			{
				EventHandler current = this.returnKeyHandlers;
				EventHandler expected;
				do
				{
					expected = current;
					EventHandler combined = (EventHandler)CombineHandlers(expected, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.returnKeyHandlers, combined, expected);
				}
				while ((object)current != (object)expected);
			}

			/// <summary>
			/// Same lock-free remove, for the Return list.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void RemoveEnterRequested(EventHandler value)
			{
				EventHandler current = this.returnKeyHandlers;
				EventHandler expected;
				do
				{
					expected = current;
					EventHandler remaining = (EventHandler)RemoveHandler(expected, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.returnKeyHandlers, remaining, expected);
				}
				while ((object)current != (object)expected);
			}

			/// <summary>
			/// Same lock-free add, for the Right/Up list.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddPreviousRequested(EventHandler value)
			{
				EventHandler current = this.rightUpKeyHandlers;
				EventHandler expected;
				do
				{
					expected = current;
					EventHandler combined = (EventHandler)CombineHandlers(expected, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.rightUpKeyHandlers, combined, expected);
				}
				while ((object)current != (object)expected);
			}

			/// <summary>
			/// Same lock-free remove, for the Right/Up list.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void RemovePreviousRequested(EventHandler value)
			{
				EventHandler current = this.rightUpKeyHandlers;
				EventHandler expected;
				do
				{
					expected = current;
					EventHandler remaining = (EventHandler)RemoveHandler(expected, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.rightUpKeyHandlers, remaining, expected);
				}
				while ((object)current != (object)expected);
			}

			/// <summary>
			/// Same lock-free add, for the Left/Down list.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddCancelRequested(EventHandler value)
			{
				EventHandler current = this.leftDownKeyHandlers;
				EventHandler expected;
				do
				{
					expected = current;
					EventHandler combined = (EventHandler)CombineHandlers(expected, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.leftDownKeyHandlers, combined, expected);
				}
				while ((object)current != (object)expected);
			}

			/// <summary>
			/// Same lock-free remove, for the Left/Down list.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void RemoveCancelRequested(EventHandler value)
			{
				EventHandler current = this.leftDownKeyHandlers;
				EventHandler expected;
				do
				{
					expected = current;
					EventHandler remaining = (EventHandler)RemoveHandler(expected, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.leftDownKeyHandlers, remaining, expected);
				}
				while ((object)current != (object)expected);
			}

			protected override CreateParams CreateParams
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					CreateParams createParams = base.CreateParams;
					// ORs bit 128 into the extended style, keeping every bit the base class
					// already set.
					SetExtendedStyle(createParams, GetExtendedStyle(createParams) | 128);
					return createParams;
				}
			}

			/// <summary>
			/// Each key is tested separately. The matching list is copied to a local before the
			/// null test, so a concurrent removal cannot clear it between test and call. Every key
			/// still reaches base.ProcessDialogKey and its result is returned, so these handlers
			/// never mark a key as handled themselves.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override bool ProcessDialogKey(Keys keyData)
			{
				if (keyData == Keys.Escape)
				{
					EventHandler handler = this.escapeKeyHandlers;
					if (handler != null)
					{
						InvokeHandler(handler, this, EventArgs.Empty);
					}
				}
				if (keyData == Keys.Return)
				{
					EventHandler handler = this.returnKeyHandlers;
					if (handler != null)
					{
						InvokeHandler(handler, this, EventArgs.Empty);
					}
				}
				if (keyData == Keys.Right || keyData == Keys.Up)
				{
					EventHandler handler = this.rightUpKeyHandlers;
					if (handler != null)
					{
						InvokeHandler(handler, this, EventArgs.Empty);
					}
				}
				if (keyData == Keys.Left || keyData == Keys.Down)
				{
					EventHandler handler = this.leftDownKeyHandlers;
					if (handler != null)
					{
						InvokeHandler(handler, this, EventArgs.Empty);
					}
				}
				return base.ProcessDialogKey(keyData);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RunStartupHook()
			{
				Bootstrapper.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetBorderStyle(object o, FormBorderStyle value)
			{
				((Form)o).FormBorderStyle = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetShowInTaskbar(object o, bool value)
			{
				((Form)o).ShowInTaskbar = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetStartPosition(object o, FormStartPosition value)
			{
				((Form)o).StartPosition = value;
			}

			/// <summary>
			/// Reaches the protected SetStyle through a cast to this class.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetControlStyle(object o, ControlStyles flag, bool value)
			{
				((SelectorHostForm)o).SetStyle(flag, value);
			}

			/// <summary>
			/// Delegate.Combine treats a null list as empty, so the first add yields just the new
			/// handler.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CombineHandlers(object a, object b)
			{
				return Delegate.Combine((Delegate)a, (Delegate)b);
			}

			/// <summary>
			/// Delegate.Remove returns null once the last handler is gone, which the null checks in
			/// ProcessDialogKey then skip.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object RemoveHandler(object a, object b)
			{
				return Delegate.Remove((Delegate)a, (Delegate)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetExtendedStyle(object target)
			{
				return ((CreateParams)target).ExStyle;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetExtendedStyle(object target, int value)
			{
				((CreateParams)target).ExStyle = value;
			}

			/// <summary>
			/// Runs every handler in the list in order; an exception from one stops the rest.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InvokeHandler(object target, object parameter1, object parameter2)
			{
				((EventHandler)target).Invoke(parameter1, (EventArgs)parameter2);
			}
		}
	}
}
