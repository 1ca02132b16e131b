/*
 * Modal message box built on a WPF window. A static Show overload creates a dialog and fills in
 * its message, title, icon kind, button layout and button labels. It can also parent the dialog to
 * an owner and centre it there, then blocks in ShowDialog and returns the Result of whichever
 * button closed it. Each of the three click handlers records a result and closes the window, which
 * ends ShowDialog. Closing the window any other way leaves Result at the value the dialog already
 * had, which starts as None.
 */
using UpdateCom.Helpers;
using System.Windows;
using System.Windows.Controls;
using UpdateCom.EnumAndTemplateSelector;

namespace UpdateCom.Controls
{
    /// <summary>
    /// MessageDialog.xaml 的交互逻辑
    /// </summary>
    public partial class MessageDialog : Window
    {
        /// <summary>
        /// The defaults give a single left button labelled "OK", no icon and no message, and the
        /// Show overloads without button arguments rely on them. The font is applied after
        /// InitializeComponent, so a font passed to UpdaterHelper.SetFontFamily replaces the
        /// window's own; with none set, the window keeps the font it has.
        /// </summary>
        internal MessageDialog()
        {
            this.Message = null;
            this.Image = ExMessageBoxImage.None;
            this.Button = ExMessageBoxButton.Left;
            this.LeftContent = "OK";
            this.RightContent = null;
            // Starting at None means a dialog dismissed without pressing Left or Right reports
            // None to the caller.
            this.Result = EnumAndTemplateSelector.ExMessageBoxResult.None;

            this.InitializeComponent();
            UpdaterHelper.SetFontFamilyForWindow(this);
        }

        #region 属性

        /// <summary>
        /// These are plain auto-properties with no change notification, and every Show overload
        /// assigns them before calling ShowDialog.
        /// </summary>
        public ExMessageBoxImage Image { get; set; }
        public ExMessageBoxButton Button { get; set; }
        public ExMessageBoxResult Result { get; set; }
        public string Message { get; set; }
        public string LeftContent { get; set; }
        public string RightContent { get; set; }

        #endregion

        #region 按钮事件

        private void ButtonQuit_Click(object sender, RoutedEventArgs e)
        {
            // Setting None explicitly makes the quit button report the same result as closing the
            // window from its frame.
            this.Result = ExMessageBoxResult.None;
            this.Close();
        }
        private void ButtonLeft_Click(object sender, RoutedEventArgs e)
        {
            // Left and Right map directly onto the ExMessageBoxResult values of the same name, and
            // Close ends the caller's blocking ShowDialog.
            this.Result = ExMessageBoxResult.Left;
            this.Close();
        }
        private void ButtonRight_Click(object sender, RoutedEventArgs e)
        {
            this.Result = ExMessageBoxResult.Right;
            this.Close();
        }

        #endregion

