/*
 * Holds output voltage and position as signed 16-bit values plus a 32-bit StatusBits word, 8 bytes
 * in all.
 */
using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Piezo.Structs
{
    /// <summary>
    /// Represents the native structure TLMC_PZ_STATUS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PiezoStatus
    {
        [MarshalAs(UnmanagedType.I2)]
        public Int16 OutputVoltage;

        [MarshalAs(UnmanagedType.I2)]
        public Int16 Position;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 StatusBits;
    }
}
