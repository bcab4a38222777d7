/*
 * Maps the I/O port mode and source between enum properties and the fields of a native struct, in
 * both directions.
 */
using System;
using Thorlabs.MotionControl.XA.Private;
using IoConfigurationParams_t = Thorlabs.MotionControl.XA.Private.Structs.IoConfigurationParams;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents device I/O configuration parameters.</summary>
    public class IoConfigurationParams : ITransferNative<IoConfigurationParams_t>, IUserFriendlyName
    {
        private readonly string _friendlyName = "I/O Configuration Parameters";

        #region ITransferNative members

        void ITransferNative<IoConfigurationParams_t>.PopulateFromStruct(ref IoConfigurationParams_t parameters)
        {
            // A raw value with no matching enum member is kept as an undefined enum value without
            // error.
            PortMode = (IoPortMode) Convert.ToInt32(parameters.portMode);
            PortSource = (IoPortSource) Convert.ToInt32(parameters.portSource);
        }

        void ITransferNative<IoConfigurationParams_t>.PopulateStruct(ref IoConfigurationParams_t parameters)
        {
            // Convert.ToUInt16 throws OverflowException if an enum's underlying value is negative
            // or above 65535; if PortSource throws, portMode has already been written.
            parameters.portMode = Convert.ToUInt16(PortMode);
            parameters.portSource = Convert.ToUInt16(PortSource);
        }

        #endregion

        string IUserFriendlyName.UserFriendlyName { get { return _friendlyName; } }

        public IoPortMode PortMode { get; set; }
        public IoPortSource PortSource { get; set; }
    }
}
