/*
 * Copies, re-encodes, loads, downloads and fades System.Drawing images, routing every typed call
 * through small internal wrappers that take object arguments and cast them back. CloneImage and
 * ApplyOpacity each create a bitmap with the source's pixel size and resolution, draw the source
 * onto it and return it. SaveAsPng and SaveToFile both end in WriteImage, which saves bitmaps
 * directly and re-records metafiles. Each Graphics, stream or client created here is disposed in a
 * finally block by the method that made it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Net;
using System.IO;
using System.Runtime.CompilerServices;

namespace ImageUtilities
{
internal static class ImageOperations
{
    /// <summary>
    /// A null source returns null. The copy matches the source's pixel size and DPI, so
    /// DrawImageUnscaled, which draws at physical size, places the source pixel for pixel at the
    /// origin.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Bitmap CloneImage(object source)
    {
        Bitmap clone;
        Graphics graphics;
        if (source == null)
            return null;
        clone = new Bitmap(GetWidth(source), GetHeight(source));
        SetResolution2(clone, GetHorizontalResolution(source), GetVerticalResolution(source));
        graphics = (Graphics)GetGraphics(clone);
        try
        {
            DrawUnscaled(graphics, source, 0, 0);
        }
        finally
        {
            DisposeObject(graphics);
        }
        return clone;
    }
    /// <summary>
    /// This goes through WriteImage, so a Metafile is re-recorded rather than PNG-encoded, and any
    /// other non-Bitmap image writes nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveAsPng(object image, object stream)
    {
        SaveImage(image, stream, GetPngFormat());
    }
    /// <summary>
    /// FileMode.Create truncates or creates the file before saving, so an image type that
    /// WriteImage ignores leaves an empty file; the stream is closed even when the save throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveToFile(object image, object path, object format)
    {
        var stream = new FileStream((string)path, FileMode.Create);
        try
        {
            SaveImage(image, stream, format);
        }
        finally
        {
            DisposeObject(stream);
        }
    }
    /// <summary>
    /// Dispatches on runtime type: null and types other than Bitmap and Metafile are ignored, a
    /// Bitmap is saved in the given format, and a Metafile is redrawn into a new metafile recorded
    /// onto the stream, where format is unused.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteImage(object image, object stream, object format)
    {
        Metafile metafile;
        Bitmap bitmap;
        Graphics graphics;
        if (image == null)
            return;
        if (image is Bitmap)
        {
            SaveToStream(image, stream, format);
            return;
        }
        if (!(image is Metafile))
            return;
        metafile = null;
        // A new Metafile needs a reference device context, and a throwaway 1x1 bitmap supplies
        // one. Its HDC is released and its Graphics and the bitmap are disposed before the
        // recording metafile is drawn into.
        bitmap = new Bitmap(1, 1);
        try
        {
            Graphics referenceGraphics = (Graphics)GetGraphics(bitmap);
            try
            {
                IntPtr hdc = GetHdc2(referenceGraphics);
                metafile = new Metafile((Stream)stream, hdc);
                ReleaseHdc2(referenceGraphics, hdc);
            }
            finally
            {
                DisposeObject(referenceGraphics);
            }
        }
        finally
        {
            DisposeObject(bitmap);
        }
        // Drawing the source at the origin records it into the new metafile; the Graphics is
        // disposed before the Metafile so recording ends first.
        graphics = (Graphics)GetGraphics(metafile);
        try
        {
            DrawImageAt(graphics, image, 0, 0);
        }
        finally
        {
            DisposeObject(graphics);
            DisposeObject(metafile);
        }
    }
    /// <summary>
    /// A null or empty name returns null, but a missing or unreadable file still throws from
    /// File.ReadAllBytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] Load(object fileName)
    {
        if (IsEmpty(fileName))
            return null;
        return (byte[])ReadAllBytes(fileName);
    }
    /// <summary>
    /// Null or zero-length input returns null. If ImageConverter throws while decoding, the catch
    /// returns a 10x10 bitmap crossed by red diagonals from (0,0) to (10,10) and from (0,10) to
    /// (10,0). A non-array argument throws on the cast, which sits outside the try.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Image ImageFromBytes(object bytes)
    {
        if (bytes == null || ((Array)bytes).Length == 0)
            return null;
        try
        {
            return ConvertFrom2(new ImageConverter(), bytes) as Image;
        }
        catch
        {
            var image = new Bitmap(10, 10);
            var g = (Graphics)GetGraphics(image);
            try { DrawLine3(g, GetRedPen(), 0, 0, 10, 10); DrawLine3(g, GetRedPen(), 0, 10, 10, 0); }
            finally { DisposeObject(g); }
            return image;
        }
    }

    /// <summary>
    /// A null or empty URL returns null; otherwise WebClient reads the whole response into memory,
    /// and network errors propagate after the client is disposed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] DownloadBytes(object url)
    {
        WebClient client;
        if (IsEmpty(url))
            return null;
        client = new WebClient();
        try { return (byte[])DownloadData2(client, url); }
        finally { DisposeObject(client); }
    }

    /// <summary>
    /// A new ColorMatrix is the identity, so setting only Matrix33 scales each pixel's alpha by 1 -
    /// transparency and leaves color unchanged. For example, transparency 0.25 gives a factor of
    /// 0.75, turning alpha 255 into about 191 and alpha 128 into 96. The target is cleared to
    /// transparent first, and the source rectangle equals the destination, so nothing is scaled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Bitmap ApplyOpacity(object source, float transparency)
    {
        ColorMatrix matrix;
        ImageAttributes attributes;
        int width, height;
        Bitmap result;
        Graphics graphics;
        if (source == null)
            return null;
        matrix = new ColorMatrix();
        SetAlphaScale(matrix, 1 - transparency);
        attributes = new ImageAttributes();
        SetColorMatrix2(attributes, matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
        width = GetWidth(source);
        height = GetHeight(source);
        result = new Bitmap(width, height);
        SetResolution2(result, GetHorizontalResolution(source), GetVerticalResolution(source));
        graphics = (Graphics)GetGraphics(result);
        try
        {
            ClearGraphics(graphics, GetTransparentColor());
            DrawImageWithAttributes(graphics, source, new Rectangle(0, 0, width, height), 0, 0, width, height, GraphicsUnit.Pixel, attributes);
        }
        finally
        {
            DisposeObject(graphics);
            DisposeObject(attributes);
        }
        return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetWidth(object image)
    {
      return ((Image)image).Width;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetHeight(object image)
    {
      return ((Image)image).Height;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static float GetHorizontalResolution(object image)
    {
      return ((Image)image).HorizontalResolution;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static float GetVerticalResolution(object image)
    {
      return ((Image)image).VerticalResolution;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetResolution2(object bitmap, float horizontal, float vertical)
    {
      ((Bitmap)bitmap).SetResolution(horizontal, vertical);
    }

    /// <summary>
    /// The caller owns the returned Graphics, and every caller in this class disposes it in a
    /// finally block.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetGraphics(object image)
    {
      return (object) Graphics.FromImage((Image)image);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawUnscaled(object graphics, object image, int x, int y)
    {
      ((Graphics)graphics).DrawImageUnscaled((Image)image, x, y);
    }

    /// <summary>
    /// The cast means a null argument throws NullReferenceException and a non-disposable one throws
    /// InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DisposeObject(object disposable)
    {
      ((IDisposable)disposable).Dispose();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetPngFormat()
    {
      return (object) ImageFormat.Png;
    }

    /// <summary>
    /// Forwards unchanged to WriteImage; SaveAsPng and SaveToFile both reach the type dispatch
    /// through this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SaveImage(object image, object stream, object format)
    {
      ImageOperations.WriteImage(image, stream, format);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SaveToStream(object image, object stream, object format)
    {
      ((Image)image).Save((Stream)stream, (ImageFormat)format);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr GetHdc2(object graphics)
    {
      return ((Graphics)graphics).GetHdc();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ReleaseHdc2(object graphics, IntPtr hdc)
    {
      ((Graphics)graphics).ReleaseHdc(hdc);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawImageAt(object graphics, object image, int x, int y)
    {
      ((Graphics)graphics).DrawImage((Image)image, x, y);
    }

    /// <summary>
    /// A non-string argument throws InvalidCastException instead of counting as empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsEmpty(object text)
    {
      return string.IsNullOrEmpty((string)text);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ReadAllBytes(object path)
    {
      return (object) File.ReadAllBytes((string)path);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConvertFrom2(object converter, object value)
    {
      return (object) ((TypeConverter)converter).ConvertFrom(value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRedPen()
    {
      return (object) Pens.Red;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawLine3(object graphics, object pen, int x1, int y1, int x2, int y2)
    {
      ((Graphics)graphics).DrawLine((Pen)pen, x1, y1, x2, y2);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object DownloadData2(object client, object url)
    {
      return (object) ((WebClient)client).DownloadData((string)url);
    }

    /// <summary>
    /// Matrix33 is the alpha-to-alpha entry of the 5x5 color matrix, and the other entries keep
    /// their current values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAlphaScale(object matrix, float alpha)
    {
      ((ColorMatrix)matrix).Matrix33 = alpha;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetColorMatrix2(object attributes, object matrix, ColorMatrixFlag flags, ColorAdjustType adjustType)
    {
      ((ImageAttributes)attributes).SetColorMatrix((ColorMatrix)matrix, flags, adjustType);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Color GetTransparentColor()
    {
      return Color.Transparent;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearGraphics(object graphics, System.Drawing.Color color)
    {
      ((Graphics)graphics).Clear(color);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawImageWithAttributes(object graphics, object image, Rectangle destination, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, object attributes)
    {
      ((Graphics)graphics).DrawImage((Image)image, destination, srcX, srcY, srcWidth, srcHeight, unit, (ImageAttributes)attributes);
    }
}
}
