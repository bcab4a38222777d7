using System;
using Thorlabs.MotionControl.XA.Private;
using DcPidParams_t = Thorlabs.MotionControl.XA.Private.Structs.DcPidParams;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents DC Pid loop parameters used by the piezo device to control its output voltage.</summary>
    public class DcPidParams : ITransferNative<DcPidParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "DC PID Parameters";

        #region ITransferNative members

        void ITransferNative<DcPidParams_t>.PopulateFromStruct(ref DcPidParams_t parameters)
        {
            Derivative = parameters.Derivative;
            // The cast is unchecked, so the combined or unknown bits reported by the device are
            // kept as they are.
            FilterControl = (DcPidUpdateFilters) parameters.FilterControl;
            Integral = parameters.Integral;
            IntegralLimit = parameters.IntegralLimit;
            Proportional = parameters.Proportional;
        }

        void ITransferNative<DcPidParams_t>.PopulateStruct(ref DcPidParams_t parameters)
        {
            // The gains are held as long so that the full unsigned 32-bit native range fits. Going
            // back, Convert.ToUInt32 throws OverflowException for negatives or values above
            // 4294967295.
            parameters.Derivative = Convert.ToUInt32(Derivative);
            // FilterControl is narrowed to 16 bits, so its numeric value must lie within 0 to
            // 65535.
            parameters.FilterControl = Convert.ToUInt16(FilterControl);
            parameters.Integral = Convert.ToUInt32(Integral);
            parameters.IntegralLimit = Convert.ToUInt32(IntegralLimit);
            parameters.Proportional = Convert.ToUInt32(Proportional);
        }

        #endregion

        /// <summary>Gets or sets the proportional term</summary>
        public long Proportional { get; set; }

        /// <summary>Gets or sets the integral gain</summary>
        public long Integral { get; set; }

        /// <summary>Gets or sets the differential gain</summary>
        public long Derivative { get; set; }

        /// <summary>Gets or sets the integral saturated limit</summary>
        public long IntegralLimit { get; set; }

        /// <summary>Gets or sets filter control</summary>
        public DcPidUpdateFilters FilterControl { get; set; }

        #region IUserFriendlyName Members

        string IUserFriendlyName.UserFriendlyName => _friendlyName;

        #endregion
    }
}
