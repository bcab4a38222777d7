/*
 * Lists, as read-only properties, every feature object an implementer must supply for the device:
 * motion, homing, jogging, current-loop and position-loop parameters, Kcube-specific MMI and
 * trigger parameters, status, and packet input and output. It keeps in one group what the BBD30x
 * design splits between hub and channel, so DisconnectFeature and DigitalOutputStatesFeature sit
 * beside the motion features.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

// ReSharper disable once CheckNamespace
namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Allows retrieval of a subset of the features available to a <see cref="IKcubeDCServo"/>.
    /// </summary>
    internal interface IKbd101FeatureGroup
    {
        IConnectedProduct ConnectedProductFeature { get; }
        ICurrentLoopParams CurrentLoopParamsFeature { get; }
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IDisconnect DisconnectFeature { get; }
        IEnableState EnableStateFeature { get; }
        IEndOfMoveMessagesMode EndOfMoveMessagesModeFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        /// <summary>
        /// Named without the Feature suffix that most members carry; implementers must match this
        /// exact name.
        /// </summary>
        IGeneralMoveParams GeneralMoveParams { get; }
        IHome HomeFeature { get; }
        IHomeParams HomeParamsFeature { get; }
        IIdentify IdentifyFeature { get; }
        IJogParams JogParamsFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        /// <summary>
        /// These three Kcube-prefixed features are found only in this group; the BBD30x channel
        /// group declares IIoTriggerParams and IIoPositionTriggerEnableState for triggers instead.
        /// </summary>
        IKcubeMmiParams KcubeMmiParamsFeature { get; }
        IKcubePositionTriggerParams KcubePositionTriggerParamsFeature { get; }
        IKcubeIoTriggerParams KcubeIoTriggerParamsFeature { get; }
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
        /// Resolves to the IPositionLoopParams in Thorlabs.MotionControl.XA.DeviceFeatures, the
        /// only feature namespace imported here, not the piezo type of the same name.
        /// </summary>
        IPositionLoopParams PositionLoopParamsFeature { get; }
        IRestoreFactoryDefaults RestoreFactoryDefaultsFeature { get; }
        IRichResponse RichResponseFeature { get; }
        /// <summary>
        /// The property name differs from its type, IStatusMode; implementers must use
        /// SetStatusModeFeature as written.
        /// </summary>
        IStatusMode SetStatusModeFeature { get; }
        ISettings SettingsFeature { get; }
        IStatusItems StatusItemFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
        IStop StopFeature { get; }
        IStageAxisParams StageAxisParamsFeature { get; }
        ITrackSettleParams TrackSettleParamsFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        /// <summary>
        /// UniversalStatus and UniversalStatusBits are both required, as in the BBD30x channel
        /// group, while the BSC20x groups declare only the bits feature.
        /// </summary>
        IUniversalStatus UniversalStatusFeature { get; }
        IUniversalStatusBits UniversalStatusBitsFeature { get; }
        IVelocityParams VelocityParamsFeature { get; }
    }
}
