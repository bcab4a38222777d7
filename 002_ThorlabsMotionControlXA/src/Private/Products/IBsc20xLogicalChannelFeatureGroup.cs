/*
 * Lists, as read-only properties, the feature objects one stepper logical channel must supply:
 * motion, homing, jogging, limit switches, encoder and ADC inputs, power and loop parameters,
 * status, and packet input and output. Unlike the BBD30x and BPC30x channel groups, it declares
 * DisconnectFeature and DigitalOutputStatesFeature itself. IBsc20xv4LogicalChannelFeatureGroup
 * repeats this list but does not inherit from it, so a member added here is not added there.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

// ReSharper disable once CheckNamespace
namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Allows retrieval of a subset of the features available to a <see cref="IBsc20xLogicalChannel"/>.
    /// </summary>
    internal interface IBsc20xLogicalChannelFeatureGroup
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
        /// <summary>
        /// The getter and setter for limit-switch parameters are separate features, and this group
        /// requires both, whereas the BBD30x channel and KBD101 groups require only the getter.
        /// </summary>
        ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature { get; }
        ILimitSwitchParamsSetter LimitSwitchParamsSetterFeature { get; }
        IMove MoveFeature { get; }
        IMoveAbsoluteParams MoveAbsoluteParamsFeature { get; }
        IMoveRelativeParams MoveRelativeParamsFeature { get; }
        /// <summary>
        /// NoFlashProgrammingFeature and YesFlashProgrammingFeature further down are two distinct
        /// feature types, and an implementer must supply both.
        /// </summary>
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
        /// The property name differs from its type, IStatusMode; implementers must use
        /// SetStatusModeFeature as written.
        /// </summary>
        IStatusMode SetStatusModeFeature { get; }
        ISettings SettingsFeature { get; }
        IStatusItems StatusItemFeature { get; }
        IStepperLoopParams StepperLoopParamsFeature { get; }
        IStatusRequest StatusRequestFeature { get; }
        IStepperStatus StepperStatusFeature { get; }
        IStop StopFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        /// <summary>
        /// Only the bits feature is declared here; the BBD30x channel and KBD101 groups also
        /// require IUniversalStatus.
        /// </summary>
        IUniversalStatusBits UniversalStatusBitsFeature { get; }
        IVelocityParams VelocityParamsFeature { get; }
        IYesFlashProgramming YesFlashProgrammingFeature { get; }
    }
}
