/*
 * Shows a modal message box that offers two choices, buy and contact, and reports which one closed
 * it. Each ShowMessage call builds a new dialog with the text in a wrapping BBCodeBlock. It then
 * sets the icon, styles both buttons, hands them to the base class as its Buttons, shows the
 * dialog and reads MessageBoxResult after ShowDialog returns. Both buttons are created lazily and
 * cached in fields, so the styling step and GetButtons work on the same instances.
 */
namespace CYSAREX.UI.Controls
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    public class BuyContactMessageDialog2 : MessageDialog
    {
        /// <summary>
        /// Backing fields for the lazily created buttons. Each is null until its property is first
        /// read, and the same instance is kept from then on.
        /// </summary>
        private Button buyButton;
        private Button contactButton;

        public Button BuyButton
        {
            get
            {
                if (this.buyButton == null)
                {
                    // The label comes from the application resource "btn_buy", and FindResource
                    // throws if that key is missing. The base class's CreateCloseDialogButton
                    // builds the button with MessageBoxResult.Buy as its result value.
                    this.buyButton = base.CreateCloseDialogButton(Application.Current.FindResource("btn_buy").ToString(), true, false,
                        CYSAREX.UI.Controls.MessageBoxResult.Buy);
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
                    // Same pattern as BuyButton: the text comes from "btn_contact" and the result
                    // value is MessageBoxResult.Contact.
                    this.contactButton = base.CreateCloseDialogButton(Application.Current.FindResource("btn_contact").ToString(), true, false,
                        CYSAREX.UI.Controls.MessageBoxResult.Contact);
                }
                return this.contactButton;
            }
        }

        /// <summary>
        /// This is an iterator, so nothing runs until the sequence is enumerated. Each pass yields
        /// Buy and then Contact by reading the cached properties, so enumerating it twice gives the
        /// same two buttons in the same order.
        /// </summary>
        protected static IEnumerable<Button> GetButtons(BuyContactMessageDialog2 owner, MessageBoxButton button)
        {
            yield return owner.BuyButton;
            yield return owner.ContactButton;
            yield break;
        }

        protected override void SetIcon(MessageBoxImage image)
        {
            // Only the five listed values set ImageData: None gets icon_Ok2 and the other four get
            // icon_Information2. Any other value leaves the current image unchanged.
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
            // Styles are applied only for ContactBuy. TryFindResource returns null for a missing
            // key, and the as cast gives null for a resource that is not a Style, so in either
            // case the button is left unstyled instead of throwing.
            if (button == MessageBoxButton.ContactBuy)
            {
                this.BuyButton.Style = Application.Current.TryFindResource("BuyContactMessageDialog_buyButtonStyle2") as Style;
                this.ContactButton.Style = Application.Current.TryFindResource("BuyContactMessageDialog_contactButtonStyle2") as Style;
            }
        }

        public static MessageBoxResult ShowMessage(string text, string title)
        {
            BuyContactMessageDialog2 buyContactMessageDialog = new BuyContactMessageDialog2
            {
                Title = title,
                Content = new BBCodeBlock
                {
                    BBCode = text,
                    TextWrapping = TextWrapping.Wrap
                }
            };

            // The order matters here. SetButtonStyle reads BuyButton and ContactButton, which
            // creates them, and GetButtons later yields those same styled instances.
            buyContactMessageDialog.SetIcon(MessageBoxImage.Asterisk);
            buyContactMessageDialog.SetButtonStyle(MessageBoxButton.ContactBuy);
            buyContactMessageDialog.Buttons = GetButtons(buyContactMessageDialog, MessageBoxButton.ContactBuy);
            buyContactMessageDialog.ShowDialog();
            return buyContactMessageDialog.MessageBoxResult;
        }

        /// <summary>
        /// Follows the same sequence as the overload above, but also returns the dialog through dlg
        /// so the caller can inspect it after it has been shown.
        /// </summary>
        public static MessageBoxResult ShowMessage(string text, string title, out BuyContactMessageDialog2 dlg)
        {
            dlg = new BuyContactMessageDialog2
            {
                Title = title,
                Content = new BBCodeBlock
                {
                    BBCode = text,
                    TextWrapping = TextWrapping.Wrap
                }
            };

            dlg.SetIcon(MessageBoxImage.Asterisk);
            dlg.SetButtonStyle(MessageBoxButton.ContactBuy);
            dlg.Buttons = GetButtons(dlg, MessageBoxButton.ContactBuy);
            dlg.ShowDialog();
            return dlg.MessageBoxResult;
        }
    }
}
