/*
 * Gathers the feature objects for one device into a group that exposes each of them through a
 * public feature interface. The constructor builds every feature from the same native-function
 * table, device handle and error-utilities object, so all of them act on that one device. The
 * objects are created once and held in readonly fields, so each property returns the same instance
 * on every call. The using directive brings in the private feature classes, while the
 * DeviceFeatures alias selects the public interfaces used as property types.
 */
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Products
{
    using DeviceFeatures = Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// Implements IBbd30xFeatureGroup by delegation alone, with no logic beyond construction and
    /// property access.
    /// </summary>
    internal class Bbd30xFeatureGroup : IBbd30xFeatureGroup
    {
        /// <summary>
        /// The handle is passed by value to each feature, so each feature keeps the handle the
        /// group was built with; nothing in this class changes it later.
        /// </summary>
        internal Bbd30xFeatureGroup( INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities )
        {
            _analogMonitorConfigurationParamsFeature = new AnalogMonitorConfigurationParamsFeature( nativeFunctions, deviceHandle, errorUtilities );
            _auxIoConfigurationParamsFeature = new AuxIoConfigurationParamsFeature( nativeFunctions, deviceHandle, errorUtilities );
            _digitalInputStatesFeature = new DigitalInputStatesFeature( nativeFunctions, deviceHandle, errorUtilities );
            _digitalOutputStatesFeature = new DigitalOutputStatesFeature( nativeFunctions, deviceHandle, errorUtilities );
            _disconnectFeature = new DisconnectFeature( nativeFunctions, deviceHandle, errorUtilities );
            _firmwareVersionInfoFeature = new FirmwareVersionInfoFeature( nativeFunctions, deviceHandle, errorUtilities );
            _hardwareInfoFeature = new HardwareInfoFeature( nativeFunctions, deviceHandle, errorUtilities );
            _identifyFeature = new IdentifyFeature( nativeFunctions, deviceHandle, errorUtilities );
            _ioConfigurationParamsFeature = new IoConfigurationParamsFeature( nativeFunctions, deviceHandle, errorUtilities );
            _lcdDisplayParamsFeature = new LcdDisplayParamsFeature( nativeFunctions, deviceHandle, errorUtilities );
            _loadParamsFeature = new LoadParamsFeature( nativeFunctions, deviceHandle, errorUtilities );
            _packetReceivedFeature = new PacketReceivedFeature( nativeFunctions, deviceHandle, errorUtilities );
            _packetWriterFeature = new PacketWriterFeature( nativeFunctions, deviceHandle, errorUtilities );
            _persistParamsFeature = new PersistParamsFeature( nativeFunctions, deviceHandle, errorUtilities );
            _rackBayOccupiedStateFeature = new RackBayOccupiedStateFeature(nativeFunctions, deviceHandle, errorUtilities);
            // Built before the notification feature because that feature's constructor receives
            // it; moving this line below the next would pass null.
            _settingsFeature = new SettingsFeature( nativeFunctions, deviceHandle, errorUtilities );
            // The only feature that takes an extra dependency, and the only one whose field is
            // typed by interface rather than by its concrete class.
            _notificationSubscriptionFeature = new NotificationRaisedFeature( nativeFunctions, deviceHandle, errorUtilities, _settingsFeature );
        }

        /// <summary>
        /// Returns the concrete object typed as its public interface, so callers see only that
        /// interface's members.
        /// </summary>
        public DeviceFeatures.IAnalogMonitorConfigurationParams AnalogMonitorConfigurationParams
        {
            get { return _analogMonitorConfigurationParamsFeature; }
        }

        public DeviceFeatures.IAuxIoConfigurationParams AuxIoConfigurationParamsFeature
        {
            get { return _auxIoConfigurationParamsFeature; }
        }

        public DeviceFeatures.IDigitalInputStates DigitalInputStatesFeature
        {
            get { return _digitalInputStatesFeature; }
        }

        public DeviceFeatures.IDigitalOutputStates DigitalOutputStatesFeature
        {
            get { return _digitalOutputStatesFeature;}
        }

        public DeviceFeatures.IDisconnect DisconnectFeature
        {
            get { return _disconnectFeature; }
        }

        public DeviceFeatures.IFirmwareVersionInfo FirmwareVersionInfoFeature
        {
            get { return _firmwareVersionInfoFeature; }
        }

        public DeviceFeatures.IHardwareInfo HardwareInfoFeature
        {
            get { return _hardwareInfoFeature; }
        }

        /// <summary>
        /// Exposes the IdentifyFeature object through IRackIdentify, so the property name and
        /// interface differ from the class name.
        /// </summary>
        public DeviceFeatures.IRackIdentify RackIdentifyFeature
        {
            get { return _identifyFeature; }
        }

        public DeviceFeatures.IIoConfigurationParams IoConfigurationParamsFeature
        {
            get { return _ioConfigurationParamsFeature; }
        }
        
        public DeviceFeatures.ILcdDisplayParams LcdDisplayParamsFeature
        {
            get { return _lcdDisplayParamsFeature; }
        }

        public DeviceFeatures.ILoadParams LoadParamsFeature
        {
            get { return _loadParamsFeature; }
        }

        /// <summary>
        /// Typed with INotificationSubscription rather than a DeviceFeatures alias type, matching
        /// how its field is declared.
        /// </summary>
        public INotificationSubscription NotificationSubscriptionFeature
        {
            get { return _notificationSubscriptionFeature; }
        }

        public DeviceFeatures.IPacketReceived PacketReceivedFeature
        {
            get { return _packetReceivedFeature; }
        }

        public DeviceFeatures.IPacketWriter PacketWriterFeature
        {
            get { return _packetWriterFeature; }
        }

        public DeviceFeatures.IPersistParams PersistParamsFeature
        {
            get { return _persistParamsFeature; }
        }

        public DeviceFeatures.IRackBayOccupiedState RackBayOccupiedStateFeature
        {
            get { return _rackBayOccupiedStateFeature; }
        }

        public DeviceFeatures.ISettings SettingsFeature
        {
            get { return _settingsFeature; }
        }
        
        /// <summary>
        /// All seventeen fields are assigned once in the constructor and never replaced, so every
        /// property keeps returning the object built at construction.
        /// </summary>
        private readonly AnalogMonitorConfigurationParamsFeature _analogMonitorConfigurationParamsFeature;
        private readonly AuxIoConfigurationParamsFeature _auxIoConfigurationParamsFeature;
        private readonly DigitalInputStatesFeature _digitalInputStatesFeature;
        private readonly DigitalOutputStatesFeature _digitalOutputStatesFeature;
        private readonly DisconnectFeature _disconnectFeature;
        private readonly FirmwareVersionInfoFeature _firmwareVersionInfoFeature;
        private readonly HardwareInfoFeature _hardwareInfoFeature;
        private readonly IdentifyFeature _identifyFeature;
        private readonly IoConfigurationParamsFeature _ioConfigurationParamsFeature;
        private readonly LcdDisplayParamsFeature _lcdDisplayParamsFeature;
        private readonly LoadParamsFeature _loadParamsFeature;
        private readonly INotificationSubscription _notificationSubscriptionFeature;
        private readonly PacketReceivedFeature _packetReceivedFeature;
        private readonly PacketWriterFeature _packetWriterFeature;
        private readonly PersistParamsFeature _persistParamsFeature;
        private readonly RackBayOccupiedStateFeature _rackBayOccupiedStateFeature;
        private readonly SettingsFeature _settingsFeature;
    }
}
