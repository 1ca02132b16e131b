/*
 * Shows a modal notice with BBCode text, a fixed device-disconnect icon and a single Cancel
 * button. Both ShowMessage overloads build the same dialog, 178 high (177 + 1), and set no owner.
 * The second overload also hands the live dialog to the caller through an out parameter before
 * blocking in ShowDialog, so code running during the modal wait can reach it. Each overload
 * returns the MessageBoxResult held after the dialog closes.
 */
using System.Security;
using System.Windows;
using System.Windows.Controls;
using CYSAREX.UI.Presentations;
using System.Collections.Generic;
using System.Windows.Media;

namespace CYSAREX.UI.Controls
{
    public class DeviceDisconnectMessageDialog : MessageDialog
    {
        /// <summary>
        /// The image argument is ignored; a failed lookup or cast leaves no icon rather than
        /// throwing.
        /// </summary>
        protected override void SetIcon(MessageBoxImage image)
        {
            try
            {
                IconImage = (ImageSource)Application.Current.FindResource("icon_device_disconnect_image");
            }
            catch
            {
                this.IconImage = null;
            }
        }

        protected static IEnumerable<Button> GetButtons(DeviceDisconnectMessageDialog owner, MessageBoxButton button)
        {
            yield return owner.CancelButton;
        }

        protected override void SetButtonStyle(MessageBoxButton button)
        {

            // Only Cancel gets a style, and only when Cancel is passed, which both overloads do.
            if (button == MessageBoxButton.Cancel)
            {
                CancelButton.Style = Application.Current.TryFindResource("SendCancelMessageDialog_sendButtonStyle") as Style;
            }
        }


        public static MessageBoxResult ShowMessage(string text, string title)
        {
            DeviceDisconnectMessageDialog messageDialog = new DeviceDisconnectMessageDialog();
            messageDialog.Content = new BBCodeBlock()
            {
                BBCode = text,
                TextWrapping = System.Windows.TextWrapping.Wrap,
                Style = Application.Current.TryFindResource("MessageDialog.BBCodeBlock.Style") as Style
            };
            messageDialog.Height = 177 + 1;
            messageDialog.SetIcon(MessageBoxImage.None);
            messageDialog.SetButtonStyle(MessageBoxButton.Cancel);
            messageDialog.Buttons = DeviceDisconnectMessageDialog.GetButtons(messageDialog, MessageBoxButton.Cancel);
            messageDialog.ShowDialog();
            return messageDialog.MessageBoxResult;
        }

        public static MessageBoxResult ShowMessage(string text, string title, out MessageDialog messageDialog)
        {
            var dailog = new DeviceDisconnectMessageDialog();
            dailog.Content = new BBCodeBlock()
            {
                BBCode = text,
                TextWrapping = System.Windows.TextWrapping.Wrap,
                Style = Application.Current.TryFindResource("MessageDialog.BBCodeBlock.Style") as Style
            };
            dailog.Height = 177 + 1;

            dailog.SetIcon(MessageBoxImage.None);
            dailog.SetButtonStyle(MessageBoxButton.Cancel);
            dailog.Buttons = DeviceDisconnectMessageDialog.GetButtons(dailog, MessageBoxButton.Cancel);
            // Assigned before ShowDialog so the caller's variable already holds the dialog during
            // the modal loop; clearing the local afterwards does not reset the caller's variable.
            messageDialog = dailog;
            dailog.ShowDialog();
            var returnValue = dailog.MessageBoxResult;
            dailog = null;

            return returnValue;
        }

        
    }
}
