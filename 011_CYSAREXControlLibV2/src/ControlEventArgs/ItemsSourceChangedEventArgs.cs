/*
 * Routed event data carrying the previous and new items source of a control, for handlers that
 * react to an items source being replaced.
 */
using System.Collections;
using System.Windows;

namespace CYSAREX.ControlLibV2.ControlEventArgs
{
    public class ItemsSourceChangedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Either value may be null, for example the old value on the first assignment.
        /// </summary>
        public IEnumerable OldValue;
        public IEnumerable NewValue;

        /// <summary>
        /// With the parameterless base constructor RoutedEvent stays unset and must be assigned
        /// before the args are raised.
        /// </summary>
        public ItemsSourceChangedEventArgs(IEnumerable oldValue, IEnumerable newValue) : base()
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public ItemsSourceChangedEventArgs(IEnumerable oldValue, IEnumerable newValue, RoutedEvent routedEvent) : base(routedEvent)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// Source names the element reported as raising the event, as opposed to the element whose
        /// handler is running.
        /// </summary>
        public ItemsSourceChangedEventArgs(IEnumerable oldValue, IEnumerable newValue, RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
