using System;
using Thorlabs.MotionControl.XA.Private;
using JogParams_t = Thorlabs.MotionControl.XA.Private.Structs.JogParams;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents jog parameters.</summary>
    public class JogParams : ITransferNative<JogParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "Jog Parameters";

        #region ITransferNative members

        void ITransferNative<JogParams_t>.PopulateFromStruct(ref JogParams_t parameters)
        {
            Acceleration = parameters.Acceleration;
            MinVelocity = parameters.MinVelocity;
            MaxVelocity = parameters.MaxVelocity;
            // The cast is unchecked, so a jog mode number with no JogMode member is kept as is.
            Mode = (JogMode) Convert.ToInt32(parameters.Mode);
            StepSize = parameters.StepSize;
            StopMode = (JogStopMode) Convert.ToInt32(parameters.StopMode);
        }

        void ITransferNative<JogParams_t>.PopulateStruct(ref JogParams_t parameters)
        {
            // The long properties must be 0 to 4294967295 when written. Negative values throw
            // OverflowException rather than wrapping.
            parameters.Acceleration = Convert.ToUInt32(Acceleration);
            parameters.MinVelocity = Convert.ToUInt32(MinVelocity);
            parameters.MaxVelocity = Convert.ToUInt32(MaxVelocity);
            // Mode and StopMode are narrowed to 16 bits and must lie within 0 to 65535.
            parameters.Mode = Convert.ToUInt16(Mode);
            parameters.StepSize = Convert.ToUInt32(StepSize);
            parameters.StopMode = Convert.ToUInt16(StopMode);
        }

        #endregion

        /// <summary>Gets or sets the acceleration units: Steps/sec/sec.</summary>
        public long Acceleration { get; set; }

        /// <summary>Gets or sets the maximum velocity units: Steps.</summary>
        public long MaxVelocity { get; set; }

        /// <summary>Gets or sets the minimum velocity units: Steps/sec.</summary>
        public long MinVelocity { get; set; }

        /// <summary>Gets or sets the jog mode.</summary>
        public JogMode Mode { get; set; }

        /// <summary>Gets or sets the jog step size units: Steps.</summary>
        public long StepSize { get; set; }

        /// <summary>Gets or sets the mode for stopping jog.</summary>
        public JogStopMode StopMode { get; set; }

        #region IUserFriendlyName Members

        string IUserFriendlyName.UserFriendlyName => _friendlyName;

        #endregion
    }
}
