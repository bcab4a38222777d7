/*
 * Lists, as read-only properties, the feature objects one logical channel must supply: moving,
 * homing, jogging and stopping, the parameter sets that tune motion, status reporting, and packet
 * input and output. It declares no DisconnectFeature and no rack members; those live on
 * IBbd30xFeatureGroup, so connection-wide actions go through the hub group. Feature types such as
 * ILoadParams, IPersistParams, ISettings and the packet features appear in both groups, so each
 * level must be given its own.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

// ReSharper disable once CheckNamespace
namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Allows retrieval of a subset of the features available to a <see cref="IBbd30xLogicalChannel" />.
    /// </summary>
    internal interface IBbd30xLogicalChannelFeatureGroup
    {
        IConnectedProduct ConnectedProductFeature { get; }
        ICurrentLoopParams CurrentLoopParamsFeature { get; }
        IEnableState EnableStateFeature { get; }
        IEndOfMoveMessagesMode EndOfMoveMessagesModeFeature { get; }
        /// <summary>
        /// Named without the Feature suffix that most members carry; implementers must match this
        /// exact name.
        /// </summary>
        IGeneralMoveParams GeneralMoveParams { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        IHome HomeFeature { get; }
        IHomeParams HomeParamsFeature { get; }
        IIdentify IdentifyFeature { get; }
        /// <summary>
        /// This member and the next also omit the Feature suffix.
        /// </summary>
        IIoPositionTriggerEnableState IoPositionTriggerEnableState { get; }
        IIoTriggerParams IoTriggerParams { get; }
        IJoystickParams JoystickParamsFeature { get; }
        IJogParams JogParamsFeature { get; }
        ILcdMoveParams LcdMoveParamsFeature { get; }
        /// <summary>
        /// Only the getter side of limit-switch parameters is required here, while the BSC20x
        /// channel groups also declare ILimitSwitchParamsSetter.
        /// </summary>
        ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature { get; }
        ILoadParams LoadParamsFeature { get; }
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
        /// Resolves to the IPositionLoopParams in Thorlabs.MotionControl.XA.DeviceFeatures, the
        /// only feature namespace imported here, not the piezo type of the same name.
        /// </summary>
        IPositionLoopParams PositionLoopParamsFeature { get; }
        IProfileModeParams ProfileModeParamsFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IRestoreFactoryDefaults RestoreFactoryDefaultsFeature { get; }
        IRichResponse RichResponseFeature { get; }
        /// <summary>
        /// The property name differs from its type, IStatusMode; implementers must use
        /// SetStatusModeFeature as written.
        /// </summary>
        IStatusMode SetStatusModeFeature { get; }
        ISettings SettingsFeature { get; }
        /// <summary>
        /// Singular property name over the plural IStatusItems type; the name must be matched
        /// exactly.
        /// </summary>
        IStatusItems StatusItemFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
        IStop StopFeature { get; }
        IStageAxisParams StageAxisParamsFeature { get; }
        ITrackSettleParams TrackSettleParamsFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        /// <summary>
        /// UniversalStatus and UniversalStatusBits are both required, as in the KBD101 group.
        /// </summary>
        IUniversalStatus UniversalStatusFeature { get; }
        IUniversalStatusBits UniversalStatusBitsFeature { get; }
        IVelocityParams VelocityParamsFeature { get; }
    }
}
