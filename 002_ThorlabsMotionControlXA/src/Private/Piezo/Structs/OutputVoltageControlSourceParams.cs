/*
 * A single 2-byte UInt16 source selector, reached through the generic struct Get and Set pair.
 */
using System;
using System.Runtime.InteropServices;
namespace Thorlabs.MotionControl.XA.Private.Piezo.Structs
{
    /// <summary>
    ///  Represents the native structure TLMC_OUTPUT_VOLTAGE_CONTROL_PARAMS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct OutputVoltageControlSourceParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Source;
    }
}
