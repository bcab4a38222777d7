/*
 * Declares the fixed binary layouts used to exchange data with native code through platform
 * invoke. Every struct is sequential with Pack = 1, so fields sit back to back in declaration
 * order with no padding, and each MarshalAs attribute pins the native width of its field. The
 * numeric fields are raw integers. The embedded byte and Int32 arrays are fixed-size inline
 * buffers. The two IntPtr fields are pointers that the marshaler copies but does not follow. Some
 * structs nest others by value: FirmwareVersion sits inside HardwareInfo, and Value sits inside
 * Setting and StatusItem. All types here are internal, either explicitly or by the default for
 * top-level types without a modifier.
 */
using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private.Structs
{
   /// <summary>
   /// Four bytes: two unsigned 16-bit readings at offsets 0 and 2.
   /// </summary>
   [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct AdcInputs
   {
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 AdcInput1;
            [MarshalAs(UnmanagedType.U2)]
            public UInt16 AdcInput2;

    }
    /// <summary>
    /// Twelve bytes. The two 16-bit fields fill offsets 0 to 3, then Scale and Offset are signed
    /// 32-bit values at offsets 4 and 8, so they can carry negative numbers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct AnalogMonitorConfigurationParams
    {
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 MotorChannel;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 SystemVariable;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Scale;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Offset;
    }
    /// <summary>
    /// A two-byte payload holding a single unsigned 16-bit number; the next two structs and the
    /// other single-field ChangedNotificationData structs have the same two-byte shape.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct AnalogMonitorConfigurationParamsChangedNotificationData
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 MonitorNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct AuxIoPortModeChangedNotificationData
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 PortNumber;
    }
    /// <summary>
    /// Fourteen bytes. Because of Pack = 1, Position1 starts at offset 2 rather than being aligned
    /// to 4, Position2 starts at offset 6, and the two 16-bit timeouts occupy the last four bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct ButtonParams
    {
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 ButtonMode;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Position1;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Position2;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Timeout1Milliseconds;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Timeout2Milliseconds;
    }
    /// <summary>
    /// 142 bytes in total: 80 bytes of inline text buffers, three 16-bit codes ending at offset 86,
    /// then seven 8-byte doubles that start unaligned at offset 86 because packing is 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct ConnectedProductInfo
    {
        /// <summary>
        /// ByValArray embeds the buffer inline instead of as a pointer. When marshaling to native
        /// memory, the managed array length must match SizeConst or the marshaler throws. The
        /// byte[] fields also make the struct non-blittable, so the marshaler copies it field by
        /// field.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	    public byte[] ProductName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] PartNumber;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 AxisType;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 MovementType;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 UnitType;
        /// <summary>
        /// Doubles without MarshalAs use default marshaling as 8-byte IEEE floating-point values.
        /// </summary>
        public double DistanceScaleFactor;
        public double VelocityScaleFactor;
        public double AccelerationScaleFactor;
        public double MinPosition;
        public double MaxPosition;
        public double MaxVelocity;
        public double MaxAcceleration;

    }
    /// <summary>
    /// Twelve bytes: six unsigned 16-bit values at even offsets 0 through 10 in declaration order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct CurrentLoopParams
    {
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 Phase;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Proportional;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Integral;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 IntegralLimit;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 IntegralDeadBand;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 FeedForward;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct CurrentLoopParamsChangedNotificationData
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Scenario;
    }
    /// <summary>
    /// Eighteen bytes: four unsigned 32-bit values, then a 16-bit FilterControl word at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct DcPidParams
    {
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 Proportional;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Integral;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Derivative;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 IntegralLimit;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 FilterControl;
    }

    /// <summary>
    /// 525 bytes. Family is a single byte, so DeviceType sits unaligned at offset 1. The five text
    /// buffers follow from offset 5 in the order shown, taking 8 + 64 + 128 + 64 + 256 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct DeviceInfo
    {
        [MarshalAs(UnmanagedType.U1)]
        public Byte Family;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 DeviceType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] PartNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] Device;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Transport;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] ParentDevice;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] DeviceTypeDescription;
    }
    /// <summary>
    /// Four single bytes, stored lowest part first. Read as one little-endian UInt32, bytes 5, 2,
    /// 1, 0 in field order give 0x00010205, so MajorVersion lands in bits 16 to 23 and MinorVersion
    /// in bits 0 to 7.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct FirmwareVersion
    {
        [MarshalAs(UnmanagedType.U1)]
	    public Byte MinorVersion;
        [MarshalAs(UnmanagedType.U1)]
        public Byte InterimVersion;
        [MarshalAs(UnmanagedType.U1)]
        public Byte MajorVersion;
        [MarshalAs(UnmanagedType.U1)]
        public Byte Reserved;
    }
    /// <summary>
    /// Four bytes; BacklashDistance is signed, so a negative distance is representable.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct GeneralMoveParams
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 BacklashDistance;
    }

    /// <summary>
    /// 84 bytes. SerialNumber is at 0, PartNumber at 4 to 11, Type at 12, and the nested
    /// FirmwareVersion at 14 to 17. The 48- and 12-byte buffers follow, then three 16-bit values at
    /// offsets 78, 80 and 82.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct HardwareInfo
    {
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 SerialNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] PartNumber;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Type;
        /// <summary>
        /// Embedded by value, so its four bytes are part of this struct's own layout rather than
        /// reached through a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public FirmwareVersion FirmwareVersion;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
        public byte[] Notes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] DeviceDependantData;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 HardwareVersion;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 ModificationState;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 NumChannels;
    }

    /// <summary>
    /// Twelve bytes. Velocity is unsigned while OffsetDistance is signed, so only the offset can
    /// carry a negative value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct HomeParams
    {
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 Direction;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 LimitSwitch;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Velocity;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 OffsetDistance;
    }
    /// <summary>
    /// Four bytes: the mode code at offset 0 and the source code at offset 2.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct IoConfigurationParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 portMode;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 portSource;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct IoConfigurationParamsChangedNotificationData
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 PortNumber;
    }
    /// <summary>
    /// Fifty bytes: five 16-bit trigger-in and trigger-out codes in the first 10 bytes, eight
    /// 32-bit values from offset 10, then an 8-byte reserved tail at offset 42.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct IoTriggerParams 
    {
        [MarshalAs(UnmanagedType.U2)]
         public UInt16 triggerInMode;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 triggerInPolarity;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 triggerInSource;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 triggerOutMode;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 triggerOutPolarity;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 forwardStartPosition;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 forwardInterval;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 forwardNumberOfPulses;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 reverseStartPosition;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 reverseInterval;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 reverseNumberOfPulses;
        [MarshalAs(UnmanagedType.U4)]
        public Int32 pulseWidth;
        [MarshalAs(UnmanagedType.U4)]
        public Int32 numberOfCycles;

        /// <summary>
        /// The reserved bytes are part of the fixed layout, so when marshaling out they still have
        /// to be supplied as an array of the declared length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Reserved;
    }

    /// <summary>
    /// Twenty bytes. The four unsigned 32-bit values start at offset 2, and StopMode occupies the
    /// final two bytes at offset 18.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct JogParams
    {
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 Mode;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 StepSize;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 MinVelocity;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Acceleration;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 MaxVelocity;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 StopMode;
    }
    /// <summary>
    /// Eighteen bytes: four unsigned 32-bit velocity and acceleration values for the two gears,
    /// then a 16-bit DirectionSense at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct JoystickParams
	{
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 LowGearMaxVelocity;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 HighGearMaxVelocity;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 LowGearAcceleration;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 HighGearAcceleration;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 DirectionSense;
    }
    /// <summary>
    /// Twenty bytes: four 16-bit mode and polarity codes for two triggers, followed by a 12-byte
    /// reserved block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct KcubeIoTriggerParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Trigger1Mode;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Trigger1Polarity;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Trigger2Mode;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Trigger2Polarity;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] Reserved;
    }
    /// <summary>
    /// 34 bytes. Fields are not grouped by width: PresetPosition3 sits after the display settings
    /// at offset 26, JoystickSensitivity is at offset 30, and the 2 reserved bytes close the layout
    /// at offset 32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct KcubeMmiParams
    {
 	    [MarshalAs(UnmanagedType.U2)]
	    public UInt16 JoystickMode; 
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 JoystickMaxVelocity; 
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 JoystickAcceleration; 
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 JoystickDirectionSense; 
        [MarshalAs(UnmanagedType.I4)]
	    public Int32 PresetPosition1; 
        [MarshalAs(UnmanagedType.I4)]
	    public Int32 PresetPosition2; 
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 DisplayBrightness; 
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 DisplayTimeout; 
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 DisplayDimLevel; 
        [MarshalAs(UnmanagedType.I4)]
	    public Int32 PresetPosition3;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 JoystickSensitivity;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Reserved;
    }
    /// <summary>
    /// 44 bytes: the start positions are signed, the intervals, pulse counts, width and cycle count
    /// are unsigned, and all are 32-bit. Twelve reserved bytes begin at offset 32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct KcubePositionTriggerParams
    {
        [MarshalAs(UnmanagedType.I4)]
	    public Int32 ForwardStartPosition; 
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 ForwardInterval; 
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 ForwardNumberOfPulses; 
        [MarshalAs(UnmanagedType.I4)]
	    public Int32 ReverseStartPosition; 
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 ReverseInterval; 
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 ReverseNumberOfPulses; 
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 PulseWidth; 
        [MarshalAs(UnmanagedType.U4)]
	    public UInt32 NumberOfCycles;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] Reserved;
    }

    /// <summary>
    /// 28 bytes. KnobSensitivity is the only signed field, so it ranges from -32768 to 32767 while
    /// the three display fields range from 0 to 65535. A 20-byte reserved block starts at offset 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct LcdDisplayParams
    {
        [MarshalAs(UnmanagedType.I2)]
	    public Int16 KnobSensitivity; 
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 DisplayBrightness; 
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 DisplayTimeout; 
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 DisplayDimLevel; 

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
	    public byte[] Reserved;
    }

    /// <summary>
    /// 48 bytes. KnobMode is followed by three signed 32-bit motion values and JogStopMode at
    /// offset 14. Three preset positions sit at offsets 16, 20 and 24, then 20 reserved bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct LcdMoveParams
    {
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 KnobMode; 
        [MarshalAs(UnmanagedType.I4)]
    	public Int32 JogStepSize; 
        [MarshalAs(UnmanagedType.I4)]
    	public Int32 Acceleration; 
        [MarshalAs(UnmanagedType.I4)]
    	public Int32 MaxVelocity; 
        [MarshalAs(UnmanagedType.U2)]
    	public UInt16 JogStopMode; 
        /// <summary>
        /// An Int32[] with SizeConst = 3 occupies 12 bytes inline, three consecutive signed 32-bit
        /// values, not three bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    	public Int32[] PresetPosition;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    	public byte[] Reserved;
    }

    /// <summary>
    /// Fourteen bytes: two 16-bit hard-limit modes, signed 32-bit soft limits at offsets 4 and 8,
    /// and SoftwareLimitMode at offset 12.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct LimitSwitchParams
    {
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 ClockwiseHardLimitOperatingMode; 
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 CounterclockwiseHardLimitOperatingMode; 
        [MarshalAs(UnmanagedType.I4)]
        public Int32 ClockwiseSoftLimit; 
        [MarshalAs(UnmanagedType.I4)]
        public Int32 CounterclockwiseSoftLimit; 
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 SoftwareLimitMode;
    }

    /// <summary>
    /// Twelve bytes: four unsigned 16-bit values, then 4 reserved bytes at offset 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct MotorOutputParams
    {
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 ContinuousCurrentLimit;
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 EnergyLimit;
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 MotorLimit;
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 MotorBias;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
   	    public byte[] Reserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct MoveAbsoluteParams
    {
        [MarshalAs(UnmanagedType.I4)]
	    public Int32 AbsolutePosition;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct MoveRelativeParams
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 RelativeDistance;
    }

    /// <summary>
    /// The size depends on process bitness because of the IntPtr: 8 bytes in a 32-bit process and
    /// 12 in a 64-bit one. Data sits at offset 4 with no padding before it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct Notification
    {
        [MarshalAs(UnmanagedType.I4)] 
        public Int32 NotificationId;

        /// <summary>
        /// The marshaler copies only the pointer value. The bytes it points to have to be read
        /// separately, for example with Marshal.PtrToStructure, into whichever layout matches the
        /// notification.
        /// </summary>
        public System.IntPtr Data;	// A pointer to notification specific data. The size and content of the data is dependant on the particular notification.
    }

    /// <summary>
    /// 22 bytes. IntegralLimit and ErrorLimit are 32-bit while the other seven fields are 16-bit,
    /// so IntegralLimit spans offsets 4 to 7 and ErrorLimit spans 18 to 21.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PositionLoopParams
    {
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 Proportional;
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 Integral;
        [MarshalAs(UnmanagedType.U4)]
   	    public UInt32 IntegralLimit;
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 Derivative;
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 ServoCycles;
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 Scale;
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 VelocityFeedForward;
        [MarshalAs(UnmanagedType.U2)]
   	    public UInt16 AccelerationFeedForward;
        [MarshalAs(UnmanagedType.U4)]
   	    public UInt32 ErrorLimit;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PositionLoopParamsChangedNotificationData
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Scenario;
    }

    /// <summary>
    /// 24 bytes of alternating unsigned 16-bit deflections and signed 32-bit velocities. With Pack
    /// = 1 the velocities start at offsets 2, 8, 14 and 20, none of them aligned to four.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PotentiometerParams
    {
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 Deflection0;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Velocity1;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Deflection1;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Velocity2;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Deflection2;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Velocity3;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Deflection3;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Velocity4;
    }

    /// <summary>
    /// Four bytes: two unsigned 16-bit values at offsets 0 and 2.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PowerParams
    {
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 RestFactor;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 MoveFactor;
    }

    /// <summary>
    /// Ten bytes: a 16-bit Mode, an unsigned 32-bit Jerk at offset 2, and 4 reserved bytes at
    /// offset 6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct ProfileModeParams
    {
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 Mode;
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Jerk;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Reserved;
    }

    /// <summary>
    /// 68 bytes: two 16-bit values followed by a 64-byte inline Notes buffer at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct RichResponse
    {
        [MarshalAs(UnmanagedType.U2)]
	    public UInt16 MessageId;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] Notes;
    }

    /// <summary>
    /// The total size follows from the Value layout and SettingConstants.SettingNameArrayLength.
    /// CurrentValue starts at offset 2, right after the two single-byte fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Setting
    {
        /// <summary>
        /// CurrentValue, MinimumValue and MaximumValue are all embedded inline as the same Value
        /// struct, so the three share one layout.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public byte ValueType;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsValueSet;

        [MarshalAs(UnmanagedType.Struct)]
        public Value CurrentValue;

        [MarshalAs(UnmanagedType.U2)]
        public ushort ScaleType;

        [MarshalAs(UnmanagedType.U2)]
        public ushort UnitType;

        /// <summary>
        /// Uses the same length constant as SettingChangedNotificationData.settingName, so a name
        /// taken from a change notification fits the same buffer size as Setting.Name.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = SettingConstants.SettingNameArrayLength)]
        public byte[] Name;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] DisplayName;

        /// <summary>
        /// The flag fields are declared as byte with U1 so each takes exactly one byte. A plain
        /// bool field would marshal as a four-byte value by default and shift every later field.
        /// </summary>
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
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = SettingConstants.SettingNameArrayLength)]
        public byte[] settingName;
    }

    /// <summary>
    /// 72 bytes. PartNumber is a 16-byte buffer at offset 4, seven 32-bit fields fill offsets 20 to
    /// 47, GearboxRatio sits at 48, and 22 reserved bytes close the layout.
    /// </summary>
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

        /// <summary>
        /// Min and max positions are signed, while the acceleration, deceleration and velocity
        /// limits are unsigned.
        /// </summary>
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

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
        public byte[] Reserved;
    }

    /// <summary>
    /// Value begins at offset 5 because Id takes four bytes and ValueType one, so Pack = 1 leaves
    /// it unaligned.
    /// </summary>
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

    /// <summary>
    /// Count sits at offset 0 and the Ids pointer directly after it at offset 2, unaligned. The
    /// marshaler copies only the pointer, so reading the Count entries it refers to takes a
    /// separate step over unmanaged memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StatusItemChangedNotificationData
    {
        [MarshalAs(UnmanagedType.U2)]
        public ushort Count;

        public IntPtr Ids;
    }


    /// <summary>
    /// 34 bytes: a 16-bit LoopMode, five signed 32-bit loop values from offset 2, an unsigned
    /// 32-bit MicrostepsPerEncoderCount at offset 22, and 8 reserved bytes.
    /// </summary>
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

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Reserved;
    }

    /// <summary>
    /// Twelve bytes: Position and EncoderCount are both signed 32-bit, and StatusBits is an
    /// unsigned 32-bit word at offset 8.
    /// </summary>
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

    /// <summary>
    /// Ten bytes: three unsigned 16-bit values, then 4 reserved bytes at offset 6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TrackSettleParams
    {
        [MarshalAs(UnmanagedType.U2)]
        public ushort SettleTime;

        [MarshalAs(UnmanagedType.U2)]
        public ushort SettleWindow;

        [MarshalAs(UnmanagedType.U2)]
        public ushort TrackWindow;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Reserved;
    }

    /// <summary>
    /// A single byte. TriggerParamsForStepper below has the identical layout, so the same one-byte
    /// value marshals the same way through either.
    /// </summary>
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

    /// <summary>
    /// Twelve bytes. Velocity and MotorCurrent are signed 16-bit, so each is limited to -32768 to
    /// 32767, and StatusBits is a 32-bit word at offset 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct UniversalStatus
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Position;

        [MarshalAs(UnmanagedType.I2)]
        public Int16 Velocity;

        [MarshalAs(UnmanagedType.I2)]
        public Int16 MotorCurrent;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 StatusBits;
    }

    /// <summary>
    /// Twelve bytes: three unsigned 32-bit values at offsets 0, 4 and 8, so none of them can be
    /// negative.
    /// </summary>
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
