/*
 * Bundles the device feature objects for one logical channel of a Bsc20xv4 product behind a single
 * group object. The constructor builds every feature eagerly from the same native function table,
 * device handle and error utilities, so all of them address the same device and report errors
 * through the same helper. The two notification features are built last because they also take the
 * settings feature, which must already exist. After that the group only hands out these instances
 * through read-only properties typed as public feature interfaces, so callers work with the
 * channel without handling the concrete private classes.
 */
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Implements IBsc20xv4LogicalChannelFeatureGroup purely by composition: it keeps no state
    /// besides the feature references and adds no logic around them, so any behaviour a caller sees
    /// through the group comes from the individual feature classes.
    /// </summary>
    internal class Bsc20xv4LogicalChannelFeatureGroup : IBsc20xv4LogicalChannelFeatureGroup
    {
        /// <summary>
        /// Every feature field is readonly and assigned once in the constructor, so each property
        /// getter below returns the same instance on every call for the whole life of the group.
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
        /// Declared with the INotificationSubscription interface type rather than a concrete class.
        /// The constructor assigns it a NotificationRaisedFeature, which shows that class
        /// implements this interface.
        /// </summary>
        private readonly INotificationSubscription _notificationSubscriptionFeature;
        private readonly NotificationRaisedFeature _notificationRaisedFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PersistParamsFeature _persistParamsFeature;
        private readonly PositionCounterFeature _positionCounterFeature;
        private readonly PowerParamsFeature _powerParamsFeature;
        private readonly ProfileModeParamsFeature _profileModeParamsFeature;
        private readonly RichResponseFeature _richResponseFeature;
        private readonly SetActuatorTypeFeature _setActuatorTypeFeature;
        /// <summary>
        /// The field and its property carry a Set prefix, but the stored type is StatusModeFeature,
        /// exposed as IStatusMode.
        /// </summary>
        private readonly StatusModeFeature _setStatusModeFeature;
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
        /// Passes the same three arguments to every feature, so all features here share one device
        /// handle and one error helper. Nothing is checked in this constructor; null references
        /// reach each feature constructor unchanged. If any feature constructor throws, the group
        /// is never created and the features already built are simply dropped.
        /// </summary>
        internal Bsc20xv4LogicalChannelFeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle,
            IDeviceErrorUtilities errorUtilities)
        {
            // Apart from the notification features, none of these constructors takes another
            // feature, so their relative order does not matter and the list can be reordered
            // freely.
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
            // This must run before the two notification features, which receive this same
            // instance. Moving it below them would hand them null, because a readonly field holds
            // its default value until it is assigned.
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

            // Both notification objects get the device arguments plus the settings feature built
            // above, so they hold the very object that SettingsFeature exposes.
            _notificationRaisedFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities,
                _settingsFeature);
            _notificationSubscriptionFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities,
                _settingsFeature);
        }

        /// <summary>
        /// Each getter returns the stored field as it is, with the concrete private class upcast to
        /// an interface from the public DeviceFeatures namespace. No instance is created or copied
        /// on access.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IAdcInputs AdcInputsFeature { get { return _adcInputsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.ITriggerParamsForStepper TriggerParamsForStepperFeature { get { return _triggerParamsForStepperFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IBowIndex BowIndexFeature { get { return _bowIndexFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IEnableState EnableStateFeature { get { return _enableStateFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IConnectedProduct ConnectedProductFeature { get { return _connectedProductFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IDigitalOutputStates DigitalOutputStatesFeature { get { return _digitalOutputStatesFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IDisconnect DisconnectFeature { get { return _disconnectFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IEncoderCounter EncoderCounterFeature { get { return _encoderCounterFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IFirmwareVersionInfo FirmwareVersionInfoFeature { get { return _firmwareVersionInfoFeature; } }

        /// <summary>
        /// Unlike most of its neighbours, this property and its field have no Feature suffix in
        /// their names.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IGeneralMoveParams GeneralMoveParams { get { return _generalMoveParams; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IHardwareInfo HardwareInfoFeature { get { return _hardwareInfoFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IHome HomeFeature { get { return _homeFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IHomeParams HomeParamsFeature { get { return _homeParamsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IIdentify IdentifyFeature { get { return _identifyFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IJogParams JogParamsFeature { get { return _jogParamsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IStepperLoopParams StepperLoopParamsFeature { get { return _stepperLoopParamsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IJoystickParams JoystickParamsFeature { get { return _joystickParamsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature { get { return _limitSwitchParamsGetterFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.ILimitSwitchParamsSetter LimitSwitchParamsSetterFeature { get { return _limitSwitchParamsSetterFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.ILoadParams LoadParamsFeature { get { return _loadParamsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IMove MoveFeature { get { return _moveFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IMoveAbsoluteParams MoveAbsoluteParamsFeature { get { return _moveAbsoluteParamsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IMoveRelativeParams MoveRelativeParamsFeature { get { return _moveRelativeParamsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.INoFlashProgramming NoFlashProgrammingFeature { get { return _noFlashProgrammingFeature; } }

        /// <summary>
        /// Returns _notificationRaisedFeature viewed through INotificationSubscription, so
        /// subscribers receive the first of the two notification objects the constructor builds.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature { get { return _notificationRaisedFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IPacketReceived PacketReceivedFeature { get { return _packetReceivedFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IPacketWriter PacketWriterFeature { get { return _packetWriterFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IPersistParams PersistParamsFeature { get { return _persistParamsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IPositionCounter PositionCounterFeature { get { return _positionCounterFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IPowerParams PowerParamsFeature { get { return _powerParamsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IProfileModeParams ProfileModeParamsFeature { get { return _profileModeParamsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IRichResponse RichResponseFeature { get { return _richResponseFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.ISetActuatorType SetActuatorTypeFeature { get { return _setActuatorTypeFeature; } }

        /// <summary>
        /// Named SetStatusModeFeature to match its field, although the exposed type is IStatusMode.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IStatusMode SetStatusModeFeature { get { return _setStatusModeFeature; } }

        /// <summary>
        /// The same SettingsFeature object that was passed to both notification features in the
        /// constructor.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.ISettings SettingsFeature { get { return _settingsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IStatusItems StatusItemFeature { get { return _statusItemFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IStatusRequest StatusRequestFeature { get { return _statusRequestFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IStop StopFeature { get { return _stopFeature; } }

        /// <summary>
        /// Unlike most properties here, IUnitConverter is written without a namespace qualifier, so
        /// it resolves through the enclosing namespaces or the using directive at the top.
        /// </summary>
        public IUnitConverter UnitConverterFeature { get { return _unitConverterFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IUniversalStatusBits UniversalStatusBitsFeature { get { return _universalStatusBitsFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IStepperStatus StepperStatusFeature { get { return _stepperStatusFeature; } }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IVelocityParams VelocityParamsFeature { get { return _velocityParamsFeature; } }

        /// <summary>
        /// Like every other property, this returns the instance made in the constructor; the group
        /// never rebuilds, replaces or disposes any of its features.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IYesFlashProgramming YesFlashProgrammingFeature { get { return _yesFlashProgrammingFeature; } }
    }
}
