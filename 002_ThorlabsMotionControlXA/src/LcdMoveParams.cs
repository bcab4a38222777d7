using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// LCD move parameters DTO to be shown in GUI's.
    /// </summary>
    public class LcdMoveParams :
        Private.ITransferNative<Private.Structs.LcdMoveParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        private readonly string _friendlyName = "LCD Panel Move Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// LCD move parameters constructor
        /// </summary>
        public LcdMoveParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the acceleration.
        /// </summary>
        public int Acceleration { get; set; }
        /// <summary>
        /// Gets or sets the knob mode.
        /// </summary>
        public LcdKnobMode KnobMode { get; set; }
        /// <summary>
        /// Gets or sets the jog step size.
        /// </summary>
        public int JogStepSize { get; set; }
        /// <summary>
        /// Gets or sets the jog stop mode.
        /// </summary>
        public JogStopMode JogStopMode { get; set; }
        /// <summary>
        /// Gets or sets the maximum velocity.
        /// </summary>
        public int MaxVelocity { get; set; }

        /// <summary>
        /// Gets or sets the preset position first item.
        /// </summary>
        public int PresetPosition1 { get; set; }
        /// <summary>
        /// Gets or sets the preset position second item.
        /// </summary>
        public int PresetPosition2 { get; set; }
        /// <summary>
        /// Gets or sets the preset position third item.
        /// </summary>
        public int PresetPosition3 { get; set; }

        #endregion

        #region Implement ITransferNative<LcdMoveParams>

        /// <summary>
        /// Populate LCD move parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.LcdMoveParams>.PopulateFromStruct(ref Private.Structs.LcdMoveParams parameters)
        {
            Acceleration = parameters.Acceleration;
            JogStepSize = parameters.JogStepSize;
            // Native codes are cast to the enums without checking. A code outside the defined
            // members is kept as an undefined enum value and is not rejected.
            JogStopMode = (JogStopMode)System.Convert.ToInt32(parameters.JogStopMode);
            KnobMode = (LcdKnobMode)System.Convert.ToInt32(parameters.KnobMode);
            MaxVelocity = parameters.MaxVelocity;

            // The native array must hold at least three entries, or indexing throws
            // IndexOutOfRangeException.
            PresetPosition1 = parameters.PresetPosition[0];
            PresetPosition2 = parameters.PresetPosition[1];
            PresetPosition3 = parameters.PresetPosition[2];
        }

        /// <summary>
        /// Populate native struct from LcdMoveParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.LcdMoveParams>.PopulateStruct(ref Private.Structs.LcdMoveParams parameters)
        {
            #region Constants

            // This count has to match the three preset properties that are copied below.
            int itemCount = 3;

            #endregion

            // A new three-element array replaces whatever the struct held before, so no earlier
            // preset values survive.
            parameters.PresetPosition = new int[itemCount];

            parameters.Acceleration = Acceleration;
            parameters.JogStepSize = JogStepSize;
            // Enum values outside 0 to 65535 throw OverflowException when converted to the native
            // ushort.
            parameters.JogStopMode = System.Convert.ToUInt16(JogStopMode);
            parameters.KnobMode = System.Convert.ToUInt16(KnobMode);
            parameters.MaxVelocity = MaxVelocity;

            parameters.PresetPosition[0] = PresetPosition1;
            parameters.PresetPosition[1] = PresetPosition2;
            parameters.PresetPosition[2] = PresetPosition3;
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
