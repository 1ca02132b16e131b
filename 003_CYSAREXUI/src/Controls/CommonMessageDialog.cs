/*
 * Shows a modal two-line message with optional clickable highlighted phrases and two buttons, OK
 * and Promptless, whose labels the caller can replace. ShowMessage stores the supplied commands in
 * static fields and wires the highlights' mouse-down events to static handlers that run those
 * commands. It then builds both text blocks, styles and attaches the buttons, and blocks in
 * ShowDialog. The static command fields are shared by every instance, so the latest call that
 * supplied a highlight decides what a click runs. The return value is the dialog's
 * MessageBoxResult after it closes.
 */
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CYSAREX.UI.Presentations;
using System.Collections.Generic;

namespace CYSAREX.UI.Controls
{
    public class CommonMessageDialog : MessageDialog
    {
        private Button _PromptlessButton = null;
        /// <summary>
        /// Created lazily on first read and then reused, with its label from the btn_promptless
        /// resource and Promptless as its result; FindResource throws if that key is missing.
        /// </summary>
        public Button PromptlessButton
        {
            get
            {
                if (_PromptlessButton == null)
                {
                    _PromptlessButton = CreateCloseDialogButton(Application.Current.FindResource("btn_promptless").ToString(), true, false, MessageBoxResult.Promptless);
                }

                return _PromptlessButton;

            }
        }

        public static RelayCommand MainCommand = null;
        public static RelayCommand SubCommand = null;

        /// <summary>
        /// Order matters: ShowMessage maps the first yielded button to firstBtnContent and the
        /// second to secondBtnContent.
        /// </summary>
        protected static IEnumerable<Button> GetButtons(CommonMessageDialog owner, MessageBoxButton button)
        {
            yield return owner.OkButton;
            yield return owner.PromptlessButton;
        }

        protected override void SetButtonStyle(MessageBoxButton button)
        {
            // The base styling runs first, so for OKPromptless the styles chosen below are the
            // ones left in place.
            base.SetButtonStyle(button);
            if (button == MessageBoxButton.OKPromptless)
            {
                OkButton.Style = Application.Current.TryFindResource("SendCancelMessageDialog_cancelButtonStyle") as Style;
                PromptlessButton.Style = Application.Current.TryFindResource("SendCancelMessageDialog_sendButtonStyle") as Style;
            }
        }

        public static MessageBoxResult ShowMessage(string heard, string descript, string hightLightHeard, string hightLightdescript, string firstBtnContent, string secondBtnContent, RelayCommand mainCommand, RelayCommand subCommand, MessageBoxButton button, MessageBoxImage image, Window owner = null)
        {
            RichText RTheard = null;
            RichText RTdescript = null;

            var contentPanel = new StackPanel() { Orientation = Orientation.Vertical };

            // A command is stored only together with its highlight; when the highlight is blank
            // the static field keeps the value from an earlier call, but no text is wired to run
            // it.
            if (!string.IsNullOrWhiteSpace(hightLightHeard))
            {
                MainCommand = mainCommand;
                Style richTextStyle = Application.Current.TryFindResource("MessageDialog.RichText.Style") as Style;
                RTheard = new RichText() { DecorationText = hightLightHeard, Style = richTextStyle };
                // The RichText was just created, so the removal finds nothing; removing before
                // adding keeps the handler attached exactly once.
                RTheard.PreviewMouseLeftButtonDown -= MainRT_PreviewMouseLeftButtonDown;
                RTheard.PreviewMouseLeftButtonDown += MainRT_PreviewMouseLeftButtonDown;
            }

            if (!string.IsNullOrWhiteSpace(hightLightdescript))
            {
                SubCommand = subCommand;
                Style richTextStyle = Application.Current.TryFindResource("MessageDialog.RichText.Style") as Style;
                RTdescript = new RichText() { DecorationText = hightLightdescript, Style = richTextStyle };
                RTdescript.PreviewMouseLeftButtonDown -= SubRT_PreviewMouseLeftButtonDown;
                RTdescript.PreviewMouseLeftButtonDown += SubRT_PreviewMouseLeftButtonDown;
            }


            // Both blocks are always added, even with blank text, so an empty description still
            // takes up its 6-unit top margin.
            RichTextBlock tbHeard = new RichTextBlock()
            {
                Text = heard,
                TextWrapping = System.Windows.TextWrapping.Wrap,
                Style = Application.Current.TryFindResource("MessageDialog.RichTextBlock.MainContent.Style") as Style
            };
            if (RTheard != null)
            {
                tbHeard.RichTexts.Add(RTheard);
            }

            RichTextBlock tbDescript = new RichTextBlock()
            {
                Text = descript,
                TextWrapping = System.Windows.TextWrapping.Wrap,
                Margin = new Thickness(0, 6, 0, 0),
                Style = Application.Current.TryFindResource("MessageDialog.RichTextBlock.SubContent.Style") as Style
            };
            if (RTdescript != null)
            {
                tbDescript.RichTexts.Add(RTdescript);
            }

            contentPanel.Children.Add(tbHeard);
            contentPanel.Children.Add(tbDescript);

            CommonMessageDialog messageDialog = new CommonMessageDialog() { Content = contentPanel };
            // Fixed size: 203 + 1 gives a height of 204, with a width of 560.
            messageDialog.Height = 203 + 1;
            messageDialog.Width = 560;
            messageDialog.SetIcon(MessageBoxImage.None);
            messageDialog.SetButtonStyle(MessageBoxButton.OKPromptless);
            messageDialog.Buttons = CommonMessageDialog.GetButtons(messageDialog, MessageBoxButton.OKPromptless);
            if (messageDialog.Buttons != null)
            {
                int count = 0;
                foreach (var btn in messageDialog.Buttons)
                {
                    string btnContent = string.Empty;
                    // With two buttons yielded, count is 0 for the OK button and 1 for the
                    // Promptless button.
                    switch (count)
                    {
                        case 0:
                            btnContent = firstBtnContent;
                            break;
                        case 1:
                            btnContent = secondBtnContent;
                            break;
                    }

                    // A blank label keeps the default text; a replaced label is capped at 300 wide
                    // so long text cannot stretch the button.
                    if (!string.IsNullOrWhiteSpace(btnContent) && btn.Content is string)
                    {
                        btn.Content = btnContent;
                        btn.MaxWidth = 300;
                    }
                    count++;
                }
            }

            messageDialog.Owner = owner;
            messageDialog.ShowDialog();
            return messageDialog.MessageBoxResult;
        }


        /// <summary>
        /// Runs the stored command with a null parameter; if none was stored, the click does
        /// nothing.
        /// </summary>
        private static void SubRT_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SubCommand?.Execute(null);
        }

        private static void MainRT_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainCommand?.Execute(null);
        }
    }
}
