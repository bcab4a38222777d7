/*
 * Moves joystick settings between long and enum properties and the unsigned fields of a native
 * struct. These cover acceleration and maximum velocity for a low and a high gear, plus a
 * direction sense.
 */
using System;
using Thorlabs.MotionControl.XA.Private;
using JoystickParams_t = Thorlabs.MotionControl.XA.Private.Structs.JoystickParams;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents joystick parameters.</summary>
    public class JoystickParams : ITransferNative<JoystickParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "Joystick Parameters";

        #region ITransferNative members

        void ITransferNative<JoystickParams_t>.PopulateFromStruct(ref JoystickParams_t parameters)
        {
            // The raw direction value is widened to int and cast, so values outside the enum's
            // members pass through unchecked.
            DirectionSense = (JoystickDirectionSense) Convert.ToInt32(parameters.DirectionSense);
            HighGearAcceleration = parameters.HighGearAcceleration;
            HighGearMaxVelocity = parameters.HighGearMaxVelocity;
            LowGearAcceleration = parameters.LowGearAcceleration;
            LowGearMaxVelocity = parameters.LowGearMaxVelocity;
        }

        void ITransferNative<JoystickParams_t>.PopulateStruct(ref JoystickParams_t parameters)
        {
            // Fields are written in order and each Convert call is range-checked. DirectionSense
            // must fit 0 to 65535 and each long must fit 0 to 4294967295, or OverflowException is
            // thrown and the fields before it stay written. For example, a HighGearMaxVelocity of
            // -1 or 5000000000 throws after DirectionSense and HighGearAcceleration are set.
            parameters.DirectionSense = Convert.ToUInt16(DirectionSense);
            parameters.HighGearAcceleration = Convert.ToUInt32(HighGearAcceleration);
            parameters.HighGearMaxVelocity = Convert.ToUInt32(HighGearMaxVelocity);
            parameters.LowGearAcceleration = Convert.ToUInt32(LowGearAcceleration);
            parameters.LowGearMaxVelocity = Convert.ToUInt32(LowGearMaxVelocity);
        }

        #endregion

        /// <summary>Gets or sets the low gear acceleration</summary>
        public long LowGearAcceleration { get; set; }

        /// <summary>Gets or sets the low gear maximum velocity</summary>
        public long LowGearMaxVelocity { get; set; }

        /// <summary>Gets or sets the high gear acceleration</summary>
        public long HighGearAcceleration { get; set; }

        /// <summary>Gets or sets the high gear maximum velocity</summary>
        public long HighGearMaxVelocity { get; set; }

        /// <summary>Gets or sets the joystick direction sense</summary>
        public JoystickDirectionSense DirectionSense { get; set; }

        #region IUserFriendlyName Members

        /// <summary>
        /// This is an explicit implementation; the name is only returned through an
        /// IUserFriendlyName reference.
        /// </summary>
        string IUserFriendlyName.UserFriendlyName => _friendlyName;

        #endregion
    }
}
