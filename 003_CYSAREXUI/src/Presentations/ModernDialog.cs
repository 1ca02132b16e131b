using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CYSAREX.UI.Controls;
using MessageBoxButton = CYSAREX.UI.Controls.MessageBoxButton;
using MessageBoxResult = CYSAREX.UI.Controls.MessageBoxResult;

namespace CYSAREX.UI.Presentations
{
    /// <summary>
    /// A modal dialog window whose buttons close it with a result. Its look (the template showing Content and
    /// Buttons) comes from the application's resources under the type's key.
    /// </summary>
    public class ModernDialog : Window
    {
        public static readonly DependencyProperty ButtonsProperty = DependencyProperty.Register(
            "Buttons", typeof(IEnumerable<Button>), typeof(ModernDialog));

        private Button okButton;
        private Button cancelButton;

        public ModernDialog()
        {
            SetResourceReference(StyleProperty, typeof(ModernDialog));
            CloseCommand = new RelayCommand(o =>
            {
                if (o is MessageBoxResult result)
                {
                    MessageBoxResult = result;
                }
                Close();
            });
        }

        /// <summary>Closes the dialog; its parameter, a MessageBoxResult, becomes the dialog's result.</summary>
        public RelayCommand CloseCommand { get; private set; }

        public MessageBoxResult MessageBoxResult { get; private set; } = MessageBoxResult.None;

        public IEnumerable<Button> Buttons
        {
            get { return (IEnumerable<Button>)GetValue(ButtonsProperty); }
            set { SetValue(ButtonsProperty, value); }
        }

        public Button OkButton
        {
            get
            {
                if (okButton == null)
                {
                    okButton = CreateCloseDialogButton(Caption("btn_ok", "OK"), true, false, MessageBoxResult.OK);
                }
                return okButton;
            }
        }

        public Button CancelButton
        {
            get
            {
                if (cancelButton == null)
                {
                    cancelButton = CreateCloseDialogButton(Caption("btn_cancel", "Cancel"), false, true, MessageBoxResult.Cancel);
                }
                return cancelButton;
            }
        }

        /// <summary>
        /// The standard buttons of a button set, in display order.
        /// </summary>
        public static IEnumerable<Button> GetButtons(ModernDialog owner, MessageBoxButton button)
        {
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                    yield return owner.OkButton;
                    yield return owner.CancelButton;
                    break;
                case MessageBoxButton.Cancel:
                    yield return owner.CancelButton;
                    break;
                default:
                    yield return owner.OkButton;
                    break;
            }
        }

        protected Button CreateCloseDialogButton(string content, bool isDefault, bool isCancel, MessageBoxResult result)
        {
            return new Button
            {
                Content = content,
                IsDefault = isDefault,
                IsCancel = isCancel,
                Command = CloseCommand,
                CommandParameter = result,
            };
        }

        private static string Caption(string resourceKey, string fallback)
        {
            return Application.Current?.TryFindResource(resourceKey) as string ?? fallback;
        }
    }
}
