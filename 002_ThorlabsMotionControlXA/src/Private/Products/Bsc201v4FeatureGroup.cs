/*
 * Builds and holds, for one device handle, a fixed set of feature objects that each wrap part of
 * the native device API, and hands them out through read-only properties typed as interfaces. The
 * constructor creates every feature from the same native function table, handle and error
 * utilities, so all of them address the same device and report errors through the same utilities
 * object. The settings feature is created before the two notification feature objects and passed
 * into both. Among the constructor arguments, that is the only dependency between features. After
 * construction nothing is reassigned, so each property returns the same instance on every call,
 * and callers share whatever state that instance keeps.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Serves as the concrete object behind two interfaces at once. One instance can be handed out
    /// as either, and both views reach the same feature objects below.
    /// </summary>
    internal class Bsc201v4FeatureGroup : IBsc201v4FeatureGroup, IBsc20xv4LogicalChannelFeatureGroup
    {
        /// <summary>
        /// All feature fields are readonly and each is assigned with new in the constructor. Once
        /// construction finishes, their references stay fixed for the object's lifetime and none of
        /// them is null.
        /// </summary>
        private readonly BowIndexFeature _bowIndexFeature;
        private readonly ConnectedProductFeature _connectedProductFeature;
        private readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;
        private readonly DisconnectFeature _disconnectFeature;
        private readonly EnableStateFeature _enableStateFeature;
        private readonly EncoderCounterFeature _encoderCounterFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        private readonly GeneralMoveParamsFeature _generalMoveParams;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly HomeFeature _homeFeature;
        private readonly HomeParamsFeature _homeParamsFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly JogParamsFeature _jogParamsFeature;
        private readonly JoystickParamsFeature _joystickParamsFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        private readonly LimitSwitchParamsGetterFeature _limitSwitchParamsGetterFeature;
        private readonly LimitSwitchParamsSetterFeature _limitSwitchParamsSetterFeature;
        private readonly MoveFeature _moveFeature;
        private readonly MoveAbsoluteParamsFeature _moveAbsoluteParamsFeature;
        private readonly MoveRelativeParamsFeature _moveRelativeParamsFeature;
        private readonly NoFlashProgrammingFeature _noFlashProgrammingFeature;
        /// <summary>
        /// The field is typed as the interface, yet it is filled with a NotificationRaisedFeature,
        /// so that class implements INotificationSubscription.
        /// </summary>
        private readonly INotificationSubscription _notificationSubscriptionFeature;
        /// <summary>
        /// Concrete notification feature, and the instance that the NotificationSubscriptionFeature
        /// property hands out.
        /// </summary>
        private readonly NotificationRaisedFeature _notificationRaisedFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PersistParamsFeature _persistParamsFeature;
        private readonly PositionCounterFeature _positionCounterFeature;
        private readonly PowerParamsFeature _powerParamsFeature;
        private readonly ProfileModeParamsFeature _profileModeParamsFeature;
        private readonly RichResponseFeature _richResponseFeature;
        private readonly SetActuatorTypeFeature _setActuatorTypeFeature;
        private readonly StatusModeFeature _setStatusModeFeature;
        /// <summary>
        /// Besides being exposed through its own property, this instance is passed as a constructor
        /// argument to both notification feature objects.
        /// </summary>
        private readonly SettingsFeature _settingsFeature;
        private readonly StatusItemFeature _statusItemFeature;
        private readonly StatusRequestFeature _statusRequestFeature;
        private readonly StepperLoopParamsFeature _stepperLoopParamsFeature;
        private readonly StopFeature _stopFeature;
        private readonly UnitConverterFeature _unitConverterFeature;
        private readonly StepperStatusFeature _stepperStatusFeature;
        private readonly TriggerParamsForStepperFeature _triggerParamsForStepperFeature;
        private readonly AdcInputsFeature _adcInputsFeature;
        private readonly UniversalStatusBitsFeature _universalStatusBitsFeature;
        private readonly VelocityParamsFeature _velocityParamsFeature;
        private readonly YesFlashProgrammingFeature _yesFlashProgrammingFeature;

        /// <summary>
        /// Internal, so only code in this assembly can build a feature group. The three arguments
        /// are forwarded unchanged to every feature constructor, so a handle for another device
        /// would point every feature at that device. If any feature constructor throws, the
        /// exception leaves this constructor and no group is produced.
        /// </summary>
        internal Bsc201v4FeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // No constructor in this block receives another feature, so as far as arguments go
            // their order does not matter. The block also does not follow the field declaration
            // order.
            _adcInputsFeature = new AdcInputsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _bowIndexFeature = new BowIndexFeature(nativeFunctions, deviceHandle, errorUtilities);
            _connectedProductFeature = new ConnectedProductFeature(nativeFunctions, deviceHandle, errorUtilities);
            _digitalOutputStatesFeature = new DigitalOutputStatesFeature(nativeFunctions, deviceHandle, errorUtilities);
            _disconnectFeature = new DisconnectFeature(nativeFunctions, deviceHandle, errorUtilities);
            _enableStateFeature = new EnableStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            _encoderCounterFeature = new EncoderCounterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _generalMoveParams = new GeneralMoveParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _homeFeature = new HomeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _homeParamsFeature = new HomeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            _jogParamsFeature = new JogParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stepperLoopParamsFeature = new StepperLoopParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _joystickParamsFeature = new JoystickParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _limitSwitchParamsGetterFeature = new LimitSwitchParamsGetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _limitSwitchParamsSetterFeature = new LimitSwitchParamsSetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveFeature = new MoveFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveAbsoluteParamsFeature = new MoveAbsoluteParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveRelativeParamsFeature = new MoveRelativeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _noFlashProgrammingFeature = new NoFlashProgrammingFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _persistParamsFeature = new PersistParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionCounterFeature = new PositionCounterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _powerParamsFeature = new PowerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _profileModeParamsFeature = new ProfileModeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _richResponseFeature = new RichResponseFeature(nativeFunctions, deviceHandle, errorUtilities);
            _setActuatorTypeFeature = new SetActuatorTypeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _setStatusModeFeature = new StatusModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusRequestFeature = new StatusRequestFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stopFeature = new StopFeature(nativeFunctions, deviceHandle, errorUtilities);
            _unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stepperStatusFeature = new StepperStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            _triggerParamsForStepperFeature = new TriggerParamsForStepperFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusBitsFeature = new UniversalStatusBitsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _velocityParamsFeature = new VelocityParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _yesFlashProgrammingFeature = new YesFlashProgrammingFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Special ones that need more parameters
            _notificationRaisedFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
            // A second, separate NotificationRaisedFeature built from the same arguments and the
            // same settings object. It is a different instance from the one assigned on the line
            // above.
            _notificationSubscriptionFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        /// <summary>
        /// Each property below returns its stored field as an interface type, with no lazy creation
        /// and no checks. Repeated reads give the same object, so all callers share its state.
        /// </summary>
        public IAdcInputs AdcInputsFeature
        {
            get { return _adcInputsFeature; }
        }
        public ITriggerParamsForStepper TriggerParamsForStepperFeature
        {
            get { return _triggerParamsForStepperFeature; }
        }
        public IBowIndex BowIndexFeature
        {
            get { return _bowIndexFeature; }
        }
        public IEnableState EnableStateFeature
        {
            get { return _enableStateFeature; }
        }
        public IConnectedProduct ConnectedProductFeature
        {
            get { return _connectedProductFeature; }
        }
        public IDigitalOutputStates DigitalOutputStatesFeature
        {
            get { return _digitalOutputStatesFeature; }
        }
        public IDisconnect DisconnectFeature
        {
            get { return _disconnectFeature; }
        }
        public IEncoderCounter EncoderCounterFeature
        {
            get { return _encoderCounterFeature; }
        }
        public IFirmwareVersionInfo FirmwareVersionInfoFeature
        {
            get { return _firmwareVersionInfoFeature; }
        }
        /// <summary>
        /// Exposes _generalMoveParams. Unlike most properties here, its name has no Feature suffix,
        /// so callers must use this exact name.
        /// </summary>
        public IGeneralMoveParams GeneralMoveParams
        {
            get { return _generalMoveParams; }
        }
        public IHardwareInfo HardwareInfoFeature
        {
            get { return _hardwareInfoFeature; }
        }
        public IHome HomeFeature
        {
            get { return _homeFeature; }
        }
        public IHomeParams HomeParamsFeature
        {
            get { return _homeParamsFeature; }
        }
        public IIdentify IdentifyFeature
        {
            get { return _identifyFeature; }
        }
        public IJogParams JogParamsFeature
        {
            get { return _jogParamsFeature; }
        }
        /// <summary>
        /// Written on one line but behaves like the other properties, returning the single
        /// StepperLoopParamsFeature built in the constructor.
        /// </summary>
        public IStepperLoopParams StepperLoopParamsFeature { get { return _stepperLoopParamsFeature; } }
        public IJoystickParams JoystickParamsFeature
        {
            get { return _joystickParamsFeature; }
        }
        public ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature
        {
            get { return _limitSwitchParamsGetterFeature; }
        }
        /// <summary>
        /// The getter and setter for limit switch parameters are two separate objects with two
        /// separate properties, though both wrap the same device handle.
        /// </summary>
        public ILimitSwitchParamsSetter LimitSwitchParamsSetterFeature
        {
            get { return _limitSwitchParamsSetterFeature; }
        }
        public ILoadParams LoadParamsFeature
        {
            get { return _loadParamsFeature; }
        }
        public IMove MoveFeature
        {
            get { return _moveFeature; }
        }
        public IMoveAbsoluteParams MoveAbsoluteParamsFeature
        {
            get { return _moveAbsoluteParamsFeature; }
        }
        public IMoveRelativeParams MoveRelativeParamsFeature
        {
            get { return _moveRelativeParamsFeature; }
        }
        public INoFlashProgramming NoFlashProgrammingFeature
        {
            get { return _noFlashProgrammingFeature; }
        }
        /// <summary>
        /// Returns _notificationRaisedFeature, the first instance of the notification pair,
        /// converted to INotificationSubscription. Subscriptions made through this property are
        /// therefore made on that instance.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature
        {
            get { return _notificationRaisedFeature; }
        }
        public IPacketReceived PacketReceivedFeature
        {
            get { return _packetReceivedFeature; }
        }
        /// <summary>
        /// Sends through the same device handle that PacketReceivedFeature listens on, but the two
        /// are separate objects.
        /// </summary>
        public IPacketWriter PacketWriterFeature
        {
            get { return _packetWriterFeature; }
        }
        public IPersistParams PersistParamsFeature
        {
            get { return _persistParamsFeature; }
        }
        public IPositionCounter PositionCounterFeature
        {
            get { return _positionCounterFeature; }
        }
        public IPowerParams PowerParamsFeature
        {
            get { return _powerParamsFeature; }
        }
        public IProfileModeParams ProfileModeParamsFeature
        {
            get { return _profileModeParamsFeature; }
        }
        public IRichResponse RichResponseFeature
        {
            get { return _richResponseFeature; }
        }
        public ISetActuatorType SetActuatorTypeFeature
        {
            get { return _setActuatorTypeFeature; }
        }
        /// <summary>
        /// The field and property carry a Set prefix, but the object is a StatusModeFeature exposed
        /// as IStatusMode.
        /// </summary>
        public IStatusMode SetStatusModeFeature
        {
            get { return _setStatusModeFeature; }
        }
        /// <summary>
        /// Hands out the same settings object that both notification features were given at
        /// construction.
        /// </summary>
        public ISettings SettingsFeature
        {
            get { return _settingsFeature; }
        }
        /// <summary>
        /// The field and property are named StatusItem, while the returned interface is
        /// IStatusItems.
        /// </summary>
        public IStatusItems StatusItemFeature
        {
            get { return _statusItemFeature; }
        }
        public IStatusRequest StatusRequestFeature
        {
            get { return _statusRequestFeature; }
        }
        public IStop StopFeature
        {
            get { return _stopFeature; }
        }
        public IUnitConverter UnitConverterFeature
        {
            get { return _unitConverterFeature; }
        }
        public IUniversalStatusBits UniversalStatusBitsFeature
        {
            get { return _universalStatusBitsFeature; }
        }
        /// <summary>
        /// Returns the StepperStatusFeature instance. It is a separate object from the one behind
        /// UniversalStatusBitsFeature above, although both use the same handle.
        /// </summary>
        public IStepperStatus StepperStatusFeature
        {
            get { return _stepperStatusFeature; }
        }
        public IVelocityParams VelocityParamsFeature
        {
            get { return _velocityParamsFeature; }
        }
        /// <summary>
        /// Returns the YesFlashProgrammingFeature instance. It is separate from the
        /// NoFlashProgrammingFeature one, although both wrap the same device handle.
        /// </summary>
        public IYesFlashProgramming YesFlashProgrammingFeature
        {
            get { return _yesFlashProgrammingFeature; }
        }
    }
}
