using DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    /// <summary>
    /// Looks for status items for calibrating and zeroing (piezo devices).
    /// </summary>
    internal class CalibrationIndicatorProviderCreator : IIndicatorProviderCreator
    {
        /// <summary>
        /// Inspects the device and creates a calibration status view.
        /// </summary>
        public IStatusIndicatorProvider CreateIndicatorProvider(IDevice device)
        {
            // Both interfaces are required, because the base view model subscribes to
            // INotificationRaised without checking. Null means this device gets no calibration
            // indicator.
            if ((device is ICalibration) && (device is INotificationRaised))
            {
                return new CalibrationIndicatorProviderViewModel(device);
            }

            return null;
        }
    }
}
