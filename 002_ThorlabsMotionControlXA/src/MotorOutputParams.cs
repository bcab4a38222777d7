using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Motor output parameters DTO to be shown in GUI's.
    /// </summary>
    public class MotorOutputParams :
        Private.ITransferNative<Private.Structs.MotorOutputParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        private readonly string _friendlyName = "Motor Output Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// Motor output parameters constructor
        /// </summary>
        public MotorOutputParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the continuous current limit.
        /// </summary>
        public int ContinuousCurrentLimit { get; set; }
        /// <summary>
        /// Gets or sets the energy limit.
        /// </summary>
        public int EnergyLimit { get; set; }

        /// <summary>
        /// Gets or sets the motor bias.
        /// </summary>
        public int MotorBias { get; set; }
        /// <summary>
        /// Gets or sets the motor limit.
        /// </summary>
        public int MotorLimit { get; set; }

        #endregion

        #region Implement ITransferNative<MotorOutputParams>

        /// <summary>
        /// Populate motor output parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.MotorOutputParams>.PopulateFromStruct(ref Private.Structs.MotorOutputParams parameters)
        {
            // The ushort values from the driver widen into int properties, so reading them back
            // cannot overflow.
            ContinuousCurrentLimit = parameters.ContinuousCurrentLimit;
            EnergyLimit = parameters.EnergyLimit;
            MotorBias = parameters.MotorBias;
            MotorLimit = parameters.MotorLimit;
        }

        /// <summary>
        /// Populate native struct from MotorOutputParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.MotorOutputParams>.PopulateStruct(ref Private.Structs.MotorOutputParams parameters)
        {
            // Each limit must lie between 0 and 65535 when written back, or Convert.ToUInt16
            // throws OverflowException. For example, a MotorBias of 65536 fails.
            parameters.ContinuousCurrentLimit = System.Convert.ToUInt16(ContinuousCurrentLimit);
            parameters.EnergyLimit = System.Convert.ToUInt16(EnergyLimit);

            parameters.MotorBias = System.Convert.ToUInt16(MotorBias);
            parameters.MotorLimit = System.Convert.ToUInt16(MotorLimit);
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
