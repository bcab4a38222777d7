using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Native callback receiving a raw communication packet.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate void PacketHandler([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] Byte[] buffer, UIntPtr bufferLength, UIntPtr userData);
}
