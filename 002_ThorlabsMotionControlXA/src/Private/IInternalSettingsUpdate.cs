namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Refreshes one internal setting, selected by name.
    /// </summary>
    internal interface IInternalSettingsUpdate
    {
        void UpdateSetting(string settingName);
    }
}
