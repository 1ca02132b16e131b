/*
 * Scales images down into a new Bitmap with high-quality bicubic drawing, fixing either the width
 * or the height and keeping the aspect ratio. Images already within the limit are copied at their
 * own size rather than enlarged. Each method disposes the source image it works from, including
 * one passed in by the caller. The caller owns the new bitmap that is returned.
 */
using System;

namespace ZalveZa.PageCommon.PageCommonHelper
{
    /// <summary>
    /// 用于处理图片
    /// </summary>
    public class DealWithImage
    {
        /// <summary>
        /// The caller hands over img: it is disposed before returning, so it must not be used
        /// afterwards.
        /// </summary>
        public static System.Drawing.Image GetCompressedImageWithWidth( System.Drawing.Image img, Int32 iFixationWidth )
        {
            Int32 intCompressedWidth;
            Int32 intCompressedHeight;
            decimal decCompressScale;

            if (img.Width > iFixationWidth)
            {
                // One factor scales both axes, e.g. 1600x900 with a limit of 800 gives 0.5 and a
                // result of 800x450.
                decCompressScale = (decimal)iFixationWidth / (decimal)img.Width;
                intCompressedWidth = iFixationWidth;
            }
            else
            {
                // An image no wider than the limit keeps scale 1 and its original width, so
                // nothing is enlarged.
                decCompressScale = 1.0M;
                intCompressedWidth = img.Width;
            }

            // The cast truncates, so a very wide, short image is kept at least 1 pixel high for
            // the Bitmap constructor.
            intCompressedHeight = Math.Max(1, (Int32)((decimal)img.Height * decCompressScale));
            System.Drawing.Bitmap imgTemp = new System.Drawing.Bitmap(intCompressedWidth, intCompressedHeight);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(imgTemp);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // Drawing into the full destination rectangle stretches the source to exactly the
            // computed size.
            g.DrawImage(img, new System.Drawing.Rectangle(0, 0, intCompressedWidth, intCompressedHeight));

            img.Dispose();
            g.Dispose();
            return imgTemp;
        }

        /// <summary>
        /// Same scaling as the Image overload, but it loads the file itself; the nested finally
        /// blocks dispose the loaded image and the Graphics whether or not drawing succeeds.
        /// </summary>
        public static System.Drawing.Image GetCompressedImageWithWidth( string strImgPath, Int32 iFixationWidth )
        {
            System.Drawing.Image img = System.Drawing.Image.FromFile( strImgPath );
            try
            {
                Int32 intCompressedWidth;
                Int32 intCompressedHeight;
                decimal decCompressScale;

                if (img.Width > iFixationWidth)
                {
                    decCompressScale = (decimal)iFixationWidth / (decimal)img.Width;
                    intCompressedWidth = iFixationWidth;
                }
                else
                {
                    decCompressScale = 1.0M;
                    intCompressedWidth = img.Width;
                }

                intCompressedHeight = Math.Max(1, (Int32)((decimal)img.Height * decCompressScale));
                System.Drawing.Bitmap imgTemp = new System.Drawing.Bitmap(intCompressedWidth, intCompressedHeight);
                System.Drawing.Graphics g = null;
                try
                {
                    g = System.Drawing.Graphics.FromImage(imgTemp);

                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(img, new System.Drawing.Rectangle(0, 0, intCompressedWidth, intCompressedHeight));
                }
                catch
                {
                    // On failure the partly drawn bitmap is released before rethrowing, since the
                    // caller never receives it.
                    imgTemp.Dispose();
                    throw;
                }
                finally
                {
                    if (g != null)
                        g.Dispose();
                }
                return imgTemp;
            }
            finally
            {
                // Runs after the return value is taken, so the source is released only once the
                // bitmap has been drawn.
                img.Dispose();
            }
        }

        public static System.Drawing.Image GetCompressedImageWithHeight( string strImgPath, Int32 iFixationHeight )
        {
            Int32 intCompressedWidth;
            Int32 intCompressedHeight;
            decimal decCompressScale;

            System.Drawing.Image img = (System.Drawing.Image)System.Drawing.Image.FromFile( strImgPath );


            // Height is the fixed side here, e.g. 3000x1000 with a limit of 500 gives scale 0.5
            // and 1500x500; the width is truncated by the cast.
            if (img.Height > iFixationHeight)
            {
                decCompressScale = (decimal)iFixationHeight / (decimal)img.Height;
                intCompressedWidth = (Int32)((decimal)img.Width * decCompressScale);
                intCompressedHeight = iFixationHeight;
            }
            else
            {
                decCompressScale = 1.0M;
                intCompressedWidth = img.Width;
                intCompressedHeight = img.Height;
            }

            System.Drawing.Bitmap imgTemp = new System.Drawing.Bitmap(intCompressedWidth, intCompressedHeight);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(imgTemp);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(img, new System.Drawing.Rectangle(0, 0, intCompressedWidth, intCompressedHeight));

            // Releases the file-loaded image once it has been drawn into the new bitmap.
            img.Dispose();
            g.Dispose();
            return imgTemp;
        }
    }
}
