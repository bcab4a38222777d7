namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the I/O position-trigger enable state; writing a new state also takes a wait timeout.
    /// </summary>
    public interface IIoPositionTriggerEnableState
    {
        IoPositionTriggerEnableState GetIoPositionTriggerEnableState(System.TimeSpan waitTimeout);

        void SetIoPositionTriggerEnableState(IoPositionTriggerEnableState state,
            System.TimeSpan waitTimeout);
    }
}
