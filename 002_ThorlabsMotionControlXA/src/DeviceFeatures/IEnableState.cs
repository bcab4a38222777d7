namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the enable state, and writes a new one using a separate timeout for verifying the
    /// change.
    /// </summary>
    public interface IEnableState
    {
        EnableState GetEnableState(System.TimeSpan waitTimeout);

        void SetEnableState(EnableState state, System.TimeSpan verificationWaitTimeout);
    }
}
