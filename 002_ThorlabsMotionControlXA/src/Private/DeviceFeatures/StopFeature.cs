using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    /// <summary>
    /// The class provides methods that allow it to stop or cancel moves and means no further notification of
    /// Move Completed will come. This may be issued whilst a move is proceeding to stop a move at the controller
    /// end.
    /// Requires a connection to the device.
    /// </summary>
    internal class StopFeature : DeviceFeature, IStop
    {
        internal StopFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public void Stop(StopMode mode, TimeSpan waitTimeout)
        {
            // The mode's underlying value must fit in a byte, or Convert.ToByte throws
            // OverflowException.
            byte nativeMode = Convert.ToByte(mode);
            // The wait timeout is sent as whole milliseconds.
            var resultCode = _nativeFunctions.TLMC_Stop(_deviceHandle, nativeMode,
                Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_Stop", "Unable to stop.");
            }
        }
    }
}
