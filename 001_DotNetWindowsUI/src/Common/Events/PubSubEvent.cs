using System;
using System.Linq;

namespace Common.Events
{
    /// <summary>
    /// PubSub event.
    /// </summary>
    /// <remarks>
    /// 
    /// This class allows you to publish and subscribe to events with reduced coupling.
    /// PubSub is typically used in MVVM applications to send messages back and forth
    /// between Views and ViewModels. Weak and strong event subscriptions are supported.
    /// 
    /// The <see cref="PubSubEvent"/> is an event without a payload.
    /// The <see cref="PubSubEvent{TPayload}"/> is identical, except this class allows you
    /// to pass a single parameter through the event.
    /// 
    /// </remarks>
    public class PubSubEvent : EventBase
    {
        /// <summary>
        /// Subscribes to the event.
        /// </summary>
        /// <param name="action">An <see cref="Action"/> to execute when the event is published to.</param>
        /// <returns>A <see cref="SubscriptionToken"/>.</returns>
        public SubscriptionToken Subscribe(Action action)
        {
            // Passes false, so this subscription does not keep the delegate's target alive.
            return Subscribe(action, false);
        }

        /// <summary>
        /// Indicates if specified subscriber already subscribed
        /// </summary>
        /// <param name="subscriber"></param>
        /// <returns></returns>
        public virtual bool Contains(Action subscriber)
        {
            IEventSubscription item = null;

            lock (Subscriptions)
            {
                // Matches by delegate equality and expects every entry to be an EventSubscription;
                // any other entry makes Cast throw.
                item = Subscriptions.Cast<EventSubscription>().FirstOrDefault(evt => evt.Action == subscriber);
            }
            return item != null;
        }

        /// <summary>
        /// Publishes the event.
        /// </summary>
        public virtual void Publish()
        {
            // An empty argument array is passed because this event has no payload.
            base.InternalPublish(Array.Empty<object>());
        }
        
        /// <summary>
        /// Subscribes to the event.
        /// </summary>
        /// <remarks>
        /// The returned <see cref="SubscriptionToken"/> is used to unsubscribe from the event.
        /// </remarks>
        /// <param name="action">An <see cref="Action"/> to execute when the event is published to.</param>
        /// <param name="keepSubscriberReferenceAlive">When <see langword="true"/> keeps a strong reference to the target of the delegate.</param>
        /// <returns>A <see cref="SubscriptionToken"/>.</returns>
         public virtual SubscriptionToken Subscribe(Action action, bool keepSubscriberReferenceAlive)
        {
            IDelegateReference actionReference = new DelegateReference(action, keepSubscriberReferenceAlive);
            
            EventSubscription subscription = new EventSubscription(actionReference);
            
            return InternalSubscribe(subscription);
        }

        /// <summary>
        /// Unsubscribes a delegate from the event.
        /// </summary>
        /// <param name="subscriber">The previously subscribed <see cref="Action"/>.</param>
        public virtual void Unsubscribe(Action subscriber)
        {
            lock (Subscriptions)
            {
                // Removes only the first matching subscription, so a delegate subscribed twice
                // needs two calls.
                var subscription = Subscriptions.Cast<EventSubscription>().FirstOrDefault(evt => evt.Action == subscriber);
                if (subscription != null)
                {
                    Subscriptions.Remove(subscription);
                }
            }
        }
    }

    /// <summary>
    /// PubSub event.
    /// </summary>
    /// <remarks>
    /// 
    /// This class allows you to publish and subscribe to events with reduced coupling.
    /// PubSub is typically used in MVVM applications to send messages back and forth
    /// between Views and ViewModels. Weak and strong event subscriptions are supported.
    /// 
    /// The <see cref="PubSubEvent"/> is an event without a payload.
    /// The <see cref="PubSubEvent{TPayload}"/> is identical, except this class allows you
    /// to pass a single parameter through the event.
    /// 
    /// </remarks>
    /// <typeparam name="TPayload">
    /// This is the payload that will be passed to all subscribers (delegates)
    /// when this event is published. You can use more than one parameter by 
    /// using a custom type that encapsulates the values. 
    /// </typeparam>
    public class PubSubEvent<TPayload> : EventBase
    {
        /// <summary>
        /// Subscribes to the event.
        /// </summary>
        /// <param name="action">An <see cref="Action{TPayload}"/> to invoke when the event is published to.</param>
        /// <returns>A <see cref="SubscriptionToken"/>.</returns>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, false);
        }

        /// <summary>
        /// Indicates if specified subscriber already subscribed
        /// </summary>
        /// <param name="subscriber"></param>
        /// <returns></returns>
        public virtual bool Contains(Action<TPayload> subscriber)
        {
            IEventSubscription item;

            lock (Subscriptions)
            {
                item = Subscriptions.Cast<EventSubscription<TPayload>>().FirstOrDefault(evt => evt.Action == subscriber);
            }
            return item != null;
        }

        /// <summary>
        /// Subscribes to the event.
        /// </summary>        
        /// <param name="action">An <see cref="Action{TPayload}"/> to invoke when the event is published to..</param>
        /// <param name="keepSubscriberReferenceAlive">When <see langword="true"/> keeps a strong reference to the target of the delegate.</param>
        /// <returns>A <see cref="SubscriptionToken"/>.</returns>
        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, keepSubscriberReferenceAlive, null);
        }

        /// <summary>
        /// Publishes the event.
        /// </summary>
        /// <remarks>
        /// Calls <see cref="EventBase.InternalPublish"/> passing it the specified payload.
        /// </remarks>
        /// <param name="message">Message to deliver to subscribers.</param>
        public virtual void Publish(TPayload message)
        {
            // The payload is passed through unchanged and may be null for reference types.
            InternalPublish(message);
        }

        /// <summary>
        /// Subscribes to the event.
        /// </summary>
        /// <remarks>
        /// The returned <see cref="SubscriptionToken"/> is used to unsubscribe from the event.
        /// </remarks>
        /// <param name="action">An <see cref="Action{TPayload}"/> to execute when the event is published to.</param>
        /// <param name="keepSubscriberReferenceAlive">When <see langword="true"/> keeps a strong reference to the target of the delegate.</param>
        /// <param name="filter">Filter to evaluate if delegates should be invoked.</param>
        /// <returns>A <see cref="SubscriptionToken"/>.</returns>
        public virtual SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            DelegateReference actionReference = new DelegateReference(action, keepSubscriberReferenceAlive);

            IDelegateReference filterReference;
            // With no filter, an always-true predicate is used.
            if (filter != null)
                filterReference = new DelegateReference(filter, keepSubscriberReferenceAlive);
            else
                filterReference = new DelegateReference(new Predicate<TPayload>((TPayload payload) => { return true; }), true);
            EventSubscription<TPayload> subscription = new EventSubscription<TPayload>(actionReference, filterReference);

            return InternalSubscribe(subscription);
        }

        /// <summary>
        /// Unsubscribes a delegate from the event.
        /// </summary>
        /// <param name="subscriber">The previously subscribed <see cref="Action{TPayload}"/>.</param>
        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (Subscriptions)
            {
                // Only the first subscription with an equal delegate is removed; the lock matches
                // the one in Contains.
                var subscription = Subscriptions.Cast<EventSubscription<TPayload>>().FirstOrDefault(evt => evt.Action == subscriber);
                if (subscription != null)
                {
                    Subscriptions.Remove(subscription);
                }
            }
        }
    }
}
