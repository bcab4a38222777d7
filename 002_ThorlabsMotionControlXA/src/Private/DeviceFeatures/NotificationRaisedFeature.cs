/*
 * Turns native device notifications into managed events. Subscribe records the device used as
 * sender and adds a handler through the private NotificationRaised accessors. The first handler
 * registers a single native callback, and removing the last handler unregisters it. The native
 * library calls OnNativeNotification, which switches on the notification id, marshals the payload
 * at Notification.Data into the struct that id implies, and raises the event with a matching
 * NotificationRaisedEventArgs subclass. Two locks guard the shared state: one for the native
 * registration and GC handle, and one for the delegate list.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using System.Runtime.InteropServices;
    using Structs;
    using XA;
    using XA.DeviceFeatures;

    internal class NotificationRaisedFeature : DeviceFeature, INotificationSubscription
    {
        #region Fields

        /// <summary>
        /// Sender for every raised event. It is set by the first Subscribe call and left unchanged
        /// by later ones, so it stays null until then.
        /// </summary>
        private IDevice _device;

        /// <summary>
        /// Optional. When non-null, it is given the setting name before a setting-changed event is
        /// raised.
        /// </summary>
        private IInternalSettingsUpdate _internalSettingsUpdate;

        /// <summary>
        /// Function pointer handed to the native library. It is only meaningful while
        /// _notificationHandlerGCHandle is allocated, and the same pointer is passed back to
        /// unregister.
        /// </summary>
        private IntPtr _nativeCallbackPtr;

        /// <summary>
        /// Keeps the callback delegate reachable so the garbage collector cannot reclaim it while
        /// native code holds its function pointer. IsAllocated also serves as the registered flag.
        /// </summary>
        private GCHandle _notificationHandlerGCHandle;

        private event EventHandler<NotificationRaisedEventArgs> _notificationEvent;

        /// <summary>
        /// The add accessor takes this lock outside _notificationEventLock, so any nested locking
        /// must follow that order.
        /// </summary>
        private object _nativeRegistrationLock = new object();
        private object _notificationEventLock = new object();
        private StringUtilities _stringUtilities = new StringUtilities();

        #endregion Fields

        #region Constructors

        internal NotificationRaisedFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities, IInternalSettingsUpdate internalSettingsUpdate)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
            _internalSettingsUpdate = internalSettingsUpdate;
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Private, so handlers arrive only through Subscribe, which sets the sender first.
        /// </summary>
        private event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            add
            {
                // Holding the registration lock across both steps means a concurrent last removal
                // cannot unregister between registering and adding the handler.
                // EnsureNativeHandlerRegistered takes the same lock again, which Monitor allows
                // for the thread that already owns it.
                lock (_nativeRegistrationLock)
                {
                    EnsureNativeHandlerRegistered();
                    lock (_notificationEventLock)
                    {
                        _notificationEvent += value;
                    }
                }
            }

            remove
            {
                // Only the emptiness check is done under the event lock; the unregister call runs
                // outside it.
                bool eventEmpty = false;
                lock (_notificationEventLock)
                {
                    _notificationEvent -= value;
                    // A null delegate means the last handler is gone. Removing a handler that was
                    // never added leaves the list unchanged.
                    eventEmpty = _notificationEvent == null;
                }
                if (eventEmpty)
                {
                    RemoveNativeHandlerRegistration();
                }
            }
        }

        #endregion Events

        #region Methods

        private void EnsureNativeHandlerRegistered()
        {
            lock (_nativeRegistrationLock)
            {
                // Repeat calls do nothing while a handle is allocated, so all subscribers share
                // one native registration.
                if (_notificationHandlerGCHandle.IsAllocated == false)
                {
                    NotificationHandler notificationCallback = new NotificationHandler(OnNativeNotification);
                    _notificationHandlerGCHandle = GCHandle.Alloc(notificationCallback);
                    _nativeCallbackPtr = Marshal.GetFunctionPointerForDelegate(notificationCallback);
                    ResultCode result = _nativeFunctions.TLMC_RegisterNotificationHandler(_deviceHandle, _nativeCallbackPtr, UIntPtr.Zero);
                    if (result != ResultCode.Success)
                    {
                        _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_RegisterNotificationHandler", "Unable to register packet handler.");
                    }
                }
            }
        }

        private string ExtractSettingName(Notification notification)
        {
            // Data must point at this struct layout. OnNativeNotification ensures this by calling
            // each extractor only for its own notification id.
            object structData = Marshal.PtrToStructure(notification.Data, typeof(SettingChangedNotificationData));
            if (structData == null)
            {
                throw new ArgumentException("Setting name cannot be marshaled from setting notification data.");
            }
            // Converts the C string field of the copied struct into a managed string.
            return _stringUtilities.GetFromCString(((SettingChangedNotificationData)structData).settingName);
        }

        private AuxIoPortNumber ExtractAuxIoPortNumber(Notification notification)
        {
            object structData = Marshal.PtrToStructure(notification.Data, typeof(AuxIoPortModeChangedNotificationData));
            if (structData == null)
            {
                throw new ArgumentException("Port number cannot be marshaled from auxiliary I/O port mode changed notification data.");
            }
            // Convert.ToInt32 throws OverflowException for raw values outside int range. Any
            // in-range value is then cast to the enum, even one with no named member.
            return (AuxIoPortNumber)Convert.ToInt32(((AuxIoPortModeChangedNotificationData)structData).PortNumber);
        }

        private CurrentLoopScenario ExtractCurrentLoopScenario(Notification notification)
        {
            object structData = Marshal.PtrToStructure(notification.Data, typeof(CurrentLoopParamsChangedNotificationData));
            if (structData == null)
            {
                throw new ArgumentException("Current loop scenario cannot be marshaled from currentloop notification data.");
            }
            return (CurrentLoopScenario)Convert.ToInt32(((CurrentLoopParamsChangedNotificationData)structData).Scenario);
        }
        
        private IoPortNumber ExtractIoPortNumber(Notification notification)
        {
            object structData = Marshal.PtrToStructure(notification.Data, typeof(IoConfigurationParamsChangedNotificationData));
            if (structData == null)
            {
                throw new ArgumentException("Port number cannot be marshaled from I/O configuration notification data.");
            }
            return (IoPortNumber)Convert.ToInt32(((IoConfigurationParamsChangedNotificationData)structData).PortNumber);
        }

        private AnalogMonitorNumber ExtractMonitorNumber(Notification notification)
        {
            object structData = Marshal.PtrToStructure(notification.Data, typeof(AnalogMonitorConfigurationParamsChangedNotificationData));
            if (structData == null)
            {
                throw new ArgumentException("Monitor number cannot be marshaled from analog monitor configuration notification data.");
            }
            return (AnalogMonitorNumber)Convert.ToInt32(((AnalogMonitorConfigurationParamsChangedNotificationData)structData).MonitorNumber);
        }

        private PositionLoopScenario ExtractPositionLoopScenario(Notification notification)
        {
            object structData = Marshal.PtrToStructure(notification.Data, typeof(PositionLoopParamsChangedNotificationData));
            if (structData == null)
            {
                throw new ArgumentException("Position loop scenario cannot be marshaled from positionloop notification data.");
            }
            return (PositionLoopScenario)Convert.ToInt32(((PositionLoopParamsChangedNotificationData)structData).Scenario);
        }

        private int[] ExtractStatusItemIds(Notification notification)
        {
            object structData = Marshal.PtrToStructure(notification.Data, typeof(StatusItemChangedNotificationData));
            if (structData == null)
            {
                throw new ArgumentException("Status item ids cannot be marshaled from status item notification data.");
            }
            StatusItemChangedNotificationData statusItemChangedNotificationData = (StatusItemChangedNotificationData)structData;
            // Count sizes the array. A Count of zero yields an empty array, and Marshal.Copy then
            // copies nothing.
            int[] ids = new int[statusItemChangedNotificationData.Count];
            // The checked cast throws OverflowException instead of wrapping to a negative length
            // when Count exceeds int.MaxValue. Ids must point at no fewer than Count ints.
            Marshal.Copy(statusItemChangedNotificationData.Ids, ids, 0, checked((int)statusItemChangedNotificationData.Count));
            return ids;
        }

        /// <summary>
        /// Called by native code through _nativeCallbackPtr. Each listed id selects a payload
        /// struct and event-args subclass. Any other id falls to the default branch, including a
        /// value with no named member, and raises plain NotificationRaisedEventArgs.
        /// </summary>
        private void OnNativeNotification(ref Notification notification, UIntPtr userData)
        {
            NotificationId notificationId = (NotificationId)Convert.ToInt32(notification.NotificationId);
            switch (notificationId) 
            {
                case NotificationId.AnalogMonitorConfigurationParamsChanged:
                {
                    AnalogMonitorNumber monitorNumber = ExtractMonitorNumber(notification);
                    // The ?. operator reads the delegate field once, so a list emptied
                    // concurrently results in no call rather than a NullReferenceException.
                    _notificationEvent?.Invoke(_device, new AnalogMonitorConfigurationParamsChangedEventArgs(notificationId, monitorNumber));
                    break;
                }
                case NotificationId.AuxIoPortModeChanged:
                {
                    AuxIoPortNumber portNumber = ExtractAuxIoPortNumber(notification);
                    _notificationEvent?.Invoke(_device, new AuxIoPortModeChangedEventArgs(notificationId, portNumber));
                    break;
                }
                case NotificationId.CurrentLoopParamsChanged:
                {
                    CurrentLoopScenario currentLoopScenario = ExtractCurrentLoopScenario(notification);
                    _notificationEvent?.Invoke(_device, new CurrentLoopParamsChangedEventArgs(notificationId, currentLoopScenario));
                    break;
                }
                case NotificationId.IoConfigurationParamsChanged:
                {
                    IoPortNumber portNumber = ExtractIoPortNumber(notification);
                    _notificationEvent?.Invoke(_device, new IoConfigurationParamsChangedEventArgs(notificationId, portNumber));
                    break;
                }
                case NotificationId.PositionLoopParamsChanged:
                {
                    PositionLoopScenario positionLoopScenario = ExtractPositionLoopScenario(notification);
                    _notificationEvent?.Invoke(_device, new PositionLoopParamsChangedEventArgs(notificationId, positionLoopScenario));
                    break;
                }
                case NotificationId.StatusItemChanged:
                {
                    int[] itemIds = ExtractStatusItemIds(notification);
                    _notificationEvent?.Invoke(_device, new StatusItemChangedEventArgs(notificationId, itemIds));
                    break;
                }
                case NotificationId.SettingItemChanged:
                {
                    string settingName = ExtractSettingName(notification);
                    // The internal settings update runs before any subscriber is invoked.
                    if (_internalSettingsUpdate != null)
                    {
                        _internalSettingsUpdate.UpdateSetting(settingName);
                    }
                    _notificationEvent?.Invoke(_device, new SettingChangedEventArgs(notificationId, settingName));
                    break;
                }
                default:
                {
                    _notificationEvent?.Invoke(_device, new NotificationRaisedEventArgs(notificationId));
                    break;
                }
            }

        }

        private void RemoveNativeHandlerRegistration()
        {
            lock( _nativeRegistrationLock)
            {
                // The null check is repeated under the registration lock. A handler added after
                // the remove accessor saw an empty list therefore keeps the registration.
                if (_notificationHandlerGCHandle.IsAllocated && _notificationEvent == null)
                {
                    ResultCode result = _nativeFunctions.TLMC_UnregisterNotificationHandler(_deviceHandle, _nativeCallbackPtr);
                    if (result != ResultCode.Success)
                    {
                        _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_UnregisterPacketHandler", "Unable to unregister notification handler.");
                    }
                    // Free clears IsAllocated on this field, so a later subscriber registers
                    // afresh.
                    _notificationHandlerGCHandle.Free();
                }
            }
        }

        /// <summary>
        /// Only the first device passed is kept as sender. The subscriber goes through the add
        /// accessor, which registers the native callback if none exists.
        /// </summary>
        public void Subscribe(IDevice device, EventHandler<NotificationRaisedEventArgs> subscriber)
        {
            if (_device == null)
            {
                _device = device;
            }
            this.NotificationRaised += subscriber;
        }

        public void Unsubscribe(EventHandler<NotificationRaisedEventArgs> subscriber)
        {
            this.NotificationRaised -= subscriber;
        }
        
        #endregion Methods
    }
}
