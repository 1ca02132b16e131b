/*
 * Paints a filled ellipse on a caller-supplied Graphics. PaintEllipse strokes the outline with a
 * black pen, then fills the same rectangle with the given colour. Each step goes through a small
 * helper that casts its object arguments back to Graphics, Pen or Brush.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Bootstrap;

namespace Rendering
{
  internal partial class EllipseRenderer
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PaintEllipse(object graphics, Color color, Rectangle bounds)
    {
      // The outline is drawn before the fill, so the fill is painted over it within the same
      // bounds.
      EllipseRenderer.DrawEllipseOutline(graphics, new Pen((Brush) EllipseRenderer.GetBlackBrush()), bounds);
      SolidBrush fillBrush = new SolidBrush(color);
      EllipseRenderer.FillEllipseArea(graphics, fillBrush, bounds);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EllipseRenderer()
    {
      EllipseRenderer.InitializeRuntime();
      EllipseRenderer.InitializeBase(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetBlackBrush()
    {
      return (object) Brushes.Black;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawEllipseOutline(object graphics, object pen, Rectangle bounds)
    {
      ((Graphics) graphics).DrawEllipse((Pen) pen, bounds);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void FillEllipseArea(object graphics, object brush, Rectangle bounds)
    {
      ((Graphics) graphics).FillEllipse((Brush) brush, bounds);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeRuntime()
    {
            ModuleInitializer.Initialize();
    }
  }
}
