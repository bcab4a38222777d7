/*
 * Builds a smaller fixed set of feature objects for one device and exposes them through
 * IKpz101FeatureGroup. The constructor creates each feature once, all from the same native
 * function table, device handle and error utilities. It creates the notification feature last and
 * passes it the settings feature. Every property returns its readonly field, so the objects never
 * change after construction and repeated reads return the same instance. Compared with the KPC 101
 * group, it has no output voltage, position, zero or MMI features, among others, and it holds no
 * other state.
 */
namespace Thorlabs.MotionControl.XA.Private.Products
{
    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures;

    /// <summary>
    /// Class <see cref="Kpz101FeatureGroup"/> providing <see cref="IFeatureGroup"/> features
    /// for KPZ 101.
    /// </summary>
    /// <seealso cref="IFeatureGroup" />
    internal class Kpz101FeatureGroup : IKpz101FeatureGroup
    {
        #region Fields

        /// <summary>The disconnect feature</summary>
        private readonly DisconnectFeature _disconnectFeature;

        /// <summary>The firmware version information feature</summary>
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;

        /// <summary>The hardware information feature</summary>
        private readonly HardwareInfoFeature _hardwareInfoFeature;

        /// <summary>The identify feature</summary>
        private readonly IdentifyFeature _identifyFeature;

        /// <summary>The load parameters feature</summary>
        private readonly LoadParamsFeature _loadParamsFeature;
        
        /// <summary>The notification subscription feature</summary>
        private readonly INotificationSubscription _notificationSubscriptionFeature;

        /// <summary>The output waveform feature</summary>
        private readonly OutputWaveformFeature _outputWaveformFeature;

        /// <summary>The output waveform parameters getter feature</summary>
        private readonly OutputWaveformParamsGetterFeature _outputWaveformParamsGetterFeature;

        /// <summary>The packet received feature</summary>
        private readonly PacketReceivedFeature _packetReceivedFeature;

        /// <summary>The packet writer feature</summary>
        private readonly PacketWriterFeature _packetWriterFeature;

        /// <summary>The piezo status feature</summary>
        private readonly PiezoStatusFeature _piezoStatusFeature;

        /// <summary>The rich response feature</summary>
        private readonly RichResponseFeature _richResponseFeature;

        /// <summary>The settings feature</summary>
        private readonly SettingsFeature _settingsFeature;

        /// <summary>The status item feature</summary>
        private readonly StatusItemFeature _statusItemFeature;

        /// <summary>The status request feature</summary>
        private readonly StatusRequestFeature _statusRequestFeature;

        #endregion // Fields

        /// <summary>Initializes a new instance of the <see cref="Kpz101FeatureGroup"/> class.</summary>
        /// <param name="nativeFunctions">The native functions.</param>
        /// <param name="deviceHandle">The device handle.</param>
        /// <param name="errorUtilities">The error utilities.</param>
        internal Kpz101FeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // All features share the three constructor arguments, so each of them acts on the one
            // device named by deviceHandle and reports errors through the same errorUtilities.
            _disconnectFeature = new DisconnectFeature(nativeFunctions, deviceHandle, errorUtilities);
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _outputWaveformFeature = new OutputWaveformFeature(nativeFunctions, deviceHandle, errorUtilities);
            _outputWaveformParamsGetterFeature = new OutputWaveformParamsGetterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _piezoStatusFeature = new PiezoStatusFeature(nativeFunctions, deviceHandle, errorUtilities);
            _richResponseFeature = new RichResponseFeature(nativeFunctions, deviceHandle, errorUtilities);
            // This is assigned before the notification feature below, because that feature needs
            // this instance.
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusItemFeature = new StatusItemFeature(nativeFunctions, deviceHandle, errorUtilities);
            _statusRequestFeature = new StatusRequestFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Created last. Placed above the settings assignment, it would be given null, the
            // field's value before it is set. It is stored under the INotificationSubscription
            // interface, unlike the concrete-typed fields.
            _notificationSubscriptionFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        /// <inheritdoc />
        public IDisconnect DisconnectFeature
        {
            get
            {
                // Returns the field set in the constructor. Because the field is readonly, each
                // read gives the same object, and callers share its state.
                return _disconnectFeature;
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
        public ILoadParams LoadParamsFeature
        {
            get
            {
                return _loadParamsFeature;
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
                // Returns the NotificationRaisedFeature, which holds the same settings object that
                // SettingsFeature returns.
                return _notificationSubscriptionFeature;
            }
        }

        /// <inheritdoc />
        public IOutputWaveform OutputWaveformFeature
        {
            get
            {
                // The waveform feature and its parameter getter are separate objects built from
                // the same handle. This class passes neither to the other.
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
        public IPiezoStatus PiezoStatusFeature
        {
            get
            {
                // This group offers only PiezoStatus and has no PiezoStatusBits feature, unlike
                // the KPC 101 group.
                return _piezoStatusFeature;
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
                // This is the same instance given to the notification feature at construction, so
                // both work on one settings object.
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
                // Like every accessor here, it always returns a non-null object after
                // construction, since the constructor assigns each field with new.
                return _statusRequestFeature;
            }
        }
    }
}
