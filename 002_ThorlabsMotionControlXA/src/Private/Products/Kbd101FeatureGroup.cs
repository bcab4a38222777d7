/*
 * Builds one feature object for each device capability on a single connected device and hands them
 * out through read-only properties typed as interfaces. The constructor passes the same native
 * function table, device handle and error utilities to every feature, so all of them target the
 * same device and report errors the same way. The only link between features is that the
 * notification feature receives the settings feature instance, so it must be constructed after
 * that instance exists. Nothing is reassigned after construction, so callers share the same
 * feature instances for as long as the group lives.
 */
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Implements IKbd101FeatureGroup purely by delegation: it holds no logic of its own, and each
    /// property returns a field filled in the constructor. Adding a capability needs a new field, a
    /// constructor line and a property of the matching interface type. Leaving out the constructor
    /// line would make the property return null.
    /// </summary>
    internal class Kbd101FeatureGroup : IKbd101FeatureGroup
    {
        /// <summary>
        /// Each field is readonly and is set exactly once in the constructor, so its property
        /// returns the same object on every read. The order of these declarations differs from the
        /// order of construction and has no effect; only the constructor's order matters.
        /// </summary>
        private readonly ConnectedProductFeature _connectedProductFeature;
        private readonly CurrentLoopParamsFeature _currentLoopParamsFeature;
        private readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;
        private readonly DisconnectFeature _disconnectFeature;
        private readonly EnableStateFeature _enableStateFeature;
        private readonly EndOfMoveMessagesModeFeature _endOfMoveMessagesModeFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        private readonly GeneralMoveParamsFeature _generalMoveParams;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly HomeFeature _homeFeature;
        private readonly HomeParamsFeature _homeParamsFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly JogParamsFeature _jogParamsFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        private readonly KcubeMmiParamsFeature _kcubeMmiParamsFeature;
        private readonly KcubePositionTriggerParamsFeature _kcubePositionTriggerParamsFeature;
        private readonly KcubeIoTriggerParamsFeature _kcubeIoTriggerParamsFeature;
        private readonly LimitSwitchParamsGetterFeature _limitSwitchParamsGetterFeature;
        private readonly MotorOutputParamsFeature _motorOutputParamsFeature;
        private readonly MoveFeature _moveFeature;
        private readonly MoveAbsoluteParamsFeature _moveAbsoluteParamsFeature;
        private readonly MoveRelativeParamsFeature _moveRelativeParamsFeature;
        /// <summary>
        /// Unlike the other features, this one is also handed _settingsFeature, so that field must
        /// already be assigned when this one is created.
        /// </summary>
        private readonly NotificationRaisedFeature _notificationFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PersistParamsFeature _persistParamsFeature;
        private readonly PositionCounterFeature _positionCounterFeature;
        private readonly PositionLoopParamsFeature _positionLoopParamsFeature;
        private readonly RestoreFactoryDefaultsFeature _restoreFactoryDefaultsFeature;
        private readonly RichResponseFeature _richResponseFeature;
        private readonly StatusModeFeature _setStatusModeFeature;
        /// <summary>
        /// This instance is passed to the notification feature at construction and is also exposed
        /// through SettingsFeature. Replacing one reference would not replace the other.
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

        /// <summary>
        /// The three arguments are forwarded unchanged to every feature, and none is checked here.
        /// A null nativeFunctions or errorUtilities therefore reaches each feature's constructor as
        /// is. The deviceHandle is a uint naming the one device that all features act on, and the
        /// group never changes it.
        /// </summary>
        internal Kbd101FeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // Every feature except the notification feature takes only the shared arguments and
            // does not reference another feature here. Their relative order can therefore change
            // freely.
            _connectedProductFeature = new ConnectedProductFeature(nativeFunctions, deviceHandle, errorUtilities);
            _currentLoopParamsFeature = new CurrentLoopParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _digitalOutputStatesFeature = new DigitalOutputStatesFeature(nativeFunctions, deviceHandle, errorUtilities);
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
            _kcubeMmiParamsFeature = new KcubeMmiParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _kcubePositionTriggerParamsFeature = new KcubePositionTriggerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _kcubeIoTriggerParamsFeature = new KcubeIoTriggerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _limitSwitchParamsGetterFeature = new LimitSwitchParamsGetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveFeature = new MoveFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveAbsoluteParamsFeature = new MoveAbsoluteParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveRelativeParamsFeature = new MoveRelativeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _motorOutputParamsFeature = new MotorOutputParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _persistParamsFeature = new PersistParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionCounterFeature = new PositionCounterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionLoopParamsFeature = new PositionLoopParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _restoreFactoryDefaultsFeature = new RestoreFactoryDefaultsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _richResponseFeature = new RichResponseFeature(nativeFunctions, deviceHandle, errorUtilities);
            _setStatusModeFeature = new StatusModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusRequestFeature = new StatusRequestFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stopFeature = new StopFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stageAxisParamsFeature = new StageAxisParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _trackSettleParamsFeature = new TrackSettleParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusFeature = new UniversalStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusBitsFeature = new UniversalStatusBitsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _velocityParamsFeature = new VelocityParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            // This line must stay after the _settingsFeature assignment. In C# a field read before
            // it is assigned still holds its default, so moving this line above would pass null as
            // the settings argument. Keeping it last preserves that dependency however the other
            // lines are reordered.
            _notificationFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        /// <summary>
        /// The properties expose only the interface type, so callers cannot reach members of the
        /// concrete feature classes that the interface does not declare. Each getter just returns
        /// its field and does no device access itself.
        /// </summary>
        public IConnectedProduct ConnectedProductFeature
        {
            get { return _connectedProductFeature; }
        }

        public ICurrentLoopParams CurrentLoopParamsFeature
        {
            get { return _currentLoopParamsFeature; }
        }

        public IDigitalOutputStates DigitalOutputStatesFeature
        {
            get { return _digitalOutputStatesFeature; }
        }

        public IDisconnect DisconnectFeature
        {
            get { return _disconnectFeature; }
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
        /// This property lacks the Feature suffix that the other properties use, so code reaching
        /// this capability must use GeneralMoveParams.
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

        public IKcubeMmiParams KcubeMmiParamsFeature
        {
            get { return _kcubeMmiParamsFeature; }
        }

        public IKcubeIoTriggerParams KcubeIoTriggerParamsFeature
        {
            get { return _kcubeIoTriggerParamsFeature; }
        }

        public IKcubePositionTriggerParams KcubePositionTriggerParamsFeature
        {
            get { return _kcubePositionTriggerParamsFeature; }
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
        /// Returns the NotificationRaisedFeature instance typed as INotificationSubscription. The
        /// property name follows the interface rather than the field's class, and the returned
        /// object was built with the settings feature passed in the constructor.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature
        {
            get { return _notificationFeature; }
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

        public IRestoreFactoryDefaults RestoreFactoryDefaultsFeature
        {
            get { return _restoreFactoryDefaultsFeature; }
        }

        public IRichResponse RichResponseFeature
        {
            get { return _richResponseFeature; }
        }

        /// <summary>
        /// Returns the StatusModeFeature held in _setStatusModeFeature. The Set prefix appears only
        /// in the field and property names, not in the class or interface.
        /// </summary>
        public IStatusMode SetStatusModeFeature
        {
            get { return _setStatusModeFeature; }
        }

        /// <summary>
        /// Returns the same settings instance that was passed to the notification feature, so both
        /// refer to one object.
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

        /// <summary>
        /// UniversalStatus and UniversalStatusBits are separate features, each its own instance
        /// built from the same arguments. Neither getter goes through the other here.
        /// </summary>
        public IUniversalStatus UniversalStatusFeature
        {
            get { return _universalStatusFeature; }
        }

        /// <summary>
        /// This is the last of the delegating properties. Like the rest it has no setter, so the
        /// feature cannot be swapped after construction.
        /// </summary>
        public IVelocityParams VelocityParamsFeature
        {
            get { return _velocityParamsFeature; }
        }
    }
}
