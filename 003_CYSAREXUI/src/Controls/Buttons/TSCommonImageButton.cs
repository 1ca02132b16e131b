/*
 * Image button whose template can swap between separate images for the normal, mouse-over, pressed
 * and disabled states, with a text description, image size and corner radius alongside. All values
 * are dependency properties declared as static fields first and then exposed through CLR wrappers
 * that only call GetValue and SetValue, so styles, bindings and code all read and write the same
 * storage. The class itself picks no image; switching between states happens wherever the template
 * uses these properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CYSAREX.UI.Controls.Buttons
{
    /// <summary>
    /// Adds no constructor or overrides, so its look comes wholly from the style or template
    /// applied to it.
    /// </summary>
    public class TSCommonImageButton : Button
    {
        /// <summary>
        /// 图片说明
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(TSCommonImageButton), new PropertyMetadata(string.Empty));

        /// <summary>
        /// 普通状态图片
        /// </summary>
        public static readonly DependencyProperty ImageNormalProperty =
            DependencyProperty.Register("ImageNormal", typeof(ImageSource), typeof(TSCommonImageButton), new PropertyMetadata(null));

        /// <summary>
        /// 鼠标在上面的图片
        /// </summary>
        public static readonly DependencyProperty ImageOverProperty =
            DependencyProperty.Register("ImageOver", typeof(ImageSource), typeof(TSCommonImageButton), new PropertyMetadata(null));

        /// <summary>
        /// 按钮转换禁用图片
        /// </summary>
        public static readonly DependencyProperty ImageDissableProperty =
            DependencyProperty.Register("ImageDissable", typeof(ImageSource), typeof(TSCommonImageButton), new PropertyMetadata(null));

        /// <summary>
        /// 图片宽度
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(TSCommonImageButton), null);

        /// <summary>
        /// 图片高度
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty =
            DependencyProperty.Register("ImageHeight", typeof(double), typeof(TSCommonImageButton), null);

        /// <summary>
        /// 边角弧度
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
        "CornerRadius",
        typeof(CornerRadius),
        typeof(TSCommonImageButton),
        new PropertyMetadata(new CornerRadius()));

        /// <summary>
        /// 鼠标按下的图片
        /// </summary>
        public static readonly DependencyProperty ImagePressedProperty =
            DependencyProperty.Register("ImagePressed", typeof(ImageSource), typeof(TSCommonImageButton), new PropertyMetadata(null));

        /// <summary>
        /// 鼠标按下图片
        /// </summary>
        public ImageSource ImagePressed
        {
            // Null by default, like the other three images; a template that shows it on press has
            // nothing to draw until it is set.
            get { return (ImageSource)GetValue(ImagePressedProperty); }
            set { SetValue(ImagePressedProperty, value); }
        }

        /// <summary>
        /// 说明
        /// </summary>
        public string Description
        {
            // Defaults to an empty string rather than null, so code reading it before it is set
            // gets empty text.
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// 普通状态图片
        /// </summary>
        public ImageSource ImageNormal
        {
            get { return (ImageSource)GetValue(ImageNormalProperty); }
            set { SetValue(ImageNormalProperty, value); }
        }

        /// <summary>
        /// 鼠标在上面的状态图片
        /// </summary>
        public ImageSource ImageOver
        {
            get { return (ImageSource)GetValue(ImageOverProperty); }
            set { SetValue(ImageOverProperty, value); }
        }

        /// <summary>
        /// 按钮转换禁用状态图片
        /// </summary>
        public ImageSource ImageDissable
        {
            get { return (ImageSource)GetValue(ImageDissableProperty); }
            // The name is ImageDissable in both the registration and the wrapper, so XAML and
            // bindings must use that exact spelling.
            set { SetValue(ImageDissableProperty, value); }
        }

        /// <summary>
        /// 图片宽度
        /// </summary>
        public double ImageWidth
        {
            // Registered with null metadata, so width and height default to 0.0; a template that
            // sizes the image from them gets zero until they are set.
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        /// <summary>
        /// 图片高度
        /// </summary>
        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        /// <summary>
        /// 边角弧度
        /// </summary>
        public CornerRadius CornerRadius
        {
            // The default is a new CornerRadius(), with all four corners zero, so corners are
            // square until a value is given.
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
    }
}
