/*
 * Chooses the wrapper class for a library Setting by its runtime type, editable or read-only and
 * integer, boolean or string. Integer settings go one of three ways: discrete values become enum
 * settings, distance, velocity or acceleration scales become unit-converted doubles, and anything
 * else stays a plain integer. Only the enum and converted wrappers get the settings provider or
 * the unit converter. Any other setting type gives null, so callers must check the result.
 */
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.Models.Settings
{
    public static class DeviceSettingFactory
    {
        /// <summary>
        /// Only these three scale types get converted to physical units; every other scale type is
        /// shown as a raw integer.
        /// </summary>
        private static bool IsConvertedScaleType(ScaleType scaleType)
        {
            return scaleType == ScaleType.Distance ||
                scaleType == ScaleType.Velocity ||
                scaleType == ScaleType.Acceleration;
        }

        public static DeviceSetting Create(Setting setting, string settingName, ISettingsProvider settingsProvider, IUnitConverter unitConverter)
        {
            // The order of checks matters: an integer setting with discrete values becomes an enum
            // even if its scale type is one that would be converted.
            if (setting is EditableIntegerSetting eis)
            {
                if (eis.HasDiscreteValue)
                {
                    return new EditableEnumDeviceSetting(settingName, eis, settingsProvider);
                }

                if (IsConvertedScaleType(eis.ScaleType))
                {
                    return new EditableConvertedDoubleDeviceSetting(settingName, eis, unitConverter);
                }

                return new EditableIntegerDeviceSetting(settingName, eis);
            }
            if (setting is ReadOnlyIntegerSetting roIs)
            {
                if (roIs.HasDiscreteValue)
                {
                    return new ReadOnlyEnumDeviceSetting(settingName, roIs, settingsProvider);
                }

                if (IsConvertedScaleType(roIs.ScaleType))
                {
                    return new ReadOnlyConvertedDoubleDeviceSetting(settingName, roIs, unitConverter);
                }

                return new ReadOnlyIntegerDeviceSetting(settingName, roIs);
            }
            if (setting is EditableBooleanSetting ebs)
            {
                return new EditableBooleanDeviceSetting(settingName, ebs);
            }
            if (setting is ReadOnlyBooleanSetting roBs)
            {
                return new ReadOnlyBooleanDeviceSetting(settingName, roBs);
            }
            if (setting is EditableStringSetting ess)
            {
                return new EditableStringDeviceSetting(settingName, ess);
            }
            if (setting is ReadOnlyStringSetting roSs)
            {
                return new ReadOnlyStringDeviceSetting(settingName, roSs);
            }

            // Reached for any setting type not matched above.
            return null;
        }
    }
}
