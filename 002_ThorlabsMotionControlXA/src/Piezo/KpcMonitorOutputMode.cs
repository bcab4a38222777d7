namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// Selects what the KPC monitor output reports: software, high voltage or position.
    /// </summary>
    public enum KpcMonitorOutputMode
    {
        Software = 0x00000000,
        HighVoltage = 0x00000001,
        Position = 0x00000002
    }
}
