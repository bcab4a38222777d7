namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Stage axis identifiers: unknown, rotary, X, Y and single axis.
    /// </summary>
    public enum StageAxisId
    {
        Unknown = 1,
        Rotary = 3,
        XAxis = 0x10,
        YAxis = 0x11,
        SingleAxis = 0x12
    }
}
