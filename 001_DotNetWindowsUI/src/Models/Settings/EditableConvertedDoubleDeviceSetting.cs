/*
 * Shows a device-unit integer setting as a rounded physical double through IUnitConverter and
 * converts edits back to device units. The getter records the physical unit it converted to, and
 * the setter uses that unit. Setting CanConvert to false makes Value return NaN, makes writes do
 * nothing and makes IsEnabled report false.
 */
using System;
using Thorlabs.MotionControl.XA;
using DotNet_Windows_UI.Common;

namespace DotNet_Windows_UI.Models.Settings
{
    public class EditableConvertedDoubleDeviceSetting : EditableDeviceSetting
    {
        private readonly long _initValue;
        private readonly IUnitConverter _iUnitConverter;
        private readonly EditableIntegerSetting _integerSetting;
        /// <summary>
        /// Written by the Value getter; the setter converts back using whatever unit the getter
        /// last recorded.
        /// </summary>
        private Unit _settingUnit;
        private bool _canConvert = true;

        public EditableConvertedDoubleDeviceSetting(
            string displayName,
            EditableIntegerSetting setting,
            IUnitConverter unitConverter) : base(displayName, setting)
        {
            _iUnitConverter = unitConverter;
            _integerSetting = setting;
            // Raw device-unit value at construction, written back by Restore.
            _initValue = _integerSetting.Value;
            Unit preferredUnit = unitConverter.GetPreferredPhysicalUnit(setting.ScaleType);
            // The label uses the converter's preferred unit for this scale type.
            UnitDisplayString = DisplayUnitsHelper.GetScaleUnitString(setting.ScaleType, preferredUnit);
        }
        public int DecimalPlaces
        {
            get
            {
                return DoubleValueRounder.DecimalPlaces(_integerSetting.ScaleType);
            }
        }

        public bool CanConvert
        {
            get => _canConvert;
            set
            {
                if (SetProperty(ref _canConvert, value))
                {
                    // IsEnabled depends on CanConvert, so its bindings must be told too.
                    OnPropertyChanged(nameof(IsEnabled));
                }
            }
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled && CanConvert;
            set => base.IsEnabled = value;
        }

        public double Max
        {
            get
            {
                if (!_integerSetting.HasMaximum)
                {
                    // Max and Min are the setting's raw bounds; when a bound is missing, the full
                    // Int64 range stands in.
                    return Int64.MaxValue;
                }
                return _integerSetting.MaximumValue;
            }
        }

        public double Min
        {
            get
            {
                if (!_integerSetting.HasMinimum)
                {
                    return Int64.MinValue;
                }
                return _integerSetting.MinimumValue;
            }
        }

        public double Value
        {
            get
            {
                if (!CanConvert) { return Double.NaN; }
                // Converts the stored device count and remembers the resulting unit for later
                // writes.
                var result = _iUnitConverter.FromDeviceUnitToPhysical(_integerSetting.ScaleType, (int)_integerSetting.Value);
                _settingUnit = result.UnitType;
                // Rounded to the number of decimal places DoubleValueRounder gives for this scale
                // type.
                return DoubleValueRounder.Round(result.Value, _integerSetting.ScaleType);
            }
            set
            {
                if (!CanConvert) { return; }
                long newValue = _iUnitConverter.FromPhysicalToDeviceUnit(_integerSetting.ScaleType, _settingUnit, value);
                // Compared in device units, so an edit that converts to the same count raises no
                // events.
                if (_integerSetting.Value != newValue)
                {
                    var oldValue = _integerSetting.Value;
                    if (OnUserValueChanging(oldValue, newValue))
                    {
                        _integerSetting.Value = newValue;
                        OnUserValueChanged(oldValue, newValue);
                    }
                }
            }
        }

        public override void Restore()
        {
            // Writes straight to the library setting, so unlike the boolean wrapper, restoring
            // raises neither the user change events nor a Value notification.
            _integerSetting.Value = _initValue;
        }

        public override void UpdateSetting()
        {
            OnPropertyChanged(nameof(Value));
        }
    }
}
