/*
 * Shows a modal question dialog with BBCode body text and two buttons, Cancel first and Confirm
 * second, where Confirm closes the dialog with OK. ShowMessage sets the content and icon, styles
 * the buttons, attaches them, and returns the dialog's MessageBoxResult once it closes.
 */
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace CYSAREX.UI.Controls
{
    public class ConfirmCancelMessageDialog : MessageDialog
    {
        private Button confirmButton = null;
        /// <summary>
        /// Built on first access and cached afterwards; its label comes from a resource lookup that
        /// throws if the key is absent.
        /// </summary>
        public Button ConfirmButton
        {
            get
            {
                if (confirmButton == null)
                {
                    confirmButton = CreateCloseDialogButton(Application.Current.FindResource("AppleMusic_Confirm").ToString(), true, false, MessageBoxResult.OK);
                }

                return confirmButton;
            }
        }

        protected static IEnumerable<Button> GetButtons(ConfirmCancelMessageDialog owner, MessageBoxButton button)
        {
            yield return owner.CancelButton;
            yield return owner.ConfirmButton;
        }

        /// <summary>
        /// The argument is not consulted: Confirm always gets the base style and Cancel always gets
        /// the white style.
        /// </summary>
        protected override void SetButtonStyle(MessageBoxButton button)
        {
            ConfirmButton.Style = Application.Current.TryFindResource("ButtonBaseStyle") as Style;
            CancelButton.Style = Application.Current.TryFindResource("ButtonWhiteStyle") as Style;
        }


        public static MessageBoxResult ShowMessage(string text, string title, Window owner = null)
        {
            ConfirmCancelMessageDialog messageDialog = new ConfirmCancelMessageDialog();
            messageDialog.Content = new BBCodeBlock()
            {
                BBCode = text,
                TextWrapping = System.Windows.TextWrapping.Wrap,
                Style = Application.Current.TryFindResource("MessageDialog.BBCodeBlock.Style") as Style
            };
            messageDialog.SetIcon(MessageBoxImage.Question);
            messageDialog.SetButtonStyle(MessageBoxButton.StopCancel);
            messageDialog.Buttons = ConfirmCancelMessageDialog.GetButtons(messageDialog, MessageBoxButton.StopCancel);
            messageDialog.Owner = owner;

            messageDialog.ShowDialog();
            return messageDialog.MessageBoxResult;
        }    
    }
}
