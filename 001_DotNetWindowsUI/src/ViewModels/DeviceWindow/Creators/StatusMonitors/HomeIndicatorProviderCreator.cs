using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay;
using System.Linq;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    /// <summary>
    /// Looks for status items for a home status.
    /// </summary>
    internal class HomeIndicatorProviderCreator : IIndicatorProviderCreator
    {
        /// <summary>
        /// Inspects the device and creates a home status view.
        /// </summary>
        public IStatusIndicatorProvider CreateIndicatorProvider(IDevice device)
        {
            // Only the homed item is tested, although the view model also reads the homing item.
            // Null means no home indicator.
            if (DeviceHelper.GetStatusItems(device).Any(s => s.Id == StatusItemId.Homed))
            {
                return new HomeIndicatorProviderViewModel(device);
            }

            return null;
        }
    }
}
