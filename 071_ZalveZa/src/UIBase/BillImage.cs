/*
 * Draws red bill stamps as bitmaps. CreateImage first measures the text on a throwaway bitmap,
 * then builds a 32-pixel-high bitmap just wide enough for it, with a bordered rectangle and
 * centred text. CreateRotatedImage picks a font size from the text length and hands off to
 * DrawRotatedImage, which draws an ellipse with text tilted by an angle. The caller owns every
 * returned image and must dispose it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace ZalveZa.UIBase
{
	public class BillImage
	{
		public static Image CreateImage(string text)
		{
			// Uses a 17-point font.
			return CreateImage(text, 17f);
		}

		/// <summary>The stamp in a given font size (bill pages draw their type stamps at 15 or 18 points).</summary>
		public static Image CreateImage(string text, float fontSize)
		{
			Font font = new Font("楷体", fontSize, FontStyle.Bold, GraphicsUnit.Point);
			Color color = Color.FromArgb(210, 8, 55);
			// Placeholder bitmap used only for measuring; the real width is not known until the
			// text is measured.
			Image image = new Bitmap(100, 32);
			Graphics graphics = Graphics.FromImage(image);
			SizeF sizeF = graphics.MeasureString(text, font);
			graphics.Dispose();
			image.Dispose();
			// Adds 10 pixels to the measured width. For example, text measuring 60.7 wide gives a
			// 70-pixel bitmap.
			image = new Bitmap((int)sizeF.Width + 10, 32);
			graphics = Graphics.FromImage(image);
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			graphics.TextContrast = 0;
			// Inset so the 3-pixel pen, which is centred on the edge, stays inside the bitmap.
			Rectangle r = new Rectangle(2, 2, image.Width - 5, image.Height - 4);
			using (Pen pen = new Pen(color, 3f))
			{
				graphics.DrawRectangle(pen, r);
			}
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			using (SolidBrush brush = new SolidBrush(color))
			{
				// The text box is moved 3 pixels down but keeps its height, so the centred text
				// sits slightly low.
				graphics.DrawString(text, font, brush, new Rectangle(r.X, r.Y + 3, r.Width, r.Height), format);
			}
			format.Dispose();
			graphics.Dispose();
			font.Dispose();
			return image;
		}

		private static Image CreateRotatedImage(string text)
		{
			float fontSize = 17f;
			// Longer text gets a smaller font so it fits the 65x30 ellipse. Three characters use
			// 14 points, four use 10, and any other length uses 17.
			if (text.Length == 3)
			{
				fontSize = 14f;
			}
			else if (text.Length == 4)
			{
				fontSize = 10f;
			}
			Font font = new Font("微软雅黑", fontSize, FontStyle.Bold, GraphicsUnit.Point);
			Color color = Color.FromArgb(210, 8, 55);
			return DrawRotatedImage(text, 65, 30, color, font, 8f, 3f);
		}

		private static Bitmap DrawRotatedImage(string text, int width, int height, Color color, Font font, float angle, float penWidth)
		{
			// Divides by degrees-per-radian to convert the angle to radians.
			double cos = Math.Abs(Math.Cos(angle / 57.29577951308232));
			double sin = Math.Abs(Math.Sin(angle / 57.29577951308232));
			double offsetY = width * sin;
			// Width of the rotated box, used for both sides of a square bitmap. For 8 degrees and
			// 65x30: 65*0.990 + 30*0.139 ≈ 68.55, which rounds to 69.
			int size = Convert.ToInt32(width * cos + height * sin);
			Bitmap bitmap = new Bitmap(size, size);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			graphics.TextContrast = 0;
			Pen pen = new Pen(color, penWidth);
			// Rotating by the negative angle lifts the right end by width*sin, which is about 9
			// pixels for 65 at 8 degrees. Shifting down by that amount keeps the shape inside the
			// bitmap.
			graphics.TranslateTransform(0f, (float)offsetY);
			graphics.RotateTransform(-angle);
			Rectangle rect = new Rectangle(0, 0, width, height);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			graphics.DrawEllipse(pen, rect);
			using (SolidBrush brush = new SolidBrush(color))
			{
				graphics.DrawString(text, font, brush, rect, format);
			}
			format.Dispose();
			pen.Dispose();
			graphics.Dispose();
			return bitmap;
		}
	}
}
