namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Units of measure for device values.
    /// </summary>
    public enum Unit
    {
        /// <summary>
        /// Unspecified is 0, the default of an uninitialised Unit, and values run without gaps up
        /// to Newtons at 0x11.
        /// </summary>
        Unspecified = 0x00000000,
        Millimetres = 0x00000001,
        Degrees = 0x00000002,
        Radians = 0x00000003,
        Cycles = 0x00000004,
        Micrometres = 0x00000005,
        Volts = 0x00000006,
        EncoderCounts = 0x00000007,
        /// <summary>
        /// EncoderCountsPerCycle and EncoderCountsPerCyclePerCycle are encoder counts per cycle and
        /// per cycle squared.
        /// </summary>
        EncoderCountsPerCycle = 0x00000008,
        EncoderCountsPerCyclePerCycle = 0x00000009,
        Minutes = 0x0000000A,
        Microseconds = 0x0000000B,
        MillimetresPerSecondPerSecondPerSecond = 0x0000000C,
        Percentage = 0x0000000D,
        VoltsPerMillisecond = 0x0000000E,
        Milliseconds = 0x0000000F,
        Hertz = 0x00000010,
        Newtons = 0x00000011
    }
}
