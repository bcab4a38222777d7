/*
 * Represents a BPC30x device as a Device whose members each forward to one feature on a group
 * object passed to the constructor, using the same null check and pass-through pattern as the
 * logical-channel class. Its operations cover rack channel identification, bay occupancy queries,
 * digital output states and disconnecting. Event subscriptions are routed to the group's
 * notification and packet features, and Settings hands out the group's settings feature directly.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;

namespace Thorlabs.MotionControl.XA.Products
{
    /// <summary>
    /// Bpc30x device class.
    /// </summary>
    public sealed class Bpc30x : Device, IDigitalOutputStates, IDisconnect, IFirmwareVersionInfo, IHardwareInfo,
        IRackIdentify, ILoadParams, INotificationRaised, IPacketReceived, IPacketWriter, IRackBayOccupiedState,
        ISettingsProvider
    {
        #region Private properties        
        // Object implementing all interfaces.
        private readonly IBpc30xFeatureGroup _bpc30xFeatureGroup;
        #endregion

        #region Constructors

        /// <summary>
        /// The base Device constructor runs first; the group is then checked and stored.
        /// </summary>
        internal Bpc30x(uint deviceHandle, DeviceInfo deviceInfo,
            IBpc30xFeatureGroup bpc30xFeatureGroup,
            INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // A null group is rejected up front, since every member below dereferences it without
            // checking.
            if (bpc30xFeatureGroup == null)
            {
                throw new XADeviceException(errorUtilities.DeviceId, 
                    "Object  bpc30xFeatureGroup" + " cannot be null.");
            }
            // Readonly, so all forwarded calls use this one group for the object's lifetime.
            _bpc30xFeatureGroup = bpc30xFeatureGroup;
        }
        #endregion

        #region IDigitalOutputStates
        /// <summary>
        /// Reads the digital output states, forwarding waitTimeout to the feature.
        /// </summary>
        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout) => 
            _bpc30xFeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);

        /// <summary>
        /// Writes all digital output states as one object, with no timeout argument.
        /// </summary>
        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates) =>
            _bpc30xFeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        #endregion

        #region IDisconnect
        /// <summary>
        /// Forwards straight to the group's disconnect feature with no arguments.
        /// </summary>
        public void Disconnect() => _bpc30xFeatureGroup.DisconnectFeature.Disconnect();
        #endregion

        #region IFirmwareVersionInfo
        /// <inheritdoc cref="IFirmwareVersionInfo.GetFirmwareVersionInfo"/> 
        public FirmwareVersionInfo GetFirmwareVersionInfo() => 
            _bpc30xFeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        #endregion

        #region IHardwareInfo
        ///<inheritdoc cref="IHardwareInfo.GetHardwareInfo(TimeSpan)"/>
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout) => 
            _bpc30xFeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        #endregion

        #region IRackIdentify
        ///<inheritdoc cref="IRackIdentify.RackIdentify(byte)"/>
        public void RackIdentify(byte channel) => _bpc30xFeatureGroup.RackIdentifyFeature.RackIdentify(channel);
        #endregion

        #region ILoadParams
        ///<inheritdoc cref="ILoadParams.LoadParams"/>
        public void LoadParams() => _bpc30xFeatureGroup.LoadParamsFeature.LoadParams();
        #endregion

        #region INotificationRaised
        /// <summary>
        /// Subscriptions are held by the notification feature, not by this class.
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            add
            {
                // Passes this device along with the handler to Subscribe.
                _bpc30xFeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value);
            }
            remove
            {
                _bpc30xFeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value);
            }
        }
        #endregion

        #region IPacketReceived
        /// <inheritdoc cref="IPacketReceived.PacketReceived"/>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            add
            {
                // Attaches the handler directly to the packet feature's event.
                _bpc30xFeatureGroup.PacketReceivedFeature.PacketReceived += value;
            }
            remove
            {
                _bpc30xFeatureGroup.PacketReceivedFeature.PacketReceived -= value;
            }
        }
        #endregion

        #region IRackBayOccupiedState

        /// <summary>
        /// Asks for the occupancy of one numbered rack bay, waiting via the feature for up to
        /// waitTimeout.
        /// </summary>
        public RackBayOccupiedState GetRackBayOccupiedState(RackBayNumber bayNumber, TimeSpan waitTimeout) =>
            _bpc30xFeatureGroup.RackBayOccupiedStateFeature.GetRackBayOccupiedState(bayNumber, waitTimeout);

        #endregion

        #region ISettingsProvider

        /// <summary>
        /// Returns the settings feature itself as ISettings.
        /// </summary>
        public ISettings Settings => _bpc30xFeatureGroup.SettingsFeature;

        #endregion

        #region IPacketWriter
        ///<inheritdoc cref="IPacketWriter.WriteBytes"/>
        public void WriteBytes(byte[] buffer) => _bpc30xFeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        #endregion
    }
}
