/*
 * Bundles the device features of one Bbd30x logical channel behind a single object that implements
 * IBbd30xLogicalChannelFeatureGroup. The constructor builds each feature from the same native
 * functions, device handle and error utilities, so every feature works against one handle and
 * reports errors through the same utilities. Each property returns the readonly instance built in
 * the constructor, so callers get the same object on every read for the life of the group. The
 * notification feature is built last because it is handed the settings feature that was built
 * before it, and both share that one settings object.
 */
namespace Thorlabs.MotionControl.XA.Private.Products
{
    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

    /// <summary>
    /// Keeps no state of its own beyond the feature references. All behaviour lives in the feature
    /// objects, which are created together in the constructor and held by this group from then on.
    /// </summary>
    internal class Bbd30xLogicalChannelFeatureGroup : IBbd30xLogicalChannelFeatureGroup
    {
        /// <summary>
        /// Every property is a plain getter over a readonly field that is set once in the
        /// constructor, so reading a property never creates a feature or calls into the native
        /// functions by itself.
        /// </summary>
        public IConnectedProduct ConnectedProductFeature
        {
            get { return _connectedProductFeature; }
        }
        public ICurrentLoopParams CurrentLoopParamsFeature
        {
            get { return _currentLoopParamsFeature; }
        }
        public IEnableState EnableStateFeature
        {
            get { return _enableStateFeature; }
        }
        public IEndOfMoveMessagesMode EndOfMoveMessagesModeFeature
        {
            get { return _endOfMoveMessagesModeFeature; }
        }
        public IFirmwareVersionInfo FirmwareVersionInfoFeature
        {
            get { return _firmwareVersionInfoFeature; }
        }
        /// <summary>
        /// GeneralMoveParams, IoPositionTriggerEnableState and IoTriggerParams are named without
        /// the Feature suffix the other properties use, but they are backed the same way by feature
        /// objects built in the constructor.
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
        public IIoPositionTriggerEnableState IoPositionTriggerEnableState
        {
            get { return _ioPositionTriggerEnableStateFeature; }
        }
        public IIoTriggerParams IoTriggerParams
        {
            get { return _ioTriggerParamsFeature; }
        }
        public IJogParams JogParamsFeature
        {
            get { return _jogParamsFeature; }
        }
        public IJoystickParams JoystickParamsFeature
        {
            get { return _joystickParamsFeature; }
        }
        public ILcdMoveParams LcdMoveParamsFeature
        {
            get { return _lcdMoveParamsFeature; }
        }
        public ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature
        {
            get { return _limitSwitchParamsGetterFeature; }
        }
        public ILoadParams LoadParamsFeature
        {
            get { return _loadParamsFeature; }
        }
        public IMotorOutputParams MotorOutputParamsFeature
        {
            get { return _motorOutputParamsFeature; }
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
        /// <summary>
        /// Exposed as INotificationSubscription but backed by the NotificationRaisedFeature
        /// instance. That instance is the only feature here that holds a reference to another
        /// feature, the settings feature.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature
        {
            get { return _notificationRaisedFeature; }
        }
        public IPacketReceived PacketReceivedFeature
        {
            get { return _packetReceivedFeature; }
        }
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
        public IPositionLoopParams PositionLoopParamsFeature
        {
            get { return _positionLoopParamsFeature; }
        }
        public IProfileModeParams ProfileModeParamsFeature
        {
            get { return _profileModeParamsFeature; }
        }
        public IRestoreFactoryDefaults RestoreFactoryDefaultsFeature
        {
            get { return _restoreFactoryDefaultsFeature; }
        }
        public IRichResponse RichResponseFeature
        {
            get { return _richResponseFeature; }
        }
        /// <summary>
        /// The property and field carry the SetStatusMode name, while the object behind them is a
        /// StatusModeFeature exposed as IStatusMode.
        /// </summary>
        public IStatusMode SetStatusModeFeature
        {
            get { return _setStatusModeFeature; }
        }
        /// <summary>
        /// Returns the same SettingsFeature instance that was passed to the notification feature,
        /// so a caller holding this object and the notification feature are working with one shared
        /// settings object.
        /// </summary>
        public ISettings SettingsFeature
        {
            get { return _settingsFeature; }
        }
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
        public IStageAxisParams StageAxisParamsFeature
        {
            get { return _stageAxisParamsFeature; }
        }
        public ITrackSettleParams TrackSettleParamsFeature
        {
            get { return _trackSettleParamsFeature; }
        }
        public IUnitConverter UnitConverterFeature
        {
            get { return _unitConverterFeature; }
        }
        public IUniversalStatusBits UniversalStatusBitsFeature
        {
            get { return _universalStatusBitsFeature; }
        }
        public IUniversalStatus UniversalStatusFeature
        {
            get { return _universalStatusFeature; }
        }
        public IVelocityParams VelocityParamsFeature
        {
            get { return _velocityParamsFeature; }
        }

        /// <summary>
        /// Creates every feature eagerly with identical arguments, so the group is fully populated
        /// once construction returns. No argument is checked here before it is handed on to the
        /// feature constructors, and the handle is passed as a plain uint value to each of them.
        /// </summary>
        internal Bbd30xLogicalChannelFeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // None of the constructors in this block receives another feature, so the order of
            // these assignments among themselves does not matter.
            _connectedProductFeature = new ConnectedProductFeature(nativeFunctions, deviceHandle, errorUtilities);
            _currentLoopParamsFeature = new CurrentLoopParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _enableStateFeature = new EnableStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            _endOfMoveMessagesModeFeature = new EndOfMoveMessagesModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _generalMoveParams = new GeneralMoveParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _homeFeature = new HomeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _homeParamsFeature = new HomeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            _ioPositionTriggerEnableStateFeature = new IoPositionTriggerEnableStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            _ioTriggerParamsFeature = new IoTriggerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _jogParamsFeature = new JogParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _joystickParamsFeature = new JoystickParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _lcdMoveParamsFeature = new LcdMoveParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _limitSwitchParamsGetterFeature = new LimitSwitchParamsGetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _motorOutputParamsFeature = new MotorOutputParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveFeature = new MoveFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveAbsoluteParamsFeature = new MoveAbsoluteParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveRelativeParamsFeature = new MoveRelativeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _persistParamsFeature = new PersistParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionCounterFeature = new PositionCounterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionLoopParamsFeature = new PositionLoopParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _profileModeParamsFeature = new ProfileModeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _restoreFactoryDefaultsFeature = new RestoreFactoryDefaultsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _richResponseFeature = new RichResponseFeature(nativeFunctions, deviceHandle, errorUtilities);
            _setStatusModeFeature = new StatusModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stageAxisParamsFeature = new StageAxisParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusRequestFeature = new StatusRequestFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stopFeature = new StopFeature(nativeFunctions, deviceHandle, errorUtilities);
            _trackSettleParamsFeature = new TrackSettleParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusFeature = new UniversalStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusBitsFeature = new UniversalStatusBitsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _velocityParamsFeature = new VelocityParamsFeature(nativeFunctions, deviceHandle, errorUtilities);

            // Must stay after the _settingsFeature assignment. Readonly reference fields start out
            // null, so moving this line above that assignment would pass null instead of the
            // settings object. That would silently break the link that
            // NotificationSubscriptionFeature and SettingsFeature share.
            _notificationRaisedFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }
        
