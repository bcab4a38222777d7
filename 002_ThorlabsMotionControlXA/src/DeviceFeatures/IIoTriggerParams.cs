namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the I/O trigger parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IIoTriggerParams
    {
        IoTriggerParams GetIoTriggerParams(System.TimeSpan waitTimeout);

        void SetIoTriggerParams(IoTriggerParams parameters);
    }
}
