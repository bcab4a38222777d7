using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Power parameters DTO to be shown in GUI's.
    /// </summary>
    public class PowerParams :
        Private.ITransferNative<Private.Structs.PowerParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        private readonly string _friendlyName = "Power Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// Power parameters constructor
        /// </summary>
        public PowerParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the rest factor.
        /// </summary>
        public int RestFactor { get; set; }
        /// <summary>
        /// Gets or sets the move factor.
        /// </summary>
        public int MoveFactor { get; set; }

        #endregion

        #region Implement ITransferNative<PowerParams>

        /// <summary>
        /// Populate power parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.PowerParams>.PopulateFromStruct(ref Private.Structs.PowerParams parameters)
        {
            // Both factors read from the driver fit in int with no conversion.
            RestFactor = parameters.RestFactor;
            MoveFactor = parameters.MoveFactor;
        }

        /// <summary>
        /// Populate native struct from PowerParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.PowerParams>.PopulateStruct(ref Private.Structs.PowerParams parameters)
        {
            // RestFactor and MoveFactor must each be between 0 and 65535. For example, -1 throws
            // OverflowException.
            parameters.RestFactor = System.Convert.ToUInt16(RestFactor);
            parameters.MoveFactor = System.Convert.ToUInt16(MoveFactor);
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
