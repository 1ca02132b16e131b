/*
 * Button subclass that adds a CornerRadius dependency property, which a template can bind to for
 * rounded corners; it adds no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CYSAREX.UI.Controls.Buttons
{
    /// <summary>
    /// 优化的按钮
    /// </summary>
    public class ButtonOptimized : Button
    {
        public ButtonOptimized()
        {
        }

        /// <summary>
        /// Registered without metadata, so the default is a zero CornerRadius.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(ButtonOptimized));

        /// <summary>
        /// 边角弧度
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
    }
}
