using System;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Structs;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Stage axis parameters DTO to be shown in GUI's.
    /// </summary>
    public class StageAxisParams :
        Private.ITransferNative<Private.Structs.StageAxisParams>,
        Private.IUserFriendlyName
    {
        #region Utility Data member

        private readonly string _friendlyName = "Stage Axis Parameters";

        #endregion

        #region Public Constructor

        public StageAxisParams()
        {

        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets the stage axis identifier.
        /// </summary>
        public StageAxisId AxisId { get; private set; }
        /// <summary>
        /// Gets the counts per unit ratio.
        /// </summary>
        public long CountsPerUnit { get; private set; }
        /// <summary>
        /// Gets the gearbox ratio.
        /// </summary>
        public int GearboxRatio { get; private set; }
        /// <summary>
        /// Gets the maximum acceleration.
        /// </summary>
        public long MaxAcceleration { get; private set; }

        /// <summary>
        /// Gets the maximum deceleration.
        /// </summary>
        public long MaxDeceleration { get; private set; }
        /// <summary>
        /// Gets or sets the maximum position.
        /// </summary>
        public int MaxPosition { get; set; }
        /// <summary>
        /// Gets or sets the minimum position.
        /// </summary>
        public int MinPosition { get; set; }
        /// <summary>
        /// Gets the maximum velocity.
        /// </summary>
        public long MaxVelocity { get; private set; }
       /// <summary>
        /// Gets the part number.
        /// </summary>
        public string PartNumber { get; private set; }
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        public StageProductId ProductId { get; private set; }
        /// <summary>
        /// Gets the serial number.
        /// </summary>
        public long SerialNumber { get; private set; }

        #endregion

        #region Implement ITransferNative<StageAxisParams>

        /// <summary>
        /// Populate stage axis parameters from native struct
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.StageAxisParams>.PopulateFromStruct(ref Private.Structs.StageAxisParams parameters)
        {
            StringUtilities cUtilities = new StringUtilities();

            // AxisId and ProductId are cast without checking, so codes the enums do not define are
            // kept as they are.
            AxisId = (StageAxisId)parameters.AxisId;           
            CountsPerUnit = parameters.CountsPerUnit;
            GearboxRatio = parameters.GearboxRatio;
            MaxAcceleration = parameters.MaxAcceleration;
            MaxDeceleration = parameters.MaxDeceleration;
            MaxPosition = parameters.MaxPosition;
            MinPosition = parameters.MinPosition;
            MaxVelocity = parameters.MaxVelocity;
            // PartNumber is decoded from the native C string buffer.
            PartNumber = cUtilities.GetFromCString(parameters.PartNumber);
            ProductId = (StageProductId)parameters.ProductId;
            SerialNumber = parameters.SerialNumber;
        }

        /// <summary>
        /// Populate native struct from StageAxisParams
        /// </summary>
        /// <param name="parameters">Native struct</param>
        void ITransferNative<Private.Structs.StageAxisParams>.PopulateStruct(ref Private.Structs.StageAxisParams parameters)
        {
            StringUtilities cUtilities = new StringUtilities();

            // Every unsigned field is range-checked by Convert. A negative value, or one that is
            // too large, throws OverflowException partway through, leaving the earlier fields
            // already written.
            parameters.AxisId = System.Convert.ToUInt16(AxisId);
            parameters.CountsPerUnit = System.Convert.ToUInt32(CountsPerUnit);
            parameters.GearboxRatio = System.Convert.ToUInt16(GearboxRatio);
            parameters.MaxAcceleration = System.Convert.ToUInt32(MaxAcceleration);
            parameters.MaxDeceleration = System.Convert.ToUInt32(MaxDeceleration);
            parameters.MaxPosition = MaxPosition;
            parameters.MaxVelocity = System.Convert.ToUInt32(MaxVelocity);
            parameters.MinPosition = MinPosition;
            // PartNumber is encoded into a fixed 16-byte C string buffer for the native struct.
            parameters.PartNumber = cUtilities.GetCString(PartNumber, 16);
            // SerialNumber must be between 0 and 4294967295.
            parameters.SerialNumber = System.Convert.ToUInt32(SerialNumber);
            parameters.ProductId = System.Convert.ToUInt16(ProductId);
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
