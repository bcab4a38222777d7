namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Soft-limit behaviours from 1 to 4, plus separate bits 0x40 and 0x80 that mark filter wheel
    /// or rotational stage hardware.
    /// </summary>
    public enum SoftLimitOperatingModes
    {
        Ignored = 0x00000001,
        StopImmediate = 0x00000002,
        StopProfiled = 0x00000003,
        RestrictMoves = 0x00000004,
        FilterWheelConnected = 0x00000040,
        RotationalStageConnected = 0x00000080
    }
}
