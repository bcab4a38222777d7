using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Position loop parameters DTO to be shown in GUI's.
    /// </summary>
    public class PositionLoopParams :
        Private.ITransferNative<Private.Structs.PositionLoopParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        private readonly string _friendlyName = "Position Loop Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// Position loop parameters constructor
        /// </summary>
        public PositionLoopParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the acceleration feed forward.
        /// </summary>
        public int AccelerationFeedForward { get; set; }
        /// <summary>
        /// Gets or sets the derivative.
        /// </summary>
        public int Derivative { get; set; }
        /// <summary>
        /// Gets or sets the error limit.
        /// </summary>
        public long ErrorLimit { get; set; }
        /// <summary>
        /// Gets or sets the integral.
        /// </summary>
        public int Integral { get; set; }

        /// <summary>
        /// Gets or sets the integral limit.
        /// </summary>
        public long IntegralLimit { get; set; }
        /// <summary>
        /// Gets or sets the proportional.
        /// </summary>
        public int Proportional { get; set; }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        public int Scale { get; set; }
        /// <summary>
        /// Gets or sets the servo cycles.
        /// </summary>
        public int ServoCycles { get; set; }
       /// <summary>
        /// Gets or sets the velocity feed forward.
        /// </summary>
        public int VelocityFeedForward { get; set; }

        #endregion

        #region Implement ITransferNative<PositionLoopParams>

        /// <summary>
        /// Populate position loop parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.PositionLoopParams>.PopulateFromStruct(ref Private.Structs.PositionLoopParams parameters)
        {
            AccelerationFeedForward = parameters.AccelerationFeedForward;
            Derivative = parameters.Derivative;
            // ErrorLimit and IntegralLimit are long so they can hold the full unsigned 32-bit
            // native range.
            ErrorLimit = parameters.ErrorLimit;
            Integral = parameters.Integral;

            IntegralLimit = parameters.IntegralLimit;
            Proportional = parameters.Proportional;

            Scale = parameters.Scale;
            ServoCycles = parameters.ServoCycles;
            VelocityFeedForward = parameters.VelocityFeedForward;
        }

        /// <summary>
        /// Populate native struct from PositionLoopParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.PositionLoopParams>.PopulateStruct(ref Private.Structs.PositionLoopParams parameters)
        {
            // Gains and cycle counts must be between 0 and 65535. The two limits must be between 0
            // and 4294967295. Any value outside its range throws OverflowException, and the fields
            // converted before it stay written.
            parameters.AccelerationFeedForward = System.Convert.ToUInt16(AccelerationFeedForward);
            parameters.Derivative = System.Convert.ToUInt16(Derivative);
            // For example, an ErrorLimit of -1 throws rather than becoming 4294967295.
            parameters.ErrorLimit = System.Convert.ToUInt32(ErrorLimit);
            parameters.Integral = System.Convert.ToUInt16(Integral);

            parameters.IntegralLimit = System.Convert.ToUInt32(IntegralLimit);
            parameters.Proportional = System.Convert.ToUInt16(Proportional);

            parameters.Scale = System.Convert.ToUInt16(Scale);
            parameters.ServoCycles = System.Convert.ToUInt16(ServoCycles);
            parameters.VelocityFeedForward = System.Convert.ToUInt16(VelocityFeedForward);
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
