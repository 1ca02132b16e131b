/*
 * Exposes a CollectionChanging event that uses the standard NotifyCollectionChangedEventHandler
 * delegate.
 */
using System.Collections.Specialized;

namespace CYSAREX.ControlLibV2.Interfaces
{
    public interface INotifyCollectionChanging
    {
        event NotifyCollectionChangedEventHandler CollectionChanging;
    }
}
