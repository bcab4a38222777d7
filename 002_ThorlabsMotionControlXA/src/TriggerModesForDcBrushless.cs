namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Trigger options for DC brushless devices as bits that callers combine.
    /// </summary>
    public enum TriggerModesForDcBrushless
    {
        /// <summary>
        /// The low four bits (0x01 to 0x08) configure the input and the high four bits (0x10 to
        /// 0x80) configure the output.
        /// </summary>
        InputActiveIsLogicHigh = 0x00000001,
        InputTriggersRelativeMove = 0x00000002,
        InputTriggersAbsoluteMove = 0x00000004,
        InputTriggersHomeMove = 0x00000008,
        OutputActiveIsLogicHigh = 0x00000010,
        OutputActiveDuringMotion = 0x00000020,
        OutputActiveWhenMotionComplete = 0x00000040,
        OutputActiveAtMaxVelocity = 0x00000080
    }
}
