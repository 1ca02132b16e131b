/*
 * Declares an IsVirtualizing boolean attached property, false by default and with no change
 * callback, so it only stores a flag for other code or styles to read.
 */
using System.Windows;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    public class VirtualizingWrapPanel
    {
        public static readonly DependencyProperty IsVirtualizingProperty =
        DependencyProperty.RegisterAttached("IsVirtualizing", typeof(bool), typeof(VirtualizingWrapPanel), new PropertyMetadata(false));

        public static void SetIsVirtualizing(DependencyObject dp, bool value)
        {
            dp.SetValue(IsVirtualizingProperty, value);
        }

        public static bool GetIsVirtualizing(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsVirtualizingProperty);
        }
    }
}
