/*
 * Gives access to named device settings: fetch one by name with a timeout, list them all, export
 * them as a string in a chosen format, import them from a string, and list the discrete values one
 * setting allows.
 */
using System.Collections.Generic;

namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    public interface ISettings
    {
        Setting GetSetting(string name, System.TimeSpan waitTimeout);
        IList<Setting> GetSettings();
        /// <summary>
        /// Passing true for includeReadOnlyItems also puts read-only settings in the exported
        /// string.
        /// </summary>
        string GetSettings(SettingsStringFormat requiredFormat, bool includeReadOnlyItems);
        void SetSettings(string settings);
        string GetSettingDiscreteValues(string settingName);
    }
}
