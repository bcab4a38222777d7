using System;
using Thorlabs.MotionControl.XA.Private;
using HomeParams_t = Thorlabs.MotionControl.XA.Private.Structs.HomeParams;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents home parameters for axes.</summary>
    public class HomeParams : ITransferNative<HomeParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "Home Parameters";

        #region ITransferNative members

        void ITransferNative<HomeParams_t>.PopulateFromStruct(ref HomeParams_t parameters)
        {
            Direction = (HomeDirection) parameters.Direction;
            LimitSwitch = (HomeLimitSwitches) parameters.LimitSwitch;
            OffsetDistance = parameters.OffsetDistance;
            Velocity = parameters.Velocity;
        }

        void ITransferNative<HomeParams_t>.PopulateStruct(ref HomeParams_t parameters)
        {
            // The enums are narrowed to 16 bits, so their numeric values must be 0 to 65535.
            parameters.Direction = Convert.ToUInt16(Direction);
            parameters.LimitSwitch = Convert.ToUInt16(LimitSwitch);
            // OffsetDistance is copied unchanged and may be negative. Velocity must fit in an
            // unsigned 32-bit value or Convert throws OverflowException.
            parameters.OffsetDistance = OffsetDistance;
            parameters.Velocity = Convert.ToUInt32(Velocity);
        }

        #endregion

        /// <summary>Gets or sets the homing direction</summary>
        public HomeDirection Direction { get; set; }

        /// <summary>Gets or sets the homing limit switch</summary>
        public HomeLimitSwitches LimitSwitch { get; set; }

        /// <summary>Gets or sets the offset distance used the device after completing home move. Units: device units.
        /// </summary>
        public int OffsetDistance { get; set; }

        /// <summary>Gets or sets the homing velocity. Units: Steps/sec.</summary>
        public long Velocity { get; set; }

        #region IUserFriendlyName Members

        string IUserFriendlyName.UserFriendlyName => _friendlyName;

        #endregion
    }
}
