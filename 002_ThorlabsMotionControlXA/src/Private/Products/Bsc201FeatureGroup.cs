/*
 * Builds, for one device, a fixed set of feature objects and hands them out through read-only
 * properties typed by their public interfaces. Every feature is created once, eagerly, in the
 * constructor, and each receives the same native function table, device handle and error
 * utilities. The properties only return the stored references, so every caller who reads a given
 * property shares one instance and whatever state it keeps. The only link between features is the
 * settings feature, which is passed to the notification features and so must be constructed before
 * them. The group makes no native calls of its own.
 */
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// One set of fields serves both group interfaces, so a caller holding either interface reaches
    /// the same feature instances for each member the two interfaces share.
    /// </summary>
    internal class Bsc201FeatureGroup : IBsc201FeatureGroup, IBsc20xLogicalChannelFeatureGroup
    {

        //This implementation plays fast and loose with our use of internal type 
        //vs public type as feature group properties.  This is done because we have
        //not been using feature group types internally at all yet.
        //
        //Therefore, we return the public interface types where we originally had
        //created the private instance.


        #region fields

        private readonly BowIndexFeature _bowIndexFeature;
        /// <summary>
        /// Every field here is readonly and assigned only in the constructor, so a feature's
        /// identity is fixed for the life of the group; adding a feature means adding a field, a
        /// construction step and a matching property.
        /// </summary>
        private readonly ConnectedProductFeature _connectedProductFeature;
        private readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;
        private readonly DisconnectFeature _disconnectFeature;
        private readonly EnableStateFeature _enableStateFeature;
        private readonly EncoderCounterFeature _encoderCounterFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        /// <summary>
        /// Named without the Feature suffix, matching the GeneralMoveParams property that exposes
        /// it.
        /// </summary>
        private readonly GeneralMoveParamsFeature _generalMoveParams;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly HomeFeature _homeFeature;
        private readonly HomeParamsFeature _homeParamsFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly JogParamsFeature _jogParamsFeature;
        private readonly JoystickParamsFeature _joystickParamsFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        /// <summary>
        /// Reading and writing limit-switch parameters are handled by two separate objects, each
        /// built from the same three arguments, and exposed through two separate properties.
        /// </summary>
        private readonly LimitSwitchParamsGetterFeature _limitSwitchParamsGetterFeature;
        private readonly LimitSwitchParamsSetterFeature _limitSwitchParamsSetterFeature;
        private readonly MoveFeature _moveFeature;
        private readonly MoveAbsoluteParamsFeature _moveAbsoluteParamsFeature;
        private readonly MoveRelativeParamsFeature _moveRelativeParamsFeature;
        /// <summary>
        /// Both the no-flash and yes-flash programming features are held side by side; each is
        /// constructed independently and exposed through its own property.
        /// </summary>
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
        /// <summary>
        /// Exposed through the property named SetStatusModeFeature, although the field holds a
        /// StatusModeFeature.
        /// </summary>
        private readonly StatusModeFeature _setStatusModeFeature;
        /// <summary>
        /// Shared with the notification features, which receive this same instance as a constructor
        /// argument.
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
        #endregion

        #region constructor
        /// <summary>
        /// All features get the same three arguments, so they address the same device and report
        /// errors through the same utilities object. The handle is a uint passed by value, so a
        /// later change to the caller's variable does not reach these features; a device opened
        /// under a new handle needs a new group.
        /// </summary>
        internal Bsc201FeatureGroup(
            INativeFunctions nativeFunctions,
            uint deviceHandle,
            IDeviceErrorUtilities errorUtilities)
        {
            // Construction runs in source order. Apart from the settings dependency further down,
            // no feature is given another feature, so the order of these steps does not change
            // what any of them receives.
            _adcInputsFeature = new AdcInputsFeature(
                   nativeFunctions,
                   deviceHandle,
                   errorUtilities);

            _bowIndexFeature = new BowIndexFeature(
                    nativeFunctions,
                    deviceHandle,
                    errorUtilities);

            _connectedProductFeature = new ConnectedProductFeature(
                    nativeFunctions,
                    deviceHandle,
                    errorUtilities);

            _digitalOutputStatesFeature = new DigitalOutputStatesFeature(
                    nativeFunctions,
                    deviceHandle,
                    errorUtilities);

            _disconnectFeature = new DisconnectFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _enableStateFeature = new EnableStateFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _encoderCounterFeature = new EncoderCounterFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            // Stored in _generalMoveParams, the one field here without the Feature suffix.
            _generalMoveParams = new GeneralMoveParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _hardwareInfoFeature = new HardwareInfoFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _homeFeature = new HomeFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _homeParamsFeature = new HomeParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _identifyFeature = new IdentifyFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _jogParamsFeature = new JogParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            // Constructed between the jog and joystick features here, though its field is declared
            // further down.
            _stepperLoopParamsFeature = new StepperLoopParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _joystickParamsFeature = new JoystickParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            // The getter and setter for limit-switch parameters are created as two distinct
            // objects rather than one shared instance.
            _limitSwitchParamsGetterFeature = new LimitSwitchParamsGetterFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _limitSwitchParamsSetterFeature = new LimitSwitchParamsSetterFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _loadParamsFeature = new LoadParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _moveFeature = new MoveFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _moveAbsoluteParamsFeature = new MoveAbsoluteParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _moveRelativeParamsFeature = new MoveRelativeParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            // The no-flash and yes-flash features are built in separate steps here and near the
            // end of the constructor; neither depends on the other.
            _noFlashProgrammingFeature = new NoFlashProgrammingFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _packetReceivedFeature = new PacketReceivedFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _packetWriterFeature = new PacketWriterFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _persistParamsFeature = new PersistParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _positionCounterFeature = new PositionCounterFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _powerParamsFeature = new PowerParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _profileModeParamsFeature = new ProfileModeParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _richResponseFeature = new RichResponseFeature(
               nativeFunctions,
               deviceHandle,
               errorUtilities);
            
            // The field name carries a Set prefix, but the object built is a StatusModeFeature
            // from the same three arguments as the rest.
            _setStatusModeFeature = new StatusModeFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            // Must stay ahead of the two notification features below, which take this instance as
            // an argument. If it were moved after them, the readonly field would still hold its
            // default null when they are built.
            _settingsFeature = new SettingsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _statusItemFeature = new StatusItemFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _statusRequestFeature = new StatusRequestFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _stopFeature = new StopFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _unitConverterFeature = new UnitConverterFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _stepperStatusFeature = new StepperStatusFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _triggerParamsForStepperFeature = new TriggerParamsForStepperFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _universalStatusBitsFeature = new UniversalStatusBitsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _velocityParamsFeature = new VelocityParamsFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);

            _yesFlashProgrammingFeature = new YesFlashProgrammingFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities);


            // This feature, and the one below it, are the only ones built with a fourth argument,
            // _settingsFeature. They therefore work with the settings object already stored in
            // this group rather than building their own.
            _notificationRaisedFeature = new NotificationRaisedFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities,
                _settingsFeature);

            // Built from the same four arguments as the instance above, but stored as a separate
            // object in a field typed by the subscription interface.
            _notificationSubscriptionFeature = new NotificationRaisedFeature(
               nativeFunctions,
               deviceHandle,
               errorUtilities,
               _settingsFeature);
        }

        #endregion
        #region IBsc201FeatureGroup Members

        /// <summary>
        /// Each getter returns the private concrete instance converted to its public interface
        /// type; nothing is allocated or queried, so repeated reads give the same reference.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IAdcInputs AdcInputsFeature
        {
            get { return _adcInputsFeature; }
        }

        /// <summary>
        /// Returns the stepper-specific trigger parameters feature, typed by the public interface
        /// from the XA.DeviceFeatures namespace.
        /// </summary>
        public XA.DeviceFeatures.ITriggerParamsForStepper TriggerParamsForStepperFeature
        {
            get { return _triggerParamsForStepperFeature; }
        }
        /// <summary>
        /// Exposes the bow index feature built in the constructor; the getter only returns the
        /// stored reference.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IBowIndex BowIndexFeature
        {
            get { return _bowIndexFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IEnableState EnableStateFeature
        {
            get { return _enableStateFeature; }
        }

        /// <summary>
        /// Returns the connected-product feature; like every getter here, it performs no device
        /// call when read.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IConnectedProduct ConnectedProductFeature
        {
            get { return _connectedProductFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IDigitalOutputStates DigitalOutputStatesFeature
        {
            get { return _digitalOutputStatesFeature; }
        }

        /// <summary>
        /// The disconnect feature is handed out like any other, so the group keeps returning it
        /// even after it has been used.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IDisconnect DisconnectFeature
        {
            get { return _disconnectFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IEncoderCounter EncoderCounterFeature
        {
            get { return _encoderCounterFeature; }
        }

        public XA.DeviceFeatures.IFirmwareVersionInfo FirmwareVersionInfoFeature
        {
            get { return _firmwareVersionInfoFeature; }
        }

        /// <summary>
        /// The only property whose name lacks the Feature suffix; it returns the _generalMoveParams
        /// field.
        /// </summary>
        public XA.DeviceFeatures.IGeneralMoveParams GeneralMoveParams
        {
            get { return _generalMoveParams;}
        }
        public Thorlabs.MotionControl.XA.DeviceFeatures.IHardwareInfo HardwareInfoFeature
        {
            get { return _hardwareInfoFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IHome HomeFeature
        {
            get { return _homeFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IHomeParams HomeParamsFeature
        {
            get { return _homeParamsFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IIdentify IdentifyFeature
        {
            get { return _identifyFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IJogParams JogParamsFeature
        {
            get { return _jogParamsFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IStepperLoopParams StepperLoopParamsFeature
        {
            get { return _stepperLoopParamsFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IJoystickParams JoystickParamsFeature
        {
            get { return _joystickParamsFeature; }
        }

        /// <summary>
        /// Callers that read limit-switch parameters use this property and callers that write them
        /// use the setter property below; the two return different objects.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature
        {
            get { return _limitSwitchParamsGetterFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.ILimitSwitchParamsSetter LimitSwitchParamsSetterFeature
        {
            get { return _limitSwitchParamsSetterFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.ILoadParams LoadParamsFeature
        {
            get { return _loadParamsFeature; }
        }

        /// <summary>
        /// Returns the move feature; the absolute and relative move parameter features are exposed
        /// separately below.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IMove MoveFeature
        {
            get { return _moveFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IMoveAbsoluteParams MoveAbsoluteParamsFeature
        {
            get { return _moveAbsoluteParamsFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IMoveRelativeParams MoveRelativeParamsFeature
        {
            get { return _moveRelativeParamsFeature; }
        }

        /// <summary>
        /// Paired with YesFlashProgrammingFeature at the end of the group; each property returns
        /// its own independently built object.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.INoFlashProgramming NoFlashProgrammingFeature
        {
            get { return _noFlashProgrammingFeature; }
        }

        /// <summary>
        /// Returns _notificationRaisedFeature, which converts to INotificationSubscription. Callers
        /// therefore subscribe through the same instance that was built with the shared settings
        /// feature.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature
        {
            get { return _notificationRaisedFeature; }
        }

        /// <summary>
        /// The packet-received and packet-writer features are separate objects, each built with the
        /// same handle.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IPacketReceived PacketReceivedFeature
        {
            get { return _packetReceivedFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IPacketWriter PacketWriterFeature
        {
            get { return _packetWriterFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IPersistParams PersistParamsFeature
        {
            get { return _persistParamsFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IPositionCounter PositionCounterFeature
        {
            get { return _positionCounterFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IPowerParams PowerParamsFeature
        {
            get { return _powerParamsFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IProfileModeParams ProfileModeParamsFeature
        {
            get { return _profileModeParamsFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IRichResponse RichResponseFeature
        {
            get { return _richResponseFeature; }
        }

        /// <summary>
        /// The property keeps the Set prefix of its field while returning the status mode feature
        /// under its IStatusMode interface.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IStatusMode SetStatusModeFeature
        {
            get { return _setStatusModeFeature; }
        }

        /// <summary>
        /// Returns the same settings object that was passed to both notification features in the
        /// constructor, not a copy.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.ISettings SettingsFeature
        {
            get { return _settingsFeature; }
        }

        /// <summary>
        /// Returns the status item feature under the IStatusItems interface.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IStatusItems StatusItemFeature
        {
            get { return _statusItemFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IStatusRequest StatusRequestFeature
        {
            get { return _statusRequestFeature; }
        }

        public Thorlabs.MotionControl.XA.DeviceFeatures.IStop StopFeature
        {
            get { return _stopFeature; }
        }

        /// <summary>
        /// The return type is written without the namespace prefix that most neighbouring
        /// properties use; it still returns the converter built in the constructor.
        /// </summary>
        public IUnitConverter UnitConverterFeature
        {
            get { return _unitConverterFeature; }
        }

        /// <summary>
        /// Returns the universal status bits feature; the stepper-specific status feature is
        /// exposed by the next property.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IUniversalStatusBits UniversalStatusBitsFeature
        {
            get { return _universalStatusBitsFeature; }
        }

        /// <summary>
        /// Returns the stepper status feature, built near the end of the constructor.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IStepperStatus StepperStatusFeature
        {
            get { return _stepperStatusFeature; }
        }

        /// <summary>
        /// Returns the velocity parameters feature, built from the same three arguments as the
        /// others.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IVelocityParams VelocityParamsFeature
        {
            get { return _velocityParamsFeature; }
        }

        /// <summary>
        /// The last member; it returns the yes-flash programming feature.
        /// </summary>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IYesFlashProgramming YesFlashProgrammingFeature
        {
            get { return _yesFlashProgrammingFeature; }
        }
        #endregion
    }
}
