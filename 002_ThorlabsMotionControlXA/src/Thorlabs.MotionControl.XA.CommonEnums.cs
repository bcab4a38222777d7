using System;

namespace Thorlabs.MotionControl.XA
{
    public enum AnalogMonitorMotorChannel
    {
        /// <summary>
        /// Channel numbering starts at 1, not 0.
        /// </summary>
        Channel1 = 1,
        Channel2 = 2
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum AnalogMonitorNumber
    {
        /// <summary>
        /// Monitor numbering starts at 1, not 0.
        /// </summary>
        Monitor1 = 1,
        Monitor2 = 2
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum AnalogMonitorSystemVariable
    {
        PositionError = 1,
        Position = 2,
        MotorCurrentPhaseA = 3,
        MotorCurrentPhaseB = 4,
        MotorCurrentPhaseC = 5,
        MotorCurrent = 6
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum AuxIoPortMode
    {
        SoftwareControlled = 1, //!< Software controls the Auxiliary IO port state.
        EncoderOutput = 2 //!< The encoder controls the Auxiliary IO port state.
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum AuxIoPortNumber
    {
        Port1 = 1, //!< Port 1
        Port2 = 2, //!< Port 2
        /// <summary>
        /// The port values are single bits (1, 2, 4), not a running count, so Port3 is 4.
        /// </summary>
        Port3 = 4 //!< Port 3
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum BowIndex
    {
        /// <summary>
        /// 0 selects the trapezoidal profile, and 1–18 select the S-curve variants.
        /// </summary>
        Trapezoidal = 0, //!< Acceleration profile is trapezoidal.
        SCurve1 = 1, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve2 = 2, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve3 = 3, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve4 = 4, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve5 = 5, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve6 = 6, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve7 = 7, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve8 = 8, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve9 = 9, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve10 = 10, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve11 = 11, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve12 = 12, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve13 = 13, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve14 = 14, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve15 = 15, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve16 = 16, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve17 = 17, //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
        SCurve18 = 18 //!< Acceleration profile takes the form of an S-Curve similar to a semi-sinusoid. 
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum ButtonMode
    {
        Jogs = 1,
        PresetPosition = 2
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Byte-backed so the value matches a single native byte.
    /// </summary>
    public enum CalibrationState : byte
    {
        Unknown = 0,
        FileNotPresent = 1,
        Active = 2,
        Inactive = 3
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum ConnectedProductAxis
    {
        /// <summary>
        /// The axis has not been discovered yet.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// For actuators.
        /// </summary>
        Single = 1,
        /// <summary>
        /// Rotary stage.
        /// </summary>
        Rotary = 2,
        /// <summary>
        /// Linear stage - x axis.
        /// </summary>
        X = 3,
        /// <summary>
        /// Linear stage - y axis.
        /// </summary>
        Y = 4,
        /// <summary>
        /// Linear stage - z axis.
        /// </summary>
        Z = 5,
        /// <summary>
        /// Linear stage - pitch axis.
        /// </summary>
        Pitch = 6,
        /// <summary>
        /// Linear stage - roll axis.
        /// </summary>
        Roll = 7,
        /// <summary>
        /// Linear stage - yaw axis.
        /// </summary>
        Yaw = 8,
        /// <summary>
        /// A stage configured with the goniometer axes - these manipulate the orientation of the
        /// whole stage.
        /// </summary>
        Goniometer = 9
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum ConnectedProductMovement
    {
        /// <summary>
        /// The movement type has not been discovered yet.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Linear actuators
        /// </summary>
        Linear = 1,
        /// <summary>
        /// Rotary stages that can turn a full 360 degrees.
        /// </summary>
        RotaryContinuous = 2,
        /// <summary>
        /// Rotary stages that are capable of moving within a fixed range.
        /// </summary>
        RotaryFixedRange = 3
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum CurrentLoopPhase
    {
        PhaseA = 0, //!< One phase
        PhaseB = 1, //!< One phase
        PhaseAB = 2 //!< Both phases simultaneously
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum CurrentLoopScenario
    {
        Single = 0, //!< To calculate the PID filter output
        Normal = 1, //!< Normally scenario
        Settled = 2 //!< Settled scenario
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Each filter is one bit, so filters can be combined. All is 1|2|4|8 = 15.
    /// </summary>
    [Flags]
    public enum DcPidUpdateFilters
    {
        None = 0,
        IntegralLimit = 1,
        Derivative = 2,
        Integral = 4,
        Proportional = 8,
        All = 15
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum DeviceFamily
    {
        ThorlabsMotionControl = 0
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Byte-backed to match the native change code.
    /// </summary>
    public enum DeviceListChange : byte
    {
        Added = 0,
        Removed = 1
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// The type of the device.
    /// </summary>
    public enum DeviceType : long
    {
        /// <summary>
        /// The device type bbd30xbase.
        /// </summary>
        Bbd30xBaseUnit = 0L,
        /// <summary>
        /// The device type bbd30xl.
        /// </summary>
        Bbd30xLogicalChannel = 1L,
        /// <summary>
	    /// The device type bpc301.
	    /// </summary>
	    Bpc301 = 2L,
        /// <summary>
        /// The device type bpc30xbase.
        /// </summary>
        Bpc30xBaseUnit = 3L,
        /// <summary>
        /// The device type bpc30xl.
        /// </summary>
        Bpc30xLogicalChannel = 4L,
        /// <summary>
	    /// The device type bsc20xbase.
	    /// </summary>
	    Bsc20xBaseUnit = 5L,
        /// <summary>
        /// The device type bsc20xl.
        /// </summary>
        Bsc20xLogicalChannel = 6L,
        /// <summary>
	    /// The device type kbd101.
	    /// </summary>
	    Kbd101 = 7L,
        /// <summary>
	    /// The device type kdc101.
	    /// </summary>
	    Kdc101 = 8L,
        /// <summary>
        /// The device type kpz101.
        /// </summary>
        Kpz101 = 9L,
        /// <summary>
	    /// The device type kst101.
	    /// </summary>
	    Kst101 = 10L,
        /// <summary>
	    /// The device type kst201.
	    /// </summary>
	    Kst201 = 11L,
        /// <summary>
        /// The device type tbd001.
        /// </summary>
        Tbd001 = 12L,
        /// <summary>
	    /// The device type lineartranstaion stage.
	    /// </summary>
	    LinearTranslationStage = 13L,
        /// <summary>
	    /// The device type bsc20xv4l.
	    /// </summary>
	    Bsc20xv4LogicalChannel = 14L,
        /// <summary>
        /// The device type bsc201.
        /// </summary>
        Bsc201 = 15L,
        /// <summary>
	    /// The device type bsc201v4.
	    /// </summary>
	    Bsc201v4 = 16L,
        /// <summary>
	    /// The device type kpc101.
	    /// </summary>
	    Kpc101 = 17L
    }
}

namespace Thorlabs.MotionControl.XA
{
    [Flags]
    public enum DigitalInputStates : long
    {
        InputNoneSet = 0x0,
        Input1Set = 0x1,
        Input2Set = 0x2,
        Input3Set = 0x4,
        Input4Set = 0x8,
        /// <summary>
        /// InputNoneSet is 0 and adds nothing, so InputAllSet equals 0xF.
        /// </summary>
        InputAllSet = InputNoneSet | Input1Set | Input2Set | Input3Set | Input4Set
    }
}

namespace Thorlabs.MotionControl.XA
{
    [Flags]
    public enum DigitalOutputStates : byte
    {
        OutputNoneSet = 0x0,
        Output1Set = 0x1,
        Output2Set = 0x2,
        Output3Set = 0x4,
        Output4Set = 0x8,
        /// <summary>
        /// OutputAllSet = 0x1|0x2|0x4|0x8 = 0xF.
        /// </summary>
        OutputAllSet = Output1Set | Output2Set | Output3Set | Output4Set
    }
}

namespace Thorlabs.MotionControl.XA
{
    //!< Possible enable states for the Ethernet and USB enable support.
    public enum EnableState : byte
    {
        /// <summary>
        /// The named values start at 1, and 0 has no name.
        /// </summary>
        Enabled = 1, //!< For Ethernet support, communications are enabled.
        Disabled = 2 //!< For USB support, communications are disabled.
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Possible enable states for supported devices to send end of move messages automatically.
    /// </summary>
    public enum EndOfMoveMessageMode : byte
    {
        /// <summary>
        /// When a device completes a move the message will be sent automatically.
        /// </summary>
        Enabled = 1,
        /// <summary>
        /// When a device completes a move the message will NOT be sent automatically.
        /// </summary>
        Disabled = 2
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum HardLimitOperatingModes
    {
        SwitchIgnored = 1, //!< Clockwise and anticlockwise limit switches ignored.
        SwitchContactMakes = 2, //!< Clockwise and anticlockwise limit switches make on contact.
        SwitchContactBreaks = 3, //!< Clockwise and anticlockwise limit switches break on contact.
        SwitchContactMakesWhenHoming = 4, //!< Clockwise and anticlockwise limit switches use make on contact when homing.
        SwitchContactBreaksWhenHoming = 5, //!< Clockwise and anticlockwise limit switches use break on contact when homing.
        SwitchUseIndexMarkForHoming = 6, //!< Clockwise and anticlockwise limit switches make on contact, use index mark for homing.
        /// <summary>
        /// 128 lies apart from the mode values 1–6.
        /// </summary>
        SwitchesSwapped = 128 //!< Clockwise and anticlockwise switches swapped.
    }
}

namespace Thorlabs.MotionControl.XA
{
    [Flags]
    public enum HomeDirection
    {
        /// <summary>
        /// The directions are single bits.
        /// </summary>
        Forward = 0x1,
        Reverse = 0x2
    }
}

namespace Thorlabs.MotionControl.XA
{
    [Flags]
    public enum HomeLimitSwitches
    {
        /// <summary>
        /// The values are single bits, Reverse 1 and Forward 4. Value 2 is not named here.
        /// </summary>
        Reverse = 0x1,
        Forward = 0x4
    }
}

namespace Thorlabs.MotionControl.XA
{
    public interface IDevice : IDisposable
    {
        /// <summary>
        /// Performs the close operation for the device.
        /// </summary>
        /// <exception cref="ThorlabsException">The TLMC_close native function returned an error code.</exception>
        void Close();

        /// <summary>
        /// The device ID.
        /// </summary>
        String DeviceId { get; }

        /// <summary>
        /// The device family.
        /// </summary>
        DeviceFamily DeviceFamily { get; }

        /// <summary>
        /// Returns an empty string if set on the DeviceInfo object, this device has no parent.
        /// If not empty, returns the Id of the containing device.
        /// </summary>
        String ParentDeviceId { get; }

        /// <summary>
        /// The device part number.
        /// </summary>
        String PartNumber { get; }

        /// <summary>
        /// The device transport.
        /// </summary>
        String Transport { get; }

        /// <summary>
        /// The code for the type of this device.
        /// </summary>
        DeviceType DeviceType { get; }

        /// <summary>
        /// The short description of the device type
        /// </summary>
        String DeviceTypeDescription { get; }
    }
}

namespace Thorlabs.MotionControl.XA
{
    public interface IDeviceList
    {
        /// <summary>
        ///  Provides a list of currently available devices. This includes non-device items that can
        ///  appear on the PC, such as network interfaces. Non-device items will have a device type
        ///  of zero.
        /// </summary>
        /// <returns>A generics list of DeviceInfo objects.</returns>
        /// <exception cref="ThorlabsException">The TLMC_GetDeviceList native function returned an error code.</exception>
        System.Collections.Generic.IList<DeviceInfo> GetDeviceList();
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Provides an interface to a DeviceFeature that allows unit conversion to be performed.
    /// </summary>
    public interface IUnitConverter
    {
        /// <summary>
        /// Converts a value from a device value to a physical value
        /// </summary>
        /// <param name="scaleType">Specifies the scale type for the conversion.</param>
        /// <param name="deviceValue">The device value to be converted.</param>
        /// <returns>A UnitConversionResult containing a double value specifying the physical value based
        /// on the device value and the unit that the physical value is based on.</returns>
        /// <exception cref="ThorlabsException">The TLMC_ConvertFromDeviceToPhysical native function
        /// returned an error code.</exception>
        UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue);

        /// <summary>
        /// Converts a value from a physical value to a device value
        /// </summary>
        /// <param name="scaleType">Specifies the scale type for the conversion.</param>
        /// <param name="unit">Specifies the unit type that the physicalValue is based on.</param>
        /// <param name="physicalValue">The physical value to be converted.</param>
        /// <returns>A long value containing the converted physical value as a device value.</returns>
        /// <exception cref="ThorlabsException">The TLMC_ConvertFromPhysicalToDevice native function returned
        /// an error code.</exception>
        long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue);

        /// <summary>
        /// Gets the preferred Unit for the given scale type and device.
        /// In the case of the following devices a Custom unit is defined and can be returned as the 
        /// preferred physical unit:
        /// Two Ch piezo nano drivers: BPC30X
        /// Four Ch piezo nano drivers: KPZ101, TBD001
        /// Z825B using the Custom unit to define the distance between anti-backlash positions
        /// </summary>
        /// <param name="scaleType"></param>
        /// <returns></returns>
        /// <exception cref="ThorlabsException">The TLMC_ConvertFromPhysicalToDevice native function returned
        /// an error code.</exception>
        Unit GetPreferredPhysicalUnit(ScaleType scaleType);
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum IoPortMode
    {
        DigitalInput = 0x0, //!< Generic digital input.
        DigitalOutput = 0x1, //!< Generic digital output.
        AnalogOutput = 0x2 //!< Generic analogue output.
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Identifies the number of a physical display bar on the LED tower.</summary>
    public enum IoPortNumber
    {
        Port1 = 1, //!< The first port on the LED tower.
        Port2 = 2, //!< The second port on the LED tower.
        Port3 = 3 //!< The third port on the LED tower.
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum IoPortSource
    {
        Software = 0x0, //!< Software controls the IO port state.
        Channel1 = 0x1, //!< Channel 1 controls the IO port state.
        Channel2 = 0x2, //!< Channel 2 controls the IO port state.
        Channel3 = 0x3 //!< Channel 3 controls the IO port state.
    }
}

namespace Thorlabs.MotionControl.XA
{
    //!< Possible enable states for the Position Trigger Control.
    public enum IoPositionTriggerEnableState : byte
    {
        TriggerArmed = 1, //!< Triggering is enabled.
        TriggerCanceled = 2 //!< Triggering is disabled.
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum IoTriggerInMode
    {
        Disabled = 0,
        GeneralPurpose = 1,
        TriggersRelativeMove = 2,
        TriggersAbsoluteMove = 3,
        TriggersHomeMove = 4
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// This enum is used in conjunction with the <see cref="ConfiguredIoSettings"/> to determine which TRIG-IN port a <see cref="IoTriggerInSource"/> is assigned.
    /// num_trig_outs/In the key above will either be 1 or 2, depending on the device(bsc201/203, tdc001 or tsc001)
    /// used. DOS based UPB commands for triggering appear to be using the "physical" port number on the back of the
    /// device, so the XA version of this enum matches that idea, but will need to be used with caution. Those
    /// porting from UPB to XA should be aware of the fact that their XA code may be going through an additional
    /// mapping process and might need to switch Bnc_1 to Bnc_2 for it to behave the same way as UPB based code.
    /// </summary>
    public enum IoTriggerInSource
    {
        /// <summary>
        /// Values follow the physical BNC port number, and Software is 0.
        /// </summary>
        Software = 0x0,
        BNC1 = 0x1,
        BNC2 = 0x2,
        BNC3 = 0x3
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum IoTriggerOutMode
    {
        /// <summary>
        /// The values start at 10 and match the output values 10–15 of KcubeIoTriggerMode. The
        /// limit modes extend this up to 18.
        /// </summary>
        GeneralPurpose = 10,
        ActiveDuringMotion = 11,
        ActiveAtMaxVelocity = 12,
        PulsedInForwardDirection = 13,
        PulsedInReverseDirection = 14,
        PulsedInBothDirections = 15,
        ActiveAtForwardLimit = 16,
        ActiveAtReverseLimit = 17,
        ActiveAtBothLimits = 18
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum IoTriggerPolarity
    {
        ActiveIsLogicHigh = 1,
        ActiveIsLogicLow = 2
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum JogMode
    {
        Continuous = 1,
        SingleStep = 2
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum JogStopMode
    {
        Immediate = 1, //!< Jog stops immediately using maximum deceleration.
        Profiled = 2 //!< Jog stops using current velocity profile
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum JoystickDirectionSense
    {
        Positive = 1, //!< Move forward for positive input, reverse for negative input.
        Negative = 2 //!< Move forward for negative input, reverse for positive input.
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum KcubeIoTriggerMode
    {
        /// <summary>
        /// The input values 0–4 match IoTriggerInMode, and the output values 10–15 match
        /// IoTriggerOutMode.
        /// </summary>
        Disabled = 0,
        GeneralPurposeInput = 1,
        InputTriggersRelativeMove = 2,
        InputTriggersAbsoluteMove = 3,
        InputTriggersHomeMove = 4,
        GeneralPurposeOutput = 10,
        OutputActiveDuringMotion = 11,
        OutputActiveAtMaxVelocity = 12,
        OutputPulsedInForwardDirection = 13,
        OutputPulsedInReverseDirection = 14,
        OutputPulsedInBothDirections = 15
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum KcubeIoTriggerPolarity
    {
        ActiveIsLogicHigh = 1,
        ActiveIsLogicLow = 2
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum KcubeMmiJoystickDirectionSense
    {
        Disabled = 0,
        Normal = 1,
        Inverted = 2
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum KcubeMmiJoystickGear
    {
        High = 1,
        Medium = 2,
        Low = 3
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum KcubeMmiJoystickMode
    {
        ControlsVelocity = 1,
        Jogs = 2,
        GoesToPosition = 3
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum KcubeMmiLockState : byte
    {
        KcubeMmiLocked = 1, //!< KCubeMmi is Locked. Does not respond to user MMI.
        KcubeMmiUnlocked = 2 //!< KCubeMmi is Unlocked. Responds to user MMI.
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum LcdKnobMode
    {
        Velocity = 1,
        Jog = 2
    }
}

namespace Thorlabs.MotionControl.XA
{
    public enum LogLevel
    {
        /// <summary>
        /// Levels start at 2, and a higher number means a less severe event.
        /// </summary>
        Critical = 2, //!< For critical events.
        Error = 3, //!< For error conditions.
        Warning = 4, //!< For warnings.
        Information = 5 //!< For informational events.
    }
}
