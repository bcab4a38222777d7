/*
 * Maps a connected product's name to a picture packed into the application's resources and loads
 * it as a BitmapImage. GetImage is the only entry point. It looks the name up in a fixed table and
 * builds a pack URI under the ConnectedProducts images folder. It falls back to NoImage.png when
 * the name is unknown, has no picture, or its picture fails to load. The table is private and
 * static, built once per process and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace DotNet_Windows_UI.Common
{
    public static class ConnectedProductsImage
    {
        /// <summary>
        /// Pack URI prefix into the application's own resources; file names are appended directly,
        /// so the prefix must end with a slash.
        /// </summary>
        private static readonly string _imagePath = "pack://application:,,,/;component/Images/ConnectedProducts/";
        /// <summary>
        /// Keys must match the exact product name, compared case-sensitively by the default string
        /// comparer. Length, encoder and axis variants of one model share its file, so several keys
        /// point at the same image. An empty file name marks a product with no picture and leads to
        /// the default image.
        /// </summary>
        private static readonly Dictionary<string, string> _connectedProductsImage = new Dictionary<string, string>()
        {
            { "APF503", "APF503.png" },
            { "APF705", "APF705.png" },
            { "APF710", "APF710.png" },
            { "APF720", "APF720.png" },
            { "CR1Z7", "CR1-Z7.png" },
            { "DDR25", "DDR25.png" },
            { "DDR100", "DDR100.png" },
            { "DDS050", "DDS050.png" },
            { "DDS100", "DDS100.png" },
            { "DDS220", "DDS220.png" },
            { "DDS300", "DDS300.png" },
            { "DDS600", "DDS600.png" },
            { "DDSM50", "DDSM50.png" },
            { "DDSM100", "DDSM100.png" },
            { "DRV001", "DRV001.png" },
            { "DRV001 8mm", "DRV001.png" },
            { "DRV013", "DRV013.png" },
            { "DRV013 25mm", "DRV013.png" },
            { "DRV013 Enc LNR 25mm", "DRV013.png" },
            { "DRV014", "DRV014.png" },
            { "DRV014 50mm", "DRV014.png" },
            { "DRV014 Enc LNR 50mm", "DRV014.png" },
            { "DRV120", "DRV120.png" },
            { "DRV208", "DRV208.png" },
            { "DRV225", "DRV225.png" },
            { "DRV250", "DRV250.png" },
            { "DRV517", "DRV517.png" },
            { "FW6", "FW6.png" },
            { "FW12", "FW12.png" },
            { "FW103", "FW103.png" },
            { "HDR50", "HDR50.png" },
            { "LNR502", "LNR502.png" },
            { "LNR502E", "LNR502.png" },
            { "LNR50SE", "LNR50SE.png" },
            { "LPXY1 X Axis", "LPXY1.png" },
            { "LPXY1 Y Axis", "LPXY1.png" },
            { "M150XY", "M150XY.png" },
            { "MLS203 X Axis", "MLS203.png" },
            { "MLS203 Y Axis", "MLS203.png" },
            { "MTS25Z8", "MTS25Z8.png" },
            { "MTS50Z8", "MTS50Z8.png" },
            { "MTS100Z8", "MTS100Z8.png" },
            { "MVW1", string.Empty },
            { "MVSN1", "MVSN1.png" },
            { "NanoMax 300 X Axis (DRV001)", "NanoMax300.png" },
            { "NanoMax 300 X Axis (DRV208)", "NanoMax300.png" },
            { "NanoMax 300 Y Axis (DRV001)", "NanoMax300.png" },
            { "NanoMax 300 Y Axis (DRV208)", "NanoMax300.png" },
            { "NanoMax 300 Z Axis (DRV001)", "NanoMax300.png" },
            { "NanoMax 300 Z Axis (DRV208)", "NanoMax300.png" },
            { "NanoMax 600 Pitch Axis (17DRV001)", "NanoMax600.png" },
            { "NanoMax 600 Pitch Axis (DRV208)", "NanoMax600.png" },
            { "NanoMax 600 Roll Axis (DRV208)", "NanoMax600.png" },
            { "NanoMax 600 Roll Axis (17DRV001)", "NanoMax600.png" },
            { "NanoMax 600 X Axis (17DRV001)", "NanoMax600.png" },
            { "NanoMax 600 X Axis (DRV208)", "NanoMax600.png" },
            { "NanoMax 600 Y Axis (17DRV001)", "NanoMax600.png" },
            { "NanoMax 600 Y Axis (DRV208)", "NanoMax600.png" },
            { "NanoMax 600 Yaw Axis (17DRV001)", "NanoMax600.png" },
            { "NanoMax 600 Yaw Axis (DRV208)", "NanoMax600.png" },
            { "NanoMax 600 Z Axis (17DRV001)", "NanoMax600.png" },
            { "NanoMax 600 Z Axis (DRV208)", "NanoMax600.png" },
            { "NFL5DP20", "NFL5DP20.png" },
            { "NFL5DP20S", "NFL5DP20S.png" },
            { "NF15AP25", "NF15AP25.png" },
            { "NRT100", "NRT100.png" },
            { "NRT150", "NRT150.png" },
            { "NR360S", "NR360S.png" },
            { "PAS009", "PAS009.png" },
            { "PAZ005", "PAZ005.png" },
            { "PAZ009", "PAZ009.png" },
            { "PK2FSF1", "PK2FSF1.png" },
            { "PK2FVF1", "PK2FVF1.png" },
            { "PRM1Z8", "PRM1Z8.png" },
            { "PY004Z9 Pitch Axis", "PY004Z9.png" },
            { "PY004Z9 Yaw Axis", "PY004Z9.png" },
            { "VA-LNR-E", string.Empty },
            { "VA-LNR-E Hi Res", string.Empty },
            { "Z606", string.Empty },
            { "Z612", string.Empty },
            { "Z625", string.Empty },
            { "Z806", "Z806.png" },
            { "Z812", "Z812.png" },
            { "Z825", "Z825.png" },
            { "Z906", "Z906.png" },
            { "Z912", "Z912.png" },
            { "Z925", "Z925.png" },
            { "ZFS06", "ZFS06.png" },
            { "ZFS13", "ZFS13.png" },
            { "ZFS25", "ZFS25.png" },
            { "ZST206", "ZST206.png" },
            { "ZST213", "ZST213.png" },
            { "ZST225", "ZST225.png" }
        };

        /// <summary>
        /// A null name makes TryGetValue throw ArgumentNullException, which is outside the try
        /// block and reaches the caller. A listed name with a file yields that file under the
        /// prefix, while a name mapped to an empty string, or not listed, yields NoImage.png.
        /// </summary>
        public static BitmapImage GetImage(string connectedProduct)
        {
            string imageName;
            if (_connectedProductsImage.TryGetValue(connectedProduct, out imageName))
            {
                // Any exception from building the URI or loading the listed image is swallowed, so
                // a missing resource shows the default picture instead of an error.
                try
                {
                    if (!string.IsNullOrEmpty(imageName))
                        return new BitmapImage(new Uri(_imagePath + imageName));
                }
                catch
                {
                    // Fallback to the default image below
                }
            }

            // Outside the try, so a failure to load the default image itself propagates to the
            // caller.
            return new BitmapImage(new Uri(_imagePath + "NoImage.png"));
        }
    }
}
