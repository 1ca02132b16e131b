/*
 * Declares one boolean attached property, IsCache, defaulting to false, with a static getter and
 * setter; it has no change callback, so its effect lies with whatever code reads it.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    public class SwitchViewAttribute
    {
        public static readonly DependencyProperty IsCacheProperty = DependencyProperty.RegisterAttached("IsCache", typeof(bool), typeof(SwitchViewAttribute), new PropertyMetadata(false));

        public static bool GetIsCache(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsCacheProperty);
        }

        public static void SetIsCache(DependencyObject dp, bool value)
        {
            dp.SetValue(IsCacheProperty, value);
        }

    }
}
