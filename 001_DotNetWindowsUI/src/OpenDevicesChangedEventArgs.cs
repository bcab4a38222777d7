/*
 * Event data listing the devices added to and removed from the open set. The lists are stored as
 * given, not copied, so the sender and the handlers share the same List instances.
 */
using System;
using System.Collections.Generic;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI
{
    public class OpenDevicesChangedEventArgs : EventArgs
    {
        private readonly List<IDevice> _devicesAdded;
        private readonly List<IDevice> _devicesRemoved;

        public OpenDevicesChangedEventArgs(List<IDevice> devicesAdded, List<IDevice> devicesRemoved)
        {
            _devicesAdded = devicesAdded;
            _devicesRemoved = devicesRemoved;
        }

        public List<IDevice> DevicesAdded => _devicesAdded;

        public List<IDevice> DevicesRemoved => _devicesRemoved;
    }
}
