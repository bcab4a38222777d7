/*
 * Editable wrapper over a library boolean setting. It reads and writes the library value directly,
 * with each user write going through the cancellable change events. It remembers the starting
 * value for Restore.
 */
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Models.Settings
{
    public class EditableBooleanDeviceSetting : EditableDeviceSetting
    {
        private readonly bool _initValue;
        private readonly EditableBooleanSetting _booleanSetting;

        public EditableBooleanDeviceSetting(string displayName, EditableBooleanSetting setting)
            : base(displayName, setting)
        {
            _booleanSetting = setting;
            // Snapshot taken at construction; Restore returns to this value.
            _initValue = Value;
        }

        public bool Value
        {
            get {
                return _booleanSetting.Value; 
            }
            set
            {
                // Setting the same value again raises no change events.
                if (_booleanSetting.Value != value)
                {
                    var oldValue = _booleanSetting.Value;

                    if (OnUserValueChanging(oldValue, value))
                    {
                        _booleanSetting.Value = value;
                        OnUserValueChanged(oldValue, value);
                    }
                }
            }
        }

        public override void Restore()
        {
            // Goes through the setter, so restoring raises the change events and a handler can
            // cancel it.
            Value = _initValue;
        }

        public override void UpdateSetting()
        {
            // Only raises the notification, so bindings re-read the value from the library
            // setting.
            OnPropertyChanged(nameof(Value));
        }
    }
}
