using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.Interfaces
{
    /// <summary>
    /// Checks a user's new setting value, before it is committed and after, and answers true with
    /// the errors and warnings it found.
    /// </summary>
    public interface ISettingUserErrorsProvider
    {
        bool TryGetCommittedErrorAndWarningNotifications(ISettingsProvider settingsProvider, string settingPath, object oldValue, object newValue, out string[] errors, out string[] warnings);

        bool TryGetUncommittedErrorAndWarningNotifications(ISettingsProvider settingsProvider, string settingPath, object oldValue, object newValue, out string[] errors, out string[] warnings);
    }
}
