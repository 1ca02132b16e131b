/*
 * Holds the kind of collection change, from NotifyCollectionChangedAction, that an items change
 * notification reports.
 */
using System.Collections.Specialized;

namespace CYSAREX.ControlLibV2.Controls
{
    internal class ItemContainerManagerItemsChangedEventArgs
    {
        public NotifyCollectionChangedAction Action { get; }

        public ItemContainerManagerItemsChangedEventArgs(NotifyCollectionChangedAction action)
        {
            Action = action;
        }
    }
}
