/*
 * Declares the same read-only feature properties as IBsc20xLogicalChannelFeatureGroup, with
 * matching types and names, plus one more: SetActuatorTypeFeature. Neither interface inherits from
 * the other, so an object typed as this group cannot be passed where
 * IBsc20xLogicalChannelFeatureGroup is expected, and edits to one list have to be repeated in the
 * other to keep them alike.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

// ReSharper disable once CheckNamespace
namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Allows retrieval of a subset of the features available to a <see cref="IBsc20xv4LogicalChannel"/>.
    /// </summary>
    internal interface IBsc20xv4LogicalChannelFeatureGroup
    {
        IAdcInputs AdcInputsFeature { get; }
        IBowIndex BowIndexFeature { get; }
        IConnectedProduct ConnectedProductFeature { get; }
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IDisconnect DisconnectFeature { get; }
        IEnableState EnableStateFeature { get; }
        IEncoderCounter EncoderCounterFeature { get; }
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
        IJoystickParams JoystickParamsFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature { get; }
        ILimitSwitchParamsSetter LimitSwitchParamsSetterFeature { get; }
        IMove MoveFeature { get; }
        IMoveAbsoluteParams MoveAbsoluteParamsFeature { get; }
        IMoveRelativeParams MoveRelativeParamsFeature { get; }
        INoFlashProgramming NoFlashProgrammingFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        IPersistParams PersistParamsFeature { get; }
        IPositionCounter PositionCounterFeature { get; }
        IPowerParams PowerParamsFeature { get; }
        IProfileModeParams ProfileModeParamsFeature { get; }
        IRichResponse RichResponseFeature { get; }
        /// <summary>
        /// The only member absent from IBsc20xLogicalChannelFeatureGroup, so only implementers of
        /// this group must supply an actuator-type feature.
        /// </summary>
        ISetActuatorType SetActuatorTypeFeature { get; }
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
        IStepperLoopParams StepperLoopParamsFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
        IStepperStatus StepperStatusFeature { get; }
        IStop StopFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        IUniversalStatusBits UniversalStatusBitsFeature { get; }
        IVelocityParams VelocityParamsFeature { get; }
        IYesFlashProgramming YesFlashProgrammingFeature { get; }
    }
}
