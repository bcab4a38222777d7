/*
 * Builds one fixed set of feature objects for a single connected device and hands them out through
 * the IKpc101FeatureGroup interface. The constructor creates every feature once from the same
 * native function table, device handle and error utilities, so all of them address the same
 * device. The notification feature is created last because it also takes the settings feature.
 * Each property then returns its readonly field unchanged, so repeated reads give the same
 * instance, and nothing here creates, replaces or releases a feature later. The group keeps no
 * other state, and the only order it needs is that construction finishes before use.
 */
namespace Thorlabs.MotionControl.XA.Private.Products
{
    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures;
    using IPositionLoopParams = Thorlabs.MotionControl.XA.Piezo.DeviceFeatures.IPositionLoopParams;
    using PositionLoopParamsFeature = Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures.PositionLoopParamsFeature;

    /// <summary>
    /// Class <see cref="Kpc101FeatureGroup"/> providing <see cref="IFeatureGroup"/> features
    /// for KPC 101.
    /// </summary>
    /// <seealso cref="IFeatureGroup" />
    internal class Kpc101FeatureGroup : IKpc101FeatureGroup
    {
        #region Fields

        /// <summary>The connected product feature</summary>
        private readonly ConnectedProductFeature _connectedProductFeature;

        /// <summary>The digital output states feature</summary>
        private readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;

        /// <summary>The disconnect feature</summary>
        private readonly DisconnectFeature _disconnectFeature;

        /// <summary>The enable state feature</summary>
        private readonly EnableStateFeature _enableStateFeature;

        /// <summary>The firmware version information feature</summary>
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;

        /// <summary>The hardware information feature</summary>
        private readonly HardwareInfoFeature _hardwareInfoFeature;

        /// <summary>The identify feature</summary>
        private readonly IdentifyFeature _identifyFeature;

        /// <summary>The kcube MMI lock feature</summary>
        private readonly KcubeMmiLockFeature _kcubeMmiLockFeature;

        /// <summary>The kpc IO settings parameters feature</summary>
        private readonly KpcIoSettingsParamsFeature _kpcIoSettingsParamsFeature;

        /// <summary>The kpc MMI parameters feature</summary>
        private readonly KpcMmiParamsFeature _kpcMmiParamsFeature;

        /// <summary>The kpc IO trigger parameters feature</summary>
        private readonly KpcIoTriggerParamsFeature _kpcIoTriggerParamsFeature;

        /// <summary>The load parameters feature</summary>
        private readonly LoadParamsFeature _loadParamsFeature;

        /// <summary>The maximum travel feature</summary>
        private readonly MaxTravelFeature _maxTravelFeature;
        
        /// <summary>The notification subscription feature</summary>
        private readonly INotificationSubscription _notificationSubscriptionFeature;

        /// <summary>The output voltage feature</summary>
        private readonly OutputVoltageFeature _outputVoltageFeature;

        /// <summary>The output voltage control source parameters feature</summary>
        private readonly OutputVoltageControlSourceParamsFeature _outputVoltageControlSourceParamsFeature;

        /// <summary>The output waveform feature</summary>
        private readonly OutputWaveformFeature _outputWaveformFeature;

        /// <summary>The output waveform parameters getter feature</summary>
        private readonly OutputWaveformParamsGetterFeature _outputWaveformParamsGetterFeature;

        /// <summary>The packet received feature</summary>
        private readonly PacketReceivedFeature _packetReceivedFeature;

        /// <summary>The packet writer feature</summary>
        private readonly PacketWriterFeature _packetWriterFeature;

        /// <summary>The persist parameters feature</summary>
        private readonly PersistParamsFeature _persistParamsFeature;

        /// <summary>The piezo status feature</summary>
        private readonly PiezoStatusFeature _piezoStatusFeature;

        /// <summary>The piezo status bits feature</summary>
        private readonly PiezoStatusBitsFeature _piezoStatusBitsFeature;

