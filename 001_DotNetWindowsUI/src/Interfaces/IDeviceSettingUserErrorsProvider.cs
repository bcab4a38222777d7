using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Interfaces
{
    /// <summary>
    /// Checks the setting values of the devices registered with it.
    /// </summary>
    public interface IDeviceSettingUserErrorsProvider : ISettingUserErrorsProvider
    {
        void RegisterDevice(IDevice device);

        void UnregisterDevice(IDevice device);
    }
}
