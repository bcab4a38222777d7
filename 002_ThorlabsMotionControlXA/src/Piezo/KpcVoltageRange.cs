namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// The KPC voltage ranges, where each value equals its voltage in volts.
    /// </summary>
    public enum KpcVoltageRange
    {
        Range75Volts = 75,
        Range150Volts = 150
    }
}
