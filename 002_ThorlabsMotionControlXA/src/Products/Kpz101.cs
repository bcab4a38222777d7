using System;
using System.Collections.Generic;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Piezo;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;

namespace Thorlabs.MotionControl.XA.Products
{
    /// <summary>
    /// Smaller facade than Kpc101: waveform, status, identity and raw traffic only, with no
    /// voltage, position, I/O or parameter-saving calls.
    /// </summary>
    public sealed class Kpz101 : Device, IDisconnect, IFirmwareVersionInfo, IIdentify, IHardwareInfo, ILoadParams, INotificationRaised, IOutputWaveform, IOutputWaveformParamsGetter, IPacketReceived, IPacketWriter, IPiezoStatus, IRichResponse, ISettingsProvider, IStatusItems, IStatusRequest
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards.
        /// </summary>
        private readonly IKpz101FeatureGroup _kpz101FeatureGroup;

        /// <summary>   Gets the settings. </summary>
        /// <value> The settings. </value>
        public ISettings Settings => _kpz101FeatureGroup.SettingsFeature;

        internal Kpz101(
            uint deviceHandle,
            DeviceInfo deviceInfo,
            IKpz101FeatureGroup kpzFeatureGroup,
            INativeDeviceBase nativeDevice,
            IDeviceErrorUtilities errorUtilities) : base(
            deviceHandle,
            deviceInfo,
            nativeDevice,
            errorUtilities)
        {
            // Checked after base construction, so a null group fails with the device's id instead
            // of on first use.
            if (kpzFeatureGroup == null)
            {
                // The message is built with nameof, so renaming the parameter keeps the text
                // right.
                throw new XADeviceException(
                    errorUtilities.DeviceId,
                    "Object" + "  " + nameof(kpzFeatureGroup) + " " + "cannot be null.");
            }

            _kpz101FeatureGroup = kpzFeatureGroup;
        }

        /// <summary>   Writes bytes. </summary>
        /// <param name="buffer">   The buffer. </param>
        public void WriteBytes(byte[] buffer)
        {
            // Raw bytes go to the packet writer as given, with no framing added here.
            _kpz101FeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }

        /// <summary>   Identifies this device. </summary>
        public void Identify()
        {
            _kpz101FeatureGroup.IdentifyFeature.Identify();
        }

        /// <summary>   Disconnects this object. </summary>
        public void Disconnect()
        {
            _kpz101FeatureGroup.DisconnectFeature.Disconnect();
        }

        /// <summary>   Loads parameters. </summary>
        public void LoadParams()
        {
            _kpz101FeatureGroup.LoadParamsFeature.LoadParams();
        }

        /// <summary>   Gets firmware version information. </summary>
        /// <returns>   The firmware version information. </returns>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _kpz101FeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }

        /// <summary>   Gets hardware information. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The hardware information. </returns>
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _kpz101FeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }

        /// <summary>   Event queue for all listeners interested in NotificationRaised events. </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            // The subscription is passed this object as sender; removal passes only the handler.
            add => _kpz101FeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value);
            remove => _kpz101FeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value);
        }

        /// <summary>   Event queue for all listeners interested in PacketReceived events. </summary>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            // Handlers attach straight to the module's event, so their lifetime follows that
            // module.
            add => _kpz101FeatureGroup.PacketReceivedFeature.PacketReceived += value;
            remove => _kpz101FeatureGroup.PacketReceivedFeature.PacketReceived -= value;
        }

        /// <summary>   Sets output waveform lookup table sample parameters. </summary>
        /// <param name="sample">   The sample. </param>
        public void SetOutputWaveformLookupTableSampleParams(OutputWaveformLookupTableSample sample)
        {
            // Set through the waveform module; read back through the separate getter module.
            _kpz101FeatureGroup.OutputWaveformFeature.SetOutputWaveformLookupTableSampleParams(sample);
        }

        /// <summary>   Sets output waveform parameters. </summary>
        /// <param name="parameters">   Options for controlling the operation. </param>
        public void SetOutputWaveformParams(OutputWaveformParams parameters)
        {
            _kpz101FeatureGroup.OutputWaveformFeature.SetOutputWaveformParams(parameters);
        }

        /// <summary>   Starts output waveform. </summary>
        public void StartOutputWaveform()
        {
            // No timeout, so this does not wait for the output to start.
            _kpz101FeatureGroup.OutputWaveformFeature.StartOutputWaveform();
        }

        /// <summary>   Stops output waveform. </summary>
        public void StopOutputWaveform()
        {
            _kpz101FeatureGroup.OutputWaveformFeature.StopOutputWaveform();
        }

        /// <summary>   Gets output waveform parameters. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The output waveform parameters. </returns>
        public OutputWaveformParams GetOutputWaveformParams(TimeSpan waitTimeout)
        {
            return _kpz101FeatureGroup.OutputWaveformParamsGetterFeature.GetOutputWaveformParams(waitTimeout);
        }

        /// <summary>   Gets piezo status. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The piezo status. </returns>
        public PiezoStatus GetPiezoStatus(TimeSpan waitTimeout)
        {
            return _kpz101FeatureGroup.PiezoStatusFeature.GetPiezoStatus(waitTimeout);
        }

        /// <summary>   Gets rich response. </summary>
        /// <returns>   The rich response. </returns>
        public RichResponse GetRichResponse()
        {
            return _kpz101FeatureGroup.RichResponseFeature.GetRichResponse();
        }

        /// <summary>   Request a status report from the device. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        public void RequestStatus(TimeSpan waitTimeout)
        {
            // Requests a fresh report; the status item calls below read without waiting.
            _kpz101FeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }

        /// <summary>   Gets status item. </summary>
        /// <param name="statusItemId"> Identifier for the status item. </param>
        /// <returns>   The status item. </returns>
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            return _kpz101FeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        /// <summary>   Gets status item count. </summary>
        /// <returns>   The status item count. </returns>
        public int GetStatusItemCount()
        {
            return _kpz101FeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>   Gets the status items in this collection. </summary>
        /// <param name="startIndex">       Zero-based index of the start. </param>
        /// <param name="numberOfItems">    Number of items. </param>
        /// <returns>
        /// An enumerator that allows for each to be used to process status items in this collection.
        /// </returns>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            // Range checks on the start index and count are left to the status item module.
            return _kpz101FeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }
    }
}
