namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// Piezo status as a long-backed bit mask; test a flag with (status &amp; bit) != 0.
    /// </summary>
    public enum PiezoStatusBits : long
    {
        /// <summary>
        /// Several bits share their positions with UniversalStatusBits, for example Enabled at
        /// 0x80000000 and Active at 0x20000000.
        /// </summary>
        ActuatorConnected = 0x00000001,
        Zeroed = 0x00000010,
        Zeroing = 0x00000020,
        ExternalStrainGaugeConnected = 0x00000100,
        ClosedLoopPositionControl = 0x00000400,
        /// <summary>
        /// DigitalInput1 to DigitalInput8 take consecutive bits 20 to 27, from 0x00100000 to
        /// 0x08000000.
        /// </summary>
        DigitalInput1 = 0x00100000,
        DigitalInput2 = 0x00200000,
        DigitalInput3 = 0x00400000,
        DigitalInput4 = 0x00800000,
        DigitalInput5 = 0x01000000,
        DigitalInput6 = 0x02000000,
        DigitalInput7 = 0x04000000,
        DigitalInput8 = 0x08000000,
        Active = 0x20000000,
        Enabled = 0x80000000
    }
}
