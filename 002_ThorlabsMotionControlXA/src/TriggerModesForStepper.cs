namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Trigger options for stepper devices as combinable bits.
    /// </summary>
    public enum TriggerModesForStepper
    {
        /// <summary>
        /// For example, InputTriggerEnabled | InputTriggersRelativeMove gives 0x11, which enables
        /// the input and makes it start a relative move.
        /// </summary>
        InputTriggerEnabled = 0x00000001,
        OutputTriggerEnabled = 0x00000002,
        OutputTriggerFollowsInputTrigger = 0x00000004,
        OutputActiveUntilMoveEnd = 0x00000008,
        InputTriggersRelativeMove = 0x00000010,
        InputTriggersAbsoluteMove = 0x00000020,
        InputTriggersHomeMove = 0x00000040,
        OutputTriggerSoftwareInitiated = 0x00000080
    }
}
