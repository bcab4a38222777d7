using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Kcube position trigger parameters DTO to be shown in GUI's.
    /// </summary>
    public class KcubePositionTriggerParams :
        Private.ITransferNative<Private.Structs.KcubePositionTriggerParams>,
        Private.IUserFriendlyName     
    {
        #region Utility Data member

        /// <summary>
        /// This label is returned through IUserFriendlyName so a user interface can caption this
        /// parameter group.
        /// </summary>
        private readonly string _friendlyName = "K-Cube Position Trigger Parameters";

        #endregion

        #region Public Constructor

        /// <summary>
        /// Kcube position trigger parameters constructor
        /// </summary>
        public KcubePositionTriggerParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the forward start position.
        /// </summary>
        public int ForwardStartPosition { get; set; }
        /// <summary>
        /// Gets or sets the forward interval.
        /// </summary>
        public long ForwardInterval { get; set; }
        /// <summary>
        /// Gets or sets the forward number of pulses.
        /// </summary>
        public long ForwardNumberOfPulses { get; set; }

        /// <summary>
        /// Gets or sets the reverse start position.
        /// </summary>
        public int ReverseStartPosition { get; set; }
        /// <summary>
        /// Gets or sets the reverse interval.
        /// </summary>
        public long ReverseInterval { get; set; }
        /// <summary>
        /// Gets or sets the reverse number of pulses.
        /// </summary>
        public long ReverseNumberOfPulses { get; set; }

        /// <summary>
        /// Gets or sets the pulse width.
        /// </summary>
        public long PulseWidth { get; set; }
        /// <summary>
        /// Gets or sets the number of cycles.
        /// </summary>
        public long NumberOfCycles { get; set; }

        #endregion

        #region Implement ITransferNative<KcubePositionTriggerParams>

        /// <summary>
        /// Populate Kcube position trigger parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.KcubePositionTriggerParams>.PopulateFromStruct(ref Private.Structs.KcubePositionTriggerParams parameters)
        {
            // The friendly object stores these counts as long, so every unsigned 32-bit value from
            // the driver fits without loss or sign change.
            ForwardInterval = parameters.ForwardInterval;
            ForwardNumberOfPulses = parameters.ForwardNumberOfPulses;
            ForwardStartPosition = parameters.ForwardStartPosition;

            NumberOfCycles = parameters.NumberOfCycles;
            PulseWidth = parameters.PulseWidth;

            ReverseInterval = parameters.ReverseInterval;
            ReverseNumberOfPulses = parameters.ReverseNumberOfPulses;
            ReverseStartPosition = parameters.ReverseStartPosition;
        }

        /// <summary>
        /// Populate native struct from KcubePositionTriggerParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.KcubePositionTriggerParams>.PopulateStruct(ref Private.Structs.KcubePositionTriggerParams parameters)
        {
            // Convert.ToUInt32 throws OverflowException for negative values or values above
            // 4294967295. For example, -1 or 4294967296 fails here instead of wrapping.
            parameters.ForwardInterval = System.Convert.ToUInt32(ForwardInterval);
            parameters.ForwardNumberOfPulses = System.Convert.ToUInt32(ForwardNumberOfPulses);
            // Start positions stay signed int on both sides, so negative positions pass through
            // unchanged.
            parameters.ForwardStartPosition = ForwardStartPosition;

            // NumberOfCycles and PulseWidth follow the same range rule: 0 to 4294967295, or an
            // OverflowException.
            parameters.NumberOfCycles = System.Convert.ToUInt32(NumberOfCycles);
            parameters.PulseWidth = System.Convert.ToUInt32(PulseWidth);

            // If one field throws, the fields before it have already been written, so the struct
            // is left partly updated.
            parameters.ReverseInterval = System.Convert.ToUInt32(ReverseInterval);
            parameters.ReverseNumberOfPulses = System.Convert.ToUInt32(ReverseNumberOfPulses);
            parameters.ReverseStartPosition = ReverseStartPosition;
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
