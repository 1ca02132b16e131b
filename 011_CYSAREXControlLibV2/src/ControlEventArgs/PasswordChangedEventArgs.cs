/*
 * Routed event data carrying a password value captured when the args are created, exposed through
 * a read-only property.
 */
using System.Windows;

namespace CYSAREX.ControlLibV2.ControlEventArgs
{
    public class PasswordChangedEventArgs : RoutedEventArgs
    {
        private string _password;

        public PasswordChangedEventArgs(string password, RoutedEvent routedEvent, object source) :
            base(routedEvent, source)
        {
            _password = password;
        }

        /// <summary>
        /// Read-only, so handlers can read the value but cannot replace it.
        /// </summary>
        public string Password => _password;

    }
}
