/*
 * Holds a piezo position loop's proportional and integral values as ints and copies them to and
 * from the native struct through explicit ITransferNative methods, converting between int and
 * 16-bit unsigned on the way.
 */
using System;
using Thorlabs.MotionControl.XA.Private;
using PositionLoopParams_t = Thorlabs.MotionControl.XA.Private.Piezo.Structs.PositionLoopParams;

namespace Thorlabs.MotionControl.XA.Piezo
{
    public class PositionLoopParams : ITransferNative<PositionLoopParams_t>, IUserFriendlyName
    {
        public int Integral { get; set; }
        public int Proportional { get; set; }

        private readonly string _friendlyName = "piezo position loop parameters";

        void ITransferNative<PositionLoopParams_t>.PopulateFromStruct(ref PositionLoopParams_t parameters)
        {
            Integral = Convert.ToInt32(parameters.Integral);
            Proportional = Convert.ToInt32(parameters.Proportional);
        }

        void ITransferNative<PositionLoopParams_t>.PopulateStruct(ref PositionLoopParams_t parameters)
        {
            // Convert.ToUInt16 throws OverflowException for values below 0 or above 65535; with
            // Integral = -1 the throw happens here, so Proportional is never written to the
            // struct.
            parameters.Integral = Convert.ToUInt16(Integral);
            parameters.Proportional = Convert.ToUInt16(Proportional);
        }

        string IUserFriendlyName.UserFriendlyName { get { return _friendlyName; } }

        public PositionLoopParams()
        {
        }
    }
}
