/*
 * Mirrors the native waveform settings block, which mixes 2-byte and 4-byte fields for 28 bytes in
 * total with Pack = 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Piezo.Structs
{
    /// <summary>
    /// Represents the native structure TLMC_OUTPUT_WAVEFORM_PARAMS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct OutputWaveformParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Mode;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 NumberOfSamplesPerCycle;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 NumberOfCycles;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 InterSampleDelay;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 PreCycleDelay;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 PostCycleDelay;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 OutputTriggerStartIndex;

        /// <summary>
        /// Sits at byte offset 22: 4 bytes of UInt16 fields, then 16 bytes of Int32 fields, then
        /// the 2-byte OutputTriggerStartIndex. Without Pack = 1 the marshaller would insert padding
        /// before this field.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 OutputTriggerWidth;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 NumberOfSamplesBetweenTriggerRepetition;
    }
}
