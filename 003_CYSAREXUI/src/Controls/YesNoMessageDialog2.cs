/*
 * Shows a modal two-button Yes/No message box and returns the chosen result. ShowMessage builds
 * the dialog around a wrapping BBCodeBlock, sets the icon, styles both buttons, passes them to the
 * base class and reads MessageBoxResult after ShowDialog. The properties keep the names BuyButton
 * and ContactButton while producing Yes and No buttons, and they reuse the buy/contact dialog's
 * style keys.
 */
namespace CYSAREX.UI.Controls
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    public class YesNoMessageDialog2 : MessageDialog
    {
        /// <summary>
        /// Cache for the Yes and No buttons. Each stays null until its property first creates it.
        /// </summary>
        private Button buyButton;
        private Button contactButton;

        public Button BuyButton
        {
            get
            {
                if (this.buyButton == null)
                {
                    // The label comes from btn_yes and the button is created with
                    // MessageBoxResult.Yes, so this is the Yes button despite the property name.
                    // It is created once and then cached.
                    this.buyButton = base.CreateCloseDialogButton(Application.Current.FindResource("btn_yes").ToString(), true, false, CYSAREX.UI.Controls.MessageBoxResult.Yes);
                }
                return this.buyButton;
            }
        }

        public Button ContactButton
        {
            get
            {
                if (this.contactButton == null)
                {
                    // The No button follows the same pattern: its text comes from btn_no and its
                    // result is MessageBoxResult.No.
                    this.contactButton = base.CreateCloseDialogButton(Application.Current.FindResource("btn_no").ToString(), true, false, CYSAREX.UI.Controls.MessageBoxResult.No);
                }
                return this.contactButton;
            }
        }

        /// <summary>
        /// When enumerated, this yields Yes before No. That is the order in which the sequence
        /// hands the buttons to the base class.
        /// </summary>
        protected static IEnumerable<Button> GetButtons(YesNoMessageDialog2 owner, MessageBoxButton button)
        {
            yield return owner.BuyButton;
            yield return owner.ContactButton;
            yield break;
        }

        protected override void SetIcon(MessageBoxImage image)
        {
            // Only the five listed values change ImageData: None gets icon_Ok2 and the others get
            // icon_Information2.
            switch (image)
            {
                case MessageBoxImage.None:
                    ImageData = (System.Windows.Controls.Image)Application.Current.FindResource("icon_Ok2");
                    break;
                case MessageBoxImage.Hand:
                    ImageData = (System.Windows.Controls.Image)Application.Current.FindResource("icon_Information2");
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
            // Styling happens only for YesNo. A missing style key leaves the button's Style null
            // instead of throwing.
            if (button == MessageBoxButton.YesNo)
            {
                this.BuyButton.Style = Application.Current.TryFindResource("BuyContactMessageDialog_buyButtonStyle2") as Style;
                this.ContactButton.Style = Application.Current.TryFindResource("BuyContactMessageDialog_contactButtonStyle2") as Style;
            }
        }

        public static MessageBoxResult ShowMessage(string text, string title)
        {
            YesNoMessageDialog2 messageDialog = new YesNoMessageDialog2
            {
                Title = title,
                Content = new BBCodeBlock
                {
                    BBCode = text,
                    TextWrapping = TextWrapping.Wrap
                }
            };

            // Asterisk maps to icon_Information2. SetButtonStyle then creates and styles the
            // cached buttons that GetButtons yields next.
            messageDialog.SetIcon(MessageBoxImage.Asterisk);
            messageDialog.SetButtonStyle(MessageBoxButton.YesNo);
            messageDialog.Buttons = GetButtons(messageDialog, MessageBoxButton.YesNo);
            messageDialog.ShowDialog();

            return messageDialog.MessageBoxResult;
        }
    }
}