        /// <summary>The position feature</summary>
        private readonly PositionFeature _positionFeature;

        /// <summary>The position control mode feature</summary>
        private readonly PositionControlModeFeature _positionControlModeFeature;

        /// <summary>The position loop parameters feature</summary>
        private readonly PositionLoopParamsFeature _positionLoopParamsFeature;

        /// <summary>The restore factory default settings feature</summary>
        private readonly RestoreFactoryDefaultsFeature _restoreFactoryDefaultsFeature;

        /// <summary>The rich response feature</summary>
        private readonly RichResponseFeature _richResponseFeature;

        /// <summary>The settings feature</summary>
        private readonly SettingsFeature _settingsFeature;

        /// <summary>The status item feature</summary>
        private readonly StatusItemFeature _statusItemFeature;

        /// <summary>The status mode feature</summary>
        private readonly StatusModeFeature _statusModeFeature;

        /// <summary>The status request feature</summary>
        private readonly StatusRequestFeature _statusRequestFeature;

        /// <summary>The unit converter feature</summary>
        private readonly UnitConverterFeature _unitConverterFeature;

        /// <summary>The zero feature</summary>
        private readonly ZeroFeature _zeroFeature;

        #endregion // Fields

        /// <summary>Initializes a new instance of the <see cref="Kpc101FeatureGroup"/> class.</summary>
        /// <param name="nativeFunctions">The native functions.</param>
        /// <param name="deviceHandle">The device handle.</param>
        /// <param name="errorUtilities">The error utilities.</param>
        internal Kpc101FeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // Every feature receives the same three arguments, so they all act on the one device
            // identified by deviceHandle and report failures through the same errorUtilities. A
            // group built with a given handle cannot be pointed at another device afterwards,
            // because each field is readonly.
            _connectedProductFeature = new ConnectedProductFeature(nativeFunctions, deviceHandle, errorUtilities);
            _digitalOutputStatesFeature = new DigitalOutputStatesFeature(nativeFunctions, deviceHandle, errorUtilities);
            _disconnectFeature = new DisconnectFeature(nativeFunctions, deviceHandle, errorUtilities);
            _enableStateFeature = new EnableStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            _kcubeMmiLockFeature = new KcubeMmiLockFeature(nativeFunctions, deviceHandle, errorUtilities);
            // The IO settings, MMI and IO trigger features built here are separate objects, and
            // this class does not tie their values together. Nothing in the group forwards a
            // change made through one of them to another.
            _kpcIoSettingsParamsFeature = new KpcIoSettingsParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _kpcMmiParamsFeature = new KpcMmiParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _kpcIoTriggerParamsFeature = new KpcIoTriggerParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _maxTravelFeature = new MaxTravelFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Output voltage and its control source parameters are two independent objects. This
            // group does not coordinate them, so any ordering between choosing the source and
            // setting the voltage is left to whoever uses the features.
            _outputVoltageFeature = new OutputVoltageFeature(nativeFunctions, deviceHandle, errorUtilities);
            _outputVoltageControlSourceParamsFeature = new OutputVoltageControlSourceParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _outputWaveformFeature = new OutputWaveformFeature(nativeFunctions, deviceHandle, errorUtilities);
            _outputWaveformParamsGetterFeature = new OutputWaveformParamsGetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _persistParamsFeature = new PersistParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _piezoStatusFeature = new PiezoStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            _piezoStatusBitsFeature = new PiezoStatusBitsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionFeature = new PositionFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionControlModeFeature = new PositionControlModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Because of the using alias at the top, PositionLoopParamsFeature here names the
            // class in Private.Piezo.DeviceFeatures. The alias pins the name to that class
            // whatever the other using directives import.
            _positionLoopParamsFeature = new PositionLoopParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _restoreFactoryDefaultsFeature = new RestoreFactoryDefaultsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _richResponseFeature = new RichResponseFeature(nativeFunctions, deviceHandle, errorUtilities);
            // This must be assigned before the notification feature below is built, because that
            // feature receives this same instance.
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusModeFeature = new StatusModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusRequestFeature = new StatusRequestFeature(nativeFunctions, deviceHandle, errorUtilities);
            _unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _zeroFeature = new ZeroFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Created last because it takes _settingsFeature. If it were moved above that
            // assignment it would receive null, the field's default before it is set. Unlike the
            // other fields, it is stored through the INotificationSubscription interface rather
            // than its concrete type.
            _notificationSubscriptionFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        /// <inheritdoc />
        public Thorlabs.MotionControl.XA.DeviceFeatures.IConnectedProduct ConnectedProduct
        {
            // The return type is written with its full namespace, which binds it to the
            // DeviceFeatures interface regardless of which types the using directives bring in.
            get
            {
                // Returns the instance built in the constructor. The field is readonly, so every
                // read gives the same object and all callers share its state.
                return _connectedProductFeature;
            }
        }

