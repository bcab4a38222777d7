/*
 * Holds open-loop and closed-loop slew rates as ints and transfers them to and from the native
 * struct through explicit ITransferNative methods, narrowing to 16-bit unsigned when writing and
 * widening back to int when reading.
 */
using System;
using Thorlabs.MotionControl.XA.Private;
using SlewRateParams_t = Thorlabs.MotionControl.XA.Private.Piezo.Structs.SlewRateParams;

namespace Thorlabs.MotionControl.XA.Piezo
{
    public class SlewRateParams : ITransferNative<SlewRateParams_t>, IUserFriendlyName
    {
        public int OpenLoopSlewRate { get; set; }
        public int ClosedLoopSlewRate { get; set; }

        private readonly string _friendlyName = "slew rate parameters";

        void ITransferNative<SlewRateParams_t>.PopulateFromStruct(ref SlewRateParams_t parameters)
        {
            OpenLoopSlewRate = Convert.ToInt32(parameters.OpenLoopSlewRate);
            ClosedLoopSlewRate = Convert.ToInt32(parameters.ClosedLoopSlewRate);
        }

        void ITransferNative<SlewRateParams_t>.PopulateStruct(ref SlewRateParams_t parameters)
        {
            // A negative rate or one above 65535, for example 70000, makes Convert.ToUInt16 throw
            // OverflowException before ClosedLoopSlewRate is copied, leaving the struct half
            // updated.
            parameters.OpenLoopSlewRate = Convert.ToUInt16(OpenLoopSlewRate);
            parameters.ClosedLoopSlewRate = Convert.ToUInt16(ClosedLoopSlewRate);
        }

        string IUserFriendlyName.UserFriendlyName { get { return _friendlyName; } }

        public SlewRateParams()
        {
        }
    }
}
