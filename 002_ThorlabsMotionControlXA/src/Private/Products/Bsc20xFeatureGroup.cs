/*
 * Groups the device-level features of a Bsc20x unit behind one Ibsc20xFeatureGroup object. The
 * constructor creates every feature right away from the same native function table, device handle
 * and error utilities, so they all act on the same device and report errors through the same
 * object. The settings feature is the only one another feature depends on: the notification
 * feature takes it as an argument. Each property returns its stored feature typed as an interface,
 * and the group keeps no other state.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    internal class Bsc20xFeatureGroup : Ibsc20xFeatureGroup
    {
        /// <summary>
        /// Each field is readonly and set once in the constructor, so a property returns the same
        /// instance on every call for the lifetime of the group.
        /// </summary>
        private readonly DigitalInputStatesFeature _digitalInputStatesFeature;
        private readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;
        private readonly DisconnectFeature _disconnectFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        /// <summary>
        /// This field is held as INotificationSubscription, the same type its property returns, so
        /// nothing in this class uses the concrete notification class.
        /// </summary>
        private readonly INotificationSubscription _notificationSubscriptionFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PersistParamsFeature _persistParamsFeature;
        private readonly RackBayOccupiedStateFeature _rackBayOccupiedStateFeature;
        private readonly SettingsFeature _settingsFeature;

        /// <summary>
        /// Every feature gets the same three arguments. If one feature were given a different
        /// handle, it would address a different device from the rest of the group.
        /// </summary>
        internal Bsc20xFeatureGroup(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _digitalInputStatesFeature = new DigitalInputStatesFeature(nativeFunctions, deviceHandle, errorUtilities);
            _digitalOutputStatesFeature = new DigitalOutputStatesFeature(nativeFunctions, deviceHandle, errorUtilities);
            _disconnectFeature = new DisconnectFeature(nativeFunctions, deviceHandle, errorUtilities);
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _hardwareInfoFeature = new HardwareInfoFeature(nativeFunctions, deviceHandle, errorUtilities);
            _identifyFeature = new IdentifyFeature(nativeFunctions, deviceHandle, errorUtilities);
            _loadParamsFeature = new LoadParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetReceivedFeature = new PacketReceivedFeature(nativeFunctions, deviceHandle, errorUtilities);
            _packetWriterFeature = new PacketWriterFeature(nativeFunctions, deviceHandle, errorUtilities);
            _persistParamsFeature = new PersistParamsFeature(nativeFunctions, deviceHandle, errorUtilities);
            _rackBayOccupiedStateFeature = new RackBayOccupiedStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            _settingsFeature = new SettingsFeature(nativeFunctions, deviceHandle, errorUtilities);
            // This line must come after _settingsFeature is assigned because it takes that field
            // as an argument. Moved above that line, it would receive null, since an unassigned
            // readonly field is still null inside the constructor.
            _notificationSubscriptionFeature = new NotificationRaisedFeature(nativeFunctions, deviceHandle, errorUtilities, _settingsFeature);
        }

        public IDigitalInputStates DigitalInputStatesFeature => _digitalInputStatesFeature;

        public IDigitalOutputStates DigitalOutputStatesFeature => _digitalOutputStatesFeature;

        public IDisconnect DisconnectFeature => _disconnectFeature;

        public IFirmwareVersionInfo FirmwareVersionInfoFeature => _firmwareVersionInfoFeature;

        public IHardwareInfo HardwareInfoFeature => _hardwareInfoFeature;

        /// <summary>
        /// The identify feature is exposed here as IRackIdentify, while the logical channel group
        /// exposes its IdentifyFeature as IIdentify. IdentifyFeature therefore implements both
        /// interfaces.
        /// </summary>
        public IRackIdentify RackIdentifyFeature => _identifyFeature;

        public ILoadParams LoadParamsFeature => _loadParamsFeature;

        public INotificationSubscription NotificationSubscriptionFeature => _notificationSubscriptionFeature;

        public IPacketReceived PacketReceivedFeature => _packetReceivedFeature;

        public IPacketWriter PacketWriterFeature => _packetWriterFeature;

        public IPersistParams PersistParamsFeature => _persistParamsFeature;

        public IRackBayOccupiedState RackBayOccupiedStateFeature => _rackBayOccupiedStateFeature;

        public ISettings SettingsFeature => _settingsFeature;
    }
}
