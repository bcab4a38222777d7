/*
 * Builds the full set of feature objects for one Tbd001 device in its constructor and hands them
 * out through read-only properties typed as interfaces. Every feature receives the same native
 * functions, device handle and error utilities, so all of them act on the same device. Each
 * property returns the single instance made in the constructor rather than a new one. The
 * notification feature is the one that takes another feature as input: it is given the settings
 * feature, so it must be built after that feature. Callers therefore reach every capability
 * through this one group, holding interface references that stay valid for the group's lifetime.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    internal class Tbd001FeatureGroup : ITbd001FeatureGroup
    {
        /// <summary>
        /// Each field holds the concrete feature class, while its property exposes only an
        /// interface, so callers see just that interface's members. The fields are readonly, so
        /// once the constructor finishes none of them can be replaced by another instance.
        /// </summary>
        private readonly ConnectedProductFeature _connectedProductFeature;
        private readonly CurrentLoopParamsFeature _currentLoopParamsFeature;
        private readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;
        private readonly DisconnectFeature _disconnectFeature;
        private readonly EnableStateFeature _enableStateFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        /// <summary>
        /// This field is named without the Feature suffix that the other fields use, and so is its
        /// property GeneralMoveParams.
        /// </summary>
        private readonly GeneralMoveParamsFeature _generalMoveParams;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly HomeFeature _homeFeature;
        private readonly HomeParamsFeature _homeParamsFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly JogParamsFeature _jogParamsFeature;
        private readonly JoystickParamsFeature _joystickParamsFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        private readonly LimitSwitchParamsGetterFeature _limitSwitchParamsGetterFeature;
        private readonly MotorOutputParamsFeature _motorOutputParamsFeature;
        private readonly MoveFeature _moveFeature;
        private readonly MoveAbsoluteParamsFeature _moveAbsoluteParamsFeature;
        private readonly MoveRelativeParamsFeature _moveRelativeParamsFeature;
        /// <summary>
        /// Holds a NotificationRaisedFeature but is exposed as NotificationSubscriptionFeature.
        /// Although it sits among the fields in alphabetical order, it is assigned last in the
        /// constructor.
        /// </summary>
        private readonly NotificationRaisedFeature _notificationFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PersistParamsFeature _persistParamsFeature;
        private readonly PositionCounterFeature _positionCounterFeature;
        private readonly PositionLoopParamsFeature _positionLoopParamsFeature;
        private readonly ProfileModeParamsFeature _profileModeParamsFeature;
        private readonly RestoreFactoryDefaultsFeature _restoreFactoryDefaultsFeature;
        private readonly RichResponseFeature _richResponseFeature;      
        /// <summary>
        /// Holds a StatusModeFeature, and both this field and its property carry a Set prefix that
        /// the class name lacks.
        /// </summary>
        private readonly StatusModeFeature _setStatusModeFeature;  
        /// <summary>
        /// The same instance is also passed to the notification feature, so the two share it.
        /// </summary>
        private readonly SettingsFeature _settingsFeature;
        /// <summary>
        /// The status item, status request and status mode features are separate objects, and
        /// nothing in this class links them beyond the shared handle.
        /// </summary>
        private readonly StatusItemFeature _statusItemFeature;
        private readonly StatusRequestFeature _statusRequestFeature;
        private readonly StopFeature _stopFeature;
        private readonly StageAxisParamsFeature _stageAxisParamsFeature;
        private readonly TrackSettleParamsFeature _trackSettleParamsFeature;
        private readonly TriggerParamsForDcBrushlessFeature _triggerParamsForDcBrushlessFeature;
        private readonly UnitConverterFeature _unitConverterFeature;
        private readonly UniversalStatusFeature _universalStatusFeature;
        /// <summary>
        /// Universal status and universal status bits each get their own feature instance, even
        /// though both use the same handle.
        /// </summary>
        private readonly UniversalStatusBitsFeature _universalStatusBitsFeature;
        private readonly VelocityParamsFeature _velocityParamsFeature;


        /// <summary>
        /// No argument is checked here, and the handle and helpers are passed unchanged to every
        /// feature. The group keeps no copy of them itself. Every feature is created eagerly, so
        /// building the group creates all of them even if a caller uses only one.
        /// </summary>
        internal Tbd001FeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // These follow the field order, except where neighbours are swapped, such as limit
            // switch before load and stage axis before stop.
            _connectedProductFeature = new ConnectedProductFeature(nativeFunctions, deviceHandle, errorUtilities);
            _currentLoopParamsFeature = new CurrentLoopParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _digitalOutputStatesFeature = new DigitalOutputStatesFeature(nativeFunctions, deviceHandle, errorUtilities);           
            _disconnectFeature = new DisconnectFeature(nativeFunctions, deviceHandle, errorUtilities);
            _enableStateFeature = new EnableStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _generalMoveParams = new GeneralMoveParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _homeFeature = new HomeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _homeParamsFeature = new HomeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            _jogParamsFeature = new JogParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _joystickParamsFeature = new JoystickParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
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
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusRequestFeature = new StatusRequestFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stageAxisParamsFeature = new StageAxisParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stopFeature = new StopFeature(nativeFunctions, deviceHandle, errorUtilities);
            _trackSettleParamsFeature = new TrackSettleParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _triggerParamsForDcBrushlessFeature = new TriggerParamsForDcBrushlessFeature(nativeFunctions, deviceHandle, errorUtilities);
            _unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusFeature = new UniversalStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusBitsFeature = new UniversalStatusBitsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _velocityParamsFeature = new VelocityParamsFeature(nativeFunctions, deviceHandle, errorUtilities);           

            // This line must stay after _settingsFeature is assigned. A readonly reference field
            // read before its assignment is still null, so moving it above the SettingsFeature
            // construction would give the notification feature null instead of the shared settings
            // object.
            _notificationFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        /// <summary>
        /// Each property returns the stored instance, so repeated reads give the same object and
        /// share whatever state it keeps.
        /// </summary>
        public IConnectedProduct ConnectedProductFeature
        { get { return _connectedProductFeature; } }

        public ICurrentLoopParams CurrentLoopParamsFeature
        { get { return _currentLoopParamsFeature; } }

        public IDigitalOutputStates DigitalOutputStatesFeature
        { get { return _digitalOutputStatesFeature; } }

        public IDisconnect DisconnectFeature
        { get { return _disconnectFeature; } }

        public IEnableState EnableStateFeature
        { get { return _enableStateFeature; } }

        public IFirmwareVersionInfo FirmwareVersionInfoFeature
        { get { return _firmwareVersionInfoFeature; } }

        public IGeneralMoveParams GeneralMoveParams
        { get { return _generalMoveParams; } }

        public IHardwareInfo HardwareInfoFeature
        { get { return _hardwareInfoFeature; } }

        public IHome HomeFeature
        { get { return _homeFeature; } }

        public IHomeParams HomeParamsFeature
        { get { return _homeParamsFeature; } }

        public IIdentify IdentifyFeature
        { get { return _identifyFeature; } }

        public IJogParams JogParamsFeature
        { get { return _jogParamsFeature; } }

        public IJoystickParams JoystickParamsFeature
        { get { return _joystickParamsFeature; } }

        public ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature
        { get { return _limitSwitchParamsGetterFeature; } }

        public ILoadParams LoadParamsFeature
        { get { return _loadParamsFeature; } }

        public IMotorOutputParams MotorOutputParamsFeature
        { get { return _motorOutputParamsFeature; } }

        public IMove MoveFeature
        { get { return _moveFeature; } }

        public IMoveAbsoluteParams MoveAbsoluteParamsFeature
        { get { return _moveAbsoluteParamsFeature; } }

        public IMoveRelativeParams MoveRelativeParamsFeature
        { get { return _moveRelativeParamsFeature; } }

        /// <summary>
        /// Returns the NotificationRaisedFeature under the INotificationSubscription interface, so
        /// the property name matches the interface rather than the field.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature
        { get { return _notificationFeature; } }

        public IPacketReceived PacketReceivedFeature
        { get { return _packetReceivedFeature; } }

        public IPacketWriter PacketWriterFeature
        { get { return _packetWriterFeature; } }

        public IPersistParams PersistParamsFeature
        { get { return _persistParamsFeature; } }

        public IPositionCounter PositionCounterFeature
        { get { return _positionCounterFeature; } }

        public IPositionLoopParams PositionLoopParamsFeature
        { get { return _positionLoopParamsFeature; } }

        public IProfileModeParams ProfileModeParamsFeature
        { get { return _profileModeParamsFeature; } }

        public IRestoreFactoryDefaults RestoreFactoryDefaultsFeature
        { get { return _restoreFactoryDefaultsFeature; } }

        public IRichResponse RichResponseFeature
        { get { return _richResponseFeature; } }

        /// <summary>
        /// The Set prefix belongs only to the member name, since the returned object is the status
        /// mode feature typed as IStatusMode.
        /// </summary>
        public IStatusMode SetStatusModeFeature
        { get { return _setStatusModeFeature; } }

        /// <summary>
        /// Returns the same SettingsFeature object that the notification feature received, so both
        /// refer to one instance.
        /// </summary>
        public ISettings SettingsFeature 
        { get { return _settingsFeature; } }

        public IStatusItems StatusItemFeature
        { get { return _statusItemFeature; } }

        public IStatusRequest StatusRequestFeature 
        { get { return _statusRequestFeature; } }

        public IStop StopFeature
        { get { return _stopFeature; } }

        public IStageAxisParams StageAxisParamsFeature
        { get { return _stageAxisParamsFeature; } }

        public ITrackSettleParams TrackSettleParamsFeature
        { get { return _trackSettleParamsFeature; } }

        public ITriggerParamsForDcBrushless TriggerParamsForDcBrushlessFeature
        { get { return _triggerParamsForDcBrushlessFeature; } }

        public IUnitConverter UnitConverterFeature 
        { get { return _unitConverterFeature; } }

        /// <summary>
        /// Status bits and status appear here in the reverse of their field and constructor order,
        /// and property order has no effect on behaviour.
        /// </summary>
        public IUniversalStatusBits UniversalStatusBitsFeature
        { get { return _universalStatusBitsFeature; } }

        public IUniversalStatus UniversalStatusFeature
        { get { return _universalStatusFeature; } }

        public IVelocityParams VelocityParamsFeature
        { get { return _velocityParamsFeature; } }
    }
}
