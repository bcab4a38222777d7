namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Ends a logging subscription.
    /// </summary>
    internal interface ILoggingSubscription
    {
        void Unsubscribe();
    }
}
