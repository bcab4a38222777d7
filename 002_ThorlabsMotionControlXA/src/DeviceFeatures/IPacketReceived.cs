/*
 * Defines an event that carries each received packet in PacketReceivedEventArgs.
 */
using System;

namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    public interface IPacketReceived
    {
        event EventHandler<PacketReceivedEventArgs> PacketReceived;
    }
}
