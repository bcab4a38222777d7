/*
 * Builds one object per device capability for a single device handle and hands each out through a
 * read-only property typed as its capability interface. The constructor creates every feature from
 * the same native-function table, device handle and error utilities. As a result, all of them act
 * on one device and report failures through one set of utilities. The notification feature is the
 * only one that also takes another feature, the settings feature, so it is created after that one.
 * Every field is readonly and set once in the constructor, so each property returns the same
 * instance for the life of the group.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures;
using IPositionLoopParams = Thorlabs.MotionControl.XA.Piezo.DeviceFeatures.IPositionLoopParams;
using PositionLoopParamsFeature = Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures.PositionLoopParamsFeature;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Implements both the BPC301 group interface and the logical-channel group interface, so the
    /// same object can be handed to code that expects either one. Compared with
    /// Bpc30xLogicalChannelFeatureGroup, it adds the digital output states and disconnect features
    /// and otherwise holds the same set.
    /// </summary>
    internal class Bpc301FeatureGroup : IBpc301FeatureGroup, IBpc30xLogicalChannelFeatureGroup
    {
        /// <summary>
        /// Digital output states and disconnect are held here but not in the logical-channel group,
        /// which creates neither of them.
        /// </summary>
        private readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;
        private readonly DisconnectFeature _disconnectFeature;
        private readonly EnableStateFeature _enableStateFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        private readonly MaxOutputVoltageParamsFeature _maxOutputVoltageParamsFeature;
        private readonly MaxTravelFeature _maxTravelFeature;
        /// <summary>
        /// Exposed as INotificationSubscription through NotificationSubscriptionFeature rather than
        /// under its own class name. It depends on _settingsFeature, so it is assigned last in the
        /// constructor.
        /// </summary>
        private readonly NotificationRaisedFeature _notificationRaisedFeature;
        private readonly OutputVoltageFeature _outputVoltageFeature;
        private readonly OutputVoltageControlSourceParamsFeature _outputVoltageControlSourceParamsFeature;
        private readonly OutputWaveformFeature _outputWaveformFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PiezoStatusFeature _piezoStatusFeature;
        private readonly PiezoStatusBitsFeature _piezoStatusBitsFeature;
        private readonly PositionFeature _positionFeature;
        private readonly PositionControlModeFeature _positionControlModeFeature;
        private readonly PositionLoopParamsFeature _positionLoopParamsFeature;
        private readonly RestoreFactoryDefaultsFeature _restoreFactoryDefaultsFeature;
        private readonly SettingsFeature _settingsFeature;
        private readonly SlewRateParamsFeature _slewRateParamsFeature;
        private readonly StatusItemFeature _statusItemFeature;
        /// <summary>
        /// Named with a Set prefix to match the SetStatusModeFeature property, although its type is
        /// StatusModeFeature.
        /// </summary>
        private readonly StatusModeFeature _setStatusModeFeature;
        private readonly UnitConverterFeature _unitConverterFeature;
        private readonly ZeroFeature _zeroFeature;

        /// <summary>
        /// Nothing here checks the arguments; the group only forwards them unchanged to every
        /// feature it creates. Each call builds fresh feature objects, so two groups made for the
        /// same handle share no feature instances.
        /// </summary>
        internal Bpc301FeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // None of these features takes another feature as an argument, so their order among
            // themselves does not affect the result.
            _digitalOutputStatesFeature = new DigitalOutputStatesFeature(nativeFunctions, deviceHandle, errorUtilities);
            _disconnectFeature = new DisconnectFeature(nativeFunctions, deviceHandle, errorUtilities);
            _enableStateFeature = new EnableStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _maxOutputVoltageParamsFeature = new MaxOutputVoltageParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _maxTravelFeature = new MaxTravelFeature(nativeFunctions, deviceHandle, errorUtilities);
            _outputVoltageFeature = new OutputVoltageFeature(nativeFunctions, deviceHandle, errorUtilities);
            _outputVoltageControlSourceParamsFeature = new OutputVoltageControlSourceParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _outputWaveformFeature = new OutputWaveformFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _piezoStatusFeature = new PiezoStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            _piezoStatusBitsFeature = new PiezoStatusBitsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionControlModeFeature = new PositionControlModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionFeature = new PositionFeature(nativeFunctions, deviceHandle, errorUtilities);
            _positionLoopParamsFeature = new PositionLoopParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _restoreFactoryDefaultsFeature = new RestoreFactoryDefaultsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _setStatusModeFeature = new StatusModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _slewRateParamsFeature = new SlewRateParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _zeroFeature = new ZeroFeature(nativeFunctions, deviceHandle, errorUtilities);

            // Must stay after the _settingsFeature assignment. A readonly field read before it is
            // assigned is still null, so moving this line up would hand the notification feature a
            // null settings reference.
            _notificationRaisedFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        /// <summary>
        /// Each property returns the concrete feature upcast to its public interface. Callers see
        /// only the interface members, while the group keeps the concrete type internally.
        /// </summary>
        public IDigitalOutputStates DigitalOutputStatesFeature
        {
            get { return _digitalOutputStatesFeature; }
        }

        /// <summary>
        /// Present only on this group; the logical-channel group has no disconnect feature.
        /// </summary>
        public IDisconnect DisconnectFeature
        {
            get { return _disconnectFeature; }
        }

        public IEnableState EnableStateFeature
        {
            get { return _enableStateFeature; }
        }

        public IFirmwareVersionInfo FirmwareVersionInfoFeature
        {
            get { return _firmwareVersionInfoFeature; }
        }

        public IHardwareInfo HardwareInfoFeature
        {
            get { return _hardwareInfoFeature; }
        }

        public IIdentify IdentifyFeature
        {
            get { return _identifyFeature; }
        }

        public ILoadParams LoadParamsFeature
        {
            get { return _loadParamsFeature; }
        }

        public IMaxOutputVoltageParams MaxOutputVoltageParamsFeature
        {
            get { return _maxOutputVoltageParamsFeature; }
        }

        public IMaxTravel MaxTravelFeature
        {
            get { return _maxTravelFeature; }
        }

        public IOutputVoltage OutputVoltageFeature
        {
            get { return _outputVoltageFeature; }
        }

        public IOutputVoltageControlSourceParams OutputVoltageControlSourceParamsFeature
        {
            get { return _outputVoltageControlSourceParamsFeature; }
        }

        public IOutputWaveform OutputWaveformFeature
        {
            get { return _outputWaveformFeature; }
        }

        /// <summary>
        /// The property name and interface differ from the backing field. Callers subscribe through
        /// the notification-raised feature object, which is the one built with the settings
        /// feature.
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

        public IPiezoStatus PiezoStatusFeature
        {
            get { return _piezoStatusFeature; }
        }

        public IPiezoStatusBits PiezoStatusBitsFeature
        {
            get { return _piezoStatusBitsFeature; }
        }

        public IPosition PositionFeature
        {
            get { return _positionFeature; }
        }

        public IPositionControlMode PositionControlModeFeature
        {
            get { return _positionControlModeFeature; }
        }

        /// <summary>
        /// Resolves to the Piezo IPositionLoopParams through the alias at the top of the file. It
        /// is backed by the PositionLoopParamsFeature from the Private Piezo namespace, pinned by
        /// the second alias.
        /// </summary>
        public IPositionLoopParams PositionLoopParamsFeature
        {
            get { return _positionLoopParamsFeature; }
        }

        public ISlewRateParams SlewRateParamsFeature
        {
            get { return _slewRateParamsFeature; }
        }

        public IRestoreFactoryDefaults RestoreFactoryDefaultsFeature
        {
            get { return _restoreFactoryDefaultsFeature; }
        }

        /// <summary>
        /// Returns the StatusModeFeature; the Set in the property name is not reflected in the
        /// returned type.
        /// </summary>
        public IStatusMode SetStatusModeFeature
        {
            get { return _setStatusModeFeature; }
        }

        /// <summary>
        /// This is the same settings instance that was passed to the notification feature, so both
        /// work from one settings object.
        /// </summary>
        public ISettings SettingsFeature
        {
            get { return _settingsFeature; }
        }

        public IStatusItems StatusItemFeature
        {
            get { return _statusItemFeature; }
        }

        public IUnitConverter UnitConverterFeature
        {
            get { return _unitConverterFeature; }
        }

        /// <summary>
        /// Like every other property here, repeated calls return the one ZeroFeature created in the
        /// constructor.
        /// </summary>
        public IZero ZeroFeature
        {
            get { return _zeroFeature; }
        }
    }
}
