/*
 * Keeps the state, colors and layout of one tab header and paints it with GDI+. The header holds
 * three flags (pressed, hovered, active), and their count sets how many 16-pixel button cells sit
 * at the right edge of its bounds. HandleClick turns a point into the index of a cell and stores
 * it. PaintContent then fills a vertical gradient, draws the icon and caption clipped to the area
 * left of the buttons, and hands that area to DrawButtons, which frames the cell whose number
 * matches the stored index.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Controls
{
	internal partial class TabHeader
	{
		/// <summary>
		/// Together with isHovered and isPressed, each true flag adds one 16-pixel cell in
		/// GetButtonCount.
		/// </summary>
		private bool isActive;

		private bool isHovered;

		private bool isPressed;

		private bool isFocused;

		/// <summary>
		/// Holds the number of the clicked button cell, or -1 for none. HandleClick writes it, and
		/// DrawButtons compares it with each drawn cell to decide which one gets a frame.
		/// </summary>
		private int index;

		private Rectangle bounds;

		/// <summary>
		/// Both icon and caption are stored as object, and their getters cast them back to Icon and
		/// string.
		/// </summary>
		private object icon;

		private object caption;

		private Color gradientTop;

		private Color gradientBottom;

		private Color borderColor;

		public TabHeader()
		{
			// With these two flags true and isHovered false, a new header starts with two button
			// cells.
			this.isActive = true;
			this.isPressed = true;
			this.index = -1;
			this.caption = string.Empty;
			this.gradientTop = SystemColors.Control;
			this.gradientBottom = Color.White;
			this.borderColor = Color.Black;
			Register(this);
		}

		public bool GetIsActive()
		{
			return this.isActive;
		}

		public void SetIsActive(bool value)
		{
			this.isActive = value;
		}

		public bool GetIsHovered()
		{
			return this.isHovered;
		}

		public void SetIsHovered(bool value)
		{
			this.isHovered = value;
		}

		public bool GetIsPressed()
		{
			return this.isPressed;
		}

		public void SetIsPressed(bool value)
		{
			this.isPressed = value;
		}

		public bool GetIsFocused()
		{
			return this.isFocused;
		}

		public void SetIsFocused(bool value)
		{
			this.isFocused = value;
		}

		public int GetIndex()
		{
			return this.index;
		}

		private void SetIndex(int value)
		{
			this.index = value;
		}

		public Rectangle GetBounds()
		{
			return this.bounds;
		}

		public void SetBounds(Rectangle value)
		{
			this.bounds = value;
		}

		public Icon GetIcon()
		{
			return (Icon)this.icon;
		}

		public void SetIcon(Icon value)
		{
			this.icon = value;
		}

		public string GetCaption()
		{
			return (string)this.caption;
		}

		public void SetCaption(string value)
		{
			this.caption = value;
		}

		public Color GetGradientTop()
		{
			return this.gradientTop;
		}

		public void SetGradientTop(Color value)
		{
			this.gradientTop = value;
		}

		public Color GetGradientBottom()
		{
			return this.gradientBottom;
		}

		public void SetGradientBottom(Color value)
		{
			this.gradientBottom = value;
		}

		public Color GetBorderColor()
		{
			return this.borderColor;
		}

		public void SetBorderColor(Color value)
		{
			this.borderColor = value;
		}

		public void HandleClick(Point point)
		{
			// A point outside the button strip clears the selection to -1.
			Rectangle area = this.GetButtonsBounds();
			if (!area.Contains(point))
			{
				this.SetIndex(-1);
				return;
			}
			// Cells are 16 pixels wide. For example, with area.Left 100 and point.X 120, (120 -
			// 100) / 16 gives cell 1.
			int buttonIndex = (point.X - area.Left) / 16;
			if (buttonIndex < 0 || buttonIndex >= this.GetButtonCount())
			{
				buttonIndex = -1;
			}
			this.SetIndex(buttonIndex);
		}

		public void PaintContent(Font font, Graphics graphics)
		{
			Rectangle rectangle = this.GetBounds();
			Rectangle buttons = this.GetButtonsBounds();
			using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(rectangle, this.GetGradientTop(), this.GetGradientBottom(), LinearGradientMode.Vertical))
			{
				graphics.FillRectangle(linearGradientBrush, rectangle);
			}
			// Saving the state lets the clip be removed before DrawButtons runs, so only the icon
			// and caption are clipped and the buttons are drawn in full.
			GraphicsState graphicsState = graphics.Save();
			Rectangle clip = new Rectangle(rectangle.Left, rectangle.Top, buttons.Left - rectangle.Left, rectangle.Height);
			graphics.SetClip(clip);
			// The icon edge is the height minus 3, capped at 18 and never below 0. For a height of
			// 24 this gives size 18 and y = (24 - 18) / 2 - 2 = 1.
			int size = Math.Max(0, Math.Min(18, rectangle.Height - 3));
			int y = (rectangle.Height - size) / 2 - 2;
			Rectangle iconRect = new Rectangle(rectangle.Left + 4, y, size, size);
			if (this.GetIcon() != null)
			{
				graphics.DrawIcon(this.GetIcon(), iconRect);
			}
			using (SolidBrush brush = new SolidBrush(this.GetBorderColor()))
			{
				graphics.DrawString(this.GetCaption(), font, brush, iconRect.Right, y + 2);
			}
			graphics.Restore(graphicsState);
			this.DrawButtons(buttons, graphics);
		}

		/// <summary>
		/// When pinned is false it draws one set of navy line segments, and when true a different
		/// set. DrawButtons passes the focus flag as pinned.
		/// </summary>
		public static void DrawGlyph(Rectangle area, bool pinned, object target)
		{
			Graphics graphics = (Graphics)target;
			if (!pinned)
			{
				int left = area.Left + 1;
				int top = area.Top;
				graphics.DrawLine(Pens.Navy, left + 3, top + 8, left + 9, top + 8);
				graphics.DrawLine(Pens.Navy, left + 6, top + 8, left + 6, top + 11);
				graphics.DrawLine(Pens.Navy, left + 4, top + 2, left + 8, top + 2);
				graphics.DrawLine(Pens.Navy, left + 4, top + 2, left + 4, top + 8);
				graphics.DrawLine(Pens.Navy, left + 8, top + 2, left + 8, top + 8);
				graphics.DrawLine(Pens.Navy, left + 7, top + 2, left + 7, top + 8);
			}
			else
			{
				int left = area.Left;
				int top = area.Top;
				graphics.DrawLine(Pens.Navy, left + 4, top + 9, left + 4, top + 3);
				graphics.DrawLine(Pens.Navy, left + 1, top + 6, left + 4, top + 6);
				graphics.DrawLine(Pens.Navy, left + 10, top + 8, left + 10, top + 4);
				graphics.DrawLine(Pens.Navy, left + 4, top + 4, left + 10, top + 4);
				graphics.DrawLine(Pens.Navy, left + 4, top + 8, left + 10, top + 8);
				graphics.DrawLine(Pens.Navy, left + 4, top + 7, left + 10, top + 7);
			}
		}

		private int GetButtonCount()
		{
			int num = 0;
			if (this.GetIsHovered())
			{
				num++;
			}
			if (this.GetIsActive())
			{
				num++;
			}
			if (this.GetIsPressed())
			{
				num++;
			}
			return num;
		}

		private void DrawButtons(Rectangle area, Graphics graphics)
		{
			// Each button drawn moves left forward by one 16-pixel cell. Its 10-by-10 glyph is
			// centered in the cell, (16 - 10) / 2 = 3 pixels in, and shifted up 2 pixels.
			int cell = 16;
			int glyphWidth = 10;
			int glyphHeight = 10;
			int left = area.X + (cell - glyphWidth) / 2;
			int top = area.Y + (cell - glyphHeight) / 2 - 2;
			int horizontalStep = 0;
			int verticalStep = 0;
			if (area.Width <= area.Height)
			{
				verticalStep = cell;
			}
			else
			{
				horizontalStep = cell;
			}
			// The cells are numbered in drawing order: the pressed triangle, then the hover glyph,
			// then the box. The box is drawn even when neither earlier flag is set.
			int button = 0;
			if (this.GetIsPressed())
			{
				Rectangle glyph = new Rectangle(left, top, glyphWidth, glyphHeight);
				int centerX = glyph.Left + glyph.Width / 2;
				int tipY = glyph.Bottom - 1;
				int baseY = tipY - 4;
				if (button == this.GetIndex())
				{
					DrawFrame(true, new Rectangle(glyph.X - 2, glyph.Y - 2, 14, 13), graphics);
				}
				button++;
				using (GraphicsPath graphicsPath = new GraphicsPath())
				{
					// These lines build a downward-pointing filled triangle. Its tip is on the
					// glyph's bottom row, and its base is 4 pixels above, spanning 4 pixels each
					// side of the center.
					graphicsPath.AddLine(centerX, tipY, centerX - 4, baseY);
					graphicsPath.AddLine(centerX - 4, baseY, centerX + 4, baseY);
					graphicsPath.CloseFigure();
					graphics.FillPath(Brushes.Navy, graphicsPath);
				}
				left += horizontalStep;
				left += verticalStep;
			}
			if (this.GetIsHovered())
			{
				Rectangle glyph = new Rectangle(left - 2, top - 2, glyphWidth, glyphHeight);
				if (button == this.GetIndex())
				{
					DrawFrame(true, new Rectangle(glyph.X, glyph.Y, 14, 13), graphics);
				}
				button++;
				DrawGlyph(glyph, this.GetIsFocused(), graphics);
				left += horizontalStep;
				left += verticalStep;
			}
			Rectangle box = new Rectangle(left, top + 1, 8, 8);
			if (button == this.GetIndex())
			{
				DrawFrame(true, new Rectangle(box.X - 3, box.Y - 3, 14, 13), graphics);
			}
			graphics.DrawRectangle(Pens.Navy, box);
			graphics.DrawLine(Pens.Navy, left, top + 2, left + 8, top + 2);
		}

		private Rectangle GetButtonsBounds()
		{
			Rectangle rectangle = this.GetBounds();
			// For example, with bounds.Right 200, Height 24 and two cells, the width is 32, x is
			// 200 - 32 - 4 = 164 and the height is 16. The top is fixed at 2, not offset by
			// bounds.Top.
			int num = 16 * this.GetButtonCount();
			return new Rectangle(rectangle.Right - num - 4, 2, num, rectangle.Height - 8);
		}

		private static void DrawFrame(bool highlighted, Rectangle area, object target)
		{
			// The frame is filled with LemonChiffon and outlined in DarkGray.
			Graphics graphics = (Graphics)target;
			graphics.FillRectangle(Brushes.LemonChiffon, area);
			graphics.DrawRectangle(Pens.DarkGray, area);
		}
	}
}
