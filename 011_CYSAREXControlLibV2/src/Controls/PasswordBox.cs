/*
 * A WPF password input control that takes a masked PasswordBox and a plain TextBox from its
 * template and lets the user switch between hidden and visible text when the eye button is
 * enabled. The Password property reads from whichever inner box is active. Its setter always
 * updates the masked box, updates the text box only in visible mode, and copies every assigned
 * value into the read-only Text property. A password set before the template exists is kept in a
 * SecureString, then pushed into the inner boxes and cleared in OnApplyTemplate. Edits in either
 * box come back through the Password setter and then run PasswordChangedCmd, and IsFocused follows
 * keyboard focus of the active box only.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CYSAREX.ControlLibV2.Commands;

namespace CYSAREX.ControlLibV2.Controls
{
    [TemplatePart(Name = ElementPasswordBox, Type = typeof(System.Windows.Controls.PasswordBox))]
    [TemplatePart(Name = ElementTextBox, Type = typeof(TextBox))]
    public class PasswordBox : Control
    {
        private const string ElementPasswordBox = "PART_PasswordBox";
        private const string ElementTextBox = "PART_TextBox";
        private TextBox _textBox;
        private System.Windows.Controls.PasswordBox _passwordBox;
        /// <summary>
        /// Filled by the Password setter only while no masked box is attached; each assignment
        /// replaces it, and OnApplyTemplate empties it once its contents are moved into the
        /// template parts.
        /// </summary>
        private SecureString _password;
        /// <summary>
        /// Executed with the new password string after a change coming from either inner box.
        /// </summary>
        public static readonly DependencyProperty PasswordChangedCmdProperty = DependencyProperty.Register("PasswordChangedCmd", typeof(ICommand), typeof(PasswordBox), new PropertyMetadata(null));

        public ICommand PasswordChangedCmd
        {
            get { return (ICommand)GetValue(PasswordChangedCmdProperty); }
            set { SetValue(PasswordChangedCmdProperty, value); }
        }

        /// <summary>
        /// Read-only key, so only this class sets IsFocused, from the focus handlers of whichever
        /// inner box is active.
        /// </summary>
        public static readonly DependencyPropertyKey IsFocusedPropertyKey = DependencyProperty.RegisterReadOnly(
                                                                 "IsFocused",
                                                                 typeof(bool),
                                                                 typeof(PasswordBox),
                                                                 new PropertyMetadata(false));
        public static DependencyProperty IsFocusedProperty = IsFocusedPropertyKey.DependencyProperty;

        public bool IsFocused
        {
            get { return (bool)GetValue(IsFocusedProperty); }
        }
       
        /// <summary>
        /// Adds this control as an owner of the framework PasswordBox's PasswordChar property, with
        /// '●' as the default value here.
        /// </summary>
        public static readonly DependencyProperty PasswordCharProperty = System.Windows.Controls.PasswordBox.PasswordCharProperty.AddOwner(
                                                                typeof(PasswordBox),
                                                                new FrameworkPropertyMetadata('●'));
        public char PasswordChar
        {
            get { return (char)GetValue(PasswordCharProperty); }
            set { SetValue(PasswordCharProperty, value); }
        }

        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register("Watermark", typeof(string), typeof(PasswordBox), new PropertyMetadata(null));

        public string Watermark
        {
            get { return (string)GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        public static readonly DependencyProperty ShowClearButtonProperty = DependencyProperty.Register("ShowClearButton", typeof(bool), typeof(PasswordBox), new PropertyMetadata(false));

        public bool ShowClearButton
        {
            get { return (bool)GetValue(ShowClearButtonProperty); }
            set { SetValue(ShowClearButtonProperty, value); }
        }

        public static readonly DependencyProperty ShowEyeButtonProperty = DependencyProperty.Register("ShowEyeButton", typeof(bool), typeof(PasswordBox), new PropertyMetadata(false));

        public bool ShowEyeButton
        {
            get { return (bool)GetValue(ShowEyeButtonProperty); }
            set { SetValue(ShowEyeButtonProperty, value); }
        }

        public static readonly DependencyProperty ShowPasswordProperty = DependencyProperty.Register("ShowPassword", typeof(bool), typeof(PasswordBox), new PropertyMetadata(false, OnShowPasswordChanged));

        public bool ShowPassword
        {
            get { return (bool)GetValue(ShowPasswordProperty); }
            set { SetValue(ShowPasswordProperty, value); }
        }

        public PasswordBox()
        {
            // Routes ControlCommand.Clear, raised on or inside this control, to Clear.
            this.CommandBindings.Add(new CommandBinding(ControlCommand.Clear, (s, e) => { Clear(); }));
            Loaded += PasswordBox_Loaded;
        }

        /// <summary>
        /// Password reads from the active inner box, so in hidden mode this copies the masked text
        /// into the text box and writes the same value back to the masked box.
        /// </summary>
        void PasswordBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (_textBox != null)
                _textBox.Text = Password;

            if (_passwordBox != null)
                _passwordBox.Password = Password;
        }

        /// <summary>
        /// Passes focus on to the inner box that is currently shown, so focusing the outer control
        /// lands in an editable box.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            if (ShowEyeButton && ShowPassword)
                _textBox?.Focus();
            else
                _passwordBox?.Focus();
        }

        /// <summary>
        /// Emptying each box raises its change event, which goes back through the Password setter
        /// before the final assignment.
        /// </summary>
        public void Clear()
        {
            _passwordBox.Clear();
            _textBox.Clear();
            Password = "";
        }

        /// <summary>
        /// The DesignerSerializationVisibility.Hidden attribute keeps the designer from writing
        /// this value out.
        /// </summary>
        [DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Password
        {
            get
            {
                if (ShowEyeButton && ShowPassword)
                    return _textBox?.Text;

                // Returns null until a template supplies the inner boxes.
                return _passwordBox?.Password;
            }
            set
            {
                // Text receives every assigned value, including null, even when the inner boxes
                // later hold something else.
                SetValue(TextPropertyKey, value);
                if (_passwordBox == null)
                {
                    _password = new SecureString();
                    value = value ?? string.Empty;
                    foreach (var ch in value)
                        _password.AppendChar(ch);
                    return;
                }

                // In hidden mode the text box is left stale; OnShowPasswordChanged copies the text
                // across when the mode switches.
                if (ShowEyeButton && ShowPassword && _textBox != null && _textBox.Text != value)
                    _textBox.Text = value;

                // Assigning to the masked box raises PasswordChanged, which calls this setter
                // again; on that second pass the values match and it returns here, which ends the
                // loop.
                if (_passwordBox.Password.Equals(value))
                    return;

                _passwordBox.Password = value;
            }
        }

        public override void OnApplyTemplate()
        {
            // Removes the handlers from the previous template's parts before looking up new ones,
            // so old elements stop feeding this control.
            if (_passwordBox != null)
            {
                _passwordBox.PasswordChanged -= PasswordBox_PasswordChanged;
                _passwordBox.IsKeyboardFocusedChanged -= _passwordBox_IsKeyboardFocusedChanged;
            }
            if (_textBox != null)
            {
                _textBox.TextChanged -= TextBox_TextChanged;
                _textBox.IsKeyboardFocusedChanged -= TextBox_IsKeyboardFocusedChanged;
            }

            base.OnApplyTemplate();

            _passwordBox = GetTemplateChild(ElementPasswordBox) as System.Windows.Controls.PasswordBox;
            _textBox = GetTemplateChild(ElementTextBox) as TextBox;
            if (_passwordBox != null)
            {
                _passwordBox.PasswordChanged += PasswordBox_PasswordChanged;
                _passwordBox.IsKeyboardFocusedChanged += _passwordBox_IsKeyboardFocusedChanged;
                // Assigning the buffered value raises PasswordChanged, whose handler is already
                // attached, so the setter and command run. The text box handlers are attached only
                // afterward, so the copy into it does not run TextBox_TextChanged.
                if (_password?.Length > 0)
                {
                    IntPtr valuePtr = IntPtr.Zero;
                    try
                    {
                        valuePtr = Marshal.SecureStringToGlobalAllocUnicode(_password);
                        _passwordBox.Password = (Marshal.PtrToStringUni(valuePtr) ?? throw new InvalidOperationException());
                        if (_textBox != null) _textBox.Text = _passwordBox.Password;
                    }
                    finally
                    {
                        // Zeroes the unmanaged copy before freeing it and clears the buffer, even
                        // if the assignment throws.
                        Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
                        _password.Clear();
                    }
                }
            }

            if (_textBox != null)
            {
                _textBox.TextChanged += TextBox_TextChanged;
                _textBox.IsKeyboardFocusedChanged += TextBox_IsKeyboardFocusedChanged;
            }
        }

        /// <summary>
        /// Only the visible box drives IsFocused; the mode test is ShowEyeButton &amp;&amp;
        /// ShowPassword, mirrored in the handler below.
        /// </summary>
        private void TextBox_IsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ShowEyeButton && ShowPassword)
                SetValue(IsFocusedPropertyKey, e.NewValue);
        }

        private void _passwordBox_IsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!ShowEyeButton || !ShowPassword)
                SetValue(IsFocusedPropertyKey, e.NewValue);
        }

        /// <summary>
        /// Does nothing when ShowEyeButton is false or either part is missing. Showing copies the
        /// masked password into the text box and puts the caret at the end, e.g. "abc" gives caret
        /// index 3. Hiding copies the text back into the masked box.
        /// </summary>
        static void OnShowPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PasswordBox passwordBox)
            {
                if (!passwordBox.ShowEyeButton || passwordBox._textBox == null || passwordBox._passwordBox == null)
                    return;
                if ((bool)e.NewValue)
                {
                    passwordBox._textBox.Text = passwordBox._passwordBox.Password;
                    passwordBox._textBox.Select(string.IsNullOrEmpty(passwordBox._textBox.Text) ? 0 : passwordBox._textBox.Text.Length, 0);
                }
                else
                    passwordBox._passwordBox.Password = passwordBox._textBox.Text;                
            }
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // The setter finds the same value already present and returns early, so only the
            // command follows.
            Password = _passwordBox.Password;
            PasswordChangedCmd?.Execute(Password);
        }

        /// <summary>
        /// In visible mode the setter also changes the masked box, whose PasswordChanged handler
        /// then runs the command. Comparing the value before and after avoids running it twice:
        /// with "ab" in the masked box and "abc" typed, the masked box changes and the command is
        /// skipped here. It runs here only when there is no masked box or the masked box did not
        /// change.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var before = _passwordBox?.Password;
            Password = _textBox.Text;
            if (_passwordBox == null || _passwordBox.Password == before)
                PasswordChangedCmd?.Execute(Password);
        }

        /// <summary>
        /// Set only by the Password setter, so it holds the last assigned value rather than what
        /// the getter would read.
        /// </summary>
        public static readonly DependencyPropertyKey TextPropertyKey = DependencyProperty.RegisterReadOnly(
                                                                   "Text",
                                                                   typeof(string),
                                                                   typeof(PasswordBox),
                                                                   new PropertyMetadata(null));

        public static DependencyProperty TextProperty = TextPropertyKey.DependencyProperty;
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
        }
    }
}
