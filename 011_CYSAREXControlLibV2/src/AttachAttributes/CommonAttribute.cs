/*
 * Declares four attached properties that any WPF element can carry: an error flag, a margin, a
 * selection flag and a hover brush. Each one is registered on this class with a default value
 * (false, a zero Thickness, false, null). Each has a static Get/Set pair that only reads or writes
 * the value. Nothing here reacts to a change, so any visible effect must come from styles,
 * templates or triggers that read these values.
 */
using System.Windows;
using System.Windows.Media;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    public class CommonAttribute
    {
        /// <summary>
        /// Registered with no change callback, so setting it only stores the flag for bindings and
        /// triggers to read.
        /// </summary>
        public static readonly DependencyProperty IsErrorProperty =
            DependencyProperty.RegisterAttached("IsError", typeof(bool), typeof(CommonAttribute), new PropertyMetadata(false));

        public static bool GetIsError(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsErrorProperty);
        }

        public static void SetIsError(DependencyObject dp, bool value)
        {
            dp.SetValue(IsErrorProperty, value);
        }

        /// <summary>
        /// Shares its name with FrameworkElement.Margin but is a separate property registered on
        /// this class, so setting it does not move or resize the element itself.
        /// </summary>
        public static readonly DependencyProperty MarginProperty =
          DependencyProperty.RegisterAttached("Margin", typeof(Thickness), typeof(CommonAttribute), new PropertyMetadata(new Thickness()));

        public static void SetMargin(DependencyObject dp, Thickness value)
        {
            dp.SetValue(MarginProperty, value);
        }

        public static Thickness GetMargin(DependencyObject dp)
        {
            return (Thickness)dp.GetValue(MarginProperty);
        }

        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.RegisterAttached("IsSelected", typeof(bool), typeof(CommonAttribute), new PropertyMetadata(false));

        public static void SetIsSelected(DependencyObject dp, bool value)
        {
            dp.SetValue(IsSelectedProperty, value);
        }

        public static bool GetIsSelected(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsSelectedProperty);
        }

        /// <summary>
        /// Defaults to null, which means no hover brush is set; GetHoverBackground then returns
        /// null.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.RegisterAttached("HoverBackground", typeof(Brush), typeof(CommonAttribute), new PropertyMetadata(null));

        public static void SetHoverBackground(DependencyObject dp, Brush value)
        {
            dp.SetValue(HoverBackgroundProperty, value);
        }

        public static Brush GetHoverBackground(DependencyObject dp)
        {
            return (Brush)dp.GetValue(HoverBackgroundProperty);
        }
    }
}
