using System;

using System.Runtime.InteropServices;
namespace Thorlabs.MotionControl.XA.Private.Structs
{
    /// <summary>
    /// Field order and Pack = 1 must match the native layout byte for byte; reordering, adding
    /// fields or changing a MarshalAs size shifts every later field and corrupts data read from the
    /// driver.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Setting
    {
        [MarshalAs(UnmanagedType.U1)]
        public byte ValueType;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsValueSet;

        /// <summary>
        /// Value is embedded inline, so its own size fixes the offset of every field after it.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public Value CurrentValue;

        [MarshalAs(UnmanagedType.U2)]
        public ushort ScaleType;

        [MarshalAs(UnmanagedType.U2)]
        public ushort UnitType;

        /// <summary>
        /// Fixed 128-byte buffer; the marshaller requires an array of exactly this length when the
        /// struct is passed to native code, so allocate new byte[128] rather than leaving it null
        /// or sized otherwise.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Name;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] DisplayName;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsReadOnly;

        [MarshalAs(UnmanagedType.U1)]
        public byte HasDiscreteValues;

        [MarshalAs(UnmanagedType.U1)]
        public byte HasMinimum;

        [MarshalAs(UnmanagedType.U1)]
        public byte HasMaximum;

        [MarshalAs(UnmanagedType.Struct)]
        public Value MinimumValue;

        [MarshalAs(UnmanagedType.Struct)]
        public Value MaximumValue;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SettingChangedNotificationData
    {
        /// <summary>
        /// Same 128-byte width as Setting.Name, so a name from a notice can be compared against a
        /// setting's name bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] settingName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StageAxisParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public ushort ProductId;

        [MarshalAs(UnmanagedType.U2)]
        public ushort AxisId;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] PartNumber;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 SerialNumber;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 CountsPerUnit;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 MinPosition;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 MaxPosition;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 MaxAcceleration;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 MaxDeceleration;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 MaxVelocity;

        [MarshalAs(UnmanagedType.U2)]
        public ushort GearboxRatio;

        /// <summary>
        /// Padding that keeps the native size; must still be a 22-byte array when marshalled out.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
        public byte[] Reserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StatusItem
    {
        [MarshalAs(UnmanagedType.I4)]
        public int Id;

        [MarshalAs(UnmanagedType.U1)]
        public byte ValueType;

        [MarshalAs(UnmanagedType.Struct)]
        public Value Value;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StatusItemChangedNotificationData
    {
        [MarshalAs(UnmanagedType.U2)]
        public ushort Count;

        /// <summary>
        /// Points to Count ids owned by native memory; read them with Marshal.Copy only while the
        /// notice is being handled. With Pack = 1 there is no padding after Count, so Ids starts at
        /// offset 2.
        /// </summary>
        public IntPtr Ids;
    }


    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StepperLoopParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public ushort LoopMode;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 Proportional;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 Integral;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 Differential;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 OutputClip;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 OutputTolerance;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 MicrostepsPerEncoderCount;

        /// <summary>
        /// Exactly 8 bytes, keeping the size the native side expects.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Reserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StepperStatus
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Position;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 EncoderCount;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 StatusBits;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TrackSettleParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public ushort SettleTime;

        [MarshalAs(UnmanagedType.U2)]
        public ushort SettleWindow;

        [MarshalAs(UnmanagedType.U2)]
        public ushort TrackWindow;

        /// <summary>
        /// Exactly 4 bytes; the three ushort fields take 6, so the struct is 10 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Reserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TriggerParamsForDcBrushless
    {
        [MarshalAs(UnmanagedType.U1)]
        public byte Modes;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TriggerParamsForStepper
    {
        [MarshalAs(UnmanagedType.U1)]
        public byte Modes;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct UniversalStatus
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Position;

        /// <summary>
        /// Velocity and MotorCurrent are 16-bit signed, unlike the 32-bit Position, so values
        /// outside -32768..32767 cannot be carried.
        /// </summary>
        [MarshalAs(UnmanagedType.I2)]
        public Int16 Velocity;

        [MarshalAs(UnmanagedType.I2)]
        public Int16 MotorCurrent;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 StatusBits;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct VelocityParams
    {
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 MinVelocity;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Acceleration;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 MaxVelocity;
    }
}
