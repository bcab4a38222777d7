using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Native callback receiving a log message buffer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate void LoggingHandler([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] Byte[] buffer, UIntPtr bufferLength, UIntPtr userData);
}
