/*
 * Builds the full set of feature objects for one device connection and hands them out through
 * interface-typed, read-only properties. The constructor creates each feature from the same native
 * function table, device handle and error utilities, so all of them address the same device and
 * report errors the same way. The notification feature is built last because it also takes the
 * settings feature instance. After construction the group holds no mutable state: every field is
 * readonly and each property returns the instance stored at construction.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Implements IKst201FeatureGroup by composition: each interface member is backed by its own
    /// feature object, so adding a capability means adding a field, a constructor line and a
    /// property.
    /// </summary>
    internal class Kst201FeatureGroup : IKst201FeatureGroup
    {
        /// <summary>
        /// The three arguments are forwarded unchanged to every feature and are not checked here.
        /// If a feature constructor throws, the exception propagates and no group object is
        /// produced.
        /// </summary>
        internal Kst201FeatureGroup(INativeFunctions nativeFunctions, UInt32 deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _bowIndexFeature = new BowIndexFeature(nativeFunctions, deviceHandle, errorUtilities);
            _connectedProductFeature = new ConnectedProductFeature(nativeFunctions, deviceHandle, errorUtilities);
            _digitalOutputStatesFeature = new DigitalOutputStatesFeature(nativeFunctions, deviceHandle, errorUtilities);
            _disconnectFeature = new DisconnectFeature(nativeFunctions, deviceHandle, errorUtilities);
            _enableStateFeature = new EnableStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            _encoderCounterFeature = new EncoderCounterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _endOfMoveMessagesModeFeature = new EndOfMoveMessagesModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Unlike its neighbours, this field is _generalMoveParams and its property is
            // GeneralMoveParams, without the Feature suffix. Callers bind to that property name,
            // so renaming it changes the interface contract.
            _generalMoveParams = new GeneralMoveParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _homeFeature = new HomeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _homeParamsFeature = new HomeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            _jogParamsFeature = new JogParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _kcubeIoTriggerParamsFeature = new KcubeIoTriggerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _kcubeMmiParamsFeature = new KcubeMmiParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _kcubePositionTriggerParamsFeature = new KcubePositionTriggerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _kcubeMmiLockFeature = new KcubeMmiLockFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Limit switch parameters are split across two objects, a getter and a setter, over
            // the same handle. Each is exposed through its own interface.
            _limitSwitchParamsGetterFeature = new LimitSwitchParamsGetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _limitSwitchParamsSetterFeature = new LimitSwitchParamsSetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveFeature = new MoveFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveAbsoluteParamsFeature = new MoveAbsoluteParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _moveRelativeParamsFeature = new MoveRelativeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Received-packet handling and packet writing are separate feature objects. Both are
            // bound to the same deviceHandle, so they refer to one connection.
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _persistParamsFeature = new PersistParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionCounterFeature = new PositionCounterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _powerParamsFeature = new PowerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _restoreFactoryDefaultsFeature = new RestoreFactoryDefaultsFeature(nativeFunctions, deviceHandle, errorUtilities);
            // The StatusModeFeature instance is stored as _setStatusModeFeature and exposed as
            // SetStatusModeFeature with type IStatusMode. The field, property and type names
            // differ, so search by type when tracing usages.
            _setStatusModeFeature = new StatusModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            // The settings feature must be assigned before the notification feature is built,
            // because that constructor reads _settingsFeature. Moving this line below the
            // NotificationRaisedFeature construction would pass null, the field's default value,
            // at that point.
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusRequestFeature = new StatusRequestFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stopFeature = new StopFeature(nativeFunctions, deviceHandle, errorUtilities);
            _unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _stepperStatusFeature = new StepperStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            _universalStatusBitsFeature = new UniversalStatusBitsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _velocityParamsFeature = new VelocityParamsFeature(nativeFunctions, deviceHandle, errorUtilities);

            // The only feature with a fourth dependency: it receives the same SettingsFeature
            // instance that SettingsFeature exposes, so both share one settings object. Its result
            // is stored as INotificationSubscription rather than as its concrete type.
            _notificationSubscriptionFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        /// <summary>
        /// Each property returns the field assigned in the constructor. Repeated reads therefore
        /// yield the same object and create nothing new. Properties are typed as interfaces, so
        /// callers cannot reach the concrete feature members.
        /// </summary>
        public IBowIndex BowIndexFeature { get { return _bowIndexFeature; } }
        public IConnectedProduct ConnectedProductFeature { get { return _connectedProductFeature; } }
        public IDigitalOutputStates DigitalOutputStatesFeature { get { return _digitalOutputStatesFeature; } }
        public IDisconnect DisconnectFeature { get { return _disconnectFeature; } }
        public IEnableState EnableStateFeature { get { return _enableStateFeature; } }
        public IEncoderCounter EncoderCounterFeature { get { return _encoderCounterFeature; } }
        public IEndOfMoveMessagesMode EndOfMoveMessagesModeFeature { get { return _endOfMoveMessagesModeFeature; } }
        public IFirmwareVersionInfo FirmwareVersionInfoFeature { get { return _firmwareVersionInfoFeature; } }
        /// <summary>
        /// This property breaks the Feature naming suffix used elsewhere. The interface member name
        /// IGeneralMoveParams must stay in step with it.
        /// </summary>
        public IGeneralMoveParams GeneralMoveParams { get { return _generalMoveParams; } }
        public IHardwareInfo HardwareInfoFeature { get { return _hardwareInfoFeature; } }
        public IHome HomeFeature { get { return _homeFeature; } }
        public IHomeParams HomeParamsFeature { get { return _homeParamsFeature; } }
        public IIdentify IdentifyFeature { get { return _identifyFeature; } }
        public IJogParams JogParamsFeature { get { return _jogParamsFeature; } }
        public IKcubeIoTriggerParams KcubeIoTriggerParamsFeature { get { return _kcubeIoTriggerParamsFeature; } }
        public IKcubeMmiLock KcubeMmiLockFeature { get { return _kcubeMmiLockFeature; } }
        public IKcubeMmiParams KcubeMmiParamsFeature { get { return _kcubeMmiParamsFeature; } }
        public IKcubePositionTriggerParams KcubePositionTriggerParamsFeature { get { return _kcubePositionTriggerParamsFeature; } }
        /// <summary>
        /// Getter and setter interfaces for limit switch parameters come from different objects.
        /// Reading through one and writing through the other still targets the same device handle.
        /// </summary>
        public ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature { get { return _limitSwitchParamsGetterFeature; } }
        public ILimitSwitchParamsSetter LimitSwitchParamsSetterFeature { get { return _limitSwitchParamsSetterFeature; } }
        public ILoadParams LoadParamsFeature { get { return _loadParamsFeature; } }
        public IMove MoveFeature { get { return _moveFeature; } }
        public IMoveAbsoluteParams MoveAbsoluteParamsFeature { get { return _moveAbsoluteParamsFeature; } }
        public IMoveRelativeParams MoveRelativeParamsFeature { get { return _moveRelativeParamsFeature; } }
        /// <summary>
        /// Backed by the interface-typed field _notificationSubscriptionFeature, which wraps the
        /// NotificationRaisedFeature built with the shared settings feature.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature { get { return _notificationSubscriptionFeature; } }
        public IPacketReceived PacketReceivedFeature { get { return _packetReceivedFeature; } }
        public IPacketWriter PacketWriterFeature { get { return _packetWriterFeature; } }
        public IPersistParams PersistParamsFeature { get { return _persistParamsFeature; } }
        public IPositionCounter PositionCounterFeature { get { return _positionCounterFeature; } }
        public IPowerParams PowerParamsFeature { get { return _powerParamsFeature; } }
        public IRestoreFactoryDefaults RestoreFactoryDefaultsFeature { get { return _restoreFactoryDefaultsFeature; } }
        /// <summary>
        /// Exposes the StatusModeFeature under the name SetStatusModeFeature. The returned
        /// interface is IStatusMode, so callers get every member that interface declares, not only
        /// setting.
        /// </summary>
        public IStatusMode SetStatusModeFeature { get { return _setStatusModeFeature; } }
        /// <summary>
        /// Returns the same SettingsFeature instance that was passed into the notification feature.
        /// Settings reached through this property are the ones that feature was constructed with.
        /// </summary>
        public ISettings SettingsFeature { get { return _settingsFeature; } }
        public IStatusItems StatusItemFeature { get { return _statusItemFeature; } }
        public IStatusRequest StatusRequestFeature { get { return _statusRequestFeature; } }
        public IStop StopFeature { get { return _stopFeature; } }
        public IUnitConverter UnitConverterFeature { get { return _unitConverterFeature; } }
        public IUniversalStatusBits UniversalStatusBitsFeature { get { return _universalStatusBitsFeature; } }
        public IStepperStatus StepperStatusFeature { get { return _stepperStatusFeature; } }
        public IVelocityParams VelocityParamsFeature { get { return _velocityParamsFeature; } }

        /// <summary>
        /// Fields keep concrete types so the constructor can create the features directly. The
        /// public surface is widened to interfaces only at the property getters.
        /// </summary>
        private readonly BowIndexFeature _bowIndexFeature;
        private readonly ConnectedProductFeature _connectedProductFeature;
        private readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;
        private readonly DisconnectFeature _disconnectFeature;
        private readonly EnableStateFeature _enableStateFeature;
        private readonly EncoderCounterFeature _encoderCounterFeature;
        private readonly EndOfMoveMessagesModeFeature _endOfMoveMessagesModeFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        private readonly GeneralMoveParamsFeature _generalMoveParams;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly HomeFeature _homeFeature;
        private readonly HomeParamsFeature _homeParamsFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly JogParamsFeature _jogParamsFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        private readonly KcubeIoTriggerParamsFeature _kcubeIoTriggerParamsFeature;
        private readonly KcubeMmiParamsFeature _kcubeMmiParamsFeature;
        private readonly KcubePositionTriggerParamsFeature _kcubePositionTriggerParamsFeature;
        private readonly KcubeMmiLockFeature _kcubeMmiLockFeature;
        private readonly LimitSwitchParamsGetterFeature _limitSwitchParamsGetterFeature;
        private readonly LimitSwitchParamsSetterFeature _limitSwitchParamsSetterFeature;
        private readonly MoveFeature _moveFeature;
        private readonly MoveAbsoluteParamsFeature _moveAbsoluteParamsFeature;
        private readonly MoveRelativeParamsFeature _moveRelativeParamsFeature;
        /// <summary>
        /// The only field declared with an interface type. Concrete members of
        /// NotificationRaisedFeature are therefore not reachable even inside this class.
        /// </summary>
        private readonly INotificationSubscription _notificationSubscriptionFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PersistParamsFeature _persistParamsFeature;
        private readonly PositionCounterFeature _positionCounterFeature;
        private readonly PowerParamsFeature _powerParamsFeature;
        private readonly RestoreFactoryDefaultsFeature _restoreFactoryDefaultsFeature;
        private readonly StatusModeFeature _setStatusModeFeature;
        /// <summary>
        /// Shared with the notification feature through its constructor. Since the field is
        /// readonly, that link cannot be replaced after construction.
        /// </summary>
        private readonly SettingsFeature _settingsFeature;
        private readonly StatusItemFeature _statusItemFeature;
        private readonly StatusRequestFeature _statusRequestFeature;
        private readonly StopFeature _stopFeature;
        private readonly UnitConverterFeature _unitConverterFeature;
        private readonly StepperStatusFeature _stepperStatusFeature;
        private readonly UniversalStatusBitsFeature _universalStatusBitsFeature;
        /// <summary>
        /// The last field of the group. As with the others, it is assigned exactly once, in the
        /// constructor, and only read afterwards.
        /// </summary>
        private readonly VelocityParamsFeature _velocityParamsFeature;
    }
}
