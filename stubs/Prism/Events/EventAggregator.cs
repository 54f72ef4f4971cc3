// Stands in for Prism 4's event aggregator: IEventAggregator, EventAggregator and EventBase, the base of its events.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Events
{
    public abstract class EventBase
    {
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            EventBase found;
            if (!events.TryGetValue(typeof(TEventType), out found))
                events[typeof(TEventType)] = found = new TEventType();
            return (TEventType)found;
        }
    }
}
