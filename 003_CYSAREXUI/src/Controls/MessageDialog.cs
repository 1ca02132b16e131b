using System.Windows;
using System.Windows.Media;
using CYSAREX.UI.Presentations;

namespace CYSAREX.UI.Controls
{
    /// <summary>
    /// The base of the product's message dialogs: an icon (as an image source or a ready Image), a button set
    /// styled by the subclass, and an optional close button.
    /// </summary>
    public class MessageDialog : ModernDialog
    {
        public static readonly DependencyProperty IconImageProperty = DependencyProperty.Register(
            "IconImage", typeof(ImageSource), typeof(MessageDialog));

        public static readonly DependencyProperty ImageDataProperty = DependencyProperty.Register(
            "ImageData", typeof(System.Windows.Controls.Image), typeof(MessageDialog));

        public static readonly DependencyProperty ShowCloseProperty = DependencyProperty.Register(
            "ShowClose", typeof(bool), typeof(MessageDialog), new PropertyMetadata(false));

        public MessageDialog()
        {
            SetResourceReference(StyleProperty, typeof(MessageDialog));
            ShowClose = GetShowClose();
        }

        public ImageSource IconImage
        {
            get { return (ImageSource)GetValue(IconImageProperty); }
            set { SetValue(IconImageProperty, value); }
        }

        public System.Windows.Controls.Image ImageData
        {
            get { return (System.Windows.Controls.Image)GetValue(ImageDataProperty); }
            set { SetValue(ImageDataProperty, value); }
        }

        public bool ShowClose
        {
            get { return (bool)GetValue(ShowCloseProperty); }
            set { SetValue(ShowCloseProperty, value); }
        }

        /// <summary>Whether the dialog shows a close button besides its own buttons.</summary>
        protected virtual bool GetShowClose()
        {
            return false;
        }

        protected virtual void SetIcon(MessageBoxImage image)
        {
        }

        /// <summary>
        /// The standard buttons take the application's base styles (OK the main style, Cancel the white one).
        /// </summary>
        protected virtual void SetButtonStyle(MessageBoxButton button)
        {
            OkButton.Style = Application.Current.TryFindResource("ButtonBaseStyle") as Style;
            CancelButton.Style = Application.Current.TryFindResource("ButtonWhiteStyle") as Style;
        }
    }
}
