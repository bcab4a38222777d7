/*
 * Groups the features of a Bsc20x logical channel behind one IBsc20xLogicalChannelFeatureGroup
 * object. These cover motion, homing, jogging, limit switches, status, triggers, ADC inputs and
 * stored parameters. The constructor creates every feature right away from the same native
 * function table, device handle and error utilities, so each one acts on the same handle and
 * reports failures through the same object. The settings feature is the only one others depend on:
 * the notification features take it as an argument, so they must be built after it. Each property
 * returns its stored concrete instance typed as an interface, and the group keeps no other state.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    internal class Bsc20xLogicalChannelFeatureGroup : IBsc20xLogicalChannelFeatureGroup
    {
        /// <summary>
        /// Fields are readonly and assigned once in the constructor. Each property therefore
        /// returns the same instance on every call, so any state a feature keeps carries over
        /// between calls made through the group.
        /// </summary>
        private readonly BowIndexFeature _bowIndexFeature;
        private readonly ConnectedProductFeature _connectedProductFeature;
        /// <summary>
        /// A channel exposes digital outputs but has no digital input feature, unlike the
        /// device-level group.
        /// </summary>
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
        /// <summary>
        /// Limit switch parameters are split into separate getter and setter features. Each is
        /// built and exposed on its own, so reads and writes go through different objects.
        /// </summary>
        private readonly LimitSwitchParamsGetterFeature _limitSwitchParamsGetterFeature;
        private readonly LimitSwitchParamsSetterFeature _limitSwitchParamsSetterFeature;
        private readonly MoveFeature _moveFeature;
        private readonly MoveAbsoluteParamsFeature _moveAbsoluteParamsFeature;
        private readonly MoveRelativeParamsFeature _moveRelativeParamsFeature;
        private readonly NoFlashProgrammingFeature _noFlashProgrammingFeature;
        private readonly INotificationSubscription _notificationSubscriptionFeature;
        private readonly NotificationRaisedFeature _notificationRaisedFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PersistParamsFeature _persistParamsFeature;
        private readonly PositionCounterFeature _positionCounterFeature;
        private readonly PowerParamsFeature _powerParamsFeature;
        private readonly ProfileModeParamsFeature _profileModeParamsFeature;
        private readonly RichResponseFeature _richResponseFeature;
        private readonly StatusModeFeature _setStatusModeFeature;
        private readonly SettingsFeature _settingsFeature;
        /// <summary>
        /// Status is spread over StatusItemFeature, StatusRequestFeature, StatusModeFeature,
        /// StepperStatusFeature and UniversalStatusBitsFeature. Each is a separate object with its
        /// own property, and nothing in the group keeps them in step.
        /// </summary>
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
        /// The three arguments are passed unchanged to every feature. The handle decides what all
        /// the features address, and the shared errorUtilities means a failure in any feature goes
        /// through the same object.
        /// </summary>
        internal Bsc20xLogicalChannelFeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // Most of these lines can be reordered freely, because each constructor here takes
            // only the shared three arguments and reads no other field. The exception is the
            // notification features, which must come after the settings feature.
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
            // This line takes _settingsFeature, so it must stay after that field is assigned
            // above. If it were moved earlier, it would receive null, because an unassigned
            // readonly field is still null inside the constructor.
            _notificationRaisedFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);

            _notificationSubscriptionFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        /// <summary>
        /// Each property maps one field to one interface. Adding a feature needs a field, a
        /// constructor line and a property here. Callers that hold only
        /// IBsc20xLogicalChannelFeatureGroup can see the new property only if that interface
        /// declares it.
        /// </summary>
        public IAdcInputs AdcInputsFeature => _adcInputsFeature;

        public ITriggerParamsForStepper TriggerParamsForStepperFeature => _triggerParamsForStepperFeature;

        public IBowIndex BowIndexFeature => _bowIndexFeature;

        public IEnableState EnableStateFeature => _enableStateFeature;

        public IConnectedProduct ConnectedProductFeature => _connectedProductFeature;

        public IDigitalOutputStates DigitalOutputStatesFeature => _digitalOutputStatesFeature;

        public IDisconnect DisconnectFeature => _disconnectFeature;

        public IEncoderCounter EncoderCounterFeature => _encoderCounterFeature;

        public IFirmwareVersionInfo FirmwareVersionInfoFeature => _firmwareVersionInfoFeature;

        /// <summary>
        /// This property and its field _generalMoveParams have no Feature suffix, unlike the other
        /// properties, so callers must use this exact name.
        /// </summary>
        public IGeneralMoveParams GeneralMoveParams => _generalMoveParams;

        public IHardwareInfo HardwareInfoFeature => _hardwareInfoFeature;

        public IHome HomeFeature => _homeFeature;

        public IHomeParams HomeParamsFeature => _homeParamsFeature;

        /// <summary>
        /// Exposes the identify feature as IIdentify, whereas the device-level group exposes its
        /// IdentifyFeature as IRackIdentify.
        /// </summary>
        public IIdentify IdentifyFeature => _identifyFeature;

        public IJogParams JogParamsFeature => _jogParamsFeature;

        public IStepperLoopParams StepperLoopParamsFeature => _stepperLoopParamsFeature;

        public IJoystickParams JoystickParamsFeature => _joystickParamsFeature;

        public ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature => _limitSwitchParamsGetterFeature;

        public ILimitSwitchParamsSetter LimitSwitchParamsSetterFeature => _limitSwitchParamsSetterFeature;

        public ILoadParams LoadParamsFeature => _loadParamsFeature;

        public IMove MoveFeature => _moveFeature;

        public IMoveAbsoluteParams MoveAbsoluteParamsFeature => _moveAbsoluteParamsFeature;

        public IMoveRelativeParams MoveRelativeParamsFeature => _moveRelativeParamsFeature;

        public INoFlashProgramming NoFlashProgrammingFeature => _noFlashProgrammingFeature;

        public INotificationSubscription NotificationSubscriptionFeature => _notificationRaisedFeature;

        public IPacketReceived PacketReceivedFeature => _packetReceivedFeature;

        public IPacketWriter PacketWriterFeature => _packetWriterFeature;

        public IPersistParams PersistParamsFeature => _persistParamsFeature;

        public IPositionCounter PositionCounterFeature => _positionCounterFeature;

        public IPowerParams PowerParamsFeature => _powerParamsFeature;

        public IProfileModeParams ProfileModeParamsFeature => _profileModeParamsFeature;

        public IRichResponse RichResponseFeature => _richResponseFeature;

        /// <summary>
        /// The property is named SetStatusModeFeature, its type is IStatusMode and its backing
        /// class is StatusModeFeature. Searching for only one of these names will miss the others.
        /// </summary>
        public IStatusMode SetStatusModeFeature => _setStatusModeFeature;

        public ISettings SettingsFeature => _settingsFeature;

        public IStatusItems StatusItemFeature => _statusItemFeature;

        public IStatusRequest StatusRequestFeature => _statusRequestFeature;

        public IStop StopFeature => _stopFeature;

        public IUnitConverter UnitConverterFeature => _unitConverterFeature;

        public IUniversalStatusBits UniversalStatusBitsFeature => _universalStatusBitsFeature;

        public IStepperStatus StepperStatusFeature => _stepperStatusFeature;

        public IVelocityParams VelocityParamsFeature => _velocityParamsFeature;

        /// <summary>
        /// Like every property here, this one does no checking and no lazy creation. Because the
        /// constructor assigns every field with new, it never returns null once construction has
        /// finished.
        /// </summary>
        public IYesFlashProgramming YesFlashProgrammingFeature => _yesFlashProgrammingFeature;
    }
}
