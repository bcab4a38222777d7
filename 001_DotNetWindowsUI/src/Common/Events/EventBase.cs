/*
 * Holds an event's subscriptions in a list that is guarded by locking the list itself, and
 * delivers each publish to every live subscriber. Publishing first collects each subscription's
 * execution strategy under the lock and prunes any subscription that returns null. It then runs
 * the strategies after releasing the lock. Subscribe hands back the token that Unsubscribe later
 * looks up.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common.Events
{
    /// <summary>
    /// Keeps an event's subscriptions. Subscriptions whose subscriber has been collected are
    /// dropped on the next publish.
    /// </summary>
    public abstract class EventBase
    {
        protected ICollection<IEventSubscription> Subscriptions { get; } = new List<IEventSubscription>();

        protected virtual SubscriptionToken InternalSubscribe(IEventSubscription eventSubscription)
        {
            eventSubscription.SubscriptionToken = new SubscriptionToken(Unsubscribe);
            lock (Subscriptions)
            {
                Subscriptions.Add(eventSubscription);
            }
            return eventSubscription.SubscriptionToken;
        }

        /// <summary>
        /// Subscribers are called outside the lock, so they may subscribe or unsubscribe.
        /// </summary>
        protected virtual void InternalPublish(params object[] arguments)
        {
            var strategies = new List<System.Action<object[]>>();
            lock (Subscriptions)
            {
                // Iterates over a copy because entries are removed from the list inside the loop.
                foreach (IEventSubscription subscription in Subscriptions.ToList())
                {
                    var strategy = subscription.GetExecutionStrategy();
                    if (strategy == null)
                    {
                        Subscriptions.Remove(subscription);
                    }
                    else
                    {
                        strategies.Add(strategy);
                    }
                }
            }

            foreach (var strategy in strategies)
            {
                // Strategies run in subscription order and all receive the same argument array. If
                // one throws, the remaining strategies do not run.
                strategy(arguments);
            }
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (Subscriptions)
            {
                // A token that is unknown or already removed finds nothing and is ignored.
                IEventSubscription subscription = Subscriptions.FirstOrDefault(s => s.SubscriptionToken == token);
                if (subscription != null)
                {
                    Subscriptions.Remove(subscription);
                }
            }
        }
    }
}
