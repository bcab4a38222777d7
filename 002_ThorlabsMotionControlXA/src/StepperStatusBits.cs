namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Stepper status as a long-backed bit mask.
    /// </summary>
    public enum StepperStatusBits : long
    {
        /// <summary>
        /// Each bit shares its position and meaning with UniversalStatusBits, so the same mask
        /// tests work on both.
        /// </summary>
        ClockwiseHardLimit = 0x00000001,
        CounterclockwiseHardLimit = 0x00000002,
        MovingClockwise = 0x00000010,
        MovingCounterclockwise = 0x00000020,
        JoggingClockwise = 0x00000040,
        JoggingCounterclockwise = 0x00000080,
        Homing = 0x00000200,
        Homed = 0x00000400,
        DigitalInput1 = 0x00100000,
        DigitalInput2 = 0x00200000,
        Enabled = 0x80000000
    }
}
