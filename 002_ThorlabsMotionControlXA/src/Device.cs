using System.Diagnostics.CodeAnalysis;
using Thorlabs.MotionControl.XA.Private;

namespace Thorlabs.MotionControl.XA
{
	/// <summary>
	/// Provides common functionality shared by all device implementations.
	/// </summary>
	public abstract class Device: IDevice
	{
		private readonly uint _deviceHandle;
		private readonly INativeDeviceBase _nativeDevice;
		private readonly IDeviceErrorUtilities _errorUtilities;

		internal Device(uint deviceHandle, DeviceInfo deviceInfo, INativeDeviceBase nativeDevice, 
			IDeviceErrorUtilities errorUtilities)
		{
			// errorUtilities is checked first because the nativeDevice check below reads its
			// DeviceId for the exception.
			if (errorUtilities == null)
			{
				// deviceInfo may be null here, so the device identifier is passed only when it is
				// present.
				throw new XADeviceException(deviceInfo == null ? null : deviceInfo.Device, "Object errorUtilities cannot be null.");
			}

			if (nativeDevice == null)
			{
				throw new XADeviceException(errorUtilities.DeviceId, "Object nativeDevice cannot be null.");
			}

			_deviceHandle = deviceHandle;
			_nativeDevice = nativeDevice;
			_errorUtilities = errorUtilities;
			
			// deviceInfo is not null-checked, so a null value fails here with a
			// NullReferenceException after the native checks have passed.
			DeviceId = deviceInfo.Device;
			DeviceFamily = deviceInfo.DeviceFamily;
			ParentDeviceId = deviceInfo.ParentDevice;
			PartNumber = deviceInfo.PartNumber;
			Transport = deviceInfo.Transport;
			DeviceType = deviceInfo.DeviceType;
			DeviceTypeDescription = deviceInfo.DeviceTypeDescription;
		}

		/// <summary>
		/// Closes communications with the device.
		/// </summary>
		/// <exception cref="XADeviceException">If there is an issue closing the device via DLL.</exception>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", 
			Justification = "The abstract methods defined by the derived classes will not be called after a call to Close().")]
		public void Close()
		{
			// Each call closes the handle again; nothing here records that the device is already
			// closed, so a second Close or Dispose goes back to the native layer.
			ResultCode nativeResultCode = _nativeDevice.TLMC_Close(_deviceHandle);
			if (nativeResultCode != ResultCode.Success)
			{
				_errorUtilities.ProcessDeviceErrors(nativeResultCode, "TLMC_Close",
					"Failed to close device " + _errorUtilities.DeviceId + ".");
			}
		}

		/// <seealso cref="M:Thorlabs.MotionControl.XA.Device.Close"/>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
			Justification = "The abstract methods defined by the derived classes will not be called after a call to Dispose().")]
		public void Dispose()
		{
			// Dispose and Close share one path, so disposing reports the same close errors as
			// calling Close.
			Close();
		}

		#region Public Properties

		/// <summary>
		/// Gets the identifier of the device.
		/// </summary>
		public string DeviceId { get; private set; }

		/// <summary>
		/// Gets the family to which the device belongs.
		/// </summary>
		public DeviceFamily DeviceFamily { get; private set; }

		/// <summary>
		/// Gets the identifier of the device's parent if the device is part of a composite device (otherwise empty string).
		/// </summary>
		public string ParentDeviceId { get; private set; }

		/// <summary>
		/// Gets the part number of the device.
		/// </summary>
		public string PartNumber { get; private set; }

		/// <summary>
		/// Gets the transport by which the device is connected.
		/// </summary>
		public string Transport { get; private set; }

		/// <summary>
		/// Gets the device type.
		/// </summary>
		public DeviceType DeviceType { get;  private set; }

		/// <summary>
		/// Gets the human readable device type description.
		/// </summary>
		public string DeviceTypeDescription { get; private set; }

		#endregion

	}
}
