/*
 * Tracks the devices opened through the XA system manager and tells subscribers when that set
 * changes. The constructor attaches the supplied handler to AvailableDeviceListChanged and starts
 * the system manager. OpenDevice and CloseDevice then add and remove entries in _openDevices under
 * _openDevicesLock, raising OpenDevicesChanged with the affected device. CloseDevice also raises
 * DeviceClosed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Common
{
    public class DeviceManager : DotNet_Windows_UI.Interfaces.IDeviceManager
    {
        private readonly Thorlabs.MotionControl.XA.SystemManager _systemManager;
        private readonly List<Thorlabs.MotionControl.XA.IDevice> _openDevices = new List<Thorlabs.MotionControl.XA.IDevice>();
        private object _openDevicesLock = new object();

        private EventHandler<Thorlabs.MotionControl.XA.IDevice> _deviceClosed;
        private EventHandler<OpenDevicesChangedEventArgs> _openDevicesChanged;

        internal DeviceManager(Thorlabs.MotionControl.XA.SystemManager systemManager, EventHandler<Thorlabs.MotionControl.XA.AvailableDeviceListChangedEventArgs> availableDeviceListChangedEventHandler)
        {
            _systemManager = systemManager;
            // The handler is attached before Startup is called, so it is already in place for any
            // list change from startup onward.
            _systemManager.AvailableDeviceListChanged += availableDeviceListChangedEventHandler;
            _systemManager.Startup();
        }

        public event EventHandler<Thorlabs.MotionControl.XA.IDevice> DeviceClosed { add { _deviceClosed += value; } remove { _deviceClosed -= value; } }
        /// <summary>
        /// A new subscriber is called at once with a copy of every open device in the first
        /// argument and null in the second, so it starts in step with the current set. It gets no
        /// call when nothing is open, and other subscribers are not called again.
        /// </summary>
        public event EventHandler<OpenDevicesChangedEventArgs> OpenDevicesChanged { add { _openDevicesChanged += value; lock (_openDevicesLock) { if (_openDevices.Count > 0) { List<Thorlabs.MotionControl.XA.IDevice> eventList = new List<Thorlabs.MotionControl.XA.IDevice>(); foreach (var device in _openDevices) { eventList.Add(device); } value(this, new OpenDevicesChangedEventArgs(eventList, null)); } }  } remove { _openDevicesChanged -= value; } }
        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while devices open or
        /// close.
        /// </summary>
        public IReadOnlyCollection<Thorlabs.MotionControl.XA.IDevice> OpenDevices { get { lock (_openDevicesLock) { return _openDevices.ToList(); } } }

        public void CloseDevice(Thorlabs.MotionControl.XA.IDevice device)
        {
            lock (_openDevicesLock)
            {
                // A device not opened here, or already closed, is ignored, so a second close does
                // nothing.
                if (_openDevices.Contains(device))
                {
                    // Make a copy of the device for the OpenDevicesChanged callback, before closing/removing (particularly for the ConnectionLost sub-case)
                    if (_openDevicesChanged != null)
                    {
                        List<Thorlabs.MotionControl.XA.IDevice> eventList = new List<Thorlabs.MotionControl.XA.IDevice>(); eventList.Add(device);
                        // A closed device goes in the second argument, the opposite slot to
                        // OpenDevice.
                        _openDevicesChanged(this, new OpenDevicesChangedEventArgs(null, eventList));
                    }
                    device.Close();
                    _openDevices.Remove(device);
                    if (_deviceClosed != null)
                    {
                        // Raised after removal, so OpenDevices no longer lists the device when
                        // handlers run.
                        _deviceClosed(this, device);
                    }
                }
            }
        }

        public Thorlabs.MotionControl.XA.IDevice OpenDevice(string deviceId, string transport, Thorlabs.MotionControl.XA.OperatingModes operatingModes )
        {
            // A null result leaves the list untouched, raises no event and is returned as is.
            Thorlabs.MotionControl.XA.IDevice device = _systemManager.OpenDevice(deviceId, transport, operatingModes);
            if (device != null)
            {
                lock (_openDevicesLock)
                {
                    _openDevices.Add(device);
                }
            }
            // Handle OpenDevicesChanged.
            if (device != null && _openDevicesChanged != null)
            {
                List<Thorlabs.MotionControl.XA.IDevice> eventList = new List<Thorlabs.MotionControl.XA.IDevice>(); eventList.Add(device);
                _openDevicesChanged(this, new OpenDevicesChangedEventArgs(eventList, null));
            }
            return device;
        }

        public void Shutdown()
        {
            _systemManager.Shutdown();
        }
    }

}
