using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Move absolute parameters DTO to be shown in GUI's.
    /// </summary>
    public class MoveAbsoluteParams :
        Private.ITransferNative<Private.Structs.MoveAbsoluteParams>,
        Private.IUserFriendlyName
    {
        #region Utility Data member

        private readonly string _friendlyName = "Move Absolute Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// Move absolute parameters constructor
        /// </summary>
        public MoveAbsoluteParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the absolute position.
        /// </summary>
        public int AbsolutePosition { get; set; }

        #endregion

        #region Implement ITransferNative<MoveAbsoluteParams>

        /// <summary>
        /// Populate move absolute parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.MoveAbsoluteParams>.PopulateFromStruct(ref Private.Structs.MoveAbsoluteParams parameters)
        {
            // The position is signed int on both sides, so it copies directly with no range check.
            AbsolutePosition = parameters.AbsolutePosition;
        }

        /// <summary>
        /// Populate native struct from MoveAbsoluteParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.MoveAbsoluteParams>.PopulateStruct(ref Private.Structs.MoveAbsoluteParams parameters)
        {
            // Negative absolute positions are written unchanged.
            parameters.AbsolutePosition = AbsolutePosition;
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
