/*
 * Creates a software limit indicator provider for a device whose status items include
 * ClockwiseSoftLimit. Only the presence of that one item is checked.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    using System.Linq;

    using Thorlabs.MotionControl.XA;

    using DotNet_Windows_UI.Common;
    using DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay;

    internal class SoftwareLimitIndicatorProviderCreator : IIndicatorProviderCreator
    {
        #region Public Methods and Operators

        public IStatusIndicatorProvider CreateIndicatorProvider(IDevice device)
        {
            var statusItems = device.GetStatusItems();
            // A device that does not report ClockwiseSoftLimit gets null, so no software
            // limit indicator is shown.
            if (!statusItems.Any(s => s.Id == StatusItemId.ClockwiseSoftLimit))
            {
                return null;
            }

            // A provider view model is returned rather than a view, so the caller decides how the
            // indicator is displayed.
            return new SoftwareLimitIndicatorProviderViewModel(device);
        }

        #endregion
    }
}
