using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Limit switch parameters DTO to be shown in GUI's.
    /// </summary>
    public class LimitSwitchParams :
        Private.ITransferNative<Private.Structs.LimitSwitchParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        private readonly string _friendlyName = "Limit Switch Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// Limit switch parameters constructor
        /// </summary>
        public LimitSwitchParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the clockwise hard limit operating mode.
        /// </summary>
        public HardLimitOperatingModes ClockwiseHardLimitOperatingMode { get; set; }
        /// <summary>
        /// Gets or sets the clockwise soft limit.
        /// </summary>
        public int ClockwiseSoftLimit { get; set; }

        /// <summary>
        /// Gets or sets the counterclockwise soft limit.
        /// </summary>
        public int CounterclockwiseSoftLimit { get; set; }
        /// <summary>
        /// Gets or sets the counterclockwise hard limit operating mode.
        /// </summary>
        public HardLimitOperatingModes CounterclockwiseHardLimitOperatingMode { get; set; }

        /// <summary>
        /// Gets or sets the software limit mode.
        /// </summary>
        public SoftLimitOperatingModes SoftwareLimitMode { get; set; }

        #endregion

        #region Implement ITransferNative<LimitSwitchParams>

        /// <summary>
        /// Populate limit switch parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.LimitSwitchParams>.PopulateFromStruct(ref Private.Structs.LimitSwitchParams parameters)
        {
            // Both hard-limit modes end up as the same enum. This side goes through
            // Convert.ToInt32, while the counterclockwise side casts directly.
            ClockwiseHardLimitOperatingMode = (HardLimitOperatingModes)System.Convert.ToInt32(parameters.ClockwiseHardLimitOperatingMode);
            ClockwiseSoftLimit = parameters.ClockwiseSoftLimit;

            CounterclockwiseHardLimitOperatingMode = (HardLimitOperatingModes)parameters.CounterclockwiseHardLimitOperatingMode;
            CounterclockwiseSoftLimit = parameters.CounterclockwiseSoftLimit;

            SoftwareLimitMode = (SoftLimitOperatingModes)System.Convert.ToInt32(parameters.SoftwareLimitMode);
        }

        /// <summary>
        /// Populate native struct from LimitSwitchParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.LimitSwitchParams>.PopulateStruct(ref Private.Structs.LimitSwitchParams parameters)
        {
            // Each mode is stored as a ushort. Enum values outside 0 to 65535 throw
            // OverflowException.
            parameters.ClockwiseHardLimitOperatingMode = System.Convert.ToUInt16(ClockwiseHardLimitOperatingMode);
            // Soft limits stay as signed int, so negative limits are copied unchanged.
            parameters.ClockwiseSoftLimit = ClockwiseSoftLimit;

            parameters.CounterclockwiseHardLimitOperatingMode = System.Convert.ToUInt16(CounterclockwiseHardLimitOperatingMode);
            parameters.CounterclockwiseSoftLimit = CounterclockwiseSoftLimit;

            parameters.SoftwareLimitMode = System.Convert.ToUInt16(SoftwareLimitMode);
        }
        #endregion

        #region Implement IUserFriendlyName

        /// <summary>
        /// Gets the user friendly name.
        /// </summary>
        /// <value>
        /// The user friendly name.
        /// </value>
        string IUserFriendlyName.UserFriendlyName
        {
            get { return _friendlyName; }
        }
        #endregion
    }
}
