using System;
using System.Collections.Generic;

using System.Windows.Media.Imaging;

using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Common
{
    /// <summary>
    /// Maps device types to image files bundled as application resources. Types missing from the
    /// table fall back to NoIcon.png or NoImage.png.
    /// </summary>
    public static class DevicesImage
    {
        private static readonly string _defaultIconResourceName = "NoIcon.png";

        private static readonly string _defaultImageResourceName = "NoImage.png";

        /// <summary>
        /// Icons and full images live in separate resource folders. The file name is appended
        /// directly, so these paths must keep their trailing slash.
        /// </summary>
        private static readonly string _deviceIconsResourcePath = "pack://application:,,,/;component/Images/DeviceIcons/";

        private static readonly string _deviceImagesResourcePath = "pack://application:,,,/;component/Images/Devices/";
        
        //Dictionary of <DeviceType, Unformatted Part Number> that is used to lookup the resource name of the image and icon
        private static readonly Dictionary<Thorlabs.MotionControl.XA.DeviceType, string> _unformattedPartNumbersByDeviceType = new Dictionary<Thorlabs.MotionControl.XA.DeviceType, string>
            {
                { Thorlabs.MotionControl.XA.DeviceType.Bbd30xBaseUnit, "BBD30{0}" },  // Brushless Motor Controller
                { Thorlabs.MotionControl.XA.DeviceType.Bpc301, "BPC301" },      // 1 Channel High Voltage Piezo Controller
                { Thorlabs.MotionControl.XA.DeviceType.Bpc30xBaseUnit, "BPC30{0}" },     // High Voltage Piezo Controller
                { Thorlabs.MotionControl.XA.DeviceType.Bsc20xBaseUnit, "BSC20{0}" },  // T-Cube Stepper Motor Controller
                { Thorlabs.MotionControl.XA.DeviceType.Bsc201, "BSC201" },   // 1 Channel T-cube Stepper Motor Controller
                { Thorlabs.MotionControl.XA.DeviceType.Kbd101, "KBD101" },  // Brushless DC Rotator Stage
                { Thorlabs.MotionControl.XA.DeviceType.Kdc101, "KDC101" },       // 1 Channel Brushed DC Motor Controller
                { Thorlabs.MotionControl.XA.DeviceType.Kst201, "KST201" },    // 1 Channel T-cube Stepper Motor Controller
                { Thorlabs.MotionControl.XA.DeviceType.LinearTranslationStage, "LTS" },            // Integrated Stepper Motor Series (LabJack T7 version)
                { Thorlabs.MotionControl.XA.DeviceType.Tbd001, "TBD001" }, // Brushless Motor Controller (T-Cube)
                { Thorlabs.MotionControl.XA.DeviceType.Kpc101, "KPC101" }      // T-Cube Precision Piezo Controller
            };

        /// <summary>
        /// A "{0}" in the table entry is replaced by the channel count. For example, BpcEvo with 3
        /// channels gives "BPC303_Icon.png". Entries without a placeholder, such as "KST201",
        /// ignore the count, because string.Format skips unused arguments.
        /// </summary>
        public static BitmapImage GetIcon(Thorlabs.MotionControl.XA.DeviceType deviceType, int channelCount)
        {
            string resourceName = _defaultIconResourceName;
            string unformattedPartNumber;

            if (_unformattedPartNumbersByDeviceType.TryGetValue(deviceType, out unformattedPartNumber))
            {
                resourceName = string.Format(unformattedPartNumber, channelCount) + "_Icon.png";
            }

            return new BitmapImage(new Uri(_deviceIconsResourcePath + resourceName));
        }

        public static BitmapImage GetImage(Thorlabs.MotionControl.XA.DeviceType deviceType, string partNumber, int channelCount)
        {
            string resourceName = _defaultImageResourceName;

            // Device image name is the same as part number if integrated product. Otherwise, it will depend on device type.
            if (DeviceHelper.IsIntegratedProduct(deviceType))
            {
                // Integrated products use the reported part number, so part "X" gives "X.png". The
                // table entry for LinearTranslationStage is therefore only reached by GetIcon.
                resourceName = partNumber + ".png";
            }
            else
            {
                string unformattedPartNumber;

                if (_unformattedPartNumbersByDeviceType.TryGetValue(deviceType, out unformattedPartNumber))
                {
                    resourceName = string.Format(unformattedPartNumber, channelCount) + ".png";
                }
            }

            return new BitmapImage(new Uri(_deviceImagesResourcePath + resourceName));
        }
    }
}
