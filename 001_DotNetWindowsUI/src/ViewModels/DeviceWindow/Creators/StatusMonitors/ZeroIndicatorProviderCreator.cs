namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    using System.Linq;

    using Thorlabs.MotionControl.XA;

    using DotNet_Windows_UI.Common;
    using DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay;

    internal class ZeroIndicatorProviderCreator : IIndicatorProviderCreator
    {
        #region Public Methods and Operators

        public IStatusIndicatorProvider CreateIndicatorProvider(IDevice device)
        {
            var statusItems = device.GetStatusItems();
            // Only a device that reports a Zeroed status item gets a zero indicator; any other
            // device gets null.
            if (!statusItems.Any(s => s.Id == StatusItemId.Zeroed))
            {
                return null;
            }

            return new ZeroIndicatorProviderViewModel(device);
        }

        #endregion
    }
}
