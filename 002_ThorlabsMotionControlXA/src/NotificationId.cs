/*
 * Names each kind of changed device data that a notification can report.
 */
namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Every member has an explicit value, and they run without gaps from 0 to 62, so adding a name
    /// does not shift the numbers of the others.
    /// </summary>
    public enum NotificationId
    {
        /// <summary>
        /// Values 0 to 49 follow alphabetical order and mostly match a Get/Set feature interface,
        /// for example LimitSwitchParamsChanged for ILimitSwitchParams.
        /// </summary>
        AnalogMonitorConfigurationParamsChanged = 0,
        AuxIoPortModeChanged = 1,
        AuxIoSoftwareStatesChanged = 2,
        BowIndexChanged = 3,
        CurrentLoopParamsChanged = 4,
        DcPidParamsChanged = 5,
        DigitalInputsChanged = 6,
        DigitalOutputsChanged = 7,
        EncoderCounterChanged = 8,
        GeneralMoveParamsChanged = 9,
        HardwareInfoChanged = 10,
        HomeParamsChanged = 11,
        IoConfigurationParamsChanged = 12,
        IoPositionTriggerEnableStateChanged = 13,
        IoTriggerParamsChanged = 14,
        JogParamsChanged = 15,
        JoystickParamsChanged = 16,
        KcubeIoTriggerParamsChanged = 17,
        KcubeMmiLockStateChanged = 18,
        KcubeMmiParamsChanged = 19,
        KcubePositionTriggerParamsChanged = 20,
        LcdDisplayParamsChanged = 21,
        LcdMoveParamsChanged = 22,
        LimitSwitchParamsChanged = 23,
        MotorOutputParamsChanged = 24,
        MoveAbsoluteParamsChanged = 25,
        MoveRelativeParamsChanged = 26,
        PiezoMaxOutputVoltageParamsChanged = 27,
        PiezoMaxTravelChanged = 28,
        PiezoOutputVoltageChanged = 29,
        PiezoOutputVoltageControlSourceChanged = 30,
        PiezoOutputWaveformParamsChanged = 31,
        PiezoPositionChanged = 32,
        PiezoPositionControlModeChanged = 33,
        PiezoPositionLoopParamsChanged = 34,
        PiezoSlewRateParamsChanged = 35,
        PiezoStatusChanged = 36,
        PiezoStatusBitsChanged = 37,
        PositionCounterChanged = 38,
        PositionLoopParamsChanged = 39,
        PowerParamsChanged = 40,
        ProfileModeParamsChanged = 41,
        RichResponseChanged = 42,
        StageAxisParamsChanged = 43,
        StepperStatusChanged = 44,
        TrackSettleParamsChanged = 45,
        TriggerParamsForDcBrushlessChanged = 46,
        UniversalStatusChanged = 47,
        UniversalStatusBitsChanged = 48,
        VelocityParamsChanged = 49,
        /// <summary>
        /// From 50 on, new kinds take the next free number rather than their alphabetical place; a
        /// new member would take 63.
        /// </summary>
        StatusItemChanged = 50,
        SettingItemChanged = 51,
        ConnectedProductChanged = 52,
        StepperLoopParamsChanged = 53,
        AdcInputsChanged = 54,
        TriggerParamsForStepperChanged = 55,
        ResponseChanged = 56,
        ButtonParamsChanged = 57,
        PotentiometerParamsChanged = 58,
        CalibrationStateChanged = 59,
        PiezoKpcIoSettingsChanged = 60,
        PiezoKpcIoTriggerParamsChanged = 61,
        PiezoKpcMmiParamsChanged = 62
    }
}
