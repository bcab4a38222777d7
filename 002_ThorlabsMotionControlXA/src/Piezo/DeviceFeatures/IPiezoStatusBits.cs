namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    /// <summary>
    /// Reads the piezo status as a PiezoStatusBits mask, taking a wait timeout.
    /// </summary>
    public interface IPiezoStatusBits
    {
        PiezoStatusBits GetPiezoStatusBits(System.TimeSpan waitTimeout);
    }
}
