/*
 * A CornerRadius attached property that rounds an Image's corners with an opacity mask. On the
 * first change, an image with no OpacityMask gets a VisualBrush over a white Border that tracks
 * the image size. Every change, including the first, sets that Border's CornerRadius. An image
 * that already has a different mask is left unchanged.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    public class ImageAttribute
    {
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(ImageAttribute), new PropertyMetadata(new CornerRadius(0), CornerRadiusChanged));

        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }

        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerRadiusProperty, value);
        }

        private static void CornerRadiusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Image img)
            {
                if (img.OpacityMask == null)
                {
                    var border = new Border
                    {
                        Background = Brushes.White
                    };
                    var visualBrush = new VisualBrush
                    {
                        Visual = border
                    };
                    img.OpacityMask = visualBrush;
                    // This handler is attached only when the mask is created, so each image gets
                    // it once. It keeps the border at the image's rendered size so the rounded
                    // corners sit on the image's edges.
                    img.SizeChanged += (a, c) =>
                    {
                        border.Width = img.ActualWidth;
                        border.Height = img.ActualHeight;
                    };
                }
                if (img.OpacityMask is VisualBrush brush)
                {
                    if (brush.Visual is Border border)
                    {
                        border.CornerRadius = (CornerRadius)e.NewValue;
                    }
                }
            }
        }
    }
}
