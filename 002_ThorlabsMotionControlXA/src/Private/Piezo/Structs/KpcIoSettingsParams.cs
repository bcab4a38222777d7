/*
 * Mirrors a native parameter block: six 2-byte unsigned fields followed by 4 reserved bytes.
 * Sequential layout with Pack = 1 makes it exactly 16 bytes with no padding, so changing field
 * order or types would break the match.
 */
using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Piezo.Structs
{
    /// <summary>
    /// Represents the native structure TLMC_KPC_IO_SETTINGS_PARAMS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct KpcIoSettingsParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 VoltageLimit;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 AnalogInputSource;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 FilterCutOffFrequency;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 VoltageRange;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 ForceSense;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 StrainGaugeOption;

        /// <summary>
        /// Always marshalled as exactly 4 bytes, padding the struct out to 16.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Byte[] Reserved;
    }
}
