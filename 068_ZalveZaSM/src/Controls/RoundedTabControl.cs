/*
 * Paints a TabControl entirely by itself. OnPaint fills a header strip and a page area, draws each
 * tab through DrawTab, and then frames the page with a border that leaves a gap under the selected
 * tab so it looks joined to the page. DrawTab fills and outlines the rounded shape built by
 * CreateTabPath and writes the caption; unselected tabs sit 2 pixels lower than the selected one.
 * The four color properties are read on every paint, so a change appears at the next repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalveZa.SM.Controls
{
	internal class RoundedTabControl : TabControl
	{
		private Color pageBackColor = SystemColors.Control;

		private Color tabBackColor = Color.Gray;

		private Color headerBackColor = SystemColors.Control;

		private Color borderColor = Color.Black;

		private IContainer components;

		public Color HeaderBackColor
		{
			get
			{
				return this.headerBackColor;
			}
			set
			{
				this.headerBackColor = value;
			}
		}

		public Color PageBackColor
		{
			get
			{
				return this.pageBackColor;
			}
			set
			{
				this.pageBackColor = value;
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
				this.borderColor = value;
			}
		}

		public Color TabBackColor
		{
			get
			{
				return this.tabBackColor;
			}
			set
			{
				this.tabBackColor = value;
			}
		}

		public RoundedTabControl()
		{
			// UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint. Opaque skips
			// the background erase, which is why OnPaint fills the whole client area itself.
			// ResizeRedraw repaints on every resize.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			try
			{
				Graphics graphics = e.Graphics;
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				// num is the bottom of the header strip, 20 when no tab is selected. num2 and num3
				// bound the gap left in the top border under the selected tab.
				int num = 20;
				int num2 = 2;
				int num3 = 2;
				if (this.SelectedIndex >= 0)
				{
					// Example: a selected tab with Left 2, Right 80 and Bottom 21 gives a header
					// 21 pixels high and a border gap from x 4 to x 80.
					Rectangle tabRect = this.GetTabRect(this.SelectedIndex);
					num = tabRect.Bottom;
					num2 = tabRect.Left + 2;
					num3 = tabRect.Right;
				}
				SolidBrush solidBrush = new SolidBrush(this.HeaderBackColor);
				try
				{
					// Starting at -1 and adding 1 to width and height pushes the fill past the
					// client edges, so no edge pixel is left unpainted.
					graphics.FillRectangle(solidBrush, -1, -1, this.Width + 1, num + 1);
				}
				finally
				{
					IDisposable disposable = solidBrush;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				SolidBrush solidBrush2 = new SolidBrush(this.PageBackColor);
				try
				{
					graphics.FillRectangle(solidBrush2, -1, num, this.Width + 1, this.Height - num + 1);
				}
				finally
				{
					IDisposable disposable2 = solidBrush2;
					if (disposable2 != null)
					{
						disposable2.Dispose();
					}
				}
				// Tabs are drawn after both fills so they sit on top of them, and before the
				// border so the border lines are drawn over them.
				for (int i = 0; i < base.TabCount; i++)
				{
					this.DrawTab(graphics, i);
				}
				Pen pen = new Pen(this.BorderColor);
				try
				{
					if (this.SelectedIndex >= 0)
					{
						graphics.DrawLine(pen, new Point(0, num), new Point(0, this.Height - 1));
						graphics.DrawLine(pen, new Point(0, this.Height - 1), new Point(this.Width - 1, this.Height - 1));
						graphics.DrawLine(pen, new Point(this.Width - 1, this.Height - 1), new Point(this.Width - 1, num));
						// The top edge is split into two segments around num2..num3, leaving the
						// selected tab's bottom open onto the page.
						graphics.DrawLine(pen, new Point(0, num), new Point(num2, num));
						graphics.DrawLine(pen, new Point(num3, num), new Point(this.Width - 1, num));
					}
					else
					{
						graphics.DrawRectangle(pen, 0, num, this.Width - 1, this.Height - 1);
					}
				}
				finally
				{
					IDisposable disposable3 = pen;
					if (disposable3 != null)
					{
						disposable3.Dispose();
					}
				}
			}
			catch
			{
			}
		}

		private void DrawTab(Graphics graphics, int index)
		{
			Rectangle rectangle = this.GetTabRect(index);
			GraphicsPath path = this.CreateTabPath(index);
			int top;
			Color color;
			// The selected tab uses its full height and the page color so it blends into the page.
			// Other tabs start 2 pixels lower and use TabBackColor.
			if (this.SelectedIndex == index)
			{
				top = rectangle.Top;
				color = this.PageBackColor;
			}
			else
			{
				top = rectangle.Top + 2;
				color = this.TabBackColor;
			}
			SolidBrush solidBrush = new SolidBrush(color);
			try
			{
				graphics.FillPath(solidBrush, path);
			}
			finally
			{
				IDisposable disposable = solidBrush;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			Pen pen = new Pen(this.BorderColor);
			try
			{
				graphics.DrawPath(pen, path);
				// The selected tab's bottom line is drawn in its own fill color, so no dividing
				// line shows toward the page. Unselected tabs are closed with a line in the border
				// color.
				if (this.SelectedIndex == index)
				{
					Pen pen2 = new Pen(color);
					try
					{
						graphics.DrawLine(pen2, new Point(rectangle.Left + 2, rectangle.Bottom), new Point(rectangle.Right, rectangle.Bottom));
					}
					finally
					{
						IDisposable disposable2 = pen2;
						if (disposable2 != null)
						{
							disposable2.Dispose();
						}
					}
				}
				else
				{
					graphics.DrawLine(pen, new Point(rectangle.Left + 2, rectangle.Bottom), new Point(rectangle.Right, rectangle.Bottom));
				}
			}
			finally
			{
				IDisposable disposable3 = pen;
				if (disposable3 != null)
				{
					disposable3.Dispose();
				}
			}
			path.Dispose();
			SolidBrush textBrush = new SolidBrush(Color.Black);
			try
			{
				// The caption sits 8 pixels right of the tab's left edge and 4 pixels below top,
				// so it follows the 2-pixel drop of unselected tabs. The text is always black,
				// whatever the color properties are set to.
				graphics.DrawString(base.TabPages[index].Text, this.Font, textBrush, (float)(rectangle.Left + 8), (float)(top + 4));
			}
			finally
			{
				IDisposable disposable4 = textBrush;
				if (disposable4 != null)
				{
					disposable4.Dispose();
				}
			}
		}

		/// <summary>
		/// Builds an open outline: up the left side, a 6x6 arc into the top-left corner, across the
		/// top, a second arc, then down the right side. The bottom stays open. Unselected tabs
		/// start 2 pixels lower. The caller disposes the returned path.
		/// </summary>
		private GraphicsPath CreateTabPath(int index)
		{
			Rectangle tabRect = this.GetTabRect(index);
			int num2;
			if (this.SelectedIndex != index)
			{
				num2 = tabRect.Top + 2;
			}
			else
			{
				num2 = tabRect.Top;
			}
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddLine(new Point(tabRect.Left + 2, tabRect.Bottom), new Point(tabRect.Left + 2, num2 + 3));
			graphicsPath.AddArc(tabRect.Left + 2, num2, 6, 6, 180f, 90f);
			graphicsPath.AddLine(new Point(tabRect.Left + 5, num2), new Point(tabRect.Right - 3, num2));
			graphicsPath.AddArc(tabRect.Right - 6, num2, 6, 6, 270f, 90f);
			graphicsPath.AddLine(new Point(tabRect.Right, num2 + 3), new Point(tabRect.Right, tabRect.Bottom));
			return graphicsPath;
		}

		/// <summary>
		/// Converts the cursor position to client coordinates and returns the first tab whose
		/// rectangle contains it, or -1 if none does.
		/// </summary>
		private int GetTabIndexAtMouse()
		{
			int count = base.TabCount;
			for (int i = 0; i < count; i++)
			{
				Rectangle tabRect = this.GetTabRect(i);
				Point point = base.PointToClient(Control.MousePosition);
				if (tabRect.Contains(point))
				{
					return i;
				}
			}
			return -1;
		}

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit dispose and only if it was
			// created.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			base.Name = "MyTabControl";
		}
	}
}
