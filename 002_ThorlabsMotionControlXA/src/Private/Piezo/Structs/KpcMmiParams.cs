/*
 * Mirrors a native block of twelve UInt16 joystick, preset and display fields followed by 8
 * reserved bytes, 32 bytes with Pack = 1. Reordering or resizing any field would shift every later
 * offset away from the native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Piezo.Structs
{
    /// <summary>
    /// Represents the native structure TLMC_KPC_MMI_PARAMS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct KpcMmiParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 JoystickMode;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 JoystickGear;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 JoystickVoltageStepSize;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 JoystickPositionStepSize;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 JoystickDirectionSense;

        /// <summary>
        /// Preset voltages are unsigned 16-bit values, so they cannot hold the negative values that
        /// TLMC_PZ_SetOutputVoltage's short parameter accepts.
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 PresetVoltage1;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 PresetVoltage2;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 PresetPosition1;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 PresetPosition2;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 DisplayBrightness;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 DisplayTimeout;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 DisplayDimLevel;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public Byte[] Reserved;
    }
}
