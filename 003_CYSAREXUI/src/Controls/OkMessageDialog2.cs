/*
 * Shows a modal message box with a single OK button and returns the result it closed with.
 * ShowMessage uses the icon_Ok2 image, while both FailedShowMessage overloads use
 * icon_Information2. Otherwise all three follow the same steps: build the dialog with the text in
 * a wrapping BBCodeBlock, set the icon, style the OK button, assign the button list, show the
 * dialog and read MessageBoxResult. Unlike the two-button dialogs, the button comes from the base
 * class's OkButton property.
 */
namespace CYSAREX.UI.Controls
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    public class OkMessageDialog2 : MessageDialog
    {

        /// <summary>
        /// A lazy iterator that yields only the base class's OkButton. The property is read when
        /// the sequence is enumerated, not when GetButtons is called.
        /// </summary>
        protected static IEnumerable<Button> GetButtons(OkMessageDialog2 owner, MessageBoxButton button)
        {
            yield return owner.OkButton;
            yield break;
        }

        protected override void SetIcon(MessageBoxImage image)
        {
            // None maps to icon_Ok2 and the four other listed values map to icon_Information2. Any
            // unlisted value leaves ImageData as it was.
            switch (image)
            {
                case MessageBoxImage.None:
                    ImageData = (System.Windows.Controls.Image) Application.Current.FindResource("icon_Ok2");
                    break;
                case MessageBoxImage.Hand:
                    ImageData = (System.Windows.Controls.Image) Application.Current.FindResource("icon_Information2");
                    break;
                case MessageBoxImage.Question:
                    ImageData = (System.Windows.Controls.Image)Application.Current.FindResource("icon_Information2");
                    break;
                case MessageBoxImage.Exclamation:
                    ImageData = (System.Windows.Controls.Image)Application.Current.FindResource("icon_Information2");
                    break;
                case MessageBoxImage.Asterisk:
                    ImageData = (System.Windows.Controls.Image)Application.Current.FindResource("icon_Information2");
                    break;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        protected override void SetButtonStyle(MessageBoxButton button)
        {
            // Only MessageBoxButton.OK is styled, and it reuses the contact-button style key of
            // the buy/contact dialog. A missing resource, or one that is not a Style, leaves Style
            // null.
            if (button == MessageBoxButton.OK)
            {
                this.OkButton.Style = Application.Current.TryFindResource("BuyContactMessageDialog_contactButtonStyle2") as Style;
            }
        }

        public static MessageBoxResult ShowMessage(string text, string title)
        {
            OkMessageDialog2 messageDialogInfo = new OkMessageDialog2
            {
                Title = title,
                Content = new BBCodeBlock
                {
                    BBCode = text,
                    TextWrapping = TextWrapping.Wrap
                }
            };

            // MessageBoxImage.None selects icon_Ok2 in SetIcon. This is the only path in this
            // class that shows that image.
            messageDialogInfo.SetIcon(MessageBoxImage.None);
            messageDialogInfo.SetButtonStyle(MessageBoxButton.OK);
            messageDialogInfo.Buttons = GetButtons(messageDialogInfo, MessageBoxButton.OK);
            messageDialogInfo.ShowDialog();

            return messageDialogInfo.MessageBoxResult;
        }

        /// <summary>
        /// Works like the overload below, with Asterisk selecting icon_Information2, and also hands
        /// the instance back through dialog so the caller can use it after it closes.
        /// </summary>
        public static MessageBoxResult FailedShowMessage(string text, string title, out OkMessageDialog2 dialog)
        {
            dialog = new OkMessageDialog2
            {
                Title = title,
                Content = new BBCodeBlock
                {
                    BBCode = text,
                    TextWrapping = TextWrapping.Wrap
                }
            };

            dialog.SetIcon(MessageBoxImage.Asterisk);
            dialog.SetButtonStyle(MessageBoxButton.OK);
            dialog.Buttons = GetButtons(dialog, MessageBoxButton.OK);
            dialog.ShowDialog();
            return dialog.MessageBoxResult;
        }

        public static MessageBoxResult FailedShowMessage(string text, string title)
        {
            OkMessageDialog2 buyContactMessageDialog = new OkMessageDialog2
            {
                Title = title,
                Content = new BBCodeBlock
                {
                    BBCode = text,
                    TextWrapping = TextWrapping.Wrap
                }
            };

            // Asterisk selects icon_Information2. The style is set before Buttons is assigned, so
            // the OK button already carries it when it is passed to the base class.
            buyContactMessageDialog.SetIcon(MessageBoxImage.Asterisk);
            buyContactMessageDialog.SetButtonStyle(MessageBoxButton.OK);
            buyContactMessageDialog.Buttons = GetButtons(buyContactMessageDialog, MessageBoxButton.OK);
            buyContactMessageDialog.ShowDialog();
            return buyContactMessageDialog.MessageBoxResult;
        }
    }
}
