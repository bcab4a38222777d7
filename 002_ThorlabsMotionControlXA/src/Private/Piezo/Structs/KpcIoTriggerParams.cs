/*
 * Mirrors a native trigger block in declaration order with Pack = 1: four UInt16 fields (8 bytes),
 * two Int32 limits (8 bytes), four more UInt16 fields (8 bytes) and 6 reserved bytes, 30 bytes in
 * total.
 */
using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Piezo.Structs
{
    /// <summary>
    /// Represents the native structure TLMC_KPC_IO_TRIGGER_PARAMS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct KpcIoTriggerParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Trigger1Mode;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Trigger1Polarity;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Trigger2Mode;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Trigger2Polarity;

        /// <summary>
        /// Starts at byte offset 8; being signed, the limits can hold negative values.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 StrainGaugeLowerLimit;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 StrainGaugeUpperLimit;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 SmoothingSamples;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 MonitorOutputMode;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 MonitorFilterCutOffFrequency;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 MonitorOutputSoftwareValue;

        /// <summary>
        /// These 6 bytes bring the struct to its fixed 30-byte size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public Byte[] Reserved;
    }
}
