// Stand-in for Prism 2's event aggregator (Microsoft.Practices.Composite.Events, .Presentation.Events).
using System;
using System.Collections.Generic;
using Microsoft.Practices.Composite.Events;

namespace Microsoft.Practices.Composite.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>Keeps one instance per event type.</summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (events)
            {
                if (!events.TryGetValue(typeof(TEventType), out EventBase found))
                {
                    events.Add(typeof(TEventType), found = new TEventType());
                }
                return (TEventType)found;
            }
        }
    }

    public abstract class EventBase
    {
        protected readonly List<SubscriptionToken> Subscriptions = new List<SubscriptionToken>();

        /// <summary>A token that is not subscribed here is ignored.</summary>
        public void Unsubscribe(SubscriptionToken token)
        {
            lock (Subscriptions)
            {
                Subscriptions.Remove(token);
            }
        }
    }

    /// <summary>Names one subscription; it holds the subscriber.</summary>
    public class SubscriptionToken
    {
        internal Delegate Action;
    }
}

namespace Microsoft.Practices.Composite.Presentation.Events
{
    /// <summary>Subscribers are called on the publisher's thread, in subscription order.</summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        /// <summary>
        /// Prism's single-argument Subscribe keeps only a weak reference, so a collected subscriber
        /// drops out, and it throws on a null action; this stub keeps every action until
        /// Unsubscribe and stores null.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            var token = new SubscriptionToken { Action = action };
            lock (Subscriptions)
            {
                Subscriptions.Add(token);
            }
            return token;
        }

        public void Publish(TPayload payload)
        {
            SubscriptionToken[] tokens;
            lock (Subscriptions)
            {
                tokens = Subscriptions.ToArray();
            }
            foreach (SubscriptionToken token in tokens)
            {
                ((Action<TPayload>)token.Action)(payload);
            }
        }
    }
}
