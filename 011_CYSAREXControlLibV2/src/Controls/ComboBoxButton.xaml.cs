/*
 * A ComboBox whose template can hold a button named "PART_Button". Clicking that button raises
 * this control's own Click event and then runs Command with CommandParameter. While the left mouse
 * button is held on it, the read-only IsPressed property is true, so templates can show a pressed
 * look. The handlers are attached in OnApplyTemplate. If the template has no such part, the
 * control acts as a plain ComboBox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CYSAREX.ControlLibV2.Controls
{
    [TemplatePart(Name = ElementButton, Type = typeof(Button))]
    public class ComboBoxButton : ComboBox
    {
        /// <summary>
        /// Registered with Direct routing, so only handlers on this control see Click; it does not
        /// bubble up to parent elements.
        /// </summary>
        public static RoutedEvent ClickEvent;
        private const string ElementButton = "PART_Button";
        private Button _btn;

        static ComboBoxButton()
        {
            // Read-only registration means only code holding the private key can set IsPressed;
            // outside code can only read or bind to it.
            IsPressedPropertyKey =
                DependencyProperty.RegisterReadOnly("IsPressed", typeof(bool), typeof(ComboBoxButton),
                    new PropertyMetadata(false));
            IsPressedProperty = IsPressedPropertyKey.DependencyProperty;

            CommandProperty = DependencyProperty.Register(
                "Command", typeof(ICommand), typeof(ComboBoxButton), new PropertyMetadata(null));
            CommandParameterProperty = DependencyProperty.Register(
                "CommandParameter", typeof(object), typeof(ComboBoxButton), new PropertyMetadata(null));

            ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Direct,
                typeof(RoutedEventHandler), typeof(ComboBoxButton));
        }

        /// <summary>
        /// Click button event
        /// </summary>
        public event RoutedEventHandler Click
        {
            add => AddHandler(ClickEvent, value);
            remove => RemoveHandler(ClickEvent, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The as cast yields null when the part is missing or is not a Button, and the check
            // below then skips wiring.
            _btn = GetTemplateChild(ElementButton) as Button;
            if (_btn != null)
            {
                _btn.Click += Btn_Click;
                // Preview handlers are used because Button marks its own left-button mouse events
                // handled, which would hide the bubbling events from this control.
                _btn.PreviewMouseLeftButtonDown += Btn_MouseLeftButtonDown;
                _btn.PreviewMouseLeftButtonUp += Btn_MouseLeftButtonUp;
            }
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            // The Click event is raised before the command runs, and nothing executes when Command
            // is null.
            RaiseEvent(new RoutedEventArgs(ClickEvent, this));
            Command?.Execute(CommandParameter);
        }


        private void Btn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetValue(IsPressedPropertyKey, true);
        }

        private void Btn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            SetValue(IsPressedPropertyKey, false);
        }

        private static readonly DependencyPropertyKey IsPressedPropertyKey;
        public static DependencyProperty IsPressedProperty;

        public bool IsPressed => (bool) GetValue(IsPressedProperty);


        public static readonly DependencyProperty CommandProperty;
        public static readonly DependencyProperty CommandParameterProperty;

        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }
    }
}
