using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay;
using System.Linq;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    /// <summary>
    /// Looks for status items for a hardware limit.
    /// </summary>
    internal class HardwareLimitIndicatorProviderCreator : IIndicatorProviderCreator
    {
        /// <summary>
        /// Inspects the device and creates a hardware limit status view.
        /// </summary>
        public IStatusIndicatorProvider CreateIndicatorProvider(IDevice device)
        {
            // Presence is tested by the clockwise item alone, while the view model also reads the
            // anticlockwise item. Null means no hardware limit indicator for this device.
            if (DeviceHelper.GetStatusItems(device).Any(s => s.Id == StatusItemId.ClockwiseHardLimit))
            {
                return new HardwareLimitIndicatorProviderViewModel(device);
            }

            return null;
        }
    }
}
