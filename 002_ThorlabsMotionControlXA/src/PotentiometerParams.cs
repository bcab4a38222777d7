using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Potentiometer parameters DTO to be shown in GUI's.
    /// </summary>
    public class PotentiometerParams :
        Private.ITransferNative<Private.Structs.PotentiometerParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        private readonly string _friendlyName = "Potentiometer Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// Potentiometer parameters constructor
        /// </summary>
        public PotentiometerParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets deflection0.
        /// </summary>
        public int Deflection0 { get; set; }
        /// <summary>
        /// Gets or sets deflection1.
        /// </summary>
        public int Deflection1 { get; set; }
        /// <summary>
        /// Gets or sets the deflection2.
        /// </summary>
        public int Deflection2 { get; set; }
        /// <summary>
        /// Gets or sets the deflection3.
        /// </summary>
        public int Deflection3 { get; set; }

        /// <summary>
        /// Gets or sets the velocity1.
        /// </summary>
        public int Velocity1 { get; set; }
        /// <summary>
        /// Gets or sets the velocity2.
        /// </summary>
        public int Velocity2 { get; set; }
        /// <summary>
        /// Gets or sets the velocity3.
        /// </summary>
        public int Velocity3 { get; set; }
        /// <summary>
        /// Gets or sets the velocity4.
        /// </summary>
        public int Velocity4 { get; set; }

        #endregion

        #region Implement ITransferNative<PotentiometerParams>

        /// <summary>
        /// Populate potentiometer parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.PotentiometerParams>.PopulateFromStruct(ref Private.Structs.PotentiometerParams parameters)
        {
            // The deflections are widened from the native type into int. The velocities are copied
            // with no conversion.
            Deflection0 = System.Convert.ToInt32(parameters.Deflection0);
            Deflection1 = System.Convert.ToInt32(parameters.Deflection1);
            Deflection2 = System.Convert.ToInt32(parameters.Deflection2);
            Deflection3 = System.Convert.ToInt32(parameters.Deflection3);

            Velocity1 = parameters.Velocity1;
            Velocity2 = parameters.Velocity2;
            Velocity3 = parameters.Velocity3;
            Velocity4 = parameters.Velocity4;
        }

        /// <summary>
        /// Populate native struct from PotentiometerParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.PotentiometerParams>.PopulateStruct(ref Private.Structs.PotentiometerParams parameters)
        {
            // Deflections must be between 0 and 65535, or OverflowException is thrown. The
            // velocities below are copied without any range check.
            parameters.Deflection0 = System.Convert.ToUInt16(Deflection0);
            parameters.Deflection1 = System.Convert.ToUInt16(Deflection1);
            parameters.Deflection2 = System.Convert.ToUInt16(Deflection2);
            parameters.Deflection3 = System.Convert.ToUInt16(Deflection3);

            parameters.Velocity1 = Velocity1;
            parameters.Velocity2 = Velocity2;
            parameters.Velocity3 = Velocity3;
            parameters.Velocity4 = Velocity4;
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
