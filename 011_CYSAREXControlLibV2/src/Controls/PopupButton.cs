/*
 * Turns a WPF button into an opener for an assigned Popup, anchored to the button, and mirrors the
 * popup's open state in the bindable IsOpen property. Clicking opens the popup and losing focus
 * closes it. The popup's Opened and Closed events, hooked on Loaded, keep IsOpen in step when the
 * popup changes state by other means.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CYSAREX.ControlLibV2.Controls
{
    public class PopupButton : Button
    {
        public PopupButton()
        {
            this.Loaded += PopupButton_Loaded;
        }

        /// <summary>
        /// Hooks the events only if Popup is already set when the button loads.
        /// </summary>
        private void PopupButton_Loaded(object sender, RoutedEventArgs e)
        {
            if (Popup != null)
            {
                Popup.Opened += Popup_Opened;
                Popup.Closed += Popup_Closed;
            }
        }

        private void Popup_Closed(object sender, EventArgs e)
        {
            IsOpen = false;
        }

        private void Popup_Opened(object sender, EventArgs e)
        {
            IsOpen = true;
        }

        public Popup Popup { get; set; }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen",
                typeof(bool),
                typeof(PopupButton),
                new PropertyMetadata(false));

        protected override void OnClick()
        {
            base.OnClick();
            if (Popup != null)
            {
                Popup.PlacementTarget = this;
                Popup.IsOpen = true;
                // With StaysOpen false, an outside click closes the popup, and Popup_Closed then
                // resets IsOpen.
                Popup.StaysOpen = false;
            }
            // Syncs IsOpen at once instead of waiting for Opened; it stays false when no Popup is
            // assigned.
            IsOpen = Popup != null && Popup.IsOpen;
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            if (Popup != null)
            {
                Popup.IsOpen = false;
            }
            // Cleared even when no Popup exists, so IsOpen never stays true after focus leaves.
            IsOpen = false;
        }
    }
}
