using System;

namespace Common.Events
{
    /// <summary>
    /// A reference to a delegate that may hold its target only weakly.
    /// </summary>
    public interface IDelegateReference
    {
        /// <summary>
        /// The delegate, or null once a weakly held target has been collected.
        /// </summary>
        Delegate Target { get; }
    }
}
