/*
 * Abstract base that pairs a library Setting with a display name and a unit string, with change
 * notification inherited from BindableBase. Subclasses implement UpdateSetting to refresh their
 * bound values. GetMatchingSettings picks settings out of a mixed list by wrapper type and setting
 * name. ParseJson turns a flat JSON object of integer values into a dictionary for subclasses.
 */
using DotNet_Windows_UI.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Models.Settings
{
    public abstract class DeviceSetting : BindableBase
    {
        protected DeviceSetting(string displayName, Setting setting)
        {
            SettingName = displayName;
            Setting = setting;
        }

        public Setting Setting { get; }

        public string SettingName { get; }

        public string UnitDisplayString { get; protected set; }

        public abstract void UpdateSetting();

        /// <summary>
        /// Example: names "A","B" with TDeviceSetting = EditableDeviceSetting returns only the
        /// editable wrappers whose Setting.Name is A or B, in list order.
        /// </summary>
        public static IReadOnlyList<TDeviceSetting> GetMatchingSettings<TDeviceSetting>(IReadOnlyList<DeviceSetting> deviceSettings, params string[] settingNames)
            where TDeviceSetting : DeviceSetting
        {
            if (deviceSettings == null)
            {
                throw new ArgumentNullException(nameof(deviceSettings));
            }

            // With no names given, the result is an empty list, not every setting.
            if (settingNames == null || !settingNames.Any())
            {
                return Enumerable.Empty<TDeviceSetting>().ToList().AsReadOnly();
            }

            // Matching uses the library Setting.Name, not the display SettingName passed to the
            // constructor.
            HashSet<string> matchSettingNames = new HashSet<string>(settingNames);

            return deviceSettings
                .OfType<TDeviceSetting>()
                .Where(s => matchSettingNames.Contains(s.Setting.Name))
                .ToList()
                .AsReadOnly();
        }

        /// <summary>
        /// Parses a JSON string and returns a dictionary of property names (setting names) and values (setting values).
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        protected static Dictionary<string, long> ParseJson(string jsonString)
        {
            Dictionary<string, long> presetsDictionary = new Dictionary<string, long>();

            // Remove any leading/trailing whitespace and split the string into individual key-value pairs
            jsonString = jsonString.Trim().TrimStart('{').TrimEnd('}');
            // Splitting on commas and colons handles only a flat object. Example: {"a": 1, "b":
            // -2} gives a=1 and b=-2.
            string[] keyValuePairs = jsonString.Split(',');

            // Iterate over each key-value pair and add it to the dictionary
            foreach (string keyValuePair in keyValuePairs)
            {
                string[] parts = keyValuePair.Split(':');
                // A fragment without exactly one colon is skipped; a value that is not an integer
                // makes long.Parse throw.
                if (parts.Length == 2)
                {
                    string key = parts[0].Trim().Trim('"');
                    long value = long.Parse(parts[1].Trim());
                    // If a key appears twice, the last value wins.
                    presetsDictionary[key] = value;
                }
            }
            return presetsDictionary;
        }
    }
}
