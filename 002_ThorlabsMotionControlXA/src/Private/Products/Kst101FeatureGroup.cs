/*
 * Builds and holds, for one device handle, the set of feature objects a KST101 device exposes, and
 * hands each one out through its public interface. The constructor creates every feature from the
 * same native function table, handle and error utilities, so all of them address the same device
 * and report failures the same way. The notification feature differs: it also receives the
 * settings feature, so it has to be created after that field is assigned. All fields are readonly
 * and each property simply returns its field, so a group hands out one instance per feature for
 * its whole lifetime, and callers sharing a group share those objects.
 */
namespace Thorlabs.MotionControl.XA.Private.Products
{
    using XA.DeviceFeatures;
    using Private.DeviceFeatures;

    /// <summary>
    /// The KST101 feature group.
    /// </summary>
    internal class Kst101FeatureGroup : IKst101FeatureGroup
    {
        #region Fields

        /// <summary>
        /// Each feature field is assigned exactly once in the constructor and, being readonly,
        /// can't be replaced afterwards. The matching property therefore returns this same instance
        /// on every read.
        /// </summary>
        private readonly Private.DeviceFeatures.BowIndexFeature _bowIndexFeature;

        private readonly Private.DeviceFeatures.ConnectedProductFeature _connectedProductFeature;

        private readonly Private.DeviceFeatures.DigitalOutputStatesFeature _digitalOutputStatesFeature;

        private readonly Private.DeviceFeatures.DisconnectFeature _disconnectFeature;

        private readonly Private.DeviceFeatures.EnableStateFeature _enableStateFeature;

        private readonly Private.DeviceFeatures.EncoderCounterFeature _encoderCounterFeature;

        private readonly Private.DeviceFeatures.EndOfMoveMessagesModeFeature _endOfMoveMessagesModeFeature;

        private readonly Private.DeviceFeatures.FirmwareVersionInfoFeature _firmwareVersionInfoFeature;

        private readonly Private.DeviceFeatures.HardwareInfoFeature _hardwareInfoFeature;

        /// <summary>
        /// Unlike the fields around it, this name has no Feature suffix. It backs the
        /// GeneralMoveParams property, which likewise has no suffix.
        /// </summary>
        private readonly Private.DeviceFeatures.GeneralMoveParamsFeature _generalMoveParams;

        private readonly Private.DeviceFeatures.HomeFeature _homeFeature;

        private readonly Private.DeviceFeatures.HomeParamsFeature _homeParamsFeature;

        private readonly Private.DeviceFeatures.IdentifyFeature _identifyFeature;

        private readonly Private.DeviceFeatures.JogParamsFeature _jogParamsFeature;

        private readonly Private.DeviceFeatures.LoadParamsFeature _loadParamsFeature;

        private readonly Private.DeviceFeatures.KcubeIoTriggerParamsFeature _kcubeIoTriggerParamsFeature;

        private readonly Private.DeviceFeatures.KcubeMmiParamsFeature _kcubeMmiParamsFeature;

        private readonly Private.DeviceFeatures.KcubePositionTriggerParamsFeature _kcubePositionTriggerParamsFeature;

        private readonly Private.DeviceFeatures.KcubeMmiLockFeature _kcubeMmiLockFeature;

        private readonly Private.DeviceFeatures.LimitSwitchParamsGetterFeature _limitSwitchParamsGetterFeature;

        private readonly Private.DeviceFeatures.MoveFeature _moveFeature;

        private readonly Private.DeviceFeatures.MoveAbsoluteParamsFeature _moveAbsoluteParamsFeature;

        private readonly Private.DeviceFeatures.MoveRelativeParamsFeature _moveRelativeParamsFeature;

        /// <summary>
        /// This is the only feature field declared with an interface type rather than a concrete
        /// feature class. The constructor fills it with a NotificationRaisedFeature.
        /// </summary>
        private readonly Private.INotificationSubscription _notificationSubscriptionFeature;

        private readonly Private.DeviceFeatures.PacketReceivedFeature _packetReceivedFeature;

        private readonly Private.DeviceFeatures.PacketWriterFeature _packetWriterFeature;

        private readonly Private.DeviceFeatures.PersistParamsFeature _persistParamsFeature;

        private readonly Private.DeviceFeatures.PositionCounterFeature _positionCounterFeature;

        private readonly Private.DeviceFeatures.PowerParamsFeature _powerParamsFeature;

        private readonly Private.DeviceFeatures.RestoreFactoryDefaultsFeature _restoreFactoryDefaultsFeature;

