/*
 * Pairs the maximum output voltage with a voltage limit in 4 bytes; TLMC_PZ_SetMaxOutputVoltage
 * sends only the first field.
 */
using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Piezo.Structs
{
    /// <summary>
    /// Represents the native structure TLMC_PZ_MAX_OUTPUT_VOLTAGE_PARAMS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct MaxOutputVoltageParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 MaxOutputVoltage;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 VoltageLimit;
    }
}
