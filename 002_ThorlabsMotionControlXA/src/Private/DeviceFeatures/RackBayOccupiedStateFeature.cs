/*
 * Queries whether a rack bay is occupied. The bay number is sent as a 16-bit value, and the native
 * state is returned as a RackBayOccupiedState.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using Structs;
    using XA;
    using XA.DeviceFeatures;

    internal class RackBayOccupiedStateFeature : DeviceFeature, IRackBayOccupiedState
    {
        #region Constructors

        public RackBayOccupiedStateFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }
        #endregion Constructors

        #region Methods

        public RackBayOccupiedState GetRackBayOccupiedState(RackBayNumber baynumber, TimeSpan waitTimeout)
        {
            ushort occupiedState = 0;
            // Convert.ToUInt16 throws OverflowException for a bay number outside 0 to 65535. The
            // timeout is rounded to whole milliseconds.
            ResultCode result = _nativeFunctions.TLMC_GetRackBayOccupiedState(_deviceHandle, Convert.ToUInt16(baynumber), ref occupiedState, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetRackBayOccupiedState", "Unable to get rack bay occupied state.");
            }
            // The 16-bit state is cast through int to the enum. A value with no named member is
            // returned without error, and a failed call that returns leaves it at 0.
            return (RackBayOccupiedState)Convert.ToInt32(occupiedState);
        }
        #endregion Methods
    }
}
