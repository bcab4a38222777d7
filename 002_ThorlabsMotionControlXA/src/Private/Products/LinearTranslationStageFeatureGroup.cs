using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Class providing access to the device features of a linear translation stage device.
    /// </summary>
    /// <seealso cref="ILinearTranslationStageFeatureGroup" />
    internal class LinearTranslationStageFeatureGroup : ILinearTranslationStageFeatureGroup
    {
        /// <summary>
        /// All features are readonly and created once in the constructor, so each property always
        /// returns the same instance for the life of this group.
        /// </summary>
        private readonly ButtonParamsFeature _buttonParams;
        private readonly CalibrationFeature _calibrationFeature;
        private readonly ConnectedProductFeature _connectedProductFeature;
        private readonly DisconnectFeature _disconnectFeature;
        private readonly EnableStateFeature _enableStateFeature;
        private readonly EndOfMoveMessagesModeFeature _endOfMoveMessagesModeFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        private readonly GeneralMoveParamsFeature _generalMoveParams;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly HomeFeature _homeFeature;
        /// <summary>
        /// Homing is split into a feature that starts the action and a separate feature holding its
        /// parameters. The same split is used for move, jog, velocity and limit switches.
        /// </summary>
        private readonly HomeParamsFeature _homeParamsFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly JogParamsFeature _jogParamsFeature;
        /// <summary>
        /// Only a getter feature is held for limit switch parameters, so this group exposes no way
        /// to write them.
        /// </summary>
        private readonly LimitSwitchParamsGetterFeature _limitSwitchParamsGetterFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        private readonly MoveFeature _moveFeature;
        private readonly MoveAbsoluteParamsFeature _moveAbsoluteParamsFeature;
        private readonly MoveRelativeParamsFeature _moveRelativeParamsFeature;
        /// <summary>
        /// This field is typed by the interface rather than the concrete class, because the object
        /// assigned to it is a NotificationRaisedFeature, not a type named after the field.
        /// </summary>
        private readonly INotificationSubscription _notificationSubscriptionFeature;
        /// <summary>
        /// Packet received and packet writer are exposed next to the higher-level features, so
        /// callers can exchange raw packets with the same device handle.
        /// </summary>
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PersistParamsFeature _persistParamsFeature;
        private readonly PotentiometerParamsFeature _potentiometerParamsFeature;
        /// <summary>
        /// The field and property are named for setting the status mode, but the type is
        /// StatusModeFeature and the property is exposed as IStatusMode.
        /// </summary>
        private readonly StatusModeFeature _setStatusModeFeature;
        private readonly SettingsFeature _settingsFeature;
        private readonly StatusItemFeature _statusItemFeature;
        private readonly StatusRequestFeature _statusRequestFeature;
        private readonly StepperStatusFeature _stepperStatusFeature;
        private readonly StopFeature _stopFeature;
        private readonly UnitConverterFeature _unitConverterFeature;
        private readonly UniversalStatusBitsFeature _universalStatusBitsFeature; 
        private readonly VelocityParamsFeature _velocityParamsFeature;

        /// <summary>
        /// Every feature receives the same native functions, device handle and error utilities, so
        /// all of them address one device and report errors the same way. The handle is not checked
        /// here; each feature uses whatever value is passed in.
        /// </summary>
        internal LinearTranslationStageFeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _buttonParams = new ButtonParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _calibrationFeature = new CalibrationFeature(nativeFunctions, deviceHandle, errorUtilities);
            _connectedProductFeature = new ConnectedProductFeature(nativeFunctions, deviceHandle, errorUtilities);
            _disconnectFeature = new DisconnectFeature(nativeFunctions, deviceHandle, errorUtilities);
            _enableStateFeature = new EnableStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            _endOfMoveMessagesModeFeature = new EndOfMoveMessagesModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _generalMoveParams = new GeneralMoveParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _homeFeature = new HomeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _homeParamsFeature = new HomeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            _jogParamsFeature = new JogParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _limitSwitchParamsGetterFeature = new LimitSwitchParamsGetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveFeature = new MoveFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveAbsoluteParamsFeature = new MoveAbsoluteParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveRelativeParamsFeature = new MoveRelativeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _persistParamsFeature = new PersistParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _potentiometerParamsFeature = new PotentiometerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _setStatusModeFeature = new StatusModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusRequestFeature = new StatusRequestFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stopFeature = new StopFeature(nativeFunctions, deviceHandle, errorUtilities);
            _unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            // The stepper status feature is created after the stop and unit converter features,
            // unlike the field order. None of these constructors take another feature, so their
            // relative order does not matter.
            _stepperStatusFeature = new StepperStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusBitsFeature = new UniversalStatusBitsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _velocityParamsFeature = new VelocityParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            // The notification feature is built last because it takes the settings feature as an
            // argument; moving this line above the settings construction would pass null, since
            // _settingsFeature is still unassigned at that point.
            _notificationSubscriptionFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        /// <summary>
        /// Gets the button parameters feature.
        /// </summary>
        /// <value>The button parameters feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IButtonParams ButtonParamsFeature
        {
            get { return _buttonParams; }
        }

        /// <summary>
        /// Gets the calibration feature.
        /// </summary>
        /// <value>The calibration feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.ICalibration CalibrationFeature
        {
            get { return _calibrationFeature; }
        }

        /// <summary>
        /// Gets the connected product feature.
        /// </summary>
        /// <value>The connected product feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IConnectedProduct ConnectedProductFeature
        {
            get { return _connectedProductFeature; }
        }

        /// <summary>
        /// Gets the disconnect feature.
        /// </summary>
        /// <value>The disconnect feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IDisconnect DisconnectFeature
        {
            get { return _disconnectFeature; }
        }

        /// <summary>
        /// Gets the enable state feature.
        /// </summary>
        /// <value>The enable state feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IEnableState EnableStateFeature
        {
            get { return _enableStateFeature; }
        }

        /// <summary>
        /// Gets the end of move messages mode feature.
        /// </summary>
        /// <value>The end of move messages mode feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IEndOfMoveMessagesMode EndOfMoveMessagesModeFeature
        {
            get { return _endOfMoveMessagesModeFeature; }
        }

        /// <summary>
        /// Gets the firmware version information feature.
        /// </summary>
        /// <value>The firmware version information feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IFirmwareVersionInfo FirmwareVersionInfoFeature
        {
            get { return _firmwareVersionInfoFeature; }
        }

        /// <summary>
        /// Gets the general move parameters feature.
        /// </summary>
        /// <value>The general move parameters feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IGeneralMoveParams GeneralMoveParams
        {
            get { return _generalMoveParams; }
        }

        /// <summary>
        /// Gets the hardware information feature.
        /// </summary>
        /// <value>The hardware information feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IHardwareInfo HardwareInfoFeature
        {
            get { return _hardwareInfoFeature; }
        }

        /// <summary>
        /// Gets the home feature.
        /// </summary>
        /// <value>The home feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IHome HomeFeature
        {
            get { return _homeFeature; }
        }

        /// <summary>
        /// Gets the home parameters feature.
        /// </summary>
        /// <value>The home parameters feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IHomeParams HomeParamsFeature
        {
            get { return _homeParamsFeature; }
        }

        /// <summary>
        /// Gets the identify feature.
        /// </summary>
        /// <value>The identify feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IIdentify IdentifyFeature
        {
            get { return _identifyFeature; }
        }

        /// <summary>
        /// Gets the jog parameters feature.
        /// </summary>
        /// <value>The jog parameters feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IJogParams JogParamsFeature
        {
            get { return _jogParamsFeature; }
        }

        /// <summary>
        /// Gets the limit switch parameters getter feature.
        /// </summary>
        /// <value>The limit switch parameters getter feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature
        {
            get { return _limitSwitchParamsGetterFeature; }
        }

        /// <summary>
        /// Gets the load parameters feature.
        /// </summary>
        /// <value>The load parameters feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.ILoadParams LoadParamsFeature
        {
            get { return _loadParamsFeature; }
        }

        /// <summary>
        /// Gets the move feature.
        /// </summary>
        /// <value>The move feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IMove MoveFeature
        {
            get { return _moveFeature; }
        }

        /// <summary>
        /// Gets the move absolute parameters feature.
        /// </summary>
        /// <value>The move absolute parameters feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IMoveAbsoluteParams MoveAbsoluteParamsFeature
        {
            get { return _moveAbsoluteParamsFeature; }
        }

        /// <summary>
        /// Gets the move relative parameters feature.
        /// </summary>
        /// <value>The move relative parameters feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IMoveRelativeParams MoveRelativeParamsFeature
        {
            get { return _moveRelativeParamsFeature; }
        }

        /// <summary>
        /// Returns the NotificationRaisedFeature instance created in the constructor. It depends on
        /// the settings feature exposed by SettingsFeature, which is the same instance.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature
        {
            get { return _notificationSubscriptionFeature; }
        }

        /// <summary>
        /// Gets the packet received feature.
        /// </summary>
        /// <value>The packet received feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IPacketReceived PacketReceivedFeature
        {
            get { return _packetReceivedFeature; }
        }

        /// <summary>
        /// Gets the packet writer feature.
        /// </summary>
        /// <value>The packet writer feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IPacketWriter PacketWriterFeature
        {
            get { return _packetWriterFeature; }
        }

        /// <summary>
        /// Gets the persist parameters feature.
        /// </summary>
        /// <value>The persist parameters feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IPersistParams PersistParamsFeature
        {
            get { return _persistParamsFeature; }
        }

        /// <summary>
        /// Gets the potentiometer parameters feature.
        /// </summary>
        /// <value>The potentiometer parameters feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IPotentiometerParams PotentiometerParamsFeature
        {
            get { return _potentiometerParamsFeature; }
        }

        /// <summary>
        /// Gets the set status mode feature.
        /// </summary>
        /// <value>The set status mode feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IStatusMode SetStatusModeFeature
        {
            get { return _setStatusModeFeature; }
        }

        /// <summary>
        /// Gets the settings feature.
        /// </summary>
        /// <value>The settings feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.ISettings SettingsFeature
        {
            // This is the same settings instance the notification feature was built with, so
            // settings changes through either path affect both.
            get { return _settingsFeature; }
        }

        /// <summary>
        /// Gets the status item feature.
        /// </summary>
        /// <value>The status item feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IStatusItems StatusItemFeature
        {
            get { return _statusItemFeature; }
        }

        /// <summary>
        /// Gets the status request feature.
        /// </summary>
        /// <value>The status request feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IStatusRequest StatusRequestFeature
        {
            get { return _statusRequestFeature; }
        }

        /// <summary>
        /// Gets the stepper status feature.
        /// </summary>
        /// <value>The stepper status feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IStepperStatus StepperStatusFeature
        {
            get { return _stepperStatusFeature; }
        }

        /// <summary>
        /// Gets the stop feature.
        /// </summary>
        /// <value>The stop feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IStop StopFeature
        {
            get { return _stopFeature; }
        }

        /// <summary>
        /// Gets the unit converter feature.
        /// </summary>
        /// <value>The unit converter feature.</value>
        public IUnitConverter UnitConverterFeature
        {
            get { return _unitConverterFeature; }
        }

        /// <summary>
        /// Gets the universal status bits feature.
        /// </summary>
        /// <value>The universal status bits feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IUniversalStatusBits UniversalStatusBitsFeature
        {
            get { return _universalStatusBitsFeature; }
        }

        /// <summary>
        /// Gets the velocity parameters feature.
        /// </summary>
        /// <value>The velocity parameters feature.</value>
        public Thorlabs.MotionControl.XA.DeviceFeatures.IVelocityParams VelocityParamsFeature
        {
            get { return _velocityParamsFeature; }
        }
    }
}