        /// <summary>
        /// The field name has a Set prefix that its type, StatusModeFeature, lacks. The public
        /// property keeps that prefix as SetStatusModeFeature.
        /// </summary>
        private readonly Private.DeviceFeatures.StatusModeFeature _setStatusModeFeature;

        /// <summary>
        /// This instance is also handed to the notification feature in the constructor, so this
        /// group and that feature hold a reference to one and the same settings object.
        /// </summary>
        private readonly Private.DeviceFeatures.SettingsFeature _settingsFeature;

        private readonly Private.DeviceFeatures.StatusItemFeature _statusItemFeature;

        private readonly Private.DeviceFeatures.StatusRequestFeature _statusRequestFeature;

        private readonly Private.DeviceFeatures.StopFeature _stopFeature;

        private readonly Private.DeviceFeatures.UnitConverterFeature _unitConverterFeature;

        private readonly Private.DeviceFeatures.StepperStatusFeature _stepperStatusFeature;

        private readonly Private.DeviceFeatures.UniversalStatusBitsFeature _universalStatusBitsFeature;

        private readonly Private.DeviceFeatures.VelocityParamsFeature _velocityParamsFeature;

        /// <summary>
        /// This stores the same error utilities instance that every feature above was given, not a
        /// separate copy.
        /// </summary>
        private readonly Private.IDeviceErrorUtilities _errorUtilities;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Kst101FeatureGroup"/> class.
        /// </summary>
        /// <param name="nativeFunctions">
        /// The native functions.
        /// </param>
        /// <param name="deviceHandle">
        /// The device handle.
        /// </param>
        /// <param name="errorUtilities">
        /// The device error utilities.
        /// </param>
        internal Kst101FeatureGroup(
           Private.INativeFunctions nativeFunctions,
           uint deviceHandle,
           Private.IDeviceErrorUtilities errorUtilities)
        {
            // Every feature gets the same three arguments, so each one works against the device
            // identified by deviceHandle through the same native function table and reports errors
            // through the same utilities. The order of these assignments doesn't matter, except
            // for the notification feature at the end.
            this._bowIndexFeature = new BowIndexFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._connectedProductFeature = new ConnectedProductFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._digitalOutputStatesFeature = new DigitalOutputStatesFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._disconnectFeature = new DisconnectFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._enableStateFeature = new EnableStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._encoderCounterFeature = new EncoderCounterFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._endOfMoveMessagesModeFeature = new EndOfMoveMessagesModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._generalMoveParams = new GeneralMoveParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._homeFeature = new HomeFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._homeParamsFeature = new HomeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._jogParamsFeature = new JogParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._kcubeIoTriggerParamsFeature = new KcubeIoTriggerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._kcubeMmiParamsFeature = new KcubeMmiParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._kcubePositionTriggerParamsFeature = new KcubePositionTriggerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._kcubeMmiLockFeature = new KcubeMmiLockFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._limitSwitchParamsGetterFeature = new LimitSwitchParamsGetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Load params is created here, after the limit switch getter, although its field is
            // declared earlier. Only the settings dependency at the end depends on statement
            // order.
            this._loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._moveFeature = new MoveFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._moveAbsoluteParamsFeature = new MoveAbsoluteParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._moveRelativeParamsFeature = new MoveRelativeParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._persistParamsFeature = new PersistParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._positionCounterFeature = new PositionCounterFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._powerParamsFeature = new PowerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._restoreFactoryDefaultsFeature = new RestoreFactoryDefaultsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._setStatusModeFeature = new StatusModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            // This assignment has to stay ahead of the NotificationRaisedFeature construction.
            // Until it runs, _settingsFeature still holds its default null value, and that null is
            // what the notification feature would receive if it were built first.
            this._settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._statusRequestFeature = new StatusRequestFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._stopFeature = new StopFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._stepperStatusFeature = new StepperStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._universalStatusBitsFeature = new UniversalStatusBitsFeature(nativeFunctions, deviceHandle, errorUtilities);
            this._velocityParamsFeature = new VelocityParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            // The constructor argument is kept as is. The constructor does no null check, so a
            // null here is stored unchanged, just as it is passed unchanged to each feature.
            this._errorUtilities = errorUtilities;
            // This is built last because it takes this._settingsFeature as a fourth argument. If
            // this statement were moved above the settings assignment, the language would pass
            // null in place of the settings feature.
            this._notificationSubscriptionFeature = new NotificationRaisedFeature(
                nativeFunctions,
                deviceHandle,
                errorUtilities,
                this._settingsFeature);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each property is expression-bodied and returns its stored field typed as the public
        /// interface. Repeated reads give back the identical object, and callers see only that
        /// interface's members.
        /// </summary>
        public IBowIndex BowIndexFeature => this._bowIndexFeature;

        public IConnectedProduct ConnectedProductFeature => this._connectedProductFeature;

        public IDigitalOutputStates DigitalOutputStatesFeature => this._digitalOutputStatesFeature;

        public IDisconnect DisconnectFeature => this._disconnectFeature;

        public IEnableState EnableStateFeature => this._enableStateFeature;

        public IFirmwareVersionInfo FirmwareVersionInfoFeature => this._firmwareVersionInfoFeature;

        public IEncoderCounter EncoderCounterFeature => this._encoderCounterFeature;

        public IEndOfMoveMessagesMode EndOfMoveMessagesModeFeature => this._endOfMoveMessagesModeFeature;

        /// <summary>
        /// Exposes the field without the Feature suffix, so the property name has no suffix either.
        /// It returns the same instance as every other read.
        /// </summary>
        public IGeneralMoveParams GeneralMoveParams => this._generalMoveParams;

        public IHardwareInfo HardwareInfoFeature => this._hardwareInfoFeature;

        public IHome HomeFeature => this._homeFeature;

        public IHomeParams HomeParamsFeature => this._homeParamsFeature;

        public IIdentify IdentifyFeature => this._identifyFeature;

        public IJogParams JogParamsFeature => this._jogParamsFeature;

        public IKcubeIoTriggerParams KcubeIoTriggerParamsFeature => this._kcubeIoTriggerParamsFeature;

        public IKcubeMmiLock KcubeMmiLockFeature => this._kcubeMmiLockFeature;

        public IKcubeMmiParams KcubeMmiParamsFeature => this._kcubeMmiParamsFeature;

        public IKcubePositionTriggerParams KcubePositionTriggerParamsFeature => this._kcubePositionTriggerParamsFeature;

        /// <summary>
        /// Only a getter interface is offered for limit switch parameters. Nothing in this group
        /// sets them.
        /// </summary>
        public ILimitSwitchParamsGetter LimitSwitchParamsGetterFeature => this._limitSwitchParamsGetterFeature;

        public ILoadParams LoadParamsFeature => this._loadParamsFeature;

        public IMove MoveFeature => this._moveFeature;

        public IMoveAbsoluteParams MoveAbsoluteParamsFeature => this._moveAbsoluteParamsFeature;

        public IMoveRelativeParams MoveRelativeParamsFeature => this._moveRelativeParamsFeature;

        /// <summary>
        /// Returns the NotificationRaisedFeature instance created in the constructor, which shares
        /// its settings object with SettingsFeature below.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature => this._notificationSubscriptionFeature;

        public IPacketReceived PacketReceivedFeature => this._packetReceivedFeature;

        public IPacketWriter PacketWriterFeature => this._packetWriterFeature;

        public IPersistParams PersistParamsFeature => this._persistParamsFeature;

        public IPositionCounter PositionCounterFeature => this._positionCounterFeature;

        public IPowerParams PowerParamsFeature => this._powerParamsFeature;

        public IRestoreFactoryDefaults RestoreFactoryDefaultsFeature => this._restoreFactoryDefaultsFeature;

        /// <summary>
        /// Returns the StatusModeFeature instance under the name SetStatusModeFeature, typed as
        /// IStatusMode. The Set prefix is only in the property and field names.
        /// </summary>
        public IStatusMode SetStatusModeFeature => this._setStatusModeFeature;

        /// <summary>
        /// Returns the same settings instance that was passed to the notification feature, so a
        /// caller working through either one is using one shared object.
        /// </summary>
        public ISettings SettingsFeature => this._settingsFeature;

        /// <summary>
        /// Returns the StatusItemFeature instance typed as IStatusItems. The plural appears only in
        /// the interface name.
        /// </summary>
        public IStatusItems StatusItemFeature => this._statusItemFeature;

        public IStatusRequest StatusRequestFeature => this._statusRequestFeature;

        public IStop StopFeature => this._stopFeature;

        public IUnitConverter UnitConverterFeature => this._unitConverterFeature;

        /// <summary>
        /// Returns the universal status bits feature. It is a separate object from the stepper
        /// status feature below, although both were built with the same handle.
        /// </summary>
        public IUniversalStatusBits UniversalStatusBitsFeature => this._universalStatusBitsFeature;

        public IStepperStatus StepperStatusFeature => this._stepperStatusFeature;

        /// <summary>
        /// Returns the velocity parameters feature. Like every property in this group, it has no
        /// setter and no lazy creation: the object already exists once the constructor has
        /// finished.
        /// </summary>
        public IVelocityParams VelocityParamsFeature => this._velocityParamsFeature;

        #endregion
    }
}
