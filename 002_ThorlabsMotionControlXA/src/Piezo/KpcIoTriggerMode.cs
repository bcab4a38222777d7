namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// KPC I/O trigger modes, one value per port rather than bits.
    /// </summary>
    public enum KpcIoTriggerMode
    {
        /// <summary>
        /// Disabled is 0 and input modes use 1 to 3, while output modes start at 0x0A and run to
        /// 0x0F, leaving 4 to 9 unused.
        /// </summary>
        Disabled = 0x00000000,
        GeneralPurposeInput = 0x00000001,
        InputTriggersVoltagePositionStepUp = 0x00000002,
        InputTriggersVoltagePositionStepDown = 0x00000003,
        /// <summary>
        /// Modes 0x0B to 0x0F drive the output from strain-gauge comparisons against the lower and
        /// upper limits, or from the reading lying between them.
        /// </summary>
        GeneralPurposeOutput = 0x0000000A,
        OutputActiveStrainGaugeLessThanLowerLimit = 0x0000000B,
        OutputActiveStrainGaugeMoreThanLowerLimit = 0x0000000C,
        OutputActiveStrainGaugeLessThanUpperLimit = 0x0000000D,
        OutputActiveStrainGaugeMoreThanUpperLimit = 0x0000000E,
        OutputActiveStrainGaugeWithinLimits = 0x0000000F
    }
}