        /// <inheritdoc />
        public IDigitalOutputStates DigitalOutputStatesFeature
        {
            get
            {
                return _digitalOutputStatesFeature;
            }
        }

        /// <inheritdoc />
        public IDisconnect DisconnectFeature
        {
            get
            {
                return _disconnectFeature;
            }
        }

        /// <inheritdoc />
        public IEnableState EnableStateFeature
        {
            get
            {
                return _enableStateFeature;
            }
        }

        /// <inheritdoc />
        public IFirmwareVersionInfo FirmwareVersionInfoFeature
        {
            get
            {
                return _firmwareVersionInfoFeature;
            }
        }

        /// <inheritdoc />
        public IHardwareInfo HardwareInfoFeature
        {
            get
            {
                return _hardwareInfoFeature;
            }
        }

        /// <inheritdoc />
        public IIdentify IdentifyFeature
        {
            get
            {
                return _identifyFeature;
            }
        }

        /// <inheritdoc />
        public IKcubeMmiLock KcubeMmiLockFeature
        {
            get
            {
                return _kcubeMmiLockFeature;
            }
        }

        /// <inheritdoc />
        public IKpcIoSettingsParams KpcIoSettingsParamsFeature
        {
            get
            {
                // Callers see only the members of IKpcIoSettingsParams, although the object behind
                // it is the concrete feature created in the constructor.
                return _kpcIoSettingsParamsFeature;
            }
        }

        /// <inheritdoc />
        public IKpcMmiParams KpcMmiParamsFeature
        {
            get
            {
                return _kpcMmiParamsFeature;
            }
        }

        /// <inheritdoc />
        public IKpcIoTriggerParams KpcIoTriggerParamsFeature
        {
            get
            {
                return _kpcIoTriggerParamsFeature;
            }
        }

        /// <inheritdoc />
        public ILoadParams LoadParamsFeature
        {
            get
            {
                return _loadParamsFeature;
            }
        }

        /// <inheritdoc />
        public IMaxTravel MaxTravelFeature
        {
            get
            {
                return _maxTravelFeature;
            }
        }

        /// <summary>
        /// Gets the notification subscription feature.
        /// </summary>
        /// <value>
        /// The notification subscription feature.
        /// </value>
        public INotificationSubscription NotificationSubscriptionFeature
        {
            get
            {
                // Returns the NotificationRaisedFeature built in the constructor. It holds the
                // same settings object that SettingsFeature exposes.
                return _notificationSubscriptionFeature;
            }
        }

        /// <inheritdoc />
        public IOutputVoltage OutputVoltageFeature
        {
            get
            {
                return _outputVoltageFeature;
            }
        }

