/*
 * Shows a modal question dialog with BBCode text and a single Continue button that closes it with
 * OK, and answers true whenever the base dialog asks GetShowClose. ShowMessage sets the content
 * and icon, styles and attaches the one button, then returns the MessageBoxResult held after
 * ShowDialog returns.
 */
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace CYSAREX.UI.Controls
{
    public class ContinueMessageDialog : MessageDialog
    {
        private Button continueButton = null;
        /// <summary>
        /// Created on first read and cached; the label is looked up with FindResource, which throws
        /// if the key is missing.
        /// </summary>
        public Button ContinueButton
        {
            get
            {
                if (continueButton == null)
                {
                    continueButton = CreateCloseDialogButton(Application.Current.FindResource("forapp_transfer_data_btn_continue").ToString(), true, false, MessageBoxResult.OK);
                }

                return continueButton;
            }
        }

        protected static IEnumerable<Button> GetButtons(ContinueMessageDialog owner, MessageBoxButton button)
        {
            // Only one button is yielded, so pressing Continue gives OK; how other ways of closing
            // set the result is up to the base dialog.
            yield return owner.ContinueButton;
        }

        protected override void SetButtonStyle(MessageBoxButton button)
        {
            ContinueButton.Style = Application.Current.TryFindResource("ButtonBaseStyle") as Style;
        }
        /// <summary>
        /// Overrides the base answer so this dialog always reports true, whatever the base default
        /// is.
        /// </summary>
        protected override bool GetShowClose()
        {
            return true;
        }

        public static MessageBoxResult ShowMessage(string text, string title, Window owner = null)
        {
            ContinueMessageDialog messageDialog = new ContinueMessageDialog();
            messageDialog.Content = new BBCodeBlock()
            {
                BBCode = text,
                TextWrapping = System.Windows.TextWrapping.Wrap,
                Style = Application.Current.TryFindResource("MessageDialog.BBCodeBlock.Style") as Style
            };
            messageDialog.SetIcon(MessageBoxImage.Question);
            messageDialog.SetButtonStyle(MessageBoxButton.OK);
            messageDialog.Buttons = ContinueMessageDialog.GetButtons(messageDialog, MessageBoxButton.OK);
            messageDialog.Owner = owner;

            messageDialog.ShowDialog();
            return messageDialog.MessageBoxResult;
        }
    }
}
