/*
 * Turns database text back into images and resizes images for display. GetImageFromValue4DB passes
 * the stored text through UnZip, which Base64-decodes and inflates it into a string. ConvertToImg
 * then Base64-decodes that string again into image bytes and loads them. getScaleImage fits an
 * image inside a fixed white canvas: CalNewSize picks a size that keeps the aspect ratio, and the
 * image is then centred. The methods share no state.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZENROVIOWin.Register
{
    public class ImageHelp
    {

        /// <summary>
        /// 根据数据库保存的字符创生成Image
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Image GetImageFromValue4DB(string value)
        {
            // Null or empty input yields null without any decoding being attempted.
            if (!String.IsNullOrEmpty(value))
            {
                //解压缩后转换成图象
                byte[] bytes = new byte[] { };
                // The stored value is encoded twice: UnZip recovers an inner Base64 string, and
                // ConvertToImg decodes that string into the image bytes; the bytes it reports
                // through the out parameter are not used here.
                return ConvertToImg(UnZip(value), out bytes);
            }
            else
            {
                return null;
            }
        }

        private static Image ConvertToImg(object u, out byte[] retbytes)
        {
            Image img = null;
            retbytes = null;
            if (!String.IsNullOrEmpty((string)u))
            {
                retbytes = Convert.FromBase64String((string)u);
                // The stream stays open on success because an Image loaded with Image.FromStream
                // needs its source stream for its whole lifetime; it is disposed here only when
                // loading fails, before the exception is rethrown.
                var ms = new System.IO.MemoryStream(retbytes);
                try
                {
                     img = Image.FromStream((System.IO.Stream)ms);
                }
                catch
                {
                    if (ms != null)
                        ms.Dispose();
                    throw;
                }
            }

            return img;
        }

        /// <summary>
        /// 解压并转换为string
        /// </summary>
        /// <param name="strZipped"></param>
        /// <returns></returns>
        public static string UnZip(string strZipped)
        {
            string s = "";
            // Input must be Base64 of raw Deflate data with no zlib or gzip header; malformed
            // Base64 makes Convert.FromBase64String throw FormatException.
            MemoryStream memory = new MemoryStream(Convert.FromBase64String(strZipped));
            try
            {
                DeflateStream deflateStream = new DeflateStream(memory, CompressionMode.Decompress);
                try
                {
                    StreamReader streamReader = new StreamReader(deflateStream);
                    try
                    {
                        s = streamReader.ReadToEnd();
                    }
                    finally
                    {
                        // The nested finally blocks dispose the reader, then the deflate stream,
                        // then the memory stream, so each one is released even if decoding throws.
                        if (streamReader != null)
                        {
                            ((IDisposable)streamReader).Dispose();
                        }
                    }
                }
                finally
                {
                    if (deflateStream != null)
                    {
                        ((IDisposable)deflateStream).Dispose();
                    }
                }
            }
            finally
            {
                if (memory != null)
                {
                    ((IDisposable)memory).Dispose();
                }
            }
            return s;
        }

        /// <summary>
        /// 等比放图
        /// </summary>
        /// <param name="minImage"></param>
        /// <param name="strHeight"></param>
        /// <param name="strWidth"></param>
        /// <returns></returns>
        public static Bitmap getScaleImage(Image minImage, string strHeight, string strWidth)
        {
            int newWidth = Convert.ToInt32(strWidth);
            int newHeight = Convert.ToInt32(strHeight);
            // The canvas always has exactly the requested size and is filled white; the scaled
            // image is drawn centred inside it, so any unused area stays white.
            Bitmap destBitmap = new Bitmap(newWidth, newHeight);//new一个bmp图片

            Graphics g = Graphics.FromImage(destBitmap);//new一个画板
            g.Clear(Color.White);//给此画板进行清空
            //设置 
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.High;
            //按比例缩放           
            Size size = CalNewSize(newWidth, newHeight, minImage.Width, minImage.Height);
            int X = 0;
            int Y = 0;
            // For example, a 400x100 image on a 200x100 canvas scales to 200x50, so X stays 0 and
            // Y is (100-50)/2 = 25.
            if (size.Width < newWidth)
            {
                X = (newWidth - size.Width) / 2;
            }
            if (size.Height < newHeight)
            {
                Y = (newHeight - size.Height) / 2;
            }
            g.DrawImage(minImage, new Rectangle(X, Y, size.Width, size.Height), 0, 0, minImage.Width, minImage.Height, GraphicsUnit.Pixel);
            g.Dispose();

            return destBitmap;
        }

        /// <summary>
        /// 根据图片长宽计算相应比例
        /// </summary>
        /// <param name="newWidth"></param>
        /// <param name="newHeight"></param>
        /// <param name="oldWidth"></param>
        /// <param name="oldHeight"></param>
        /// <returns></returns>
        private static Size CalNewSize(int newWidth, int newHeight, int oldWidth, int oldHeight)
        {
            double width = 0d;
            double height = 0d;
            double oldW = Convert.ToDouble(oldWidth);
            double oldH = Convert.ToDouble(oldHeight);
            double newW = Convert.ToDouble(newWidth);
            double newH = Convert.ToDouble(newHeight);

            // An image smaller than the canvas in both dimensions is not enlarged; for example,
            // 50x40 on a 200x100 canvas stays 50x40 and is drawn at (75, 30).
            if (oldW < newW && oldH < newH)
            {
                //原图小，保持原尺寸
                width = oldW;
                height = oldH;
            }
            else if (oldW / oldH > newW / newH)
            {
                //原图是横行的，按宽度等比
                width = newWidth;
                height = width * oldH / oldW;
            }
            else
            {
                //原图是竖行的，按高度等比
                height = newHeight;
                width = height * oldW / oldH;
            }

            return new Size(Convert.ToInt32(width), Convert.ToInt32(height));
        }


    }
}
