/*
 * Base for editable settings. It adds an IsEnabled flag with change notification, an abstract
 * Restore, and a two-step protocol for user edits. Subclasses call OnUserValueChanging before
 * writing and skip the write if it returns false, then call OnUserValueChanged after the write.
 */
using System;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Models.Settings
{
    public abstract class EditableDeviceSetting : DeviceSetting
    {
        /// <summary>
        /// These are public delegate fields, not events; handlers attach with +=.
        /// </summary>
        public EventHandler<UserValueChangingEventArgs> UserValueChanging;
        public EventHandler<UserValueChangedEventArgs> UserValueChanged;
        public abstract void Restore();
        private bool _isEnabled = true;
        protected EditableDeviceSetting(string displayName, Setting setting)
            : base(displayName, setting)
        {
        }

        public virtual bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                SetProperty(ref _isEnabled, value);
            }
        }

        protected virtual bool OnUserValueChanging(object oldValue, object newValue)
        {
            UserValueChangingEventArgs eventArgs = new UserValueChangingEventArgs(oldValue, newValue);
            UserValueChanging?.Invoke(this, eventArgs);
            // Returns true unless a handler set Cancel; with no handlers attached, the write
            // always goes ahead.
            return !eventArgs.Cancel;
        }

        protected virtual void OnUserValueChanged(object oldValue, object newValue)
        {
            UserValueChanged?.Invoke(this, new UserValueChangedEventArgs(oldValue, newValue));
        }
    }
}
