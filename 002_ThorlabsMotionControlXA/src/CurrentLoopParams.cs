using System;
using Thorlabs.MotionControl.XA.Private;
using CurrentLoopParams_t = Thorlabs.MotionControl.XA.Private.Structs.CurrentLoopParams;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents stepper current control loop parameters for Benchtop Stepper hardware.</summary>
    public class CurrentLoopParams : ITransferNative<CurrentLoopParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "Current Loop Parameters";

        #region ITransferNative members

        void ITransferNative<CurrentLoopParams_t>.PopulateFromStruct(ref CurrentLoopParams_t parameters)
        {
            FeedForward = parameters.FeedForward;
            Integral = parameters.Integral;
            IntegralDeadBand = parameters.IntegralDeadBand;
            IntegralLimit = parameters.IntegralLimit;
            // The native number is cast without a range check, so a value with no matching
            // CurrentLoopPhase member still comes through as an unnamed enum value.
            Phase = (CurrentLoopPhase) parameters.Phase;
            Proportional = parameters.Proportional;
        }

        void ITransferNative<CurrentLoopParams_t>.PopulateStruct(ref CurrentLoopParams_t parameters)
        {
            // Each property is narrowed to the 16-bit native field. Convert.ToUInt16 throws
            // OverflowException for a value below 0 or above 65535, so an out-of-range setting
            // fails here rather than being truncated.
            parameters.FeedForward = Convert.ToUInt16(FeedForward);
            parameters.Integral = Convert.ToUInt16(Integral);
            parameters.IntegralDeadBand = Convert.ToUInt16(IntegralDeadBand);
            parameters.IntegralLimit = Convert.ToUInt16(IntegralLimit);
            // The enum is converted by its underlying numeric value, so a Phase whose value lies
            // outside 0 to 65535 throws instead of wrapping.
            parameters.Phase = Convert.ToUInt16(Phase);
            parameters.Proportional = Convert.ToUInt16(Proportional);
        }

        #endregion

        /// <summary>Gets or sets integral.</summary>
        public int Integral { get; set; }

        /// <summary>Gets or sets the feed forward term.</summary>
        public int FeedForward { get; set; }

        /// <summary>Gets or sets the integral dead band.</summary>
        public int IntegralDeadBand { get; set; }

        /// <summary>Gets or sets the integral limit.</summary>
        public int IntegralLimit { get; set; }

        /// <summary>Gets or sets the current loop phase angle.</summary>
        public CurrentLoopPhase Phase { get; set; }

        /// <summary>Gets or sets the proportional term.</summary>
        public int Proportional { get; set; }

        #region IUserFriendlyName Members

        /// <summary>
        /// Returned only through the interface, so callers must hold the object as
        /// IUserFriendlyName to read it.
        /// </summary>
        string IUserFriendlyName.UserFriendlyName => _friendlyName;

        #endregion
    }
}
