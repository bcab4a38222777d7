/*
 * Creates and holds the feature objects for one connected device and exposes them through the
 * group interface. Each feature is built from the same native function table, device handle and
 * error utilities. The notification feature is built last because it also takes the settings
 * feature. All fields are set once in the constructor, and the properties return those same
 * objects typed to their public interfaces, so callers share the per-device instances and need no
 * call order beyond construction.
 */
namespace Thorlabs.MotionControl.XA.Private.Products
{
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;
    using DeviceFeatures = Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// Composes the device's feature objects rather than implementing any device behaviour itself;
    /// all real work happens inside the feature classes it creates.
    /// </summary>
    internal class Kdc101FeatureGroup : IKdc101FeatureGroup
    {
        /// <summary>
        /// Each field is readonly and assigned exactly once in the constructor, so a property never
        /// returns a different object over the life of the group.
        /// </summary>
        readonly ConnectedProductFeature _connectedProductFeature;
        readonly DcPidParamsFeature _dcPidParamsFeature;
        readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;
        readonly DisconnectFeature _disconnectFeature;
        readonly EnableStateFeature _enableStateFeature;
        readonly EndOfMoveMessagesModeFeature _endOfMoveMessagesModeFeature;
        readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        /// <summary>
        /// Unlike its neighbours, this field and its property have no Feature suffix, so search for
        /// both spellings when renaming or adding features.
        /// </summary>
        readonly GeneralMoveParamsFeature _generalMoveParams;
        readonly HardwareInfoFeature _hardwareInfoFeature;
        readonly HomeFeature _homeFeature;
        readonly HomeParamsFeature _homeParamsFeature;
        readonly IdentifyFeature _identifyFeature;
        readonly JogParamsFeature _jogParamsFeature;
        /// <summary>
        /// Declaration order here does not match construction order in the constructor; neither
        /// order affects behaviour, since no field reads another except the notification feature.
        /// </summary>
        readonly LoadParamsFeature _loadParamsFeature;
        readonly KcubeMmiParamsFeature _kcubeMmiParamsFeature;
        readonly KcubePositionTriggerParamsFeature _kcubePositionTriggerParamsFeature;
        readonly KcubeIoTriggerParamsFeature _kcubeIoTriggerParamsFeature;
        readonly LimitSwitchParamsGetterFeature _limitSwitchParamsGetterFeature;
        readonly LimitSwitchParamsSetterFeature _limitSwitchParamsSetterFeature;
        readonly MoveFeature _moveFeature;
        readonly MoveAbsoluteParamsFeature _moveAbsoluteParamsFeature;
        readonly MoveRelativeParamsFeature _moveRelativeParamsFeature;
        /// <summary>
        /// The only field typed to an interface instead of a concrete class; the constructor
        /// assigns a NotificationRaisedFeature to it.
        /// </summary>
        readonly INotificationSubscription _notificationSubscriptionFeature;
        readonly PacketReceivedFeature _packetReceivedFeature;
        readonly PacketWriterFeature _packetWriterFeature;
        readonly PersistParamsFeature _persistParamsFeature;
        readonly PositionCounterFeature _positionCounterFeature;
        readonly RestoreFactoryDefaultsFeature _restoreFactoryDefaultsFeature;
        readonly RichResponseFeature _richResponseFeature;
        /// <summary>
        /// Holds a StatusModeFeature even though the field and its public property carry a Set
        /// prefix.
        /// </summary>
        readonly StatusModeFeature _setStatusModeFeature;
        readonly SettingsFeature _settingsFeature;
        readonly StatusItemFeature _statusItemFeature;
        readonly StatusRequestFeature _statusRequestFeature;
        readonly StopFeature _stopFeature;
        /// <summary>
        /// Its property type IUnitConverter is written without the DeviceFeatures alias, so it
        /// resolves through this namespace or the private using rather than the public interface
        /// set.
        /// </summary>
        readonly UnitConverterFeature _unitConverterFeature;
        readonly UniversalStatusFeature _universalStatusFeature;
        readonly UniversalStatusBitsFeature _universalStatusBitsFeature;
        readonly VelocityParamsFeature _velocityParamsFeature;

        /// <summary>
        /// Passes the same three arguments to every feature, so all of them act on the one device
        /// identified by deviceHandle. Nothing here checks the arguments for null; any checking
        /// happens inside the feature constructors.
        /// </summary>
        internal Kdc101FeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // Features that take only the shared arguments do not depend on each other, so these
            // constructor calls can be reordered freely.
            _connectedProductFeature = new ConnectedProductFeature(nativeFunctions, deviceHandle, errorUtilities);
            _dcPidParamsFeature = new DcPidParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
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
            _limitSwitchParamsSetterFeature = new LimitSwitchParamsSetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Built here although its field is declared earlier; order is irrelevant because this
            // feature depends on no other field.
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveFeature = new MoveFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveAbsoluteParamsFeature = new MoveAbsoluteParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveRelativeParamsFeature = new MoveRelativeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _persistParamsFeature = new PersistParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionCounterFeature = new PositionCounterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _restoreFactoryDefaultsFeature = new RestoreFactoryDefaultsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _richResponseFeature = new RichResponseFeature(nativeFunctions, deviceHandle, errorUtilities);
            _setStatusModeFeature = new StatusModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Must be assigned before the notification feature is built, since its constructor
            // receives this instance.
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusRequestFeature = new StatusRequestFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stopFeature = new StopFeature(nativeFunctions, deviceHandle, errorUtilities);
            _unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusFeature = new UniversalStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusBitsFeature = new UniversalStatusBitsFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Last of the independent features; only the notification feature below has a
            // dependency on another field.
            _velocityParamsFeature = new VelocityParamsFeature(nativeFunctions, deviceHandle, errorUtilities);

