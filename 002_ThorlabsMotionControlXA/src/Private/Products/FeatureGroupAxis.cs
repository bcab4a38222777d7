/*
 * Declares internal interfaces, one per device group, and each lists the feature objects an
 * implementation must supply as get-only properties. None of the members carries logic. A class
 * implementing one of these interfaces supplies an object for every property. Code holding the
 * interface then reaches each capability, such as packet writing, status requests or moves,
 * through the matching property. Most feature types come from the DeviceFeatures namespace
 * imported above. The piezo-related groups also use types from XA.Piezo.DeviceFeatures, written
 * with a partial namespace prefix. The groups overlap heavily but differ in which features they
 * declare and sometimes in the property names they use.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Among the groups in this file, this one alone declares IDcPidParams. It shares
    /// IUniversalStatus only with ITbd001FeatureGroup and ILimitSwitchParamsSetter only with
    /// IKst201FeatureGroup. Unlike the two IKst groups, it has no IKcubeMmiLock member.
    /// </summary>
    internal interface IKdc101FeatureGroup
    {
        IConnectedProduct ConnectedProductFeature { get; }
        IDcPidParams DcPidParamsFeature { get; }
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IDisconnect DisconnectFeature { get; }
        IEnableState EnableStateFeature { get; }
        IEndOfMoveMessagesMode EndOfMoveMessagesModeFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        /// <summary>
        /// This property has no Feature suffix, unlike most of its neighbours. The same name
        /// appears in IKst101FeatureGroup, IKst201FeatureGroup, ILinearTranslationStageFeatureGroup
        /// and ITbd001FeatureGroup, so implementations must use exactly this name.
        /// </summary>
        IGeneralMoveParams GeneralMoveParams { get; }
        IHome HomeFeature { get; }
        IHomeParams HomeParamsFeature { get; }
        IIdentify IdentifyFeature { get; }
        IJogParams JogParamsFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        IKcubeMmiParams KcubeMmiParamsFeature { get; }
        IKcubePositionTriggerParams KcubePositionTriggerParamsFeature { get; }
        IKcubeIoTriggerParams KcubeIoTriggerParamsFeature { get; }
        /// <summary>
        /// Reading and writing limit switch parameters are separate features. This group declares
        /// both, while IKst101FeatureGroup, ILinearTranslationStageFeatureGroup and
        /// ITbd001FeatureGroup declare only the getter.
        /// </summary>
        ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature { get; }
        ILimitSwitchParamsSetter LimitSwitchParamsSetterFeature { get; }
        IMove MoveFeature { get; }
        IMoveAbsoluteParams MoveAbsoluteParamsFeature { get; }
        IMoveRelativeParams MoveRelativeParamsFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        /// <summary>
        /// IPacketReceived, IPacketWriter, ISettings, ILoadParams, INotificationSubscription,
        /// IFirmwareVersionInfo and IHardwareInfo are declared by every group in this file. The
        /// groups share no base interface, though, so code that wants these features generically
        /// must still accept each group type separately.
        /// </summary>
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        IPersistParams PersistParamsFeature { get; }
        IPositionCounter PositionCounterFeature { get; }
        IRestoreFactoryDefaults RestoreFactoryDefaultsFeature { get; }
        IRichResponse RichResponseFeature { get; }
        /// <summary>
        /// The status mode feature is named SetStatusModeFeature here and in the other motion
        /// groups, but StatusModeFeature in IKpc101FeatureGroup. Code written against one group's
        /// property name will therefore not compile against the other.
        /// </summary>
        IStatusMode SetStatusModeFeature { get; }
        ISettings SettingsFeature { get; }
        IStatusItems StatusItemFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
        IStop StopFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        IUniversalStatus UniversalStatusFeature { get; }
        IUniversalStatusBits UniversalStatusBitsFeature { get; }
        IVelocityParams VelocityParamsFeature { get; }
    }

    /// <summary>
    /// Mixes shared features with piezo types from XA.Piezo.DeviceFeatures. The partial XA. prefix
    /// resolves through the enclosing Thorlabs.MotionControl namespace, not through this file's
    /// using directive. The group has no move, home, stop or velocity members. Position access
    /// instead goes through the piezo IPosition, IPositionControlMode, IPositionLoopParams,
    /// IMaxTravel and IZero types.
    /// </summary>
    internal interface IKpc101FeatureGroup
    {
        /// <summary>
        /// This property is named ConnectedProduct, without the Feature suffix that every other
        /// group declaring IConnectedProduct uses.
        /// </summary>
        IConnectedProduct ConnectedProduct { get; }
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IDisconnect DisconnectFeature { get; }
        IEnableState EnableStateFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        IIdentify IdentifyFeature { get; }
        /// <summary>
        /// The IO settings, MMI parameters and IO trigger parameters here are the piezo Kpc types,
        /// not the IKcubeMmiParams and IKcubeIoTriggerParams declared by the motion groups.
        /// IKcubeMmiLock, however, is the shared type.
        /// </summary>
        XA.Piezo.DeviceFeatures.IKpcIoSettingsParams KpcIoSettingsParamsFeature { get; }
        IKcubeMmiLock KcubeMmiLockFeature { get; }
        XA.Piezo.DeviceFeatures.IKpcMmiParams KpcMmiParamsFeature { get; }
        XA.Piezo.DeviceFeatures.IKpcIoTriggerParams KpcIoTriggerParamsFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        XA.Piezo.DeviceFeatures.IMaxTravel MaxTravelFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        XA.Piezo.DeviceFeatures.IOutputVoltage OutputVoltageFeature { get; }
        /// <summary>
        /// This property also lacks the Feature suffix, so implementations must match the name
        /// exactly as written.
        /// </summary>
        XA.Piezo.DeviceFeatures.IOutputVoltageControlSourceParams OutputVoltageControlSourceParams { get; }
        XA.Piezo.DeviceFeatures.IOutputWaveform OutputWaveformFeature { get; }
        /// <summary>
        /// For waveform parameters only a getter feature is declared, here and in
        /// IKpz101FeatureGroup.
        /// </summary>
        XA.Piezo.DeviceFeatures.IOutputWaveformParamsGetter OutputWaveformParamsGetterFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        IPersistParams PersistParamsFeature { get; }
        XA.Piezo.DeviceFeatures.IPiezoStatus PiezoStatusFeature { get; }
        XA.Piezo.DeviceFeatures.IPiezoStatusBits PiezoStatusBitsFeature { get; }
        /// <summary>
        /// This is the piezo IPositionLoopParams. ITbd001FeatureGroup declares an unqualified
        /// IPositionLoopParams, which resolves by ordinary name lookup rather than to this
        /// explicitly qualified type.
        /// </summary>
        XA.Piezo.DeviceFeatures.IPositionLoopParams PositionLoopParamsFeature { get; }
        XA.Piezo.DeviceFeatures.IPosition PositionFeature { get; }
        XA.Piezo.DeviceFeatures.IPositionControlMode PositionControlModeFeature { get; }
        IRestoreFactoryDefaults RestoreFactoryDefaultsFeature { get; }
        IRichResponse RichResponseFeature { get; }
        ISettings SettingsFeature { get; }
        IStatusItems StatusItemFeature { get; }
        IStatusMode StatusModeFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        XA.Piezo.DeviceFeatures.IZero ZeroFeature { get; }
    }

    /// <summary>
    /// Declares 15 properties. They cover identification, firmware and hardware info, parameter
    /// loading, notifications, packet sending and receiving, waveform output and piezo status. The
    /// group has no enable, persist, restore-defaults, status-mode or connected-product member, so
    /// code holding this interface cannot reach those features through it.
    /// </summary>
    internal interface IKpz101FeatureGroup
    {
        IDisconnect DisconnectFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        IIdentify IdentifyFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        XA.Piezo.DeviceFeatures.IOutputWaveform OutputWaveformFeature { get; }
        XA.Piezo.DeviceFeatures.IOutputWaveformParamsGetter OutputWaveformParamsGetterFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        XA.Piezo.DeviceFeatures.IPiezoStatus PiezoStatusFeature { get; }
        IRichResponse RichResponseFeature { get; }
        ISettings SettingsFeature { get; }
        IStatusItems StatusItemFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
    }

    /// <summary>
    /// Compared with IKdc101FeatureGroup, this group drops IDcPidParams, IUniversalStatus,
    /// IRichResponse and the limit switch setter. In their place it adds IBowIndex,
    /// IEncoderCounter, IPowerParams, IStepperStatus and IKcubeMmiLock.
    /// </summary>
    internal interface IKst101FeatureGroup
    {
        IBowIndex BowIndexFeature { get; }
        IConnectedProduct ConnectedProductFeature { get; }
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IDisconnect DisconnectFeature { get; }
        IEnableState EnableStateFeature { get; }
        IEncoderCounter EncoderCounterFeature { get; }
        IEndOfMoveMessagesMode EndOfMoveMessagesModeFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        IGeneralMoveParams GeneralMoveParams { get; }
        IHome HomeFeature { get; }
        IHomeParams HomeParamsFeature { get; }
        IIdentify IdentifyFeature { get; }
        IJogParams JogParamsFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        IKcubeMmiLock KcubeMmiLockFeature { get; }
        IKcubeIoTriggerParams KcubeIoTriggerParamsFeature { get; }
        IKcubeMmiParams KcubeMmiParamsFeature { get; }
        IKcubePositionTriggerParams KcubePositionTriggerParamsFeature { get; }
        ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature { get; }
        IMove MoveFeature { get; }
        IMoveAbsoluteParams MoveAbsoluteParamsFeature { get; }
        IMoveRelativeParams MoveRelativeParamsFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        IPersistParams PersistParamsFeature { get; }
        IPositionCounter PositionCounterFeature { get; }
        IPowerParams PowerParamsFeature { get; }
        IRestoreFactoryDefaults RestoreFactoryDefaultsFeature { get; }
        IStatusMode SetStatusModeFeature { get; }
        ISettings SettingsFeature { get; }
        IStatusItems StatusItemFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
        IStop StopFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        IStepperStatus StepperStatusFeature { get; }
        IUniversalStatusBits UniversalStatusBitsFeature { get; }
        IVelocityParams VelocityParamsFeature { get; }
    }

    /// <summary>
    /// Declares the same 39 properties as IKst101FeatureGroup plus ILimitSwitchParamsSetter, 40 in
    /// all. The slightly different member order has no effect on an interface.
    /// </summary>
    internal interface IKst201FeatureGroup
    {
        IBowIndex BowIndexFeature { get; }
        IConnectedProduct ConnectedProductFeature { get; }
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IDisconnect DisconnectFeature { get; }
        IEnableState EnableStateFeature { get; }
        IEncoderCounter EncoderCounterFeature { get; }
        IEndOfMoveMessagesMode EndOfMoveMessagesModeFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        IGeneralMoveParams GeneralMoveParams { get; }
        IHome HomeFeature { get; }
        IHomeParams HomeParamsFeature { get; }
        IIdentify IdentifyFeature { get; }
        IJogParams JogParamsFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        IKcubeIoTriggerParams KcubeIoTriggerParamsFeature { get; }
        IKcubeMmiLock KcubeMmiLockFeature { get; }
        IKcubeMmiParams KcubeMmiParamsFeature { get; }
        IKcubePositionTriggerParams KcubePositionTriggerParamsFeature { get; }
        ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature { get; }
        ILimitSwitchParamsSetter LimitSwitchParamsSetterFeature { get; }
        IMove MoveFeature { get; }
        IMoveAbsoluteParams MoveAbsoluteParamsFeature { get; }
        IMoveRelativeParams MoveRelativeParamsFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        IPersistParams PersistParamsFeature { get; }
        IPositionCounter PositionCounterFeature { get; }
        IPowerParams PowerParamsFeature { get; }
        IRestoreFactoryDefaults RestoreFactoryDefaultsFeature { get; }
        IStatusMode SetStatusModeFeature { get; }
        ISettings SettingsFeature { get; }
        IStatusItems StatusItemFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
        IStop StopFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        IStepperStatus StepperStatusFeature { get; }
        IUniversalStatusBits UniversalStatusBitsFeature { get; }
        IVelocityParams VelocityParamsFeature { get; }
    }

    /// <summary>
    /// This is the only group in this file declaring IButtonParams, ICalibration and
    /// IPotentiometerParams. It has no IRichResponse, IRestoreFactoryDefaults or
    /// IDigitalOutputStates member, although most other motion groups here declare those.
    /// </summary>
    internal interface ILinearTranslationStageFeatureGroup
    {
        IButtonParams ButtonParamsFeature { get; }
        ICalibration CalibrationFeature { get; }
        IConnectedProduct ConnectedProductFeature { get; }
        IDisconnect DisconnectFeature { get; }
        IEnableState EnableStateFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        IGeneralMoveParams GeneralMoveParams { get; }
        IHome HomeFeature { get; }
        IHomeParams HomeParamsFeature { get; }
        IIdentify IdentifyFeature { get; }
        IJogParams JogParamsFeature { get; }
        /// <summary>
        /// This group can read limit switch parameters but declares no feature for writing them.
        /// </summary>
        ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        IMove MoveFeature { get; }
        IMoveAbsoluteParams MoveAbsoluteParamsFeature { get; }
        IMoveRelativeParams MoveRelativeParamsFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        IPersistParams PersistParamsFeature { get; }
        IPotentiometerParams PotentiometerParamsFeature { get; }
        IStatusMode SetStatusModeFeature { get; }
        ISettings SettingsFeature { get; }
        IStatusItems StatusItemFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
        IStop StopFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        IStepperStatus StepperStatusFeature { get; }
        IUniversalStatusBits UniversalStatusBitsFeature { get; }
        IVelocityParams VelocityParamsFeature { get; }
    }

    /// <summary>
    /// Unlike every other group in this file, this one declares no IDisconnect property. It alone
    /// declares ICurrentLoopParams, IJoystickParams, IMotorOutputParams, IProfileModeParams,
    /// IStageAxisParams, ITrackSettleParams and ITriggerParamsForDcBrushless. It has no
    /// IKcube-prefixed members.
    /// </summary>
    internal interface ITbd001FeatureGroup
    {
        IConnectedProduct ConnectedProductFeature { get; }
        ICurrentLoopParams CurrentLoopParamsFeature { get; }
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IEnableState EnableStateFeature { get; }
        IGeneralMoveParams GeneralMoveParams { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        IHome HomeFeature { get; }
        IHomeParams HomeParamsFeature { get; }
        IIdentify IdentifyFeature { get; }
        IJogParams JogParamsFeature { get; }
        IJoystickParams JoystickParamsFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature { get; }
        IMotorOutputParams MotorOutputParamsFeature { get; }
        IMove MoveFeature { get; }
        IMoveAbsoluteParams MoveAbsoluteParamsFeature { get; }
        IMoveRelativeParams MoveRelativeParamsFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        IPersistParams PersistParamsFeature { get; }
        IPositionCounter PositionCounterFeature { get; }
        /// <summary>
        /// This name is unqualified, so it resolves through this file's namespaces and using
        /// directive. It is not the XA.Piezo.DeviceFeatures.IPositionLoopParams that
        /// IKpc101FeatureGroup names explicitly.
        /// </summary>
        IPositionLoopParams PositionLoopParamsFeature { get; }
        IProfileModeParams ProfileModeParamsFeature { get; }
        IRestoreFactoryDefaults RestoreFactoryDefaultsFeature { get; }
        IRichResponse RichResponseFeature { get; }
        IStatusMode SetStatusModeFeature { get; }
        ISettings SettingsFeature { get; }
        IStatusItems StatusItemFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
        IStop StopFeature { get; }
        IStageAxisParams StageAxisParamsFeature { get; }
        ITrackSettleParams TrackSettleParamsFeature { get; }
        ITriggerParamsForDcBrushless TriggerParamsForDcBrushlessFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        IUniversalStatus UniversalStatusFeature { get; }
        IUniversalStatusBits UniversalStatusBitsFeature { get; }
        IVelocityParams VelocityParamsFeature { get; }
    }

    /// <summary>
    /// Has no motion, status-request or unit-conversion members, and declares 13 properties. Beyond
    /// the shared packet, notification, settings, load and persist features, it declares
    /// IDigitalInputStates and IRackBayOccupiedState, which no other group here declares.
    /// </summary>
    internal interface Ibsc20xFeatureGroup
    {
        IDigitalInputStates DigitalInputStatesFeature { get; }
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IDisconnect DisconnectFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        /// <summary>
        /// Identification here uses IRackIdentify, not the IIdentify declared by the other groups.
        /// </summary>
        IRackIdentify RackIdentifyFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        IPersistParams PersistParamsFeature { get; }
        IRackBayOccupiedState RackBayOccupiedStateFeature { get; }
        ISettings SettingsFeature { get; }
    }
}
