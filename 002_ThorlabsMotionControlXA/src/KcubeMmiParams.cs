using System;
using Thorlabs.MotionControl.XA.Private;
using KcubeMmiParams_t = Thorlabs.MotionControl.XA.Private.Structs.KcubeMmiParams;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents K-Cube MMI (joystick, preset and display) parameters.</summary>
    public class KcubeMmiParams : ITransferNative<KcubeMmiParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "K-Cube MMI Parameters";

        #region ITransferNative members

        void ITransferNative<KcubeMmiParams_t>.PopulateFromStruct(ref KcubeMmiParams_t parameters)
        {
            // The display and sensitivity fields are widened to int, and the joystick velocity and
            // acceleration to long, so every unsigned native value fits.
            DisplayBrightness = Convert.ToInt32(parameters.DisplayBrightness);
            DisplayDimLevel = Convert.ToInt32(parameters.DisplayDimLevel);
            DisplayTimeout = Convert.ToInt32(parameters.DisplayTimeout);
            JoystickAcceleration = Convert.ToInt64(parameters.JoystickAcceleration);
            // These are unchecked enum casts, so unknown joystick modes or senses are kept.
            JoystickDirectionSense = (KcubeMmiJoystickDirectionSense) Convert.ToInt32(parameters.JoystickDirectionSense);
            JoystickMaxVelocity = Convert.ToInt64(parameters.JoystickMaxVelocity);
            JoystickMode = (KcubeMmiJoystickMode) Convert.ToInt32(parameters.JoystickMode);
            JoystickSensitivity = Convert.ToInt32(parameters.JoystickSensitivity);
            // The preset positions are copied directly in both directions and may be negative.
            PresetPosition1 = parameters.PresetPosition1;
            PresetPosition2 = parameters.PresetPosition2;
            PresetPosition3 = parameters.PresetPosition3;
        }

        void ITransferNative<KcubeMmiParams_t>.PopulateStruct(ref KcubeMmiParams_t parameters)
        {
            // The display fields and sensitivity must be 0 to 65535, and the joystick speed and
            // acceleration 0 to 4294967295. Out-of-range values throw OverflowException, and any
            // fields already written stay changed.
            parameters.DisplayBrightness = Convert.ToUInt16(DisplayBrightness);
            parameters.DisplayDimLevel = Convert.ToUInt16(DisplayDimLevel);
            parameters.DisplayTimeout = Convert.ToUInt16(DisplayTimeout);
            parameters.JoystickAcceleration = Convert.ToUInt32(JoystickAcceleration);
            parameters.JoystickDirectionSense = Convert.ToUInt16(JoystickDirectionSense);
            parameters.JoystickMaxVelocity = Convert.ToUInt32(JoystickMaxVelocity);
            parameters.JoystickMode = Convert.ToUInt16(JoystickMode);
            parameters.JoystickSensitivity = Convert.ToUInt16(JoystickSensitivity);
            parameters.PresetPosition1 = PresetPosition1;
            parameters.PresetPosition2 = PresetPosition2;
            parameters.PresetPosition3 = PresetPosition3;
        }

        #endregion

        /// <summary>Gets or sets the joystick mode.</summary>
        public KcubeMmiJoystickMode JoystickMode { get; set; }

        /// <summary>Gets or sets the joystick max velocity.</summary>
        public long JoystickMaxVelocity { get; set; }

        /// <summary>Gets or sets the joystick acceleration.</summary>
        public long JoystickAcceleration { get; set; }

        /// <summary>Gets or sets the joystick direction sense.</summary>
        public KcubeMmiJoystickDirectionSense JoystickDirectionSense { get; set; }

        /// <summary>Gets or sets the preset position 1.</summary>
        public int PresetPosition1 { get; set; }

        /// <summary>Gets or sets the preset position 2.</summary>
        public int PresetPosition2 { get; set; }

        /// <summary>Gets or sets the preset position 3.</summary>
        public int PresetPosition3 { get; set; }

        /// <summary>Gets or sets the display brightness.</summary>
        public int DisplayBrightness { get; set; }

        /// <summary>Gets or sets the display timeout.</summary>
        public int DisplayTimeout { get; set; }

        /// <summary>Gets or sets the display dim level.</summary>
        public int DisplayDimLevel { get; set; }

        /// <summary>Gets or sets the joystick sensitivity.</summary>
        public int JoystickSensitivity { get; set; }

        #region IUserFriendlyName Members

        string IUserFriendlyName.UserFriendlyName => _friendlyName;

        #endregion
    }
}
