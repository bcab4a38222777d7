using System;

namespace Common.Events
{
    /// <summary>
    /// Equality and hashing use only the Guid created in the constructor, so a token equals only
    /// itself.
    /// </summary>
    public class SubscriptionToken : IDisposable, IEquatable<SubscriptionToken>
    {
        private readonly Guid _token;
        private Action<SubscriptionToken> _unsubscribeAction;

        /// <summary>
        /// Constructs a new instance of <see cref="SubscriptionToken"/>.
        /// </summary>
        /// <param name="unsubscribeAction"></param>
        public SubscriptionToken(Action<SubscriptionToken> unsubscribeAction)
        {
            _unsubscribeAction = unsubscribeAction;
            _token = Guid.NewGuid();
        }

        /// <summary>
        /// Determines whether the current instance of <see cref="SubscriptionToken"/> and the specified <see cref="SubscriptionToken"/> are equal.
        /// </summary>
        /// <param name="other">The <see cref="SubscriptionToken"/> to compare with the current instance of <see cref="SubscriptionToken"/>.</param>
        /// <returns>
        /// <see langword="true" /> if the specified <see cref="SubscriptionToken"/> is equal 
        /// to the current <see cref="Object"/>; otherwise, <see langword="false" />.
        /// </returns>
        public bool Equals(SubscriptionToken other)
        {
            // A null token is never equal to this one.
            if (other == null) return false;
            return Equals(_token, other._token);
        }

        /// <summary>
        /// Determines whether the current instance of <see cref="SubscriptionToken"/> and the specified <see cref="object"/> are equal.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current instance of <see cref="SubscriptionToken"/>.</param>
        /// <returns>
        /// <see langword="true" /> if the specified <see cref="object"/> is equal 
        /// to the current <see cref="Object"/>; otherwise, <see langword="false" />.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as SubscriptionToken);
        }

        /// <summary>
        /// Gets the hash code of the underlying <see cref="Guid"/>.
        /// </summary>
        /// <returns>
        /// The hash code of the current <see cref="Guid"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return _token.GetHashCode();
        }

        /// <summary>
        /// Performs an unsubscription of a subscriber when an instance of <see cref="SubscriptionToken"/> 
        /// is being disposed of via a call to <see cref="Dispose()"/>.
        /// </summary>
        public virtual void Dispose()
        {
            // Unsubscribes at most once. Clearing the action makes later Dispose calls do nothing,
            // and a null action means Dispose never unsubscribes.
            if (_unsubscribeAction != null)
            {
                _unsubscribeAction(this);
                _unsubscribeAction = null;
            }
            GC.SuppressFinalize(this);
        }
    }
}
