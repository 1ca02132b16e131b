/*
 * A ComboBox that, when FlatStyleOwnerDraw is set, paints its own flat look over the native
 * control after every WM_PAINT: background, border, a 16-pixel drop-down button with arrow, a
 * focus highlight and fitted text. Mouse enter and leave, drop-down close and focus changes only
 * invalidate the control, so hover, pressed and focus colors show on the next paint.
 * CommonFuntion.TSEditorChangeStyleByFocus picks the default border sides and changes background
 * and button colors. Exceptions from message handling and these overrides go to
 * CommonFuntion.ShowError instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
	public partial class TSComboBoxFlat : ComboBox
	{
		/// <summary>
		/// Win32 message id for WM_PAINT, checked in WndProc.
		/// </summary>
		private const int WM_PAINT = 15;

		private readonly Color buttonColor;

		private readonly Color buttonHotColor;

		private readonly Color buttonPressedColor;

		private readonly Color arrowDisabledColor;

		private readonly Color arrowColor;

		private readonly Color arrowPressedColor;

		/// <summary>
		/// Used for both the outer border and the separator line beside the drop-down button.
		/// </summary>
		private Color borderColor;

		/// <summary>
		/// Color.Empty means unset, so PaintControl falls back to BackColor; it is consulted only
		/// when the white background case does not apply.
		/// </summary>
		internal Color CustomBackColor;

		private bool flatStyleOwnerDraw;

		private enBorderSides borderSides;

		public TSComboBoxFlat()
		{
			this.buttonColor = SystemColors.Control;
			this.buttonHotColor = Color.FromArgb(193, 210, 238);
			this.buttonPressedColor = Color.FromArgb(152, 181, 226);
			this.arrowDisabledColor = Color.DarkGray;
			this.arrowColor = Color.Black;
			this.arrowPressedColor = Color.FromArgb(73, 73, 73);
			this.borderColor = Color.FromArgb(49, 106, 197);
			this.CustomBackColor = Color.Empty;
			this.borderSides = enBorderSides.Bottom;
			this.InitializeComponent();
			// Bottom-only border is the default when the focus-driven style is on; otherwise all
			// four sides are drawn.
			if (!CommonFuntion.TSEditorChangeStyleByFocus)
			{
				this.borderSides = enBorderSides.All;
			}
		}

		/// <summary>
		/// The setter does not invalidate, so a change appears on the next paint.
		/// </summary>
		[DefaultValue(false)]
		public bool FlatStyleOwnerDraw
		{
			get
			{
				return this.flatStyleOwnerDraw;
			}
			set
			{
				this.flatStyleOwnerDraw = value;
			}
		}

		public Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				if (this.borderColor != value)
				{
					this.borderColor = value;
				}
			}
		}

		[DefaultValue(8)]
		public virtual enBorderSides BorderSides
		{
			get
			{
				return this.borderSides;
			}
			set
			{
				if (this.borderSides != value)
				{
					this.borderSides = value;
				}
			}
		}

		protected override void WndProc(ref Message m)
		{
			try
			{
				// The base runs first so the native painting happens, then the owner drawing
				// covers it.
				base.WndProc(ref m);
				if (this.flatStyleOwnerDraw && m.Msg == WM_PAINT)
				{
					this.PaintControl();
				}
			}
			catch (Exception e)
			{
				CommonFuntion.ShowError(this, e);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			try
			{
				if (this.flatStyleOwnerDraw)
				{
					this.Invalidate();
				}
			}
			catch (Exception ex)
			{
				CommonFuntion.ShowError(this, ex);
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			try
			{
				if (this.flatStyleOwnerDraw)
				{
					this.Invalidate();
				}
			}
			catch (Exception ex)
			{
				CommonFuntion.ShowError(this, ex);
			}
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			base.OnDropDownClosed(e);
			try
			{
				if (this.flatStyleOwnerDraw)
				{
					this.Invalidate();
				}
			}
			catch (Exception ex)
			{
				CommonFuntion.ShowError(this, ex);
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			try
			{
				if (this.flatStyleOwnerDraw)
				{
					this.Invalidate();
				}
			}
			catch (Exception ex)
			{
				CommonFuntion.ShowError(this, ex);
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			try
			{
				if (this.flatStyleOwnerDraw)
				{
					this.Invalidate();
				}
			}
			catch (Exception ex)
			{
				CommonFuntion.ShowError(this, ex);
			}
		}

		private bool IsMouseOver()
		{
			// MousePosition is in screen coordinates, so it is converted to client coordinates
			// before the hit test.
			return this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition));
		}

		protected virtual void PaintControl()
		{
			// WM_PAINT is handled in WndProc without PaintEventArgs, so a Graphics is created here
			// and disposed in finally.
			Graphics g = this.CreateGraphics();
			try
			{
				// Example: a disabled control with no CustomBackColor is cleared with BackColor;
				// an enabled one with the focus style off is always white.
				if (this.Enabled && !CommonFuntion.TSEditorChangeStyleByFocus)
				{
					g.Clear(Color.White);
				}
				else if (this.CustomBackColor != Color.Empty)
				{
					g.Clear(this.CustomBackColor);
				}
				else
				{
					g.Clear(this.BackColor);
				}
				// Order matters: each step paints over the last, so the text lands on top of the
				// focus fill.
				this.DrawBorder(g);
				this.DrawDropDownButton(g);
				this.DrawFocusRectangle(g);
				this.DrawDropDownText(g);
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}
		}

		protected virtual void DrawBorder(Graphics g)
		{
			Pen pen = new Pen(this.BorderColor);
			try
			{
				enBorderSides sides = this.BorderSides;
				if (sides == enBorderSides.None)
				{
					return;
				}
				// All is matched by equality first; any other combination draws one line per set
				// flag, at Width - 1 and Height - 1 so it stays inside the client area.
				if (sides == enBorderSides.All)
				{
					g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
					return;
				}
				if ((sides & enBorderSides.Bottom) == enBorderSides.Bottom)
				{
					g.DrawLine(pen, 0, this.Height - 1, this.Width - 1, this.Height - 1);
				}
				if ((sides & enBorderSides.Left) == enBorderSides.Left)
				{
					g.DrawLine(pen, 0, 0, 0, this.Height - 1);
				}
				if ((sides & enBorderSides.Right) == enBorderSides.Right)
				{
					g.DrawLine(pen, this.Width - 1, 0, this.Width - 1, this.Height - 1);
				}
				if ((sides & enBorderSides.Top) == enBorderSides.Top)
				{
					g.DrawLine(pen, 0, 0, this.Width - 1, 0);
				}
			}
			finally
			{
				if (pen != null)
				{
					pen.Dispose();
				}
			}
		}

		protected virtual void DrawDropDownButton(Graphics g)
		{
			Color color = CommonFuntion.TSEditorChangeStyleByFocus ? this.BackColor : this.buttonColor;
			if (this.Enabled)
			{
				// Hover or focus wins over the dropped-down color; a disabled control keeps the
				// base color.
				if (this.IsMouseOver() || this.Focused)
				{
					color = this.buttonHotColor;
				}
				else if (this.DroppedDown)
				{
					color = this.buttonPressedColor;
				}
			}
			using (Brush brush = new SolidBrush(color))
			{
				// Example: Width 120, Height 21 fills x=103, y=1, 16 by 19, one pixel in from the
				// right, top and bottom edges.
				g.FillRectangle(brush, new Rectangle(this.Width - 16 - 1, 1, 16, this.Height - 2));
			}
			if (!CommonFuntion.TSEditorChangeStyleByFocus || this.Focused)
			{
				using (Pen pen = new Pen(this.BorderColor))
				{
					// The separator sits at Width - 18, one pixel left of the button fill.
					g.DrawLine(pen, this.Width - 16 - 2, 1, this.Width - 16 - 2, this.Height - 2);
				}
			}
			this.DrawDropDownArrow(g);
		}

		protected virtual void DrawDropDownArrow(Graphics g)
		{
			PointF[] points = new PointF[3];
			// Math.Round uses banker's rounding: Height 21 gives 10.5 → 10, so the downward
			// triangle spans y 8 to 12 around center x Width - 9.
			int middle = (int)Math.Round(this.Height / 2d);
			int center = this.Width - 8 - 1;
			points[0] = new PointF((float)(center - 4), (float)(middle - 2));
			points[1] = new PointF((float)center, (float)(middle + 2));
			points[2] = new PointF((float)(center + 4), (float)(middle - 2));
			Color color = this.arrowDisabledColor;
			if (this.Enabled)
			{
				color = this.DroppedDown ? this.arrowPressedColor : this.arrowColor;
			}
			using (Brush brush = new SolidBrush(color))
			{
				g.FillPolygon(brush, points);
			}
		}

		protected virtual void DrawFocusRectangle(Graphics g)
		{
			// Only DropDownList is painted here; other styles are left as the base control drew
			// them.
			if (this.DropDownStyle != ComboBoxStyle.DropDownList)
			{
				return;
			}
			if (!this.Focused || this.DroppedDown)
			{
				return;
			}
			using (Brush brush = new SolidBrush(SystemColors.HotTrack))
			{
				// The HotTrack fill leaves about 20 pixels on the right for the button; the focus
				// rectangle is drawn one pixel larger around it.
				g.FillRectangle(brush, new Rectangle(3, 4, this.Width - 23, this.Height - 8));
			}
			ControlPaint.DrawFocusRectangle(g, new Rectangle(2, 3, this.Width - 21, this.Height - 6), this.ForeColor, this.BackColor);
		}

		protected virtual void DrawDropDownText(Graphics g)
		{
			if (this.DropDownStyle != ComboBoxStyle.DropDownList)
			{
				return;
			}
			Color color = this.ForeColor;
			if (this.Focused && !this.DroppedDown)
			{
				// BackColor is used so the text contrasts with the HotTrack fill from
				// DrawFocusRectangle.
				color = this.BackColor;
			}
			Brush brush = new SolidBrush(color);
			try
			{
				string text = "";
				SizeF size;
				try
				{
					size = g.MeasureString(this.Text, this.Font);
				}
				catch
				{
					// If measuring fails, no text is drawn.
					return;
				}
				if (size.Width > this.Width - 30)
				{
					// Characters are appended until the measured prefix exceeds Width - 30; the
					// loop ends on the first prefix wider than that, and since the full text is
					// wider, Substring never runs past its end.
					int index = -1;
					while (true)
					{
						index++;
						size = g.MeasureString(text, this.Font);
						if (size.Width > this.Width - 30)
						{
							break;
						}
						text = text + this.Text.Substring(index, 1);
					}
				}
				else
				{
					text = this.Text;
				}
				PointF point;
				// Left-to-right text starts at (1, 4); right-to-left text is right-aligned using
				// the measured width of the fitted text.
				if (this.RightToLeft == RightToLeft.No)
				{
					point = new PointF(1f, 4f);
				}
				else
				{
					size = g.MeasureString(text, this.Font);
					point = new PointF(this.Width - size.Width, 4f);
				}
				g.DrawString(text, this.Font, brush, point);
			}
			finally
			{
				if (brush != null)
				{
					brush.Dispose();
				}
			}
		}
	}
}
