using System;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Modes of profiling
    /// </summary>
    public enum ProfileMode : short
    {
        /// <summary>
        /// On execution of a move command, instantaneous position information with no filtering.
        /// </summary>
        NoFiltering = 0x02,

        /// <summary>
        /// On execution of a move command, Trapezoidal velocity profile high level move parameters subject to maximum velocity and acceleration limits.
        /// </summary>
        TrapezoidalProfiling = 0x03,

        /// <summary>
        /// On execution of a move command, position targeting subject to a s-shaped profile at the defined acceleration and deceleration limits with a maximum jerk defined.
        /// </summary>
        SShapedProfiling = 0x0A,
    }

    /// <summary>
    /// Profile modes of operation
    /// </summary>
    public class ProfileModeParams :
        Private.ITransferNative<Private.Structs.ProfileModeParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        private readonly string _friendlyName = "Profile Mode Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// Profile mode parameters constructor.
        /// </summary>
        public ProfileModeParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the jerk.
        /// </summary>   
        public long Jerk { get; set; }

        /// <summary>
        /// Get or set the profile mode.
        /// </summary>      
        public ProfileMode Mode { get; set; }

        #endregion

        #region Implement ITransferNative<ProfileModeParams>

        /// <summary>
        /// Populate profile mode parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void Private.ITransferNative<Private.Structs.ProfileModeParams>.PopulateFromStruct(ref Private.Structs.ProfileModeParams parameters)
        {
            Jerk = parameters.Jerk;
            // The native mode is cast without validation, so codes other than 0x02, 0x03 and 0x0A
            // produce an undefined ProfileMode value.
            Mode = (ProfileMode)System.Convert.ToInt32(parameters.Mode);
        }

        /// <summary>
        /// Populate native struct from ProfileModeParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void Private.ITransferNative<Private.Structs.ProfileModeParams>.PopulateStruct(ref Private.Structs.ProfileModeParams parameters)
        {
            // Jerk must be between 0 and 4294967295, or Convert.ToUInt32 throws OverflowException.
            parameters.Jerk = System.Convert.ToUInt32(Jerk);
            // The underlying short of Mode is converted to ushort. A negative enum value throws
            // OverflowException.
            parameters.Mode = System.Convert.ToUInt16(Mode);
        }
        #endregion

        #region Implement IUserFriendlyName

        /// <summary>
        /// Gets the user friendly name.
        /// </summary>
        /// <value>
        /// The user friendly name.
        /// </value>
        string Private.IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }
        #endregion
    }
}
