/*
 * Holds a setting's old and new values as objects; boxed booleans or longs, depending on the
 * wrapper.
 */
using System;

namespace DotNet_Windows_UI.Models.Settings
{
    public class UserValueChangedEventArgs : EventArgs
    {
        public UserValueChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
        public object OldValue { get; }

        public object NewValue { get; }
    }
}
