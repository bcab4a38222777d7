namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the lock state of the K-Cube MMI and writes a new one.
    /// </summary>
    public interface IKcubeMmiLock
    {
        KcubeMmiLockState GetKcubeMmiLockState(System.TimeSpan waitTimeout);

        void SetKcubeMmiLockState(KcubeMmiLockState lockState);
    }
}
