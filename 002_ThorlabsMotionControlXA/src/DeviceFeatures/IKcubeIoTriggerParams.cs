namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the K-Cube I/O trigger parameters, taking a wait timeout, and writes new ones.
    /// </summary>
    public interface IKcubeIoTriggerParams
    {
        KcubeIoTriggerParams GetKcubeIoTriggerParams(System.TimeSpan waitTimeout);

        void SetKcubeIoTriggerParams(KcubeIoTriggerParams parameters);
    }
}
