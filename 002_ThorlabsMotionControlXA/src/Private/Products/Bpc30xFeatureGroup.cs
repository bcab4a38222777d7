/*
 * Groups the features of a Bpc30x device behind IBpc30xFeatureGroup. The set of features includes
 * rack identify, rack bay occupied state, digital output states and disconnect. The constructor
 * builds each feature from one set of native functions, device handle and error utilities, and
 * each property returns the readonly instance built there. Unlike the Bbd30x channel group, the
 * notification feature here is given null where that group passes its settings object, even though
 * this group builds a SettingsFeature of its own.
 */
namespace Thorlabs.MotionControl.XA.Private.Products
{
    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

    internal class Bpc30xFeatureGroup : IBpc30xFeatureGroup
    {
        public IDigitalOutputStates DigitalOutputStatesFeature
        {
            get { return _digitalOutputStatesFeature; }
        }
        public IDisconnect DisconnectFeature
        {
            get { return _disconnectFeature; }
        }
        public IFirmwareVersionInfo FirmwareVersionInfoFeature
        {
            get { return _firmwareVersionInfoFeature; }
        }
        public IHardwareInfo HardwareInfoFeature
        {
            get { return _hardwareInfoFeature; }
        }
        /// <summary>
        /// Exposes the IdentifyFeature instance through IRackIdentify. The field and the object
        /// type use the Identify name, while the property uses RackIdentify.
        /// </summary>
        public IRackIdentify RackIdentifyFeature
        {
            get { return _identifyFeature; }
        }
        public ILoadParams LoadParamsFeature
        {
            get { return _loadParamsFeature; }
        }
        public INotificationSubscription NotificationSubscriptionFeature
        {
            get { return _notificationSubscriptionFeature; }
        }
        public IPacketReceived PacketReceivedFeature
        {
            get { return _packetReceivedFeature; }
        }
        public IPacketWriter PacketWriterFeature
        {
            get { return _packetWriterFeature; }
        }
        public IRackBayOccupiedState RackBayOccupiedStateFeature
        {
            get { return _rackBayOccupiedStateFeature; }
        }
        public ISettings SettingsFeature
        {
            get { return _settingsFeature; }
        }

        /// <summary>
        /// Creates all features up front with the same arguments. No feature here is handed another
        /// feature, so the order of the assignments carries no dependency.
        /// </summary>
        internal Bpc30xFeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _digitalOutputStatesFeature = new DigitalOutputStatesFeature(nativeFunctions, deviceHandle, errorUtilities);
            _disconnectFeature = new DisconnectFeature(nativeFunctions, deviceHandle, errorUtilities);
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _rackBayOccupiedStateFeature = new RackBayOccupiedStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);

            // Receives null rather than _settingsFeature, so the notification feature and the
            // settings feature are not linked in this group. Because null is passed, placing this
            // after the settings assignment has no effect on the result.
            _notificationSubscriptionFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, null);
        }

        private readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;
        private readonly DisconnectFeature _disconnectFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        /// <summary>
        /// Declared as the interface rather than the concrete NotificationRaisedFeature. In this
        /// class it is only assigned in the constructor and read back through
        /// NotificationSubscriptionFeature.
        /// </summary>
        private readonly INotificationSubscription _notificationSubscriptionFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly RackBayOccupiedStateFeature _rackBayOccupiedStateFeature;
        private readonly SettingsFeature _settingsFeature;

    }
}
