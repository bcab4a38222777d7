namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Universal device status as a long-backed bit mask, with one bit per flag from bit 0 to bit
    /// 31.
    /// </summary>
    public enum UniversalStatusBits : long
    {
        /// <summary>
        /// Test a flag with (status &amp; flag) != 0; for example 0x80000410 means Enabled, Homed
        /// and MovingClockwise.
        /// </summary>
        ClockwiseHardLimit = 0x00000001,
        CounterclockwiseHardLimit = 0x00000002,
        ClockwiseSoftLimit = 0x00000004,
        CounterclockwiseSoftLimit = 0x00000008,
        MovingClockwise = 0x00000010,
        MovingCounterclockwise = 0x00000020,
        JoggingClockwise = 0x00000040,
        JoggingCounterclockwise = 0x00000080,
        Connected = 0x00000100,
        Homing = 0x00000200,
        Homed = 0x00000400,
        Initializing = 0x00000800,
        Tracking = 0x00001000,
        Settled = 0x00002000,
        /// <summary>
        /// Bits 0x4000 to 0x80000 flag the fault conditions: position error, instrument error,
        /// interlock, overtemperature, bus voltage fault and commutation error.
        /// </summary>
        PositionError = 0x00004000,
        InstrumentError = 0x00008000,
        Interlock = 0x00010000,
        Overtemperature = 0x00020000,
        BusVoltageFault = 0x00040000,
        CommutationError = 0x00080000,
        /// <summary>
        /// DigitalInput1 to DigitalInput4 take bits 20 to 23; StepperStatusBits and PiezoStatusBits
        /// use the same positions.
        /// </summary>
        DigitalInput1 = 0x00100000,
        DigitalInput2 = 0x00200000,
        DigitalInput3 = 0x00400000,
        DigitalInput4 = 0x00800000,
        Overload = 0x01000000,
        EncoderFault = 0x02000000,
        Overcurrent = 0x04000000,
        BusCurrentFault = 0x08000000,
        PowerOk = 0x10000000,
        Active = 0x20000000,
        Error = 0x40000000,
        /// <summary>
        /// Enabled is 0x80000000, bit 31, which fits because the underlying type is long.
        /// </summary>
        Enabled = 0x80000000
    }
}
