/*
 * Declares a native callback, using the stdcall convention, that reports a device list change
 * along with the device info and a pointer-sized user value.
 */
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private
{
	/// <summary>
	/// A delegate instance passed to native code must stay referenced for as long as native code
	/// can call it.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	internal delegate void DeviceListChangeHandler(DeviceListChange deviceListChange, ref Structs.DeviceInfo deviceInfo, nuint userData);
}