        /// <inheritdoc />
        public IOutputVoltageControlSourceParams OutputVoltageControlSourceParams
        {
            get
            {
                // This property name has no Feature suffix, unlike its neighbours, and code
                // reading it through IKpc101FeatureGroup must use the name as it stands.
                return _outputVoltageControlSourceParamsFeature;
            }
        }

        /// <inheritdoc />
        public IOutputWaveform OutputWaveformFeature
        {
            get
            {
                return _outputWaveformFeature;
            }
        }

        /// <inheritdoc />
        public IOutputWaveformParamsGetter OutputWaveformParamsGetterFeature
        {
            get
            {
                return _outputWaveformParamsGetterFeature;
            }
        }

        /// <inheritdoc />
        public IPacketReceived PacketReceivedFeature
        {
            get
            {
                return _packetReceivedFeature;
            }
        }

        /// <inheritdoc />
        public IPacketWriter PacketWriterFeature
        {
            get
            {
                return _packetWriterFeature;
            }
        }

        /// <inheritdoc />
        public IPersistParams PersistParamsFeature
        {
            get
            {
                return _persistParamsFeature;
            }
        }

        /// <inheritdoc />
        public IPiezoStatus PiezoStatusFeature
        {
            get
            {
                // PiezoStatus and PiezoStatusBits are backed by two separate objects built from
                // the same handle. Reading one does nothing to the other within this class.
                return _piezoStatusFeature;
            }
        }

        /// <inheritdoc />
        public IPiezoStatusBits PiezoStatusBitsFeature
        {
            get
            {
                return _piezoStatusBitsFeature;
            }
        }

        /// <inheritdoc />
        public IPositionLoopParams PositionLoopParamsFeature
        {
            get
            {
                // The interface type resolves through the alias at the top to the one in
                // Piezo.DeviceFeatures, while the object returned is the PositionLoopParamsFeature
                // from Private.Piezo.DeviceFeatures.
                return _positionLoopParamsFeature;
            }
        }

        /// <inheritdoc />
        public IPosition PositionFeature
        {
            get
            {
                return _positionFeature;
            }
        }

        /// <inheritdoc />
        public IPositionControlMode PositionControlModeFeature
        {
            get
            {
                return _positionControlModeFeature;
            }
        }

        /// <inheritdoc />
        public IRestoreFactoryDefaults RestoreFactoryDefaultsFeature
        {
            get
            {
                return _restoreFactoryDefaultsFeature;
            }
        }

        /// <inheritdoc />
        public IRichResponse RichResponseFeature
        {
            get
            {
                return _richResponseFeature;
            }
        }

        /// <inheritdoc />
        public ISettings SettingsFeature
        {
            get
            {
                // This is the same instance the notification feature was given at construction, so
                // both paths work on one settings object.
                return _settingsFeature;
            }
        }

        /// <inheritdoc />
        public IStatusItems StatusItemFeature
        {
            get
            {
                return _statusItemFeature;
            }
        }

        /// <inheritdoc />
        public IStatusRequest StatusRequestFeature
        {
            get
            {
                // StatusRequest, StatusMode and StatusItem are three independent objects. The
                // group passes none of them to another, so combining a request with the mode or
                // items is up to the caller.
                return _statusRequestFeature;
            }
        }

        /// <inheritdoc />
        public IStatusMode StatusModeFeature
        {
            get
            {
                return _statusModeFeature;
            }
        }

        /// <summary>
        /// Gets the unit converter feature.
        /// </summary>
        /// <value>
        /// The unit converter feature.
        /// </value>
        public IUnitConverter UnitConverterFeature
        {
            get
            {
                // This accessor carries its own doc comment instead of inheritdoc, but it behaves
                // like the rest and simply returns the readonly field.
                return _unitConverterFeature;
            }
        }

        /// <inheritdoc />
        public IZero ZeroFeature
        {
            get
            {
                // Like every accessor here, it always returns a non-null object once construction
                // has finished, because the constructor assigns each field with new.
                return _zeroFeature;
            }
        }
    }
}
