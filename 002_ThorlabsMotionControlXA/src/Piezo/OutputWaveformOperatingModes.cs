namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// Waveform operating options as single bits, so several can be combined.
    /// </summary>
    public enum OutputWaveformOperatingModes
    {
        /// <summary>
        /// Continuous (1) and FixedNumberOfCycles (2) choose the run length; the higher bits from
        /// 0x04 to 0x80 add trigger edges, gating and repeats.
        /// </summary>
        Continuous = 0x00000001,
        FixedNumberOfCycles = 0x00000002,
        OutputTriggerEnabled = 0x00000004,
        InputTriggerEnabled = 0x00000008,
        OutputTriggerRisingEdge = 0x00000010,
        InputTriggerRisingEdge = 0x00000020,
        OutputGated = 0x00000040,
        TriggerRepeats = 0x00000080
    }
}