        /// <summary>
        /// Fields are declared with the concrete feature types rather than the interfaces the
        /// properties return, which keeps the concrete type available inside the class. An example
        /// is _settingsFeature, which the constructor passes to the notification feature as a
        /// SettingsFeature. Being readonly, each field is assigned only in the constructor.
        /// </summary>
        private readonly ConnectedProductFeature _connectedProductFeature;
        private readonly CurrentLoopParamsFeature _currentLoopParamsFeature;
        private readonly EnableStateFeature _enableStateFeature;
        private readonly EndOfMoveMessagesModeFeature _endOfMoveMessagesModeFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        private readonly GeneralMoveParamsFeature _generalMoveParams;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly HomeFeature _homeFeature;
        private readonly HomeParamsFeature _homeParamsFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly IoPositionTriggerEnableStateFeature _ioPositionTriggerEnableStateFeature;
        private readonly IoTriggerParamsFeature _ioTriggerParamsFeature;
        private readonly JogParamsFeature _jogParamsFeature;
        private readonly JoystickParamsFeature _joystickParamsFeature;
        private readonly LcdMoveParamsFeature _lcdMoveParamsFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        private readonly LimitSwitchParamsGetterFeature _limitSwitchParamsGetterFeature;
        private readonly MotorOutputParamsFeature _motorOutputParamsFeature;
        private readonly MoveFeature _moveFeature;
        private readonly MoveAbsoluteParamsFeature _moveAbsoluteParamsFeature;
        private readonly MoveRelativeParamsFeature _moveRelativeParamsFeature;
        /// <summary>
        /// Backs NotificationSubscriptionFeature. It is declared with the concrete
        /// NotificationRaisedFeature type, whereas the matching field in Bpc30xFeatureGroup is
        /// declared as INotificationSubscription.
        /// </summary>
        private readonly NotificationRaisedFeature _notificationRaisedFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PersistParamsFeature _persistParamsFeature;
        private readonly PositionCounterFeature _positionCounterFeature;
        private readonly PositionLoopParamsFeature _positionLoopParamsFeature;
        private readonly ProfileModeParamsFeature _profileModeParamsFeature;
        private readonly RestoreFactoryDefaultsFeature _restoreFactoryDefaultsFeature;
        private readonly RichResponseFeature _richResponseFeature;
        private readonly StatusModeFeature _setStatusModeFeature;
        /// <summary>
        /// Shared between two readers: it is returned by SettingsFeature and is also held by
        /// _notificationRaisedFeature, which received it at construction.
        /// </summary>
        private readonly SettingsFeature _settingsFeature;
        private readonly StatusItemFeature _statusItemFeature;
        private readonly StatusRequestFeature _statusRequestFeature;
        private readonly StopFeature _stopFeature;
        private readonly StageAxisParamsFeature _stageAxisParamsFeature;
        private readonly TrackSettleParamsFeature _trackSettleParamsFeature;
        private readonly UnitConverterFeature _unitConverterFeature;
        private readonly UniversalStatusFeature _universalStatusFeature;
        private readonly UniversalStatusBitsFeature _universalStatusBitsFeature;
        private readonly VelocityParamsFeature _velocityParamsFeature;
    }
}
