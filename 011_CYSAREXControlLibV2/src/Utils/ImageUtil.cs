/*
 * Converts images between GDI+ Bitmap or Image objects, WPF ImageSource or BitmapSource objects,
 * encoded byte arrays and file paths. To get a WPF image, the code creates a GDI bitmap handle,
 * builds the BitmapSource from it, and then frees the handle with DeleteObject. To go from WPF to
 * bytes, the pixels are copied into a premultiplied 32-bit Bitmap, and ImageSourceToByte then
 * encodes that bitmap as PNG and disposes it. Byte arrays are decoded into a BitmapImage with
 * on-load caching, so the source stream can be closed straight away.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CYSAREX.ControlLibV2.Utils
{
    public static class ImageUtil
    {
        /// <summary>
        /// Bitmap图片转Byte[]
        /// </summary>
        /// <param name="img">图片</param>
        /// <param name="isDispose">是否释放图片</param>
        /// <param name="format"></param>
        /// <returns>Byte[]</returns>
        public static Byte[] BitmapToByte(Bitmap img, bool isDispose = false, ImageFormat format = null)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // A null format falls back to PNG, which is lossless and keeps the alpha channel.
                if (format == null)
                    format = ImageFormat.Png;
                img.Save(ms, format);
                Byte[] b = ms.ToArray();
                // Disposing is opt-in. ImageSourceToByte passes true because it owns the temporary
                // bitmap. Setting img to null only clears the local parameter, so the caller's
                // variable still refers to the disposed object.
                if (isDispose)
                {
                    img.Dispose();
                    img = null;
                }
                return b;
            }
        }
        /// <summary>
        /// 从图片地址取得BitmapSource
        /// </summary>
        /// <param name="path">图片地址</param>
        public static BitmapSource CreateBitmapSourceFromBitmap(string path)
        {
            // The result is fully built before the GDI+ bitmap is disposed. If the file cannot be
            // read, the Bitmap constructor throws.
            var bit = new Bitmap(path);
            var result = CreateBitmapSourceFromBitmap(bit);
            bit.Dispose();
            return result;
        }
        /// <summary>
        /// 从Bitmap中取得BitmapSource
        /// </summary>
        public static BitmapSource CreateBitmapSourceFromBitmap(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                throw new ArgumentNullException("bitmap");
            }
            // Any callers that lock the same Bitmap instance are serialized while the handle is
            // created and converted.
            lock (bitmap)
            {
                // GetHbitmap creates a new GDI handle that the caller owns. It must be released
                // with DeleteObject, or the GDI handle leaks.
                IntPtr intPointer = bitmap.GetHbitmap();
                try
                {
                    // IntPtr.Zero means no palette, Int32Rect.Empty takes the whole image, and
                    // empty size options keep the original pixel size.
                    return Imaging.CreateBitmapSourceFromHBitmap(intPointer, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    // Because this runs in finally, the handle is freed whether the conversion
                    // succeeds or throws.
                    DeleteObject(intPointer);
                }
            }
        }
        /// <summary>
        /// 取得ImageSource对应的字节流
        /// </summary>
        /// <param name="imageSource"></param>
        /// <returns></returns>
        public static byte[] ImageSourceToByte(ImageSource imageSource)
        {
            // BitmapToByte disposes the intermediate Bitmap, and the output is PNG because no
            // format is given.
            return BitmapToByte(ImageSourceToBitmap(imageSource), true, null);
        }
        /// <summary>
        /// ImageSource转Bitmap
        /// </summary>
        /// <returns></returns>
        public static Bitmap ImageSourceToBitmap(ImageSource imageSource)
        {
            // 强制转换，如果为空则失败
            BitmapSource m = (BitmapSource)imageSource;
            // The new bitmap matches the source's pixel size with 4 bytes per pixel. For example,
            // a 100x50 source gives a 100x50 premultiplied ARGB buffer.
            var bitmap = new Bitmap(m.PixelWidth, m.PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(System.Drawing.Point.Empty, bitmap.Size),
                ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            // Int32Rect.Empty copies the full image straight into the locked buffer. The buffer
            // size is Height times Stride, for example 50 rows with a 400-byte stride gives 20000
            // bytes.
            m.CopyPixels(Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
            // Unlocking commits the written pixels. The caller owns the returned Bitmap and must
            // dispose it.
            bitmap.UnlockBits(data);
            return bitmap;
        }
        /// <summary>
        /// 文件地址字符串转ImageSource
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static ImageSource ToImageSource(this string filePath)
        {
            // Any failure, such as a string that is not an absolute URI, returns null instead of
            // throwing.
            try
            {
                ImageSource imgSource = new BitmapImage(new Uri(filePath));
                return imgSource;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// byte数组转BitmapImage
        /// </summary>
        /// <param name="byteArray"></param>
        /// <returns></returns>
        public static BitmapImage ToImageSource(this byte[] byteArray)
        {
            using (var stream = new MemoryStream(byteArray))
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = stream;
                // OnLoad decodes the image during EndInit, so it stays usable after the using
                // block disposes the stream.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.EndInit();
                return image;
            }
        }
        /// <summary>
        /// Image 转 Byte[]
        /// </summary>
        /// <param name="image">Image</param>
        /// <returns>byte[]</returns>
        public static byte[] ImageToByte(Image image)
        {
            // A null image gives an empty array, not null.
            if (image == null)
                return new List<byte>().ToArray();
            using (MemoryStream ms = new MemoryStream())
            {
                // Always encodes JPEG, so transparency is dropped, unlike the PNG default in
                // BitmapToByte.
                image.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Frees GDI object handles, such as the HBITMAP returned by GetHbitmap.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// 判断文件地址是否为图片
        /// </summary>
        public static bool IsImage(this string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            if (!File.Exists(path))
                return false;
            try
            {
                // A file counts as an image only if GDI+ can decode it. The loaded image is
                // disposed at once, and any decode error returns false.
                using (Image.FromFile(path))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
