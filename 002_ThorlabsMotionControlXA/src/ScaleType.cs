namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Classifies what physical quantity a scaled value represents.
    /// </summary>
    public enum ScaleType
    {
        /// <summary>
        /// None is 0, which is also the default of an uninitialised ScaleType.
        /// </summary>
        None = 0x00000000,
        Distance = 0x00000001,
        Velocity = 0x00000002,
        Acceleration = 0x00000003,
        Voltage = 0x00000004,
        Brightness = 0x00000005,
        Time = 0x00000006,
        Deceleration = 0x00000007,
        Jerk = 0x00000008,
        /// <summary>
        /// Values run without gaps up to 0x0E and include rescaled variants of proportion, voltage
        /// and distance.
        /// </summary>
        RescaledProportion = 0x00000009,
        SlewRate = 0x0000000A,
        Force = 0x0000000B,
        NormalizedStrainGauge = 0x0000000C,
        RescaledVoltage = 0x0000000D,
        RescaledDistance = 0x0000000E
    }
}
