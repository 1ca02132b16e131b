/*
 * Builds and shows a modal question dialog whose body stacks up to three wrapped text blocks, with
 * optional highlighted fragments in the first two, and offers OK and Cancel buttons. ShowMessage
 * first assembles the content and sizes the window. It then calls SetIcon and SetButtonStyle to
 * load a fixed question icon and style the OK and Cancel buttons, attaches the button list, and
 * blocks in ShowDialog. The caller gets the MessageBoxResult the dialog holds after it closes, and
 * the out parameter exposes the live dialog only during that modal wait.
 */
using System.Security;
using System.Windows;
using System.Windows.Controls;
using CYSAREX.UI.Presentations;
using System.Collections.Generic;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace CYSAREX.UI.Controls
{
    public class AskingMessageDialog : MessageDialog
    {
        /// <summary>
        /// Ignores the requested image and always loads the ask icon; if FindResource throws
        /// because the key is absent, or the cast fails, the icon is cleared instead of letting the
        /// exception escape.
        /// </summary>
        protected override void SetIcon(MessageBoxImage image)
        {
            try
            {
                IconImage = (ImageSource)Application.Current.FindResource("icon_ask_photo_image");
            }
            catch
            {
                this.IconImage = null;
            }
        }

        protected static IEnumerable<Button> GetButtons(DeviceDisconnectMessageDialog owner, MessageBoxButton button)
        {
            yield return owner.OkButton;
            yield return owner.CancelButton;
        }

        protected override void SetButtonStyle(MessageBoxButton button)
        {

            // Styles are applied only for OKCancel; any other value leaves both buttons with the
            // styles they already have.
            if (button == MessageBoxButton.OKCancel)
            {
                OkButton.Style = Application.Current.TryFindResource("ButtonBaseStyle") as Style;
                CancelButton.Style = Application.Current.TryFindResource("ButtonWhiteStyle") as Style;
            }
        }


        public static MessageBoxResult ShowMessage(string heardText, string descriptText, string descriptTextEx, string title, out MessageDialog dialog
            , string okContent = "", string heardLightText = "", string descriptLightText = "", int height = 184, int width = 560, Window owner = null)
        {
            RichText heardHightLight = null;
            RichText descriptHightLight = null;
            var contentPanel = new StackPanel() { Orientation = Orientation.Vertical };
            Style richTextStyle = Application.Current.TryFindResource("MessageDialog.RichText.Style") as Style;
            // Whitespace-only highlight text counts as absent, so no RichText is made and the
            // matching block shows plain text only.
            if (!string.IsNullOrWhiteSpace(heardLightText))
            {
                heardHightLight = new RichText() { DecorationText = heardLightText, Style = richTextStyle };
            }

            if (!string.IsNullOrWhiteSpace(descriptLightText))
            {
                descriptHightLight = new RichText() { DecorationText = descriptLightText, Style = richTextStyle };
            }

            // Each block is added only when its text is non-blank, so passing only descriptTextEx
            // yields a one-block panel; the 6-unit top margin on later blocks spaces them from
            // whatever sits above.
            if (!string.IsNullOrWhiteSpace(heardText))
            {
                RichTextBlock heardBlock = new RichTextBlock()
                {
                    Text = heardText,
                    TextWrapping = System.Windows.TextWrapping.Wrap,
                    Style = Application.Current.TryFindResource("MessageDialog.RichTextBlock.MainContent.Style") as Style
                };
                if (heardHightLight != null)
                {
                    heardBlock.RichTexts.Add(heardHightLight);
                }
                contentPanel.Children.Add(heardBlock);
            }

            if (!string.IsNullOrWhiteSpace(descriptText))
            {
                RichTextBlock descriptBlock = new RichTextBlock()
                {
                    Text = descriptText,
                    TextWrapping = System.Windows.TextWrapping.Wrap,
                    Margin = new Thickness(0, 6, 0, 0),
                    Style = Application.Current.TryFindResource("MessageDialog.RichTextBlock.SubContent.Style") as Style
                };

                if (descriptHightLight != null)
                {
                    descriptBlock.RichTexts.Add(descriptHightLight);
                }

                contentPanel.Children.Add(descriptBlock);
            }

            // This third block never receives a highlight, unlike the two above.
            if (!string.IsNullOrWhiteSpace(descriptTextEx))
            {
                RichTextBlock descriptBlockEx = new RichTextBlock()
                {
                    Text = descriptTextEx,
                    TextWrapping = System.Windows.TextWrapping.Wrap,
                    Margin = new Thickness(0, 6, 0, 0),
                    Style = Application.Current.TryFindResource("MessageDialog.RichTextBlock.SubContent.Style") as Style
                };

                contentPanel.Children.Add(descriptBlockEx);
            }
            AskingMessageDialog messageDialog = new AskingMessageDialog() { Content = contentPanel };

            // Height can grow from the given minimum, 184 by default, up to a fixed 236 as wrapped
            // text needs more room.
            messageDialog.MinHeight = height;
            messageDialog.MaxHeight = 236;
            messageDialog.Width = width;
            messageDialog.SetIcon(MessageBoxImage.None);
            messageDialog.SetButtonStyle(MessageBoxButton.OKCancel);
            messageDialog.Buttons = ModernDialog.GetButtons(messageDialog, MessageBoxButton.OKCancel);
            // Only the first button whose command parameter is OK and whose label is still a
            // string gets relabelled; a blank okContent keeps the default label.
            if (messageDialog.Buttons != null && !string.IsNullOrWhiteSpace(okContent))
            {
                foreach (var btn in messageDialog.Buttons)
                {
                    if ((MessageBoxResult)btn.CommandParameter == MessageBoxResult.OK && btn.Content is string)
                    {
                        btn.Content = okContent;

                        break;
                    }
                }
            }
            // Because an out parameter aliases the caller's variable, the caller can reach the
            // dialog while ShowDialog blocks, and the variable is reset to null before the method
            // returns.
            dialog = messageDialog;
            messageDialog.Owner = owner;
            messageDialog.ShowDialog();
            dialog = null;
            return messageDialog.MessageBoxResult;
        }
    }
}
