namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Starts a service from a settings file name and shuts it down.
    /// </summary>
    internal interface IInternalService
    {
        void Start(string settingsFileName);

        void Shutdown();
    }
}
