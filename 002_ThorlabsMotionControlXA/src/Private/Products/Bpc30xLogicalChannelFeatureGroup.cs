/*
 * Groups the per-capability feature objects for one device handle and exposes each through a
 * read-only property typed as its interface. It holds the same set as the BPC301 group minus the
 * digital output states and disconnect features. Every feature is built from the same native
 * functions, handle and error utilities. The notification feature is created last because it takes
 * the settings feature. Because the fields are readonly, each property returns one fixed instance.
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
    /// Implements only the logical-channel interface, so it has no DigitalOutputStatesFeature or
    /// DisconnectFeature members. Those are the members Bpc301FeatureGroup adds on top of this set.
    /// </summary>
    internal class Bpc30xLogicalChannelFeatureGroup : IBpc30xLogicalChannelFeatureGroup
    {
        /// <summary>
        /// The field list mirrors Bpc301FeatureGroup except for the two features left out. Keeping
        /// the two lists in step means editing both classes when a shared feature is added or
        /// removed.
        /// </summary>
        private readonly EnableStateFeature _enableStateFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        private readonly MaxOutputVoltageParamsFeature _maxOutputVoltageParamsFeature;
        private readonly MaxTravelFeature _maxTravelFeature;
        /// <summary>
        /// Depends on _settingsFeature and is therefore assigned after it in the constructor.
        /// </summary>
        private readonly NotificationRaisedFeature _notificationRaisedFeature;
        private readonly OutputVoltageFeature _outputVoltageFeature;
        private readonly OutputVoltageControlSourceParamsFeature _outputVoltageControlSourceParamsFeature;
        private readonly OutputWaveformFeature _outputWaveformFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PositionFeature _positionFeature;
        private readonly PositionControlModeFeature _positionControlModeFeature;
        private readonly PositionLoopParamsFeature _positionLoopParamsFeature;
        private readonly PiezoStatusFeature _piezoStatusFeature;
        private readonly PiezoStatusBitsFeature _piezoStatusBitsFeature;
        private readonly RestoreFactoryDefaultsFeature _restoreFactoryDefaultsFeature;
        private readonly SettingsFeature _settingsFeature;
        private readonly SlewRateParamsFeature _slewRateParamsFeature;
        private readonly StatusItemFeature _statusItemFeature;
        /// <summary>
        /// Typed StatusModeFeature despite the Set prefix in its name and in the
        /// SetStatusModeFeature property.
        /// </summary>
        private readonly StatusModeFeature _setStatusModeFeature;
        private readonly UnitConverterFeature _unitConverterFeature;
        private readonly ZeroFeature _zeroFeature;

        /// <summary>
        /// Only forwards its arguments to each feature and validates none of them. Each call
        /// creates its own feature objects, so two groups built for the same handle do not share
        /// instances.
        /// </summary>
        internal Bpc30xLogicalChannelFeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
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
            // Same call as the others, only written without spaces between the arguments.
            _positionFeature = new PositionFeature(nativeFunctions,deviceHandle,errorUtilities);
            _positionLoopParamsFeature = new PositionLoopParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _restoreFactoryDefaultsFeature = new RestoreFactoryDefaultsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _setStatusModeFeature = new StatusModeFeature(nativeFunctions, deviceHandle, errorUtilities);
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _slewRateParamsFeature = new SlewRateParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _unitConverterFeature = new UnitConverterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _zeroFeature = new ZeroFeature(nativeFunctions, deviceHandle, errorUtilities);

            // Kept after the settings assignment. Before that line, _settingsFeature is still null
            // and the notification feature would receive null in place of the settings object.
            _notificationRaisedFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        /// <summary>
        /// Each getter hands back the concrete feature as its interface type. The field is
        /// readonly, so the reference never changes after construction.
        /// </summary>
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
        /// Callers subscribe to notifications through the object held in
        /// _notificationRaisedFeature, exposed here under the subscription interface.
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
        /// Uses the Piezo-namespace IPositionLoopParams chosen by the alias above. It is backed by
        /// the PositionLoopParamsFeature from the Private Piezo namespace.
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
        /// Returns the StatusModeFeature; the Set in the name does not change the returned type.
        /// </summary>
        public IStatusMode SetStatusModeFeature
        {
            get { return _setStatusModeFeature; }
        }

        /// <summary>
        /// Returns the same settings instance that the notification feature was constructed with.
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
        /// Returns the one ZeroFeature created in the constructor, as every getter in this class
        /// does for its own feature.
        /// </summary>
        public IZero ZeroFeature
        {
            get { return _zeroFeature; }
        }
    }
}
