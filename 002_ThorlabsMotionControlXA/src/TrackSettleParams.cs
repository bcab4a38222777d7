using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Track settle parameters DTO to be shown in GUI's
    /// </summary>
    public class TrackSettleParams :
        Private.ITransferNative<Private.Structs.TrackSettleParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        private readonly string _friendlyName = "Track Settle Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// Track settle parameters constructor
        /// </summary>
        public TrackSettleParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the settle time.
        /// </summary>
        public int SettleTime { get; set; }

        /// <summary>
        /// Gets or sets the size of the settle window.
        /// </summary>
        public int SettleWindow { get; set; }
        /// <summary>
        /// Gets or sets the size of the track window.
        /// </summary>
        public int TrackWindow { get; set; }

        #endregion

        #region Implement ITransferNative<TrackSettleParams>

        /// <summary>
        /// Populate track settle parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.TrackSettleParams>.PopulateFromStruct(ref Private.Structs.TrackSettleParams parameters)
        {
            // The ushort values from the driver widen into int.
            SettleWindow = parameters.SettleWindow;
            SettleTime = parameters.SettleTime;
            TrackWindow = parameters.TrackWindow;
        }

        /// <summary>
        /// Populate native struct from TrackSettleParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.TrackSettleParams>.PopulateStruct(ref Private.Structs.TrackSettleParams parameters)
        {
            // Each window and time must be between 0 and 65535, or OverflowException is thrown.
            // Fields assigned earlier stay written.
            parameters.SettleWindow = System.Convert.ToUInt16(SettleWindow);
            parameters.SettleTime = System.Convert.ToUInt16(SettleTime);
            parameters.TrackWindow = System.Convert.ToUInt16(TrackWindow);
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
