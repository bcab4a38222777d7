using System;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.EventArguments
{
    /// <summary>
    /// Payload of MoveStatusChangedEvent: the device and whether the device is moving.
    /// </summary>
    public class MoveStatusChangedEventArgs : EventArgs
    {
        public MoveStatusChangedEventArgs(IDevice device, bool isMoving)
        {
            Device = device;
            IsMoving = isMoving;
        }

        public IDevice Device { get; }

        public bool IsMoving { get; }
    }
}
