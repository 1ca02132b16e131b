using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
namespace UserControls
{
    /// <summary>
    /// 生成图片
    /// </summary>
    class StampImage
    {

        /// <summary>
        /// 文本转成2成位图
        /// </summary>
        /// <param name="textstr"></param>
        /// <returns></returns>
        public static Image textToImg(object textstr)
        {
            // The font and the red color are fixed, and the same color is used for both the border
            // and the text.
            Font font = new Font("楷体", 14, FontStyle.Bold, GraphicsUnit.Point);
            Color borderColor = Color.FromArgb(210, 8, 55);
            Graphics g = null;

            // This 100x32 bitmap only supplies a Graphics for MeasureString and is disposed once
            // the width is known. Casting textstr to string throws if anything other than a string
            // is passed.
            Bitmap Img = new Bitmap(100, 32);
            g = Graphics.FromImage(Img);
            //按文字宽度生成图片
            int imgWidth = (int)(g.MeasureString((string)textstr, font).Width) + 10;
            // Renders short text as a red, stamp-like image. textToImg measures the text on a
            // throwaway graphics context, then draws a bordered, centered label on a bitmap sized
            // to fit it. textToImg_old picks a font size from the text length and hands off to
            // ImageHelper, which draws the text inside an ellipse tilted by a given angle, on a
            // bitmap large enough for the tilted shape. Each returned image is newly created and
            // is the caller's to dispose.
            g.Dispose();
            Img.Dispose();
            // The height stays 32, and the width is the measured text width truncated plus 10 px,
            // e.g. 57.8 becomes 57 + 10 = 67.
            Img = new Bitmap(imgWidth, 32);
            g = Graphics.FromImage(Img);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            //写字符
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.TextContrast = 0;
            //画框
            Rectangle borderRectangle = new Rectangle(2, 2, Img.Width - 5, Img.Height - 4);// 需要设置2pt的间距，否则会有些许偏离
            using (Pen borderPen = new Pen(borderColor, 3))
            {
                g.DrawRectangle(borderPen, borderRectangle);
            }
            StringFormat stringFormat = new StringFormat(); //居中对齐
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            using (SolidBrush textBrush = new SolidBrush(borderColor))
            {
                // The text box is the border rectangle shifted down 3 px, so the centered text
                // sits slightly below the frame's geometric middle.
                g.DrawString((string)textstr, font, textBrush,
                            new RectangleF(borderRectangle.X, borderRectangle.Y + 3, borderRectangle.Width, borderRectangle.Height),
                            stringFormat);
            }
            // The Graphics, format and font are released here, while the bitmap itself is returned
            // undisposed.
            g.Dispose();
            stringFormat.Dispose();
            font.Dispose();
            return Img;
        }

        /// <summary>
        /// 文本转成正色
        /// </summary>
        /// <param name="textstr"></param>
        /// <returns></returns>
        private static Image textToImg_old(object textstr)
        {

            float fontSize = 14;
            Font myFont = null;

            // Four-character strings get 10 pt, and every other length gets 14 pt. Null text
            // throws at Length.
            if (((string)textstr).Length == 3)
            {
                fontSize = 14;
            }
            else if (((string)textstr).Length == 4)
            {
                fontSize = 10;
            }
            else
            {
                fontSize = 14;
            }
            //设置字体
            myFont = new Font("微软雅黑", fontSize, FontStyle.Bold, GraphicsUnit.Point);

            //设置颜色
            Color color = Color.FromArgb(210, 8, 55);

            //调用方法
            return (Image)ImageHelper(textstr, 65, 30, color, myFont, 8f, 3f);
        }

        /// <summary>
        /// 文本转成图像
        /// </summary>
        /// <param name="content">图片内容</param>
        /// <param name="width">图片宽度</param>
        /// <param name="height">图片高度</param>
        /// <param name="color">图片颜色</param>
        /// <param name="font">字体样式</param>
        /// <param name="angle">倾斜角度（度）</param>
        /// <param name="penWidth">边框线宽</param>
        /// <returns></returns>
        private static Bitmap ImageHelper(object content, int width, int height, Color color, object font, float angle, float penWidth)
        {

            //求绝对值
            double xg = Math.Abs(Math.Cos(angle / 57.29577951308232));
            // Dividing by 57.2957... converts degrees to radians. The absolute values make a
            // negative angle size the image the same as a positive one.
            double yg = Math.Abs(Math.Sin(angle / 57.29577951308232));

            //图片高度增高的高度
            double yBase = width * yg;

            // These four projections give the axis-aligned bounding box of a width x height
            // rectangle rotated by angle. For 65x30 at 8 degrees: yBase is about 9.05, whichWidth
            // about 64.37, xBase about 29.71 and whichHeight about 4.18.
            double whichWidth = width * xg;

            double xBase = height * xg;

            double whichHeight = height * yg;

            //图片宽度
            int img_width = Convert.ToInt32(whichWidth + whichHeight);

            // Continuing that example, img_width = 68.55 rounds to 69 and img_Height = 38.76
            // rounds to 39.
            int img_Height = Convert.ToInt32(yBase + xBase);

            // The bitmap is square, with both sides taken from img_width.
            Bitmap img = new Bitmap(img_width, img_width);

            Graphics g = Graphics.FromImage(img);

            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            //写字符
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.TextContrast = 0;
            Pen pen = new Pen(color, penWidth);

            //坐标移到下方
            g.TranslateTransform(0, (float)yBase);
            //然后旋转
            g.RotateTransform(-angle);

            // Shifting down by yBase before rotating by -angle raises the rectangle's right end by
            // exactly yBase. Its top-right corner therefore lands at y = 0 instead of above the
            // image.
            Rectangle rect = new Rectangle(0, 0, width, height);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            // The ellipse is inscribed in rect, and the text is centered in the same rect, so the
            // transform tilts both together.
            g.DrawEllipse(pen, rect);
            g.DrawString((string)content, (Font)font, new SolidBrush(color),
                            (RectangleF)rect,
                            stringFormat);

            return img;
        }
    }
}
