namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    /// <summary>
    /// Reads the piezo status, taking a wait timeout.
    /// </summary>
    public interface IPiezoStatus
    {
        PiezoStatus GetPiezoStatus(System.TimeSpan waitTimeout);
    }
}
