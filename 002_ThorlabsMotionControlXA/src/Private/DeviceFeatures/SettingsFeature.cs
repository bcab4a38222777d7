using System;
using System.Collections.Generic;
using System.Linq;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    /// <summary>
    /// Class allows devices to get and set named device parameters.
    /// </summary>
    internal class SettingsFeature : DeviceFeature, ISettings, IInternalSettings, IInternalSettingsUpdate
    {
        /// <summary>
        /// Shared with the string setting objects so every C-string conversion in this feature goes
        /// through one instance.
        /// </summary>
        private readonly StringUtilities _stringUtilities = new StringUtilities();
        /// <summary>
        /// Cache of setting objects keyed by setting name. GetSettings fills it once, and
        /// UpdateSetting refreshes its entries in place.
        /// </summary>
        private readonly Dictionary<string, Setting> _settingsDictionary = new Dictionary<string, Setting>();
        /// <summary>
        /// Guards the cache while GetSettings fills and reads it and while UpdateSetting refreshes
        /// entries.
        /// </summary>
        private readonly object _settingsDictionaryLock = new object();

        internal SettingsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        /// <summary>
        /// Get setting from device, waiting at most the given wait timeout to get a new setting from the device.
        /// If not possible to communicate with device, the last found setting is returned. 
        /// Requires a connection to the device.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="waitTimeout"></param>
        /// <returns></returns>
        /// <exception cref="DeviceCommunicationException">If the method is unable to communicate with
        /// the device.</exception>
        /// <exception cref="InvalidOperationException">If the parameter was located but its value has
        /// not been set yet.</exception>
        public Setting GetSetting(string name, TimeSpan waitTimeout)
        {
            // The native struct is converted into a typed setting object. This throws if the
            // device reports that the value has not been set.
            var setting = GetNativeSettingStruct(name, waitTimeout);
            return CreateSetting(ref setting);
        }

        /// <summary>
        /// Reads one setting struct by name. The wait timeout is passed as whole milliseconds, so
        /// 1.5 s becomes 1500. Any result other than SCC_OK is handed to the error utilities.
        /// </summary>
        private Structs.Setting GetNativeSettingStruct(string name, TimeSpan waitTimeout)
        {
            var setting = new Structs.Setting();
            var resultCode = _nativeFunctions.TLMC_GetSetting(_deviceHandle, name, ref setting,
                Convert.ToInt64(waitTimeout.TotalMilliseconds));

            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_GetSetting", "Unable to get setting.");
            }

            return setting;
        }

        /// <summary>
        /// Refreshes a setting object that GetSettings has already cached. A name that is not in
        /// the cache is ignored without error.
        /// </summary>
        public void UpdateSetting(string settingName)
        {
            lock (_settingsDictionaryLock)
            {
                Setting setting;
                if (_settingsDictionary.TryGetValue(settingName, out setting))
                {
                    setting.RefreshValue();
                }
            }
        }

        /// <summary>
        /// Builds the public setting type from the native struct. The value type picks integer,
        /// boolean or string, and the read-only flag picks the read-only or editable variant. Each
        /// object keeps a reference to this feature for later reads and writes.
        /// </summary>
        private Setting CreateSetting(ref Structs.Setting nativeSetting)
        {
            var byteUtilities = new ByteUtilities();
            // A setting whose value has never been set cannot be represented, so it is rejected
            // here.
            if (!byteUtilities.ByteToBoolean(nativeSetting.IsValueSet))
            {
                throw new InvalidOperationException(
                    $"The value for setting {_stringUtilities.GetFromCString(nativeSetting.DisplayName)} has not been set.");
            }
            var valueType = (ValueType) nativeSetting.ValueType;
            var isReadOnly = byteUtilities.ByteToBoolean(nativeSetting.IsReadOnly);

            switch (valueType)
            {
                case ValueType.Int64:
                    return isReadOnly ? (Setting) new ReadOnlyIntegerSetting(ref nativeSetting, this) : new EditableIntegerSetting(ref nativeSetting, this);
                case ValueType.Bool:
                    return isReadOnly ? (Setting) new ReadOnlyBooleanSetting(ref nativeSetting, this) : new EditableBooleanSetting(ref nativeSetting, this);
                case ValueType.String:
                    return isReadOnly ? (Setting) new ReadOnlyStringSetting(ref nativeSetting, _stringUtilities, this) : new EditableStringSetting(ref nativeSetting, _stringUtilities, this);
                // Any value type other than Int64, Bool or String is rejected.
                default:
                    throw new ArgumentException("Setting struct has an unrecognised value type.");
            }
        }

        /// <summary>
        /// The native count is a ushort, so it is at most 65535.
        /// </summary>
        private int GetSettingsCount()
        {
            ushort totalNumberOfParameters = 0;
            ResultCode resultCode = _nativeFunctions.TLMC_GetSettingCount(_deviceHandle, ref totalNumberOfParameters);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_SetSetting", "Unable to get setting count.");
            }
            return Convert.ToInt32(totalNumberOfParameters);
        }

        /// <summary>
        /// Get all settings from the device, or if not possible to communicate with the device, the last
        /// update.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="DeviceCommunicationException">If the method is unable to obtain its data from
        /// the physical device.</exception>
        public IList<Setting> GetSettings()
        {
            // The cache is filled only on the first call, while it is empty. Later calls return
            // the cached objects and do not read the device again.
            lock (_settingsDictionaryLock)
            {
                if (_settingsDictionary.Count == 0)
                {
                    var startIndex = 0;
                    // The array is sized to the device's reported count, which is then passed as
                    // the number of settings to fetch, starting at index 0.
                    var settingsCount = GetSettingsCount();

                    // Get settings as structs.
                    var settings = new Structs.Setting[settingsCount];
                    ushort numberOfSettings = 0; 
                    ResultCode resultCode = _nativeFunctions.TLMC_GetSettings(_deviceHandle, Convert.ToUInt16(startIndex), Convert.ToUInt16(settingsCount), settings, 
                        ref numberOfSettings);
                    if (resultCode != ResultCode.Success)
                    {
                        _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_GetSetting", "Unable to get settings.");
                    }
                
                    // Now convert to the appropriate setting types.
                    for (int i = 0; i < numberOfSettings; i++)
                    {
                        Setting setting = CreateSetting(ref settings[i]);
                        // Dictionary.Add throws if two settings share the same name.
                        _settingsDictionary.Add(setting.Name, setting);
                    }
                }
                // A new list is returned, so callers cannot add to or remove from the cache.
                return _settingsDictionary.Values.ToList();
            }
        }
        
        public string GetSettingDiscreteValues(string settingName)
        {
            string discreteValues = string.Empty;

            ResultCode resultCode = _nativeFunctions.TLMC_GetSettingDiscreteValues(_deviceHandle, settingName,
                out discreteValues);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_GetSettingDiscreteValues",
                    "Unable to get discrete value for setting.");
            }
            return discreteValues;
        }

        /// <summary>
        /// Get the device settings as a string. The string can later be supplied to the set function, or transmitted as a
        /// string to another device.<br/>
        /// Multiple settings can be included in the string for each format. Multiple settings must be separated by a comma.<br/>
        /// <b>JSON: </b>An example string containing multiple settings: "{"AutoUpdate": false, "MinLim": 0,
        /// "MaxLim": 47996000}"<br/>
        /// <b>CSV: </b>An example string containing multiple settings: "AutoUpdate, False, MinLim, 0, MaxLim, 47996000"
        /// </summary>
        /// <param name="requiredFormat">The format of the String.</param>
        /// <param name="includeReadOnlyItems">Include readonly settings in the string.</param>
        /// <returns>The settings of the device.</returns>
        /// <exception cref="DeviceCommunicationException">If the method is unable to communicate with the device.</exception>
        public string GetSettings(SettingsStringFormat requiredFormat, bool includeReadOnlyItems)
        {
            string settings = string.Empty;
            // Convert.ToByte uses the enum's underlying numeric value for the native format code.
            byte native_requiredFormat = Convert.ToByte(requiredFormat);
            byte native_includeReadOnlyItems = Convert.ToByte(includeReadOnlyItems);

            ResultCode result = _nativeFunctions.TLMC_GetSettingsAsString(_deviceHandle, out settings, native_requiredFormat,
                native_includeReadOnlyItems);

            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "TLMC_GetSettingsAsString", "Unable to get settings.");
            }

            return settings;
        }

        /// <summary>
        /// Set the device settings from a string containing the format of the settings(JSON or CSV),
        /// the name of the parameters and the values.<br/>
        /// Multiple settings can be included in the string for each format. Multiple settings must be separated by a comma.<br/>
        /// <b>JSON: </b>An example string containing multiple settings: "{"AutoUpdate": false, "MinLim": 0,
        /// "MaxLim": 47996000}"<br/>
        /// <b>CSV: </b>An example string containing multiple settings: "AutoUpdate, False, MinLim, 0, MaxLim, 47996000"
        /// </summary>
        /// <param name="settings">The settings in string form.</param>
        /// <exception cref="DeviceCommunicationException">If the method is unable to communicate with the device.</exception>
        public void SetSettings(string settings)
        {
            ResultCode result = _nativeFunctions.TLMC_SetSettingsFromString(_deviceHandle, settings);

            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "TLMC_SetSettingsFromString", "Unable to set settings.");
            }
        }

        /// <summary>
        /// Reads with a zero wait timeout. An ArgumentException is thrown if the device reports a
        /// type other than Bool.
        /// </summary>
        public bool GetBoolSettingValue(IIdentifiableSetting setting)
        {
            var structure = GetNativeSettingStruct(setting.Name, TimeSpan.Zero);

            var valueType = (ValueType) structure.ValueType;
            if (valueType != ValueType.Bool)
            {
                throw new ArgumentException($"Setting {setting.Name} is not a boolean.");    
            }
            return structure.CurrentValue.BoolValue;
        }

        /// <summary>
        /// Same as the boolean read, but requires an Int64 setting.
        /// </summary>
        public long GetIntSettingValue(IIdentifiableSetting setting)
        {
            var structure = GetNativeSettingStruct(setting.Name, TimeSpan.Zero);

            var valueType = (ValueType) structure.ValueType;
            if (valueType != ValueType.Int64)
            {
                throw new ArgumentException($"Setting {setting.Name} is not an integer.");    
            }

            return structure.CurrentValue.Int64Value;
        }

        /// <summary>
        /// Same as the boolean read, but requires a String setting. The value bytes are decoded as
        /// a C string.
        /// </summary>
        public string GetStringSettingValue(IIdentifiableSetting setting)
        {
            var structure = GetNativeSettingStruct(setting.Name, TimeSpan.Zero);

            var valueType = (ValueType) structure.ValueType;
            if (valueType != ValueType.String)
            {
                throw new ArgumentException($"Setting {setting.Name} is not a string.");    
            }

            return _stringUtilities.GetFromCString(structure.CurrentValue.ValueBytes);
        }

        public void SetBoolSettingValue(IIdentifiableSetting setting, bool value)
        {
            var setterValue = new Structs.Value {BoolValue = value};
            var resultCode = _nativeFunctions.TLMC_SetSetting(_deviceHandle, setting.Name, ref setterValue);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_SetSetting", "Unable to set settings.");
            }
        }

        public void SetIntSettingValue(IIdentifiableSetting setting, long value)
        {
            var setterValue = new Structs.Value {Int64Value = value};
            var resultCode = _nativeFunctions.TLMC_SetSetting(_deviceHandle, setting.Name, ref setterValue);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_SetSetting", "Unable to set settings.");
            }
        }

        public void SetStringSettingValue(IIdentifiableSetting setting, string value)
        {
            // The string is encoded into a 24-byte C-string buffer for the native value union.
            var setterValue = new Structs.Value { ValueBytes = _stringUtilities.GetCString(value, ValueConstants.ValueArrayLength) };
            var resultCode = _nativeFunctions.TLMC_SetSetting(_deviceHandle, setting.Name, ref setterValue);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_SetSetting", "Unable to set settings.");
            }
        }

    }
}
