using Thorlabs.MotionControl.XA.Private;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Stepper status DTO to be shown in GUI's
    /// </summary>
    public class StepperStatus :
        Private.IUserFriendlyName
    {
        #region Utility Data member

        private readonly string _friendlyName = "Stepper Status";

        #endregion

        #region Internal Constructor

        /// <summary>
        /// Stepper status constructor
        /// </summary>
        internal StepperStatus()
        {

        }

        #endregion


        #region Internal Methods

        /// <summary>
        /// Populate stepper status from native struct
        /// </summary>
        /// <param name="parameters">Stepper status struct</param>
        internal void PopulateFromStruct(ref Private.Structs.StepperStatus parameters)
        {
            Position = parameters.Position;
            EncoderCount = parameters.EncoderCount;
            // The raw bits are cast to the flags enum, so combined or unnamed bits are kept as
            // they are.
            StatusBits = (StepperStatusBits)parameters.StatusBits;
        }
        #endregion

        #region Parameters

        /// <summary>
        /// Gets the encoder count.
        /// </summary>
        public int EncoderCount { get; private set; }

        /// <summary>
        /// Gets the position.
        /// </summary>
        public int Position { get; private set; }

        /// <summary>
        /// Gets the status bits.
        /// </summary>
        public StepperStatusBits StatusBits { get; private set; }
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
