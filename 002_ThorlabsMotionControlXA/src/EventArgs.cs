using System;
using System.Linq;

namespace Thorlabs.MotionControl.XA
{
	/// <summary>
	/// Event data for a notification raised by a device.
	/// </summary>
	public class NotificationRaisedEventArgs : EventArgs
	{
		/// <summary>
		/// Base data for device notifications; derived types add the item that changed.
		/// </summary>
		internal NotificationRaisedEventArgs(NotificationId notificationId)
		{
			NotificationId = notificationId;
		}

		/// <summary>
		/// Gets the identifier of the notification.
		/// </summary>
		public NotificationId NotificationId { get; private set; }
	}

	/// <summary>
	/// Event data for a change of analog monitor configuration parameters.
	/// </summary>
	public class AnalogMonitorConfigurationParamsChangedEventArgs : NotificationRaisedEventArgs
	{
		/// <summary>
		/// Names which analog monitor the notification refers to.
		/// </summary>
		internal AnalogMonitorConfigurationParamsChangedEventArgs(NotificationId notificationId,
			AnalogMonitorNumber monitorNumber) : base(notificationId)
		{
			MonitorNumber = monitorNumber;
		}

		/// <summary>
		/// Gets the analog monitor whose parameters changed.
		/// </summary>
		public AnalogMonitorNumber MonitorNumber { get; private set; }
	}

	/// <summary>
	/// Event data for a change of an auxiliary IO port mode.
	/// </summary>
	public class AuxIoPortModeChangedEventArgs : NotificationRaisedEventArgs
	{
		/// <summary>
		/// Names which auxiliary port changed mode.
		/// </summary>
		internal AuxIoPortModeChangedEventArgs(NotificationId notificationId,
			AuxIoPortNumber portNumber) : base(notificationId)
		{
			PortNumber = portNumber;
		}

		/// <summary>
		/// Gets the port whose mode changed.
		/// </summary>
		public AuxIoPortNumber PortNumber { get; private set; }
	}

	/// <summary>
	/// Event data for a change of the list of available devices.
	/// </summary>
	public class AvailableDeviceListChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the kind of change and the device concerned, converted from the native
		/// structure.
		/// </summary>
		internal AvailableDeviceListChangedEventArgs(DeviceListChange deviceListChange, DeviceInfo deviceInfo)
		{
			DeviceListChange = deviceListChange;
			DeviceInfo = deviceInfo;
		}

		/// <summary>
		/// Gets the kind of change.
		/// </summary>
		public DeviceListChange DeviceListChange { get; private set; }

		/// <summary>
		/// Gets the information of the device concerned.
		/// </summary>
		public DeviceInfo DeviceInfo { get; private set; }
	}

	/// <summary>
	/// Event data for a change of current loop parameters.
	/// </summary>
	public class CurrentLoopParamsChangedEventArgs : NotificationRaisedEventArgs
	{
		/// <summary>
		/// Names which current loop scenario the notification refers to.
		/// </summary>
		internal CurrentLoopParamsChangedEventArgs(NotificationId notificationId,
			CurrentLoopScenario currentLoopScenario) : base(notificationId)
		{
			CurrentLoopScenario = currentLoopScenario;
		}

		/// <summary>
		/// Gets the scenario whose parameters changed.
		/// </summary>
		public CurrentLoopScenario CurrentLoopScenario { get; private set; }
	}

	/// <summary>
	/// Event data for a change of IO configuration parameters.
	/// </summary>
	public class IoConfigurationParamsChangedEventArgs : NotificationRaisedEventArgs
	{
		/// <summary>
		/// Names which IO port the notification refers to.
		/// </summary>
		internal IoConfigurationParamsChangedEventArgs(NotificationId notificationId,
			IoPortNumber portNumber) : base(notificationId)
		{
			PortNumber = portNumber;
		}

		/// <summary>
		/// Gets the port whose configuration changed.
		/// </summary>
		public IoPortNumber PortNumber { get; private set; }
	}

	/// <summary>
	/// Event data for a log item that was added.
	/// </summary>
	public class LogItemAddedEventArgs : EventArgs
	{
		internal LogItemAddedEventArgs(string message)
		{
			Message = message;
		}

		/// <summary>
		/// Gets the log message.
		/// </summary>
		public string Message { get; private set; }
	}

	/// <summary>
	/// Event data for a packet received from a device.
	/// </summary>
	public class PacketReceivedEventArgs : EventArgs
	{
		/// <summary>
		/// The array is stored as given, not copied, so later changes to it are seen through
		/// Packet.
		/// </summary>
		internal PacketReceivedEventArgs(byte[] packet)
		{
			Packet = packet;
		}

		/// <summary>
		/// Gets the received packet.
		/// </summary>
		public byte[] Packet { get; private set; }
	}

	/// <summary>
	/// Event data for a change of position loop parameters.
	/// </summary>
	public class PositionLoopParamsChangedEventArgs : NotificationRaisedEventArgs
	{
		internal PositionLoopParamsChangedEventArgs(NotificationId notificationId,
			PositionLoopScenario positionLoopScenario) : base(notificationId)
		{
			PositionLoopScenario = positionLoopScenario;
		}

		/// <summary>
		/// Gets the scenario whose parameters changed.
		/// </summary>
		public PositionLoopScenario PositionLoopScenario { get; private set; }
	}

	/// <summary>
	/// Event data for a change of a setting.
	/// </summary>
	public class SettingChangedEventArgs : NotificationRaisedEventArgs
	{
		internal SettingChangedEventArgs(NotificationId notificationId, string settingName) : base(notificationId)
		{
			SettingName = settingName;
		}

		/// <summary>
		/// Gets the name of the setting that changed.
		/// </summary>
		public string SettingName { get; private set; }
	}

	/// <summary>
	/// Event data for a change of status items.
	/// </summary>
	public class StatusItemChangedEventArgs : NotificationRaisedEventArgs
	{
		/// <summary>
		/// A null statusItemIds throws here, because Select needs a sequence.
		/// </summary>
		internal StatusItemChangedEventArgs(NotificationId notificationId, int[] statusItemIds) : base(notificationId)
		{
			// Each raw integer is cast to StatusItemId without checking that it is a defined
			// value.
			StatusItemIds = statusItemIds.Select(statusItemId => (StatusItemId)statusItemId).ToArray();
		}

		/// <summary>
		/// Gets the identifiers of the status items that changed.
		/// </summary>
		public StatusItemId[] StatusItemIds { get; private set; }
	}
}
