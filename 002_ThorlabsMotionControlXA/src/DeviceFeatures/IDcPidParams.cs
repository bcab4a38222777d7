namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the DC PID parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IDcPidParams
    {
        DcPidParams GetDcPidParams(System.TimeSpan waitTimeout);

        void SetDcPidParams(DcPidParams parameters);
    }
}
