using Thorlabs.MotionControl.XA.DeviceFeatures;

// ReSharper disable once CheckNamespace
namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Allows retrieval of a subset of the features available to a <see cref="IBpc30xRack" />.
    /// </summary>
    internal interface IBpc30xFeatureGroup
    {
        /// <summary>
        /// This rack-level group has no channel motion or piezo features; those come from
        /// IBpc30xLogicalChannelFeatureGroup.
        /// </summary>
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IDisconnect DisconnectFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        IRackIdentify RackIdentifyFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        /// <summary>
        /// Bay occupancy is exposed at rack level, the same as in IBbd30xFeatureGroup.
        /// </summary>
        IRackBayOccupiedState RackBayOccupiedStateFeature { get; }
        ISettings SettingsFeature { get; }
    }
}
