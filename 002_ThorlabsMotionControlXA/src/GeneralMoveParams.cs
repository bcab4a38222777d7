/*
 * Carries the backlash distance between callers and its native struct. PopulateFromStruct reads it
 * and PopulateStruct writes it back as is, with no Convert call, so no range check or overflow
 * applies.
 */
using Thorlabs.MotionControl.XA.Private;
using GeneralMoveParams_t = Thorlabs.MotionControl.XA.Private.Structs.GeneralMoveParams;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents general move parameters used by all move commands.</summary>
    public class GeneralMoveParams : ITransferNative<GeneralMoveParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "General Move Parameters";

        #region ITransferNative members

        void ITransferNative<GeneralMoveParams_t>.PopulateFromStruct(ref GeneralMoveParams_t parameters)
        {
            BacklashDistance = parameters.BacklashDistance;
        }

        void ITransferNative<GeneralMoveParams_t>.PopulateStruct(ref GeneralMoveParams_t parameters)
        {
            parameters.BacklashDistance = BacklashDistance;
        }

        #endregion

        /// <summary>Gets or sets the backlash distance.</summary>
        public int BacklashDistance { get; set; }

        #region IUserFriendlyName Members

        /// <summary>
        /// This is an explicit implementation, so the name is only reachable through an
        /// IUserFriendlyName reference.
        /// </summary>
        string IUserFriendlyName.UserFriendlyName => _friendlyName;

        #endregion
    }
}
