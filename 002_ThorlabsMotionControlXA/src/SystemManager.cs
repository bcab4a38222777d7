using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;
using Structs = Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
	/// <summary>
	/// Provides access to the APT system.
	/// </summary>
	public sealed class SystemManager : ISystemManager
	{
		#region Private Members

		readonly IDeviceFactory _iDeviceFactory;

		readonly INativeFunctions _nativeFunctions;

		readonly ILoggingSubscriptionFactory _iLoggingSubscriptionFactory;

		/// <summary>
		/// Holds the managed subscribers; the native callback is registered only once, however many
		/// handlers are added.
		/// </summary>
		EventHandler<AvailableDeviceListChangedEventArgs> _availableDeviceListChanged;

		/// <summary>
		/// Keeps the callback delegate reachable while native code holds its function pointer, so
		/// the garbage collector cannot collect it while it is registered.
		/// </summary>
		GCHandle _deviceListChangedHandlerGCHandle;

		IntPtr _nativeDeviceListChangedCallbackPtr;

		private static SystemManager s_instance;

		ISystemErrorUtilities _systemErrorUtilties;

		private const uint InvalidDeviceHandle = 0U;

		/// <summary>
		/// The factory method of creating an instance of the System Manager.
		/// </summary>
		/// <returns>An instance of the System Manager</returns>
		public static SystemManager Create()
		{
			// Only one SystemManager exists per process; the lock stops two threads from each
			// building their own container and instance.
			lock (s_threadSafetyLock)
			{
				if (s_instance == null)
				{
					IoCContainer iocContainer = new IoCContainer();
					InterfaceMap.RegisterTypes(iocContainer);
					// The container builds the instance through its registered dependencies, so
					// the constructor is not called directly here.
					s_instance = (SystemManager)iocContainer.GetInstance<ISystemManager>();
				}
			}
			return s_instance;
		}

		#endregion

		#region Constructor

		internal SystemManager(IDeviceFactory iDevicefactory, INativeFunctions nativeFunctions,
			ILoggingSubscriptionFactory loggingSubscriptionFactory, ISystemErrorUtilities errorUtilities)
		{
			if (iDevicefactory == null)
			{
				throw new XASystemException("iDevicefactory cannot be null.");
			}

			if (nativeFunctions == null)
			{
				throw new XASystemException("nativeFunctions cannot be null.");
			}

			_iDeviceFactory = iDevicefactory;
			_nativeFunctions = nativeFunctions;
			// errorUtilities and loggingSubscriptionFactory are not null-checked; a null value
			// only fails later, on the first error or subscription.
			_systemErrorUtilties = errorUtilities;
			_iLoggingSubscriptionFactory = loggingSubscriptionFactory;
		}

		#endregion

		#region ISystemManager Implementation

		/// <summary>
		/// Occurs when the system device list has changed.
		/// </summary>
		public event EventHandler<AvailableDeviceListChangedEventArgs> AvailableDeviceListChanged
		{
			add
			{
				_availableDeviceListChanged += value;
			}

			remove
			{
				_availableDeviceListChanged -= value;
			}
		}

		readonly object _nativeDeviceListRegistrationLock = new object();

		/// <summary>
		/// Starts communication with the Kinesis system. Or increments reference count of number of
		/// times this function has been called.
		/// </summary>
		/// <param name="settings"></param>
		public void Startup(string settings)
		{
			ResultCode nativeResultCode = _nativeFunctions.TLMC_Startup(settings);
			string genericErrorMessage = "Unable to startup the system.";
			// AlreadyStarted counts as success, so calling Startup twice still makes sure the
			// list-change handler is registered.
			if (nativeResultCode == ResultCode.Success || nativeResultCode == ResultCode.AlreadyStarted)
			{
				EnsureNativeDeviceListChangedHandlerRegistered(genericErrorMessage);
			}
			else
			{
				_systemErrorUtilties.ProcessSystemErrors(nativeResultCode, "TLMC_Startup", genericErrorMessage);
			}
		}

		/// <summary>
		/// Starts communication with the Kinesis system.
		/// </summary>
		public void Startup()
		{
			Startup(null);
		}

		/// <summary>
		/// Shuts down communication with Kinesis system and frees resources.
		/// </summary>
		public void Shutdown()
		{
			// The native callback is unregistered before TLMC_Shutdown so the native side stops
			// calling into managed code before the system is torn down.
			RemoveNativeDeviceListChangedHandlerRegistration();

			// Every logging subscription is dropped on shutdown; callers must subscribe again
			// after the next Startup.
			foreach (KeyValuePair<EventHandler<LogItemAddedEventArgs>, ILoggingSubscription> pair in _loggingSubscriptions)
			{
				pair.Value.Unsubscribe();
			}

			_loggingSubscriptions.Clear();

			ResultCode nativeResultCode = _nativeFunctions.TLMC_Shutdown();
			if (nativeResultCode != ResultCode.Success)
			{
				_systemErrorUtilties.ProcessSystemErrors(nativeResultCode, 
					"TLMC_Shutdown", "Unable to shutdown system.");
			}
		}

		private void EnsureNativeDeviceListChangedHandlerRegistered(string errorMessage)
		{
			lock (_nativeDeviceListRegistrationLock)
			{
				// The allocated handle marks registration, so repeated Startup calls register the
				// callback only once.
				if (!_deviceListChangedHandlerGCHandle.IsAllocated)
				{
					DeviceListChangeHandler deviceListChangedCallback =
						new DeviceListChangeHandler(OnDeviceListChanged);
					_deviceListChangedHandlerGCHandle = GCHandle.Alloc(deviceListChangedCallback);
					// The pointer is stored so the same value can be passed to unregister on
					// shutdown.
					_nativeDeviceListChangedCallbackPtr = Marshal.GetFunctionPointerForDelegate(deviceListChangedCallback);

					ResultCode nativeResultCode = _nativeFunctions.TLMC_RegisterDeviceListChangeHandler(
						_nativeDeviceListChangedCallbackPtr, UIntPtr.Zero);

					// If registration fails the handle stays allocated, so a later Startup will
					// not retry the registration.
					if (nativeResultCode != ResultCode.Success)
					{
						_systemErrorUtilties.ProcessSystemErrors(nativeResultCode, "TLMC_RegisterDeviceListChangeHandler",
							errorMessage);
					}
				}
			}
		}

		private void RemoveNativeDeviceListChangedHandlerRegistration()
		{
			lock (_nativeDeviceListRegistrationLock)
			{
				if (_deviceListChangedHandlerGCHandle.IsAllocated)
				{
					ResultCode nativeResultCode = _nativeFunctions.TLMC_UnregisterDeviceListChangeHandler(_nativeDeviceListChangedCallbackPtr);

					if (nativeResultCode != ResultCode.Success)
					{
						_systemErrorUtilties.ProcessSystemErrors(nativeResultCode, "TLMC_UnregisterDeviceListChangeHandler",
							"Unable to unregister device list change handler.");
					}

					// The handle is freed even when unregistering fails, provided error processing
					// returns rather than throws.
					_deviceListChangedHandlerGCHandle.Free();
				}
			}
		}

		/// <summary>
		/// Gets the API version of the wrapper.
		/// </summary>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
			Justification = "This follows the design of the native API.")]
		public ApiVersion GetApiVersion()
		{
			return new ApiVersion();
		}

		#region Device Communications

		/// <summary>
		/// Handle system log messages
		/// </summary>
		/// <param name="message">Log message</param>
		public void AddUserMessageToLog(string message)
		{
			var nativeResultCode = _nativeFunctions.TLMC_AddUserMessageToLog(message);
			if (nativeResultCode != ResultCode.Success)
			{
				_systemErrorUtilties.ProcessSystemErrors(nativeResultCode,
					"TLMC_AddUserMessageToLog", "Failed adding user message to log.");
			}
		}

		#endregion

		#region Devices

		/// <summary>
		/// Gets a list of <see cref="Thorlabs.MotionControl.XA.DeviceInfo"/> representing the devices currently connected to the system. 
		/// </summary>
		/// <returns>A list of DeviceInfo</returns>
		public IList<DeviceInfo> GetDeviceList()
		{
			ushort deviceListItemCount = 0;
			// The count is read first to size the buffer; the list can change before the items are
			// fetched.
			ResultCode nativeResultCode = _nativeFunctions.TLMC_GetDeviceListItemCount(ref deviceListItemCount);
			if (nativeResultCode != ResultCode.Success)
			{
				_systemErrorUtilties.ProcessSystemErrors(nativeResultCode,
					"TLMC_GetDeviceListItemCount", "Unable to get device list item count.");
			}

			ushort deviceListStartIndex = 0;
			List<DeviceInfo> deviceInfoList = new List<DeviceInfo>();
			// An empty list gives a zero-length array and an empty result.
			Structs.DeviceInfo[] deviceInfoStructArray = new Structs.DeviceInfo[deviceListItemCount];
			
			ushort numItemsReturned = 0;
			nativeResultCode = _nativeFunctions.TLMC_GetDeviceListItems(deviceListStartIndex,
				deviceListItemCount, deviceInfoStructArray, ref numItemsReturned);
			if (nativeResultCode != ResultCode.Success)
			{
				_systemErrorUtilties.ProcessSystemErrors(nativeResultCode,
					"TLMC_GetDeviceListItems", "Unable to get device list items.");
			}

			// Only numItemsReturned entries are converted, which may be fewer than the array
			// holds.
			for (int i = 0; i < numItemsReturned; i++)
			{
				DeviceInfo deviceInfo = new DeviceInfo();
				deviceInfo.PopulateFromStruct(ref deviceInfoStructArray[i]);
				deviceInfoList.Add(deviceInfo);
			}

			return deviceInfoList;
		}

		/// <summary>
		/// Opens the specified device.
		/// </summary>
		/// <param name="deviceId">The serial number of the device.</param>
		/// <param name="transport">The transport of the device.</param>
		/// <param name="operatingModes">The operating mode to open the device with.</param>
		/// <typeparam name="T">The expected type of the device to be returned.</typeparam>
		/// <returns>An instance of a device object of type <see cref="T"/></returns>
		public T OpenDevice<T>(string deviceId, string transport, OperatingModes operatingModes) where T : class, IDevice
		{
			IDevice genericDevice = OpenDevice(deviceId, transport, operatingModes);
			return CastToSpecialized<T>(deviceId, genericDevice);
		}

		/// <summary>
		/// Opens the specified device.
		/// </summary>
		/// <param name="deviceId">The serial number of the device.</param>
		/// <param name="transport">The transport of the device.</param>
		/// <param name="operatingModes">The operating mode to open the device with.</param>
		/// <returns>An instance of a device</returns>
		public IDevice OpenDevice(string deviceId, string transport, OperatingModes operatingModes)
		{
			IDevice device;
			OpenDeviceInternal(deviceId, transport, operatingModes, out device, false);
			return device;
		}

		/// <summary>
		/// Gets the device specified by the deviceId and transport parameters if it is available.
		/// </summary>
		/// <param name="deviceId">The serial number of the device.</param>
		/// <param name="transport">The transport of the device.</param>
		/// <param name="operatingModes">The operating mode to open the device with.</param>
		/// <param name="openedDevice">
		/// The device object will be assigned the opened device if the TryOpen call succeeded.
		/// </param>
		/// <returns>True if the device could be opened, false otherwise.</returns>
		public bool TryOpenDevice<T>(string deviceId, string transport, OperatingModes operatingModes, out T openedDevice)
			where T : class, IDevice
		{
			openedDevice = null;
			IDevice genericDevice;
			bool deviceIsAvailable = TryOpenDevice(deviceId, transport, operatingModes, out genericDevice);
			if (deviceIsAvailable)
			{
				openedDevice = CastToSpecialized<T>(deviceId, genericDevice);
			}

			return deviceIsAvailable;
		}

		/// <summary>
		/// Gets the device specified by the deviceId and transport parameters if it is available.
		/// </summary>
		/// <param name="deviceId">The serial number of the device.</param>
		/// <param name="transport">The transport of the device.</param>
		/// <param name="operatingModes">The operating mode to open the device with.</param>
		/// <param name="openedDevice">
		/// The device object will be assigned the opened device if the TryOpen call succeeded.
		/// </param>
		/// <returns>True if the device could be opened, false otherwise.</returns>
		public bool TryOpenDevice(string deviceId, string transport, OperatingModes operatingModes, 
			out IDevice openedDevice)
		{
			return OpenDeviceInternal(deviceId, transport, operatingModes, out openedDevice, true);
		}

		private bool OpenDeviceInternal(string deviceId, string transport,
			OperatingModes operatingModes, out IDevice openedDevice, bool useTryBehavior)
		{
			bool openSucceeded = true;
			if (String.IsNullOrEmpty(deviceId))
			{
				// An empty or null identifier always throws, even on the Try path.
				throw new ArgumentException(_systemErrorUtilties.GetNullOrEmptyStringErrorMessage("deviceId"));
			}

			openedDevice = null;
			// Starts from 0, the value this class treats as an invalid handle, so nothing is held
			// unless TLMC_Open writes a handle.
			uint deviceHandle = InvalidDeviceHandle;
			var nativeResultCode = _nativeFunctions.TLMC_Open(deviceId, transport, operatingModes, ref deviceHandle);
			if (nativeResultCode == ResultCode.Success)
			{
				// Get Device Info
				Structs.DeviceInfo deviceInfoStruct = new Structs.DeviceInfo();
				nativeResultCode = _nativeFunctions.TLMC_GetDeviceInfo(deviceHandle, ref deviceInfoStruct);

				if (nativeResultCode == ResultCode.Success)
				{
					// Determine Device Type:
					DeviceInfo deviceInfo = new DeviceInfo();
					deviceInfo.PopulateFromStruct(ref deviceInfoStruct);
					
					IDevice newDevice = _iDeviceFactory.Create(deviceHandle, deviceInfo);
					// A null from the factory throws even in Try mode, because the native open
					// succeeded but no wrapper type exists for it.
					if (newDevice == null)
					{
						throw new XADeviceException(deviceId,
							"The device can be created in native layer but not C# API" + 
							": Device identifier is \"" + deviceInfo.Device + "\"."); 
					}
					
					openedDevice = newDevice;
				}
			}
			
			// This covers failures of both TLMC_Open and TLMC_GetDeviceInfo, both reported under
			// the TLMC_Open name.
			if (nativeResultCode != ResultCode.Success)
			{
				// With try behaviour the error processor decides the return value; otherwise it
				// reports the error.
				openSucceeded = _systemErrorUtilties.ProcessOpenDeviceErrors(nativeResultCode,
					"TLMC_Open", "Failed to open device " + deviceId + ".",
					useTryBehavior, deviceId);
			}

			return openSucceeded;
		}

		#endregion

		private T CastToSpecialized<T>(string deviceId, IDevice generalizedDevice) where T: IDevice
		{
			T result;
			// A device of the wrong type throws InvalidOperationException even from TryOpenDevice,
			// after the native device was opened.
			if (generalizedDevice is T)
			{
				result = (T) generalizedDevice;
			}
			else
			{
				throw new InvalidOperationException(_systemErrorUtilties.GetDeviceTypeIncorrectMessage(deviceId, 
					typeof(T).Name));
			}

			return result;
		}

		#region Simulations

		/// <summary>
		/// Allows XA to be used without any Thorlabs device being connected, allowing for software
		/// development without hardware development.
		/// </summary>
		/// <param name="description"></param>
		public void CreateSimulation(string description)
		{
			ThrowExceptionIfNullOrEmptyString(description, "description");

			ResultCode nativeResultCode = _nativeFunctions.TLMC_CreateSimulation(description);
			if (nativeResultCode != ResultCode.Success)
			{
				_systemErrorUtilties.ProcessSystemErrors(nativeResultCode,
					"TLMC_CreateSimulation", "Failed to create simulation.");
			}
		}

		/// <summary>
		/// Removes all simulations of a specific device or stages on an integrated controller.
		/// </summary>
		/// <param name="description"></param>
		public void RemoveSimulation(string description)
		{
			ThrowExceptionIfNullOrEmptyString(description, "description");

			ResultCode nativeResultCode = _nativeFunctions.TLMC_RemoveSimulation(description);
			if (nativeResultCode != ResultCode.Success)
			{
				_systemErrorUtilties.ProcessSystemErrors(nativeResultCode,
					"TLMC_RemoveSimulation", "Failed to remove simulation.");
			}
		}
		#endregion
 
		#region Helper methods

		/// <summary>
		/// Called from the native layer on each list change; it converts the structure before
		/// raising the managed event.
		/// </summary>
		private void OnDeviceListChanged(DeviceListChange deviceListChange, ref Structs.DeviceInfo deviceInfo, UIntPtr userData)
		{
			DeviceInfo availableDeviceInfo = new DeviceInfo();
			availableDeviceInfo.PopulateFromStruct(ref deviceInfo);
			
			// No subscribers means the change is converted but not reported.
			if (_availableDeviceListChanged != null)
			{
				_availableDeviceListChanged(this, new AvailableDeviceListChangedEventArgs(
					deviceListChange, availableDeviceInfo));
			}
		}

		private void ThrowExceptionIfNullOrEmptyString(string str, string stringNameForException)
		{
			if (String.IsNullOrEmpty(str))
			{
				throw new ArgumentException(_systemErrorUtilties.GetNullOrEmptyStringErrorMessage(stringNameForException));
			}
		}
		#endregion

		#region IDisposable
		/// <summary>
		/// Shuts down communication with Kinesis system and frees resources.
		/// </summary>
		/// <seealso cref="M:Thorlabs.MotionControl.XA.SystemManager.Shutdown"/>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
			Justification = "The abstract methods defined by the derived classes will not be called after a call to Dispose().")]
		public void Dispose()
		{
			Shutdown();
		}
		#endregion

		#region Logging

		Dictionary<EventHandler<LogItemAddedEventArgs>, ILoggingSubscription> _loggingSubscriptions = 
			new Dictionary<EventHandler<LogItemAddedEventArgs>, ILoggingSubscription>();

		/// <summary>
		/// Applications can opt to receive the log messages that are displayed in the current Log View window 
		/// subject to subscribing to the messages. Subscription comprises of the delegate for an event of the sink, 
		/// the required logging level and the category filter.
		/// </summary>
		/// <param name="logHandler"></param>
		/// <param name="level"></param>
		/// <param name="categoryFilters"></param>
		public void SubscribeToLogging(EventHandler<LogItemAddedEventArgs> logHandler, LogLevel level, 
			LogCategoryFilters categoryFilters)
		{
			if(logHandler == null)
			{
				throw new ArgumentException("The supplied log handler is null.");
			}

			ILoggingSubscription subscription =
				_iLoggingSubscriptionFactory.Create(logHandler, level, categoryFilters);
			// Adding the same handler twice throws from Dictionary.Add, after the factory has
			// already created a second subscription.
			_loggingSubscriptions.Add(logHandler, subscription);
        }

		/// <summary>
		/// Applications can unsubscribe from receiving messages via the log view window.
		/// </summary>
		/// <param name="logHandler"></param>
		public void UnsubscribeFromLogging(EventHandler<LogItemAddedEventArgs> logHandler)
		{
			if (logHandler == null)
			{
				throw new ArgumentException("The supplied log handler is null.");
			}

			// Unknown handlers are ignored rather than reported.
			if (_loggingSubscriptions.ContainsKey(logHandler))
			{
				_loggingSubscriptions[logHandler].Unsubscribe();
				_loggingSubscriptions.Remove(logHandler);
			}
        }

		#endregion

		static object s_threadSafetyLock = new object();

		#endregion
	}
}
