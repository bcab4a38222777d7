/*
 * Declares, as read-only properties, the device-wide feature objects an implementer must supply,
 * one property per feature interface. Unlike IBbd30xLogicalChannelFeatureGroup, it carries the
 * rack members RackIdentifyFeature and RackBayOccupiedStateFeature and a DisconnectFeature, so
 * disconnecting is reached through this group and not through a channel.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

// ReSharper disable once CheckNamespace
namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Allows retrieval of a subset of the features available to a <see cref="IBbd30xHub" />.
    /// </summary>
    internal interface IBbd30xFeatureGroup
    {
        /// <summary>
        /// Unlike most members, this name has no Feature suffix, so implementers and callers must
        /// use it exactly as written.
        /// </summary>
        IAnalogMonitorConfigurationParams AnalogMonitorConfigurationParams { get; }
        IAuxIoConfigurationParams AuxIoConfigurationParamsFeature { get; }
        IDigitalInputStates DigitalInputStatesFeature { get; }
        IDigitalOutputStates DigitalOutputStatesFeature { get; }
        IDisconnect DisconnectFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        /// <summary>
        /// A separate interface from the IIdentify on the channel group, so identifying the whole
        /// unit and one channel go through different members.
        /// </summary>
        IRackIdentify RackIdentifyFeature { get; }
        IIoConfigurationParams IoConfigurationParamsFeature { get; }
        ILcdDisplayParams LcdDisplayParamsFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        IPersistParams PersistParamsFeature { get; }
        IRackBayOccupiedState RackBayOccupiedStateFeature { get; }
        ISettings SettingsFeature { get; }
    }
}