        #region 静态方法
        /// <summary>
        /// This is the simplest form: default title, a single "OK" button, no icon and no owner, so
        /// the dialog uses its own startup position.
        /// </summary>
        public static ExMessageBoxResult Show(string text)
        {
            var dialog = new MessageDialog { Message = text, };
            dialog.ShowDialog();
            return dialog.Result;
        }
        public static ExMessageBoxResult Show(Window owner, string text)
        {
            // Centring on the owner needs Owner set, and both are set here before the dialog is
            // shown.
            var dialog = new MessageDialog { Message = text, Owner = owner, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            dialog.ShowDialog();
            return dialog.Result;
        }
        public static ExMessageBoxResult Show(string caption, string text)
        {
            var dialog = new MessageDialog();
            // A null or empty caption keeps the window's existing title rather than blanking it;
            // every overload with a caption follows this rule.
            if (!string.IsNullOrEmpty(caption))
            {
                dialog.Title = caption;
            }
            dialog.Message = text;
            dialog.ShowDialog();
            return dialog.Result;
        }
        public static ExMessageBoxResult Show(Window owner, string caption, string text)
        {
            var dialog = new MessageDialog();
            if (!string.IsNullOrEmpty(caption))
            {
                dialog.Title = caption;
            }
            dialog.Message = text;
            dialog.Owner = owner;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.ShowDialog();
            return dialog.Result;
        }
        /// <summary>
        /// Labels passed here replace the "OK" default, and a null label is stored as null. For
        /// example, Both with "Yes" and "No" gives two buttons whose clicks return Left and Right.
        /// </summary>
        public static ExMessageBoxResult Show(string caption, string text, ExMessageBoxButton button, string leftContent, string rightContent)
        {
            var dialog = new MessageDialog();
            if (!string.IsNullOrEmpty(caption))
            {
                dialog.Title = caption;
            }
            dialog.Message = text;
            dialog.Button = button;
            dialog.LeftContent = leftContent;
            dialog.RightContent = rightContent;
            dialog.ShowDialog();
            return dialog.Result;
        }
        public static ExMessageBoxResult Show(Window owner, string caption, string text, ExMessageBoxButton button, string leftContent, string rightContent)
        {
            var dialog = new MessageDialog();
            if (!string.IsNullOrEmpty(caption))
            {
                dialog.Title = caption;
            }
            dialog.Message = text;
            dialog.Button = button;
            dialog.LeftContent = leftContent;
            dialog.RightContent = rightContent;
            dialog.Owner = owner;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.ShowDialog();
            return dialog.Result;
        }
        public static ExMessageBoxResult Show(string caption, string text, ExMessageBoxImage image, ExMessageBoxButton button, string leftContent, string rightContent)
        {
            var dialog = new MessageDialog();
            if (!string.IsNullOrEmpty(caption))
            {
                dialog.Title = caption;
            }
            dialog.Message = text;
            dialog.Image = image;
            dialog.Button = button;
            dialog.LeftContent = leftContent;
            dialog.RightContent = rightContent;
            dialog.ShowDialog();
            return dialog.Result;
        }
        /// <summary>
        /// Because an out parameter writes straight through to the caller's variable, that variable
        /// holds the open dialog while ShowDialog's modal loop runs. It is set back to null before
        /// the result is returned.
        /// </summary>
        public static ExMessageBoxResult Show(string caption, string text, ExMessageBoxImage image, ExMessageBoxButton button, string leftContent, string rightContent, out MessageDialog msgdlg)
        {
            var dialog = new MessageDialog();
            if (!string.IsNullOrEmpty(caption))
            {
                dialog.Title = caption;
            }
            dialog.Message = text;
            dialog.Image = image;
            dialog.Button = button;
            dialog.LeftContent = leftContent;
            dialog.RightContent = rightContent;
            msgdlg = dialog;
            dialog.ShowDialog();
            msgdlg = null;
            return dialog.Result;
        }
        public static ExMessageBoxResult Show(Window owner, string caption, string text, ExMessageBoxImage image, ExMessageBoxButton button, string leftContent, string rightContent)
        {
            var dialog = new MessageDialog();

            if (!string.IsNullOrEmpty(caption))
            {
                dialog.Title = caption;
            }
            dialog.Message = text;
            dialog.Image = image;
            dialog.Button = button;
            dialog.LeftContent = leftContent;
            dialog.RightContent = rightContent;
            // With no owner the dialog is made Topmost instead, so it still appears above other
            // windows. With an owner it is parented as the other overloads do.
            if (owner == null)
            {
                dialog.Topmost = true;
            }
            else
            {
                dialog.Owner = owner;
            }

            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            dialog.ShowDialog();

            return dialog.Result;
        }
        /// <summary>
        /// This is the owner-aware version of the out overload above. Here the owner is assigned
        /// even when null, with no Topmost fallback.
        /// </summary>
        public static ExMessageBoxResult Show(Window owner, string caption, string text, ExMessageBoxImage image, ExMessageBoxButton button, string leftContent, string rightContent, out MessageDialog msgdlg)
        {
            var dialog = new MessageDialog();
            if (!string.IsNullOrEmpty(caption))
            {
                dialog.Title = caption;
            }
            dialog.Message = text;
            dialog.Image = image;
            dialog.Button = button;
            dialog.LeftContent = leftContent;
            dialog.RightContent = rightContent;
            dialog.Owner = owner;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            msgdlg = dialog;
            dialog.ShowDialog();
            msgdlg = null;
            return dialog.Result;
        }
        #endregion
    }
}
