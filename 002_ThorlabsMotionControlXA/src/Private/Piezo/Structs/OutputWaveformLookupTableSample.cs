/*
 * One waveform table entry, 4 bytes: an unsigned Index and a signed Voltage, sent one entry per
 * TLMC_PZ_SetOutputWaveformLookupTableSample call.
 */
using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Piezo.Structs
{
    /// <summary>
    /// Represents the native structure TLMC_OUTPUT_WAVEFORM_LUT_SAMPLE.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct OutputWaveformLookupTableSample
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Index;

        [MarshalAs(UnmanagedType.I2)]
        public Int16 Voltage;
    }
}
