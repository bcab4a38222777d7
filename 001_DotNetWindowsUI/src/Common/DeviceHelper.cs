using System.Collections.Generic;

using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.Common
{
    /// <summary>
    /// Extension helpers over XA IDevice. Every lookup of part number, serial or channel count goes
    /// through the private GetHardwareInfo below. A device without that feature, or one that
    /// reports nothing, gets a fallback (null image or an "S/N &lt;DeviceId&gt;" name) rather than
    /// an exception.
    /// </summary>
    public static class DeviceHelper
    {
        /// <summary>
        /// Gets a 64 by 64 scaled "icon" image for the device. Devices with the same device type but varying number of channels
        /// are NOT guaranteed to have different images.
        /// </summary>
        /// <returns>
        /// An ImageSource which is a 64 by 64 scaled down image of the device rear (if available), or null if unavailable.
        /// </returns>
        public static System.Windows.Media.ImageSource GetDeviceIcon(this Thorlabs.MotionControl.XA.IDevice device)
        {
            Thorlabs.MotionControl.XA.HardwareInfo hardwareInfo = device.GetHardwareInfo();

            if (hardwareInfo != null)
            {
                // The icon depends only on device type and channel count, not on part number, so
                // different parts of one type share an icon.
                return DevicesImage.GetIcon(device.DeviceType, hardwareInfo.NumChannels);
            }

            return null;
        }

        /// <summary>
        /// Gets the device image (rear if available). The image is 100 by 100 if it is the rear and 100 wide if the front
        /// </summary>
        /// <returns>An image for the device if it is accessible</returns>
        /// <param name="device">The IDevice for which the image is required</param>
        public static System.Windows.Media.ImageSource GetDeviceImage(this Thorlabs.MotionControl.XA.IDevice device)
        {
            Thorlabs.MotionControl.XA.HardwareInfo hardwareInfo = device.GetHardwareInfo();

            if (hardwareInfo != null)
            {
                // The part number is passed because integrated products look up their picture by
                // reported part number rather than by device type.
                return DevicesImage.GetImage(device.DeviceType, hardwareInfo.PartNumber, hardwareInfo.NumChannels);
            }

            return null;
        }

        /// <summary>
        /// Gets the device's name (i.e. part number and serial number).
        /// </summary>
        public static string GetDeviceName(this Thorlabs.MotionControl.XA.IDevice device)
        {
            Thorlabs.MotionControl.XA.HardwareInfo hardwareInfo = device.GetHardwareInfo();

            // An empty part number is treated like missing hardware info. Example: part "KST201",
            // serial "123" gives "KST201 - S/N 123"; otherwise the result is "S/N " plus the
            // DeviceId.
            if (hardwareInfo != null && !string.IsNullOrEmpty(hardwareInfo.PartNumber))
            {
                return hardwareInfo.PartNumber + " - S/N " + hardwareInfo.SerialNumber;
            }

            return "S/N " + device.DeviceId;
        }

        /// <summary>
        /// Gets the device's name (i.e. part number and serial number), using an given part number instead of what is reported by the device.
        /// </summary>
        public static string GetDeviceName(this Thorlabs.MotionControl.XA.IDevice device, string parentPartNumber)
        {
            Thorlabs.MotionControl.XA.HardwareInfo hardwareInfo = device.GetHardwareInfo();

            // The device's own part number still decides which branch runs, so parentPartNumber
            // only appears when the device reports a non-empty part number of its own.
            if (hardwareInfo != null && !string.IsNullOrEmpty(hardwareInfo.PartNumber))
            {
                return parentPartNumber + "- S/N " + hardwareInfo.SerialNumber;
            }

            return "S/N " + device.DeviceId;
        }

        /// <summary>
        /// Gets the device's name (i.e. part number, serial number and the firmware version).
        /// </summary>
        public static string GetDeviceNameWithFW(this Thorlabs.MotionControl.XA.IDevice device)
        {
            Thorlabs.MotionControl.XA.HardwareInfo hardwareInfo = device.GetHardwareInfo();

            if (hardwareInfo != null && !string.IsNullOrEmpty(hardwareInfo.PartNumber))
            {
                // Same fallback as GetDeviceName: without a part number the firmware version is
                // not shown at all.
                return string.Format("{0} - S/N {1} (FW {2})", hardwareInfo.PartNumber, hardwareInfo.SerialNumber, hardwareInfo.FirmwareVersion);
            }

            return "S/N " + device.DeviceId;
        }

        /// <summary>
        /// Gets the device name (i.e. part number, serial number and the firmware version), using a given part number instead of that reported by the device.
        /// </summary>
        public static string GetDeviceNameWithFW(this Thorlabs.MotionControl.XA.IDevice device, string parentPartNumber)
        {
            Thorlabs.MotionControl.XA.HardwareInfo hardwareInfo = device.GetHardwareInfo();

            if (hardwareInfo != null && !string.IsNullOrEmpty(hardwareInfo.PartNumber))
            {
                return string.Format("{0} - S/N {1} (FW {2})", parentPartNumber, hardwareInfo.SerialNumber, hardwareInfo.FirmwareVersion);
            }

            return "S/N " + device.DeviceId;
        }

        /// <summary>
        /// Return the device status bits. The device needs to support the IStatusItems feature, as the display for the status bits
        /// requires the status list.
        /// </summary>
        public static IList<StatusItem> GetStatusItems(this Thorlabs.MotionControl.XA.IDevice device)
        {
            IStatusItems statusItems = device as IStatusItems;

            // Returns null, not an empty list, when the device lacks IStatusItems, so callers must
            // check for null. Otherwise every item is requested, from index 0 up to the reported
            // count.
            if (statusItems != null)
            {
                int numStatusItems = statusItems.GetStatusItemCount();
                return statusItems.GetStatusItems(0, numStatusItems);
            }

            return null;
        }

        /// <summary>
        /// Gets the required firmware version to the set.
        /// </summary>
        /// <param name="device"> The IDevice instance. </param>
        public static string GetRequiredFirmwareVersion(this Thorlabs.MotionControl.XA.IDevice device)
        {
            IFirmwareVersionInfo firmwareVersionInfo = device as IFirmwareVersionInfo;

            if (firmwareVersionInfo != null)
            {
                FirmwareVersionInfo firmwareVersion = firmwareVersionInfo.GetFirmwareVersionInfo();

                if (firmwareVersion != null)
                {
                    // Returns an empty string when the feature or the version info is missing, so
                    // callers cannot tell "unknown" from a blank version.
                    return firmwareVersion.RequiredVersion.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Determines whether [is firmware update required] [the specified device].
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        ///   <c>true</c> if [is firmware update required] [the specified device]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsFirmwareUpdateRequired(this Thorlabs.MotionControl.XA.IDevice device)
        {
            IFirmwareVersionInfo firmwareVersionInfo = device as IFirmwareVersionInfo;

            if (firmwareVersionInfo != null)
            {
                FirmwareVersionInfo firmwareVersion = firmwareVersionInfo.GetFirmwareVersionInfo();

                // Only a strictly newer required version counts. Equal versions, a newer device
                // version, or missing info all return false.
                if (firmwareVersion != null && (firmwareVersion.RequiredVersion > firmwareVersion.DeviceVersion))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the given DeviceType is an integrated product.
        /// Currently only includes LabJack T7
        /// </summary>
        /// <param name="deviceType">The XA.DeviceType</param>
        public static bool IsIntegratedProduct(Thorlabs.MotionControl.XA.DeviceType deviceType)
        {
            // Integrated products are matched by device type alone; LinearTranslationStage is the
            // only one.
            if (deviceType == Thorlabs.MotionControl.XA.DeviceType.LinearTranslationStage)
            {
                return true;
            }

            return false;
        }

        private static Thorlabs.MotionControl.XA.HardwareInfo GetHardwareInfo(this Thorlabs.MotionControl.XA.IDevice device)
        {
            Thorlabs.MotionControl.XA.DeviceFeatures.IHardwareInfo hardwareInfo = device as Thorlabs.MotionControl.XA.DeviceFeatures.IHardwareInfo;

            if (hardwareInfo != null)
            {
                // Uses Timeout.Zero. Null comes back both when the device lacks IHardwareInfo and
                // when it returns no info.
                Thorlabs.MotionControl.XA.HardwareInfo info = hardwareInfo.GetHardwareInfo(Thorlabs.MotionControl.XA.Timeout.Zero);

                if (info != null)
                {
                    return info;
                }
            }

            return null;
        }
    }
}
