using System;
using Thorlabs.MotionControl.XA.Private;
using DeviceInfo_t = Thorlabs.MotionControl.XA.Private.Structs.DeviceInfo;

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Provides information relating to hardware devices detected on the system.</summary>
    public class DeviceInfo
    {
        /// <summary>Creates a new instance of a device info object.</summary>
        internal DeviceInfo() { }

        /// <summary>
        /// Each C string field of the native struct becomes a managed string. This is the only way
        /// the public properties get set, since their setters are private.
        /// </summary>
        internal void PopulateFromStruct(ref DeviceInfo_t deviceInfo)
        {
            // A fresh helper is created per call and no state is shared between calls.
            var strUtils = new StringUtilities();
            Device = strUtils.GetFromCString(deviceInfo.Device);
            // Family is widened to int and DeviceType to long before casting. Values without a
            // named enum member are kept, not rejected.
            DeviceFamily = (DeviceFamily) Convert.ToInt32(deviceInfo.Family);
            ParentDevice = strUtils.GetFromCString(deviceInfo.ParentDevice);
            PartNumber = strUtils.GetFromCString(deviceInfo.PartNumber);
            Transport = strUtils.GetFromCString(deviceInfo.Transport);
            DeviceType = (DeviceType) Convert.ToInt64(deviceInfo.DeviceType);
            DeviceTypeDescription = strUtils.GetFromCString(deviceInfo.DeviceTypeDescription);
        }

        /// <summary>Gets the device family.</summary>
        public DeviceFamily DeviceFamily { get; private set; }

        /// <summary>Gets the type of motor/piezo device.</summary>
        public DeviceType DeviceType { get; private set; }

        /// <summary>Gets the part number (type) for this device.</summary>
        public string PartNumber { get; private set; }

        /// <summary>Gets the device name (serial number) string for the device</summary>
        /// 
        /// <remarks>Note this is the device serial number used by software to map the USB interface in the system. 
        /// For device serial numbers V2.0.0 onwards, the serial number used in applications (i.e. the serial 
        /// number specified with an <see cref="O:ApplicationConfiguration.AddSerialNo"/> method) is distinct from 
        /// the Device Name property e.g. it may be missing leading zeroes. If the serial number is required, we 
        /// recommend use of the location property with the <see cref="DevicePaths"/> class to get the serial number.
        /// </remarks>
        public string Device { get; private set; }

        /// <summary>Gets the connection transport used to connect the system to the device i.e. USB.</summary>
        public string Transport { get; private set; }

        /// <summary>Gets the parent device neame (serial number) if multi-axis device.</summary>
        public string ParentDevice { get; private set; }

        /// <summary>Gets the description of the device type.</summary>
        public string DeviceTypeDescription { get; private set; }
    }
}