            // Kept after the settings assignment on purpose: moved above that line,
            // _settingsFeature would still be null, and the notification feature would receive
            // null.
            _notificationSubscriptionFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities,
                _settingsFeature);
        }

        /// <summary>
        /// Each property returns the stored concrete instance upcast to the public interface from
        /// the DeviceFeatures alias, so callers cannot reach the private implementation members
        /// without a cast.
        /// </summary>
        public DeviceFeatures.IConnectedProduct ConnectedProductFeature => _connectedProductFeature;
        public DeviceFeatures.IDcPidParams DcPidParamsFeature => _dcPidParamsFeature;
        public DeviceFeatures.IDigitalOutputStates DigitalOutputStatesFeature => _digitalOutputStatesFeature;
        public DeviceFeatures.IDisconnect DisconnectFeature => _disconnectFeature;
        public DeviceFeatures.IEnableState EnableStateFeature => _enableStateFeature;
        public DeviceFeatures.IEndOfMoveMessagesMode EndOfMoveMessagesModeFeature => _endOfMoveMessagesModeFeature;
        public DeviceFeatures.IFirmwareVersionInfo FirmwareVersionInfoFeature => _firmwareVersionInfoFeature;
        /// <summary>
        /// Named without the Feature suffix, matching its field; the interface member name must
        /// stay in step if this changes.
        /// </summary>
        public DeviceFeatures.IGeneralMoveParams GeneralMoveParams => _generalMoveParams;
        public DeviceFeatures.IHardwareInfo HardwareInfoFeature => _hardwareInfoFeature;
        public DeviceFeatures.IHome HomeFeature => _homeFeature;
        public DeviceFeatures.IHomeParams HomeParamsFeature => _homeParamsFeature;
        public DeviceFeatures.IIdentify IdentifyFeature => _identifyFeature;
        public DeviceFeatures.IJogParams JogParamsFeature => _jogParamsFeature;
        public DeviceFeatures.IKcubeMmiParams KcubeMmiParamsFeature => _kcubeMmiParamsFeature;
        public DeviceFeatures.IKcubeIoTriggerParams KcubeIoTriggerParamsFeature => _kcubeIoTriggerParamsFeature;
        public DeviceFeatures.IKcubePositionTriggerParams KcubePositionTriggerParamsFeature => _kcubePositionTriggerParamsFeature;
        public DeviceFeatures.ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature => _limitSwitchParamsGetterFeature;
        public DeviceFeatures.ILimitSwitchParamsSetter LimitSwitchParamsSetterFeature => _limitSwitchParamsSetterFeature;
        public DeviceFeatures.ILoadParams LoadParamsFeature => _loadParamsFeature;
        public DeviceFeatures.IMove MoveFeature => _moveFeature;
        public DeviceFeatures.IMoveAbsoluteParams MoveAbsoluteParamsFeature => _moveAbsoluteParamsFeature;
        public DeviceFeatures.IMoveRelativeParams MoveRelativeParamsFeature => _moveRelativeParamsFeature;
        /// <summary>
        /// Exposes the field's own interface type, so callers receive the NotificationRaisedFeature
        /// only through INotificationSubscription.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature => _notificationSubscriptionFeature;
        public DeviceFeatures.IPacketReceived PacketReceivedFeature => _packetReceivedFeature;
        public DeviceFeatures.IPacketWriter PacketWriterFeature => _packetWriterFeature;
        public DeviceFeatures.IPersistParams PersistParamsFeature => _persistParamsFeature;
        public DeviceFeatures.IPositionCounter PositionCounterFeature => _positionCounterFeature;
        public DeviceFeatures.IRestoreFactoryDefaults RestoreFactoryDefaultsFeature => _restoreFactoryDefaultsFeature;
        public DeviceFeatures.IRichResponse RichResponseFeature => _richResponseFeature;
        /// <summary>
        /// Returns the StatusModeFeature stored in _setStatusModeFeature; the property name differs
        /// from the interface name IStatusMode.
        /// </summary>
        public DeviceFeatures.IStatusMode SetStatusModeFeature => _setStatusModeFeature;
        public DeviceFeatures.ISettings SettingsFeature => _settingsFeature;
        public DeviceFeatures.IStatusItems StatusItemFeature => _statusItemFeature;
        public DeviceFeatures.IStatusRequest StatusRequestFeature => _statusRequestFeature;
        public DeviceFeatures.IStop StopFeature => _stopFeature;
        /// <summary>
        /// Like the notification property, its type is not taken from the public alias, so it is
        /// the one feature typed to IUnitConverter as resolved in this scope.
        /// </summary>
        public IUnitConverter UnitConverterFeature => _unitConverterFeature;
        /// <summary>
        /// Listed in the opposite order to the matching fields; each property still returns its own
        /// field, so order has no effect.
        /// </summary>
        public DeviceFeatures.IUniversalStatusBits UniversalStatusBitsFeature => _universalStatusBitsFeature;
        public DeviceFeatures.IUniversalStatus UniversalStatusFeature => _universalStatusFeature;
        /// <summary>
        /// Returns the velocity parameters feature, which, like the others, works on the handle
        /// given at construction and has no link to the move features here.
        /// </summary>
        public DeviceFeatures.IVelocityParams VelocityParamsFeature => _velocityParamsFeature;
    }
}
