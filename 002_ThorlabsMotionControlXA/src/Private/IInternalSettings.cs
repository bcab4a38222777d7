namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Typed read and write access to internal settings, each identified by an
    /// IIdentifiableSetting.
    /// </summary>
    internal interface IInternalSettings : IInternalSettingsUpdate
    {
        bool GetBoolSettingValue(IIdentifiableSetting setting);

        /// <summary>
        /// Integer settings use long for both reading and writing, so values wider than 32 bits
        /// pass through unchanged.
        /// </summary>
        long GetIntSettingValue(IIdentifiableSetting setting);

        string GetStringSettingValue(IIdentifiableSetting setting);

        void SetBoolSettingValue(IIdentifiableSetting setting, bool newValue);

        void SetIntSettingValue(IIdentifiableSetting setting, long newValue);

        void SetStringSettingValue(IIdentifiableSetting setting, string newValue);
    }
}
