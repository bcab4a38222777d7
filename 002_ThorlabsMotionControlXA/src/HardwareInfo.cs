using Thorlabs.MotionControl.XA.Private;
using HardwareInfo_t = Thorlabs.MotionControl.XA.Private.Structs.HardwareInfo;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Represents hardware information stored within the device.</summary>
    public class HardwareInfo : IUserFriendlyName
    {
        private readonly string _friendlyName = "Hardware Information";

        internal void PopulateFromStruct(ref HardwareInfo_t parameters)
        {
            var strUtils = new StringUtilities();
            // The string fields are read up to their C terminator, while the numeric fields are
            // copied as they are.
            DeviceDependantData = strUtils.GetFromCString(parameters.DeviceDependantData);
            // A new FirmwareVersion is built on each populate, so a version returned earlier is
            // not changed by a later refresh.
            FirmwareVersion = new FirmwareVersion();
            FirmwareVersion.PopulateFromStruct(parameters.FirmwareVersion);
            HardwareVersion = parameters.HardwareVersion;
            PartNumber = strUtils.GetFromCString(parameters.PartNumber);
            ModificationState = parameters.ModificationState;
            Notes = strUtils.GetFromCString(parameters.Notes);
            NumChannels = parameters.NumChannels;
            SerialNumber = parameters.SerialNumber;
            Type = parameters.Type;
        }

        /// <summary>Gets or sets part number.</summary>
        public string PartNumber { get; set; }

        /// <summary>Gets or sets the firmware version.</summary>
        public FirmwareVersion FirmwareVersion { get; set; }

        /// <summary>Gets or sets the serial number.</summary>
        public long SerialNumber { get; set; }

        /// <summary>Gets or sets the type.</summary>
        public int Type { get; set; }

        /// <summary>Gets or sets the notes.</summary>
        public string Notes { get; set; }

        /// <summary>Gets or sets the device dependant data.</summary>
        public string DeviceDependantData { get; set; }

        /// <summary>Gets or sets the hardware version.</summary>
        public int HardwareVersion { get; set; }

        /// <summary>Gets or sets the modification state of the hardware.</summary>
        public int ModificationState { get; set; }

        /// <summary>Gets or sets the number of channels.</summary>
        public int NumChannels { get; set; }

        #region IUserFriendlyName Members

        string IUserFriendlyName.UserFriendlyName => _friendlyName;

        #endregion
    }
}
