namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// Voltage limit codes are single bits (2, 4 and 8), not voltages.
    /// </summary>
    public enum VoltageLimit
    {
        Limit75Volts = 0x00000002,
        Limit100Volts = 0x00000004,
        Limit150Volts = 0x00000008
    }
}
