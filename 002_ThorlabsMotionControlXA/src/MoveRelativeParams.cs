using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Move relative parameters DTO to be shown in GUI's.
    /// </summary>
    public class MoveRelativeParams :
        Private.ITransferNative<Private.Structs.MoveRelativeParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        private readonly string _friendlyName = "Move Relative Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// Move relative parameters constructor
        /// </summary>
        public MoveRelativeParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the relative distance.
        /// </summary>
        public int RelativeDistance { get; set; }

        #endregion

        #region Implement ITransferNative<MoveRelativeParams>

        /// <summary>
        /// Populate move relative parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.MoveRelativeParams>.PopulateFromStruct(ref Private.Structs.MoveRelativeParams parameters)
        {
           // The distance is signed, so a negative value moves the other way and copies with no
           // conversion.
           RelativeDistance = parameters.RelativeDistance;
        }

        /// <summary>
        /// Populate native struct from MoveRelativeParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.MoveRelativeParams>.PopulateStruct(ref Private.Structs.MoveRelativeParams parameters)
        {
            // No range check is done here. Any int value reaches the struct.
            parameters.RelativeDistance = RelativeDistance;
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
