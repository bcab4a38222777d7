/*
 * Turns a subscriber's delegate references into the strategy that EventBase runs on publish. Each
 * call to GetExecutionStrategy resolves the references again. Once a weakly held target is gone it
 * returns null, which tells EventBase to drop the subscription. The payload form also checks its
 * filter before it calls the action.
 */
using System;

namespace Common.Events
{
    /// <summary>
    /// Subscription of an action without a payload.
    /// </summary>
    public class EventSubscription : IEventSubscription
    {
        private readonly IDelegateReference _actionReference;

        public EventSubscription(IDelegateReference actionReference)
        {
            _actionReference = actionReference ?? throw new ArgumentNullException(nameof(actionReference));
        }

        public Action Action => (Action)_actionReference.Target;

        public SubscriptionToken SubscriptionToken { get; set; }

        public Action<object[]> GetExecutionStrategy()
        {
            // The resolved delegate is captured in the strategy, so its target stays reachable
            // while the strategy exists, even if a collection happens in the meantime.
            Action action = Action;
            if (action == null) return null;
            return arguments => action();
        }
    }

    /// <summary>
    /// Subscription of an action with a payload, called only when its filter accepts the payload.
    /// </summary>
    public class EventSubscription<TPayload> : IEventSubscription
    {
        private readonly IDelegateReference _actionReference;
        private readonly IDelegateReference _filterReference;

        public EventSubscription(IDelegateReference actionReference, IDelegateReference filterReference)
        {
            _actionReference = actionReference ?? throw new ArgumentNullException(nameof(actionReference));
            _filterReference = filterReference ?? throw new ArgumentNullException(nameof(filterReference));
        }

        public Action<TPayload> Action => (Action<TPayload>)_actionReference.Target;

        public Predicate<TPayload> Filter => (Predicate<TPayload>)_filterReference.Target;

        public SubscriptionToken SubscriptionToken { get; set; }

        public Action<object[]> GetExecutionStrategy()
        {
            Action<TPayload> action = Action;
            Predicate<TPayload> filter = Filter;
            // Losing either the action or the filter ends the subscription.
            if (action == null || filter == null) return null;
            return arguments =>
            {
                // The payload is the first published argument. An argument of another type makes
                // the cast throw InvalidCastException, and a null argument for a value-type
                // payload throws NullReferenceException.
                TPayload payload = (TPayload)arguments[0];
                if (filter(payload))
                {
                    action(payload);
                }
            };
        }
    }
}
