using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// LCD display parameters DTO to be shown in GUI's.
    /// </summary>
    public class LcdDisplayParams :
        Private.ITransferNative<Private.Structs.LcdDisplayParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        private readonly string _friendlyName = "LCD Display Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// LCD display parameters constructor
        /// </summary>
        public LcdDisplayParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the display brightness.
        /// </summary>
        public int DisplayBrightness { get; set; }
        /// <summary>
        /// Gets or sets the display dim level.
        /// </summary>
        public int DisplayDimLevel { get; set; }
       /// <summary>
        /// Gets or sets the display timeout.
        /// </summary>
        public int DisplayTimeout { get; set; }

        /// <summary>
        /// Gets or sets the knob sensitivity.
        /// </summary>
        public short KnobSensitivity { get; set; }

        #endregion

        #region Implement ITransferNative<LcdDisplayParams>

        /// <summary>
        /// Populate LCD display parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.LcdDisplayParams>.PopulateFromStruct(ref Private.Structs.LcdDisplayParams parameters)
        {
            // Convert.ToInt32 widens the native values to int, so any stored value reads back
            // without loss.
            DisplayBrightness = System.Convert.ToInt32(parameters.DisplayBrightness);
            DisplayDimLevel = System.Convert.ToInt32(parameters.DisplayDimLevel);
            DisplayTimeout = System.Convert.ToInt32(parameters.DisplayTimeout);
            KnobSensitivity = parameters.KnobSensitivity;
        }

        /// <summary>
        /// Populate native struct from LcdDisplayParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.LcdDisplayParams>.PopulateStruct(ref Private.Structs.LcdDisplayParams parameters)
        {
            // Convert.ToUInt16 accepts only 0 to 65535. For example, a brightness of 70000 or -5
            // throws OverflowException instead of being truncated.
            parameters.DisplayBrightness = System.Convert.ToUInt16(DisplayBrightness);
            parameters.DisplayDimLevel = System.Convert.ToUInt16(DisplayDimLevel);            
            parameters.DisplayTimeout = System.Convert.ToUInt16(DisplayTimeout);
            // KnobSensitivity is assigned without conversion, so its short value is copied as it
            // stands.
            parameters.KnobSensitivity = KnobSensitivity;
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
