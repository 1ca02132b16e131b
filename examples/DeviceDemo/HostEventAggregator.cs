// The host program's message bus, as the host would give ApplicationContext one: a subscriber gets each
// published message through every public Handle method that takes the message's type (or a base type), its
// IHandle<T> ones and the ones services such as DeviceService declare without the interface, on the publishing
// thread; CallBack sees every message.
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Foundation;

namespace DeviceDemo
{
    public class HostEventAggregator : IEventAggregator
    {
        private readonly List<object> _subscribers = new List<object>();

        public event Action<object> CallBack;

        public void Subscribe(object subscriber)
        {
            lock (_subscribers)
            {
                if (!_subscribers.Contains(subscriber)) _subscribers.Add(subscriber);
            }
        }

        public void Unsubscribe(object subscriber)
        {
            lock (_subscribers) _subscribers.Remove(subscriber);
        }

        public void Publish(object message)
        {
            object[] subscribers;
            lock (_subscribers) subscribers = _subscribers.ToArray();
            foreach (var subscriber in subscribers)
            {
                foreach (var handle in subscriber.GetType().GetMethods()
                    .Where(m => m.Name == "Handle" && m.GetParameters().Length == 1
                                && m.GetParameters()[0].ParameterType.IsInstanceOfType(message)))
                {
                    handle.Invoke(subscriber, new[] { message });
                }
            }
            CallBack?.Invoke(message);
        }

        public void Dispose()
        {
            lock (_subscribers) _subscribers.Clear();
        }
    }
}
