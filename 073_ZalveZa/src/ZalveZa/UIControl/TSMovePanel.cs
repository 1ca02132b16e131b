/*
 * A panel that draws its own caption strip, title, close box and raised 3D border, and can be
 * moved by its caption and resized from its 3-pixel edges and corners. Child controls go into an
 * inner docked panel, which the constructor's padding keeps clear of the frame. HitTest maps a
 * point to a PanelRegion. Mouse-down stores that region in hitTest; for the caption and the edges
 * it releases capture and sends a message with a code for that region. A press on the close box is
 * tracked through move and up, so CloseButtonClick fires only when both press and release land on
 * it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace ZalveZa.UIControl;

public partial class TSMovePanel : Panel
{
	/// <summary>
	/// Inner docked panel that receives every control added through the Controls property, so
	/// children sit inside the frame.
	/// </summary>
	private Panel panelClient;

	private string title;

	/// <summary>
	/// Region under the last mouse-down, reset to None on mouse-up; paint and mouse-move read it to
	/// track a press on the close box.
	/// </summary>
	private PanelRegion hitTest;

	/// <summary>
	/// Whether the close box was last painted sunken; mouse-move compares against it so it repaints
	/// only when the hover state changes.
	/// </summary>
	private bool closeButtonHot;

	[DllImport("user32.dll")]
	private static extern int SendMessageA(nint hwnd, uint wMsg, uint wParam, uint lParam);

	[DllImport("user32.dll")]
	private static extern int ReleaseCapture();

	public event EventHandler CloseButtonClick;

	public TSMovePanel()
	{
		title = "";
		InitializeComponent(this);
		panelClient = new Panel();
		base.Controls.Add(panelClient);
		// A top padding of 22 leaves room for the caption strip, and 3 on the other sides leaves
		// the resize border; HitTest uses the same 22 and 3 bounds.
		base.Padding = new Padding(3, 22, 3, 3);
		panelClient.Dock = DockStyle.Fill;
		base.MinimumSize = new Size(200, 100);
	}

	/// <summary>
	/// Hides Panel.Controls so callers add children to panelClient rather than on top of the
	/// caption.
	/// </summary>
	public new ControlCollection Controls
	{
		get
		{
			return panelClient.Controls;
		}
	}

	public string Title
	{
		get
		{
			return title;
		}
		set
		{
			if (title != value)
			{
				title = value;
				using Region region = new Region(new Rectangle(0, 0, Width, Height));
				// Repaints only the frame around panelClient, where the title is drawn, and leaves
				// the children untouched.
				region.Exclude(panelClient.Bounds);
				Invalidate(region, false);
			}
		}
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		Graphics graphics = e.Graphics;
		using (Brush brush = new SolidBrush(Color.FromArgb(118, 151, 199)))
		{
			// The caption fill spans from y 3 down to panelClient.Top, which is 3 to 22 with the
			// default padding.
			graphics.FillRectangle(brush, 3, 3, Width - 6, panelClient.Top - 3);
		}
		using (Brush brush2 = new SolidBrush(Color.White))
		{
			using Font font = new Font(Font, FontStyle.Bold);
			graphics.DrawString(Title, font, brush2, 6f, 6f);
		}
		ControlPaint.DrawBorder3D(graphics, 0, 0, Width, Height, Border3DStyle.Raised);
		Rectangle rectangle = new Rectangle(Width - 22, 4, 17, 16);
		using (Brush brush3 = new SolidBrush(Color.FromArgb(212, 208, 200)))
		{
			graphics.FillRectangle(brush3, rectangle);
		}
		using (Brush brush4 = new SolidBrush(Color.Black))
		{
			using Font font = new Font(Font, FontStyle.Bold);
			graphics.DrawString("×", font, brush4, rectangle.Left + 0.6f, rectangle.Top + 2f);
		}
		// The box is drawn sunken only while a press that began on it is still over it, so
		// dragging off shows it raised again.
		if (hitTest == PanelRegion.CloseButton && HitTest(PointToClient(MousePosition)) == PanelRegion.CloseButton)
		{
			ControlPaint.DrawBorder3D(graphics, rectangle, Border3DStyle.Sunken);
			closeButtonHot = true;
		}
		else
		{
			ControlPaint.DrawBorder3D(graphics, rectangle, Border3DStyle.Raised);
			closeButtonHot = false;
		}
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);
		try
		{
			hitTest = HitTest(new Point(e.X, e.Y));
			switch (hitTest)
			{
			case PanelRegion.Caption:
				// Each move or resize region releases mouse capture, then sends message 274 with
				// its own code; the close box only repaints.
				ReleaseCapture();
				SendMessageA(Handle, 274u, 61458u, 0u);
				break;
			case PanelRegion.Left:
				ReleaseCapture();
				SendMessageA(Handle, 274u, 61441u, 0u);
				break;
			case PanelRegion.Right:
				ReleaseCapture();
				SendMessageA(Handle, 274u, 61442u, 0u);
				break;
			case PanelRegion.Top:
				ReleaseCapture();
				SendMessageA(Handle, 274u, 61443u, 0u);
				break;
			case PanelRegion.TopLeft:
				ReleaseCapture();
				SendMessageA(Handle, 274u, 61444u, 0u);
				break;
			case PanelRegion.TopRight:
				ReleaseCapture();
				SendMessageA(Handle, 274u, 61445u, 0u);
				break;
			case PanelRegion.Bottom:
				ReleaseCapture();
				SendMessageA(Handle, 274u, 61446u, 0u);
				break;
			case PanelRegion.BottomLeft:
				ReleaseCapture();
				SendMessageA(Handle, 274u, 61447u, 0u);
				break;
			case PanelRegion.BottomRight:
				ReleaseCapture();
				SendMessageA(Handle, 274u, 61448u, 0u);
				break;
			case PanelRegion.CloseButton:
			{
				Rectangle rect = new Rectangle(Width - 22, 4, 17, 16);
				Invalidate(rect, false);
				break;
			}
			}
		}
		catch (Exception exception)
		{
			CommonFuntion.ShowError(this, exception);
		}
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);
		try
		{
			if (Parent == null)
			{
				return;
			}
			// While a press on the close box is in progress, cursor changes are skipped and the
			// box repaints only when the pointer crosses its edge.
			if (hitTest == PanelRegion.CloseButton)
			{
				bool overCloseButton = HitTest(new Point(e.X, e.Y)) == PanelRegion.CloseButton;
				if (overCloseButton != closeButtonHot)
				{
					Rectangle rect = new Rectangle(Width - 22, 4, 17, 16);
					Invalidate(rect, false);
				}
				return;
			}
			switch (HitTest(new Point(e.X, e.Y)))
			{
			case PanelRegion.Caption:
				Cursor = Cursors.SizeAll;
				break;
			case PanelRegion.Left:
			case PanelRegion.Right:
				Cursor = Cursors.SizeWE;
				break;
			case PanelRegion.Top:
			case PanelRegion.Bottom:
				Cursor = Cursors.SizeNS;
				break;
			case PanelRegion.TopLeft:
			case PanelRegion.BottomRight:
				Cursor = Cursors.SizeNWSE;
				break;
			case PanelRegion.TopRight:
			case PanelRegion.BottomLeft:
				Cursor = Cursors.SizeNESW;
				break;
			default:
				Cursor = Cursors.Default;
				break;
			}
		}
		catch (Exception exception)
		{
			CommonFuntion.ShowError(this, exception);
		}
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);
		try
		{
			if (Parent == null)
			{
				return;
			}
			PanelRegion releaseRegion = HitTest(new Point(e.X, e.Y));
			// The click fires only when press and release are both on the close box; hitTest is
			// cleared afterwards in every case.
			if (hitTest == PanelRegion.CloseButton && releaseRegion == PanelRegion.CloseButton)
			{
				OnCloseButtonClick(EventArgs.Empty);
				Rectangle rect = new Rectangle(Width - 22, 4, 17, 16);
				Invalidate(rect, false);
			}
			hitTest = PanelRegion.None;
			Cursor = Cursors.Default;
		}
		catch (Exception exception)
		{
			CommonFuntion.ShowError(this, exception);
		}
	}

	protected override void OnSizeChanged(EventArgs e)
	{
		base.OnSizeChanged(e);
		// Repaints everything, because the positions of the caption, close box and border depend
		// on Width and Height.
		Invalidate();
	}

	protected virtual void OnCloseButtonClick(EventArgs e)
	{
		if (CloseButtonClick != null)
		{
			CloseButtonClick(this, e);
		}
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		base.OnMouseLeave(e);
		try
		{
			Cursor = Cursors.Default;
		}
		catch (Exception exception)
		{
			CommonFuntion.ShowError(this, exception);
		}
	}

	private PanelRegion HitTest(Point point)
	{
		// Order matters: the close box wins over the caption it sits in, and the caption wins over
		// the edges. With Width 200 and Height 100, (199, 50) gives Right, (1, 99) gives
		// BottomLeft and (100, 10) gives Caption.
		Rectangle rectangle = new Rectangle(Width - 22, 4, 17, 16);
		if (rectangle.Contains(point))
		{
			return PanelRegion.CloseButton;
		}
		if (point.Y < 22 && point.Y > 3 && point.X > 3 && point.X < Width - 3)
		{
			return PanelRegion.Caption;
		}
		if (point.X <= 3)
		{
			if (point.Y <= 3)
			{
				return PanelRegion.TopLeft;
			}
			if (point.Y >= Height - 3)
			{
				return PanelRegion.BottomLeft;
			}
			return PanelRegion.Left;
		}
		if (point.Y <= 3)
		{
			if (point.X < Width - 3)
			{
				return PanelRegion.Top;
			}
			return PanelRegion.TopRight;
		}
		if (point.X >= Width - 3)
		{
			if (point.Y >= Height - 3)
			{
				return PanelRegion.BottomRight;
			}
			return PanelRegion.Right;
		}
		if (point.Y >= Height - 3)
		{
			return PanelRegion.Bottom;
		}
		// Interior points that match no region return None, which gives the default cursor and
		// starts no drag.
		return PanelRegion.None;
	}
}
